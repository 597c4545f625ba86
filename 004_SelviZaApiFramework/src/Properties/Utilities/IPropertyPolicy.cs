using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;

namespace SelviZa.ApiFramework.Properties.Utilities
{
    /// <summary>
    /// Common operations on property containers, addressed by location strings.
    /// </summary>
    public interface IPropertyPolicy
    {
        /// <summary>
        /// Open the property container at a location.
        /// </summary>
        IRPropertyContainer Open(string location, NVElementaryNamedValues hints);

        /// <summary>
        /// Save a property container to a location.
        /// </summary>
        NVRunningTranslation SaveAs(IRPropertyContainer source, ICollection<FieldDescription> requiredFields, string location, NVNamedValues options);

        /// <summary>
        /// Create a query on a property container.
        /// </summary>
        IRQuery CreateQuery(IRPropertyContainer source, IFilterBuilder filter, IConstraintBuilder constraints);

        /// <summary>
        /// Create a property writer for a location.
        /// </summary>
        IRPropertyWriter CreateWriter(string location, TypeInfo sourceType);

        /// <summary>
        /// Save the results of a query to a location.
        /// </summary>
        NVRunningTranslation SaveQueryAs(IRQuery query, ICollection<FieldDescription> requiredFields, string location);

        /// <summary>
        /// Create a mutable extension to a property container.
        /// </summary>
        IRMutablePropertyContainer CreateMutableExtension(string location, IRPropertyContainer master, TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options);

        /// <summary>
        /// Create an augmented property container.
        /// </summary>
        IRAugmentedPropertyContainer CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options);

        /// <summary>
        /// Create a property container group.
        /// </summary>
        IRPropertyContainerGroup CreatePropertyContainerGroup(string location, IList<NVAggregateMemberSpecification> aggregated, IList<FieldDescription> requiredFields, IList<FieldDescription> optionalFields, NVPrimitiveNamedValues defaultValues, NVNamedValues options);

        /// <summary>
        /// File dialog filter for the formats that can be read.
        /// </summary>
        string SupportedReadFileFormatsFilter();

        /// <summary>
        /// File dialog filter for the formats a container can be written to.
        /// </summary>
        string SupportedWriteFileFormatsFilter(IRPropertyContainer container);

        /// <summary>
        /// File dialog filter for the formats an extension of a container can be created in.
        /// </summary>
        string SupportedExtensionFileFormatsFilter(IRPropertyContainer container, TypeInfo extensionType);

        /// <summary>
        /// File dialog filter for the formats an augmented container can be created in.
        /// </summary>
        string SupportedAugmentedFileFormatsFilter(ICollection<IRPropertyContainer> containers);

        /// <summary>
        /// File dialog filter for the formats a container group can be created in.
        /// </summary>
        string SupportedGroupFileFormatsFilter(ICollection<IRPropertyContainer> containers);

        /// <summary>
        /// Locations a container group can be created at.
        /// </summary>
        ICollection<LocationTemplatesAndExtensions> SupportedGroupLocations(ICollection<IRPropertyContainer> containers);

        /// <summary>
        /// Locations an augmented container can be created at.
        /// </summary>
        ICollection<LocationTemplatesAndExtensions> SupportedAugmentedLocations(ICollection<IRPropertyContainer> containers);

        /// <summary>
        /// Locations an extension of a container can be created at.
        /// </summary>
        ICollection<LocationTemplatesAndExtensions> SupportedExtensionLocations(IRPropertyContainer container, TypeInfo extensionType);

        /// <summary>
        /// Locations a container can be written to.
        /// </summary>
        ICollection<LocationTemplatesAndExtensions> SupportedWriteLocations(IRPropertyContainer container);

        /// <summary>
        /// Locations that can be read.
        /// </summary>
        ICollection<LocationTemplatesAndExtensions> SupportedReadLocations();

        /// <summary>
        /// Delete the resource at a location.
        /// </summary>
        void Delete(string location);
    }
}
