using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.DataManagement.Utilities
{
    /// <summary>
    /// Callback to a remotable service.
    /// </summary>
    /// <param name="service">Service to call.</param>
    /// <returns>Result of the call.</returns>
    /// <typeparam name="T">Interface type of the replying service.</typeparam>
    public delegate object ServiceCallDelegate<T>(T service) where T: IRRemotableService;
}
