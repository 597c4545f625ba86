using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// Identifier distinguishing between implementations of the same local service.
    /// </summary>
    public interface ILocalImplementationIdentifier
    {
        /// <summary>
        /// Identifier for the type of implementation (not the instance) represented by this service.
        /// </summary>
        Identifier ImplementationTypeName { get; }

        /// <summary>
        /// Version of implementation used for this service.
        /// </summary>
        Identifier ImplementationVersion { get; }
    }
}
