using System.Resources;

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// The attribute registers this manager as a remotable interface under the given type name. The
    /// string has to stay stable so that remote callers can keep resolving it.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceManager"
                    , TypeCategory.RemotableInterface,
     "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRRemotableServiceManager : IRRemotableInterface
    {
        /// <summary>
        /// Returns all available remotable service interfaces.
        /// </summary>
        /// <value>All available remotable service interfaces.</value>
        System.Collections.Generic.ICollection<TypeInfo> RemotableServiceInterfaces { get; }

        /// <summary>
        /// Returns all factories which provide remotable implementations.
        /// </summary>
        /// <value>All factories which provide remotable implementations.</value>
        System.Collections.Generic.ICollection<IRRemotableServiceFactory> RemotableServiceFactories { get; }

        /// <summary>
        /// Returns the factory instance for a specific remotable interface.
        /// </summary>
        /// <param name="interfaceType">The type of the requested remotable interface.</param>
        /// <returns>The service factory instance for the requested remotable interface type.</returns>
        IRRemotableServiceFactory GetRemotableServiceFactory(TypeInfo interfaceType);
    }
}
