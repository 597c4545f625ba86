using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Remotable interface for the property container group factory.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.PropertyContainerGroupFactory", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRPropertyContainerGroupFactory : IRDataManagementService, IRRemotableService
    {
        /// <summary>
        /// Create a Property Container Group linking the parts specified.
        /// </summary>
        /// <param name="location">Identifier of the group container to create.</param>
        /// <param name="parts">List of containers to stack together.</param>
        /// <param name="requiredFields">Definition of the output type of the grouped container.</param>
        /// <param name="optionalFields">Additional fields to output where available from a member container.</param>
        /// <param name="defaultValue">Value for fields to be output with where none of the containers in the group provide them.</param>
        /// <param name="options">Additional instructions to the factory: such as create-if-missing flags.</param>
        /// <returns>New aggregate container.</returns>
        /// <seealso cref="IRAugmentedPropertyContainerFactory"/>
        IRPropertyContainerGroup CreateGroupedProperties(
            Identifier location,
            IList<NVAggregateMemberSpecification> parts,
            IList<FieldDescription> requiredFields, 
            IList<FieldDescription> optionalFields,
            NVPrimitiveNamedValues defaultValue, 
            NVNamedValues options);
    }
}
