namespace SelviZa.ApiFramework.Services
{
    /// <summary>
    /// Marker interface for core services, from both the Properties and Methods groups,
    /// that can be implemented locally.
    /// </summary>
    public interface ILocalService
    {
        /// <summary>
        /// Gets the description of this service: both its intended role and which specific implementation
        /// of it is being provided by this instance.
        /// </summary>
        ILocalServiceDescription LocalServiceDescription { get; }
    }
}
