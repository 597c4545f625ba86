using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Services.Utilities;

namespace SelviZa.ApiFramework.Properties.Utilities
{
    /// <summary>
    /// Property policy whose operations can be restricted to services matching a filter.
    /// </summary>
    public interface IFilteredPropertyPolicy : IPropertyPolicy
    {
        /// <summary>
        /// Open the property container at a location, using a matching reader.
        /// </summary>
        IRPropertyContainer Open(string location, NVElementaryNamedValues hints, RemotableServiceFilter readerFilter);

        /// <summary>
        /// Save a property container to a location, using a matching writer factory.
        /// </summary>
        NVRunningTranslation SaveAs(IRPropertyContainer source, ICollection<FieldDescription> requiredFields, string location, NVNamedValues options, RemotableServiceFilter propertyWriterFactoryFilter);

        /// <summary>
        /// Create a query on a property container, using a matching query factory.
        /// </summary>
        IRQuery CreateQuery(IRPropertyContainer source, IFilterBuilder filter, IConstraintBuilder constraints, RemotableServiceFilter queryFactoryFilter);

        /// <summary>
        /// Create a property writer for a location, using a matching writer factory.
        /// </summary>
        IRPropertyWriter CreateWriter(string location, TypeInfo sourceType, RemotableServiceFilter propertyWriterFactoryFilter);

        /// <summary>
        /// Save the results of a query to a location, using a matching writer factory.
        /// </summary>
        NVRunningTranslation SaveQueryAs(IRQuery query, ICollection<FieldDescription> requiredFields, string location, RemotableServiceFilter propertyWriterFactoryFilter);

        /// <summary>
        /// Create a mutable extension to a property container, using a matching factory.
        /// </summary>
        IRMutablePropertyContainer CreateMutableExtension(string location, IRPropertyContainer master, TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options, RemotableServiceFilter factoryFilter);

        /// <summary>
        /// Create an augmented property container, using a matching factory.
        /// </summary>
        IRAugmentedPropertyContainer CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options, RemotableServiceFilter factoryFilter);

        /// <summary>
        /// Create a property container group, using a matching factory.
        /// </summary>
        IRPropertyContainerGroup CreatePropertyContainerGroup(string location, IList<NVAggregateMemberSpecification> aggregated, IList<FieldDescription> requiredFields, IList<FieldDescription> optionalFields, NVPrimitiveNamedValues defaultValues, NVNamedValues options, RemotableServiceFilter factoryFilter);
    }
}
