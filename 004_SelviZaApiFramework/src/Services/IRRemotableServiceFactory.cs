using System;
using System.Resources;

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// The type name string ties this interface to its remotable counterpart, and the third
    /// argument names the base remotable interface type. Renaming either string changes how the
    /// type is identified remotely, even when the C# type keeps its name.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceFactory"
                    , TypeCategory.RemotableInterface,
     "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRRemotableServiceFactory : IRRemotableInterface
    {
        /// <summary>
        /// Type of the remotable service interface being provided by this factory.
        /// </summary>
        /// <value>Type of the remotable service interface being provided by this factory.</value>
        TypeInfo RemotableServiceInterface { get; }

        /// <summary>
        /// All registered remotable service descriptions.
        /// </summary>
        /// <value>All registered remotable service descriptions.</value>
        System.Collections.Generic.IList<NVRemotableServiceDescription> AvailableRemotableServices {
            // Each entry describes one registered service. GetRemotableServiceById and
            // GetRemotableServicesByType look up service instances rather than these descriptions.
            get;
        }

        /// <summary>
        /// Get a remotable service from the pool by the its id.
        /// </summary>
        /// <param name="id">Identifier of the remotable service to get from the pool.</param>
        /// <returns>The remotable service which was just got from the pool or null if no service with given id could be found in the pool.</returns>
        IRRemotableService GetRemotableServiceById(Identifier id);

        /// <summary>
        /// Get al remotable services by the type identifier.
        /// </summary>
        /// <param name="type">Type identifier of the remotable service to match.</param>
        /// <returns>List of the remotable services match the given type identifier.</returns>
        System.Collections.Generic.IList<IRRemotableService> GetRemotableServicesByType(Identifier type)
             ;
    }
}
