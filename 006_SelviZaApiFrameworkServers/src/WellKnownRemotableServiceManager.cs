/*
 * Remoting entry point that answers manager queries with the remotable service manager of its own
 * app domain. Each call asks AlrinorServices for the current manager. If that manager is a
 * collection of managers, the first member that is not a proxy to another app domain is used, so
 * remote members of an aggregate are never queried through this object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Servers
{
  public class WellKnownRemotableServiceManager :
    #region Implements

    MarshalByRefObject,
    IRRemotableServiceManager,
    #endregion Implements

    #region Uses

    IRRemotableInterface
    #endregion Uses
  {
    public WellKnownRemotableServiceManager()
    {
    }

    private IRRemotableServiceManager GetLocalManager()
    {
      // Fetched on each call rather than cached, so a later change of the process manager is seen.
      IRRemotableServiceManager localManager = AlrinorServices.GetRemotableServiceManager();

      ICollection<IRRemotableServiceManager> collection = localManager as ICollection<IRRemotableServiceManager>;
      if (collection == null)
      {
        return localManager;
      }
      else
      {
        foreach (IRRemotableServiceManager manager in collection)
        {
          if (!RemotingServices.IsObjectOutOfAppDomain(manager))
          {
            return manager;
          }
        }
      }

      // When no in-domain member is found, the callers return an empty list or null instead of
      // throwing.
      return null;
    }

    #region IRRemotableServiceManager implementation

    public ICollection<TypeInfo> RemotableServiceInterfaces
    {
      get
      {
        IRRemotableServiceManager manager = GetLocalManager();
        if (manager == null)
        {
          return new List<TypeInfo>();
        }
        return manager.RemotableServiceInterfaces;
      }
    }

    public ICollection<IRRemotableServiceFactory> RemotableServiceFactories
    {
      get
      {
        IRRemotableServiceManager manager = GetLocalManager();
        if (manager == null)
        {
          return new List<IRRemotableServiceFactory>();
        }
        return manager.RemotableServiceFactories;
      }
    }

    public IRRemotableServiceFactory GetRemotableServiceFactory(
      TypeInfo interfaceType)
    {
      IRRemotableServiceManager manager = GetLocalManager();
      if (manager == null)
      {
        return null;
      }
      return manager.GetRemotableServiceFactory(interfaceType);
    }

    #endregion

    /// <summary>
    /// Returns null so the remoting lease never expires and the well-known object is not collected.
    /// </summary>
    public override Object InitializeLifetimeService()
    {
      return null;
    }

  }
}
