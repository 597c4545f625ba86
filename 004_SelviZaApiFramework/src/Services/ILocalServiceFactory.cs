using System.Collections.Generic;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// Factory for locally-implemented services.
    /// </summary>
    public interface ILocalServiceFactory
    {
        /// <summary>
        /// Gets list of all available service descriptions.
        /// </summary>
        ICollection<ILocalServiceDescription> AvailableLocalServices { get; }

        /// <summary>
        /// The type of the interface exported by the services of this factory.
        /// </summary>
        System.Type LocalServiceInterface { get; }

        /// <summary>
        /// Retrieve an instance of a specified service, by identifier.
        /// </summary>
        /// <param name="id">Service id as shown by <see cref="ILocalServiceDescription.UniqueId"/> for each possible result of calling <see cref="AvailableLocalServices"/>.</param>
        ILocalService GetLocalServiceById(Identifier id);

        /// <summary>
        /// Retrieve the instances of <see cref="ILocalService"/> for a given service type.
        /// </summary>
        /// <returns>Collection of matching services.</returns>
        /// <param name="type">Service type to provide.</param>
        ICollection<ILocalService> GetLocalServicesByType(Identifier type);
    }
}
