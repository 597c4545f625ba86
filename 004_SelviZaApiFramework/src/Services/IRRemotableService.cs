using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// Common base allowing translation of specific services to remotable versions of them.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableService", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRRemotableService : IRRemotableInterface
    {
        /// <summary>
        /// Gets the description of this service instance.
        /// </summary>
        NVRemotableServiceDescription RemotableServiceDescription { get; }
    }
}
