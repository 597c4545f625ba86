using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Servers
{
  /// <summary>
  /// This exposes the process-wide managers from AlrinorServices. Every read fetches them again
  /// rather than caching them.
  /// </summary>
  public class AlrinorServicesServiceContextWorker :
    IServiceContextWorker
  {
    #region IServiceContextWorker Members

    public IRRemotableServiceManager RemotableServiceManager
    {
      get
      {
        return AlrinorServices.GetRemotableServiceManager();
      }
    }

    public ILocalServiceManager LocalServiceManager
    {
      get
      {
        return AlrinorServices.GetLocalServiceManager();
      }
    }

    #endregion
  }
}
