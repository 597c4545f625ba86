using System.Collections.Generic;

namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// Management service for locally-created or otherwise in-process services.
    /// </summary>
    public interface ILocalServiceManager
    {
        /// <summary>
        /// Gets a list of all supported local service base types.
        /// </summary>
        ICollection<System.Type> LocalServiceInterfaces { get; }

        /// <summary>
        /// Gets a list of all instances of available local service factories.
        /// </summary>
        ICollection<ILocalServiceFactory> LocalServiceFactories { get; }


        /// <summary>
        /// Retrieves the factory capable of instantiating instances of services defined by the specific interface type passed in.
        /// </summary>
        /// <returns>Relevant factory handle, or null if there are no factories for that interface type.</returns>
        ILocalServiceFactory GetLocalServiceFactory(System.Type interfaceType);
    }
}
