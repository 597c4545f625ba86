using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.Queries
{
    /// <summary>
    /// Represents a query that is not yet ready to have results retrieved from it: including common elements for all query types.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.QuerySetup", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRQuerySetup : IRReleasable
    {
        /// <summary>
        /// Which 'records' of the property container to return results from. 
        /// </summary>
        NVFilter Filter { get; }

        /// <summary>
        /// Additional <see cref="NVFilter"/> for soft selection of results.
        /// </summary>
        NVFilter HintFilter { get; }

        /// <summary>
        /// Gets the container that the query will centre around.
        /// </summary>
        IRPropertyContainer QueryTarget { get; }

        /// <summary>
        /// Gets the type of properties that the query produces.
        /// </summary>
        TypeInfo ResultPropertyTypeInfo { get; }

        /// <summary>
        /// Gets the constraints applied to the query.
        /// </summary>
        NVElementaryNamedValues Constraints { get; }

        /// <summary>
        /// Set the filter of the query.
        /// </summary>
        void SetFilter(NVFilter filter);
        /// <summary>
        /// Set the constraints of the query.
        /// </summary>
        void SetConstraints(NVElementaryNamedValues constraints);

        /// <summary>
        /// Set the fields that the query returns.
        /// </summary>
        void SetResultPropertyFields(IList<FieldDescription> propertyFields);

        /// <summary>
        /// Set the hint filter of the query.
        /// </summary>
        void SetHintFilter(NVFilter filter);
    }
}
