using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// Complete description of a local service: its identification, functional purpose and implementation details.
    /// </summary>
    public interface ILocalServiceDescription
    {
        /// <summary>
        /// Gets an Identifier unique to this description.
        /// </summary>
		Identifier UniqueId { get; }

        /// <summary>
        /// Gets the user friendly name for the service.
        /// </summary>
        string Description { get; }

        /// <summary>
        ///  Gets the Identifier for the implementation of the service instance.
        /// </summary>
        ILocalImplementationIdentifier Implementation { get; }
    }
}
