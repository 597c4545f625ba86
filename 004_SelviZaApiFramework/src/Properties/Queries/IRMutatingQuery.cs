using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.Queries
{
    /// <summary>
    /// Represents a <see cref="IRQuery"/> that has side effects on its target. 
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.MutatingQuery", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRMutatingQuery : IRQuery
    {
        /// <summary>
        /// Gets the type of the per-record properties that the target container will have after executing the query.
        /// </summary>
        TypeInfo MutatedPropertyTypeInfo { get; }

        /// <summary>
        /// Retrieve the fields that will be updated by this query.
        /// </summary>
        ICollection<NVMutationTarget> MutableFields { get; }

        /// <summary>
        /// Specify which fields of the property container are going to be the mutable ones per query.
        /// </summary>
        /// <param name="propertyFields">List of fields that must be a subset of the source container's type.</param>
        void SetMutatedPropertyFields(IList<FieldDescription> propertyFields);

        ///<summary>
        /// Executes a mutating query.
        /// </summary>
        /// <returns>Running mutation.</returns>
        NVRunningMutation ExecuteMutating();
    }
}
