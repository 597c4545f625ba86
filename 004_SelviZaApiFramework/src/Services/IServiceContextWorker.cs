/*
 * Declares one contract through which callers obtain both remotable and local service managers.
 */
namespace SelviZa.ApiFramework.Services
{
    public interface IServiceContextWorker
    {
        IRRemotableServiceManager RemotableServiceManager { get; }
        ILocalServiceManager LocalServiceManager { get; }
    }
}
