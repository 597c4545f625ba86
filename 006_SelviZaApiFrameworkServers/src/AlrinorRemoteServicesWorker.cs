/*
 * Extends the services worker so that the service manager it builds also reaches remote managers
 * named in configuration. Initialize runs under the shared lock. It finds the first
 * MultiServiceManagerClientConfigurationSection in the group, reads its URLs into
 * _RemoteManagerUrls, and only then runs the base initialization. BuildServiceManager later wraps
 * the base's local manager, plus one remoting proxy per stored URL, into a single aggregated
 * manager, so Initialize must run first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Remoting;
using log4net;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Servers
{
  public class AlrinorRemoteServicesWorker : AlrinorServicesWorker
  {
    #region Private Fields

    /// <summary>
    /// Remote manager URLs in configuration order. This stays null until Initialize runs, and
    /// BuildServiceManager's AddRange throws on null.
    /// </summary>
    private IList<string> _RemoteManagerUrls;

    #endregion
    #region Protected Methods

    /// <summary>
    /// Besides the section types the base accepts at top level, accepts any section type that can
    /// be enumerated as ServiceManagerClientConfigurationElement.
    /// </summary>
    protected override bool IsKnownTopLevelSection(Type sectionType)
    {
      return base.IsKnownTopLevelSection(sectionType) ||
        typeof(IEnumerable<ServiceManagerClientConfigurationElement>).IsAssignableFrom(sectionType);
    }

    protected virtual IList<string> GetRemoteManagers(
      string managerClientKey,
      MultiServiceManagerClientConfigurationSection managerClientSection)
    {
      List<string> remoteManagers = new List<string>();
      // A null key means Initialize found no client section. In that case managerClientSection is
      // null as well, so it must not be enumerated.
      if (managerClientKey == null)
      {
        //If no MultiServiceManagerClientConfigurationSection was defined in the group, return an empty collection
        return remoteManagers;
      }

      Logger.Info(StringTable.ReadingRemoteManagersFormat(managerClientKey));

      // URLs keep the order they have in the section, and each one is logged before it is added.
      foreach (ServiceManagerClientConfigurationElement managerElement in managerClientSection)
      {
        string managerURL = managerElement.ServiceManagerUrl;
        Logger.Info(StringTable.ReadRemoteManagerUrlFormat(managerURL));
        remoteManagers.Add(managerURL);
      }

      Logger.Info(StringTable.ReadingRemoteManagersFormat(managerClientKey));
      return remoteManagers;
    }

    #endregion
    #region Public Methods

    public override void Initialize(
      ConfigurationSectionGroup group,
      SharedServiceConfiguration sharedConfiguration)
    {
      lock (Lock)
      {
        string managerClientKey = null;
        MultiServiceManagerClientConfigurationSection managerClientSection = null;

        if (group != null)
        {
          // Only the first matching section counts, and later ones in the group are ignored. With
          // a null group the key stays null, and unlike a group that lacks such a section, nothing
          // is logged.
          foreach (string key in group.Sections.Keys)
          {
            ConfigurationSection section = group.Sections[key];
            managerClientSection = section as MultiServiceManagerClientConfigurationSection;
            if (managerClientSection != null)
            {
              //grab key and break
              managerClientKey = key;
              break;
            }
          }

          if (managerClientKey == null)
          {
            Logger.Info(StringTable.NoRemoteManagersFormat(ConfigGroup));
          }
        }

        _RemoteManagerUrls = GetRemoteManagers(managerClientKey, managerClientSection);

        base.Initialize(group, sharedConfiguration);
      }
    }

    public override IRRemotableServiceManager BuildServiceManager()
    {
      IRRemotableServiceManager localManager = base.BuildServiceManager();

      // The local manager is passed as IDisposable, which is null if it does not implement that
      // interface.
      AggregatedRemotableServiceManager manager = new AggregatedRemotableServiceManager(localManager as IDisposable);

      string localManagerUrl = ServersConstants.LocalRemotableServiceManagerUrl.EscapedForm;

      // The local URL goes in first, so the local manager becomes the first member of the
      // aggregate, followed by the remote ones in configured order.
      List<string> managerUrls = new List<string>();
      managerUrls.Add(localManagerUrl);
      managerUrls.AddRange(_RemoteManagerUrls);

      foreach (string url in managerUrls)
      {
        try
        {
          // Matching is by exact string, so a configured URL equal to the local one gets the
          // in-process manager a second time instead of a proxy.
          IRRemotableServiceManager location = url.Equals(localManagerUrl)
            ? localManager
            : (IRRemotableServiceManager)RemotingServices.Connect(typeof(IRRemotableServiceManager), url);

          manager.Add(location);
          Logger.Info(StringTable.ConnectedToFormat(url));
        }
        catch (Exception exception)
        {
          // A failing URL is logged and reported to ErrorHandlers, and then the loop goes on, so
          // the aggregate holds only the managers that were added.
          Logger.Error(StringTable.CouldNotConnectToFormat(url, exception.Message));
          ErrorHandlers.Invoke(this,
            new ServicesErrorEventArgs(StringTable.CouldNotConnectTo, url, exception.Message));
        }
      }

      return manager;
    }
    #endregion
  }
}
