namespace SelviZa.ApiFramework.Services.Utilities
{
    /// <summary>
    /// Delegate to filter for a particular local service.
    /// </summary>
    public delegate bool LocalServiceFilter(ILocalService toCheck);

    /// <summary>
    /// This is the interface form of the LocalServiceFilter delegate, with the same contract.
    /// Returning true keeps the service and false excludes it.
    /// </summary>
    public interface ILocalServiceFilter
    {
        /// <summary>
        /// Checks if a local service passes the filter.
        /// </summary>
        /// <param name="toCheck">Local service to check.</param>
        /// <returns> true if the local service passes the check, false otherwise.</returns>
        bool Filter(ILocalService toCheck);
    }
}
