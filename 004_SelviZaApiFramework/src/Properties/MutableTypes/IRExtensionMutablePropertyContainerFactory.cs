using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Remotable interface for the extension mutable property container factory.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.ExtensionMutablePropertyContainerFactory", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRExtensionMutablePropertyContainerFactory : IRDataManagementService, IRRemotableService
    {
        /// <summary>
        /// Create an empty mutable extension to a given property container.
        /// </summary>
        /// <param name="location">Unique identifier of the container to create.</param>
        /// <param name="master">Related container to which the created container will be linked.</param>
        /// <param name="type">Type information of extension container to create.</param>
        /// <param name="defaults">Values to initialize in added fields.</param>
        /// <param name="options">Additional factory options.</param>
        /// <returns>Newly created mutable container.</returns>
        IRMutablePropertyContainer CreateMutableExtension(
            Identifier location, IRPropertyContainer master, TypeInfo type, NVPrimitiveNamedValues defaults,
            NVNamedValues options);
    }
}
