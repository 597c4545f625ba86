/*
 * Abstract logging setup that also configures .NET Remoting. SetupRemoting first validates a
 * license for the concrete type. It then applies the remoting settings through an IRemotingSetup,
 * which by default reads them from the application configuration file, and finally logs every
 * registered channel and well-known service with its URLs. The second constructor lets callers
 * supply a different IRemotingSetup.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Servers;
using SelviZa.Licensing;

namespace SelviZa.ApiFramework.Servers
{
  public abstract class RemotingLoggingSetup :
    LoggingSetup
  {
    protected class RemotingSetup :
      IRemotingSetup
    {
      #region IRemotingSetup Members

      /// <summary>
      /// Does nothing when the configuration file is missing; the true argument asks Remoting to
      /// turn on security for the configured channels.
      /// </summary>
      public void SetupRemoting()
      {
        var appConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        if (File.Exists(appConfig))
        {
          RemotingConfiguration.Configure(appConfig, true);
        }
      }

      #endregion
    }
    #region Private Fields

    private readonly IRemotingSetup _RemotingSetup;

    #endregion Private Fields
    #region Constructors

    protected RemotingLoggingSetup(
      string loggerName)
      : this(loggerName, new RemotingSetup())
    {
    }

    protected RemotingLoggingSetup(
      string loggerName,
      IRemotingSetup remotingSetup)
      : base(loggerName)
    {
      _RemotingSetup = remotingSetup;
    }

    #endregion Constructors
    #region Protected Methods

    protected void SetupRemoting()
    {
      // Validate throws LicenseException when no valid license is found for this type, which stops
      // setup before any remoting is configured. The returned license is disposed at once.
      LicenseManager.CurrentContext = LicenseUtilities.License;
      using (LicenseManager.Validate(GetType(), this))
      {
      }

      _RemotingSetup.SetupRemoting();
      LogRemotingConfig();
    }

    #endregion
    #region Virtual Protected Methods

    protected virtual void LogRemotingConfig()
    {
      foreach (IChannel channel in ChannelServices.RegisteredChannels)
      {
        Logger.Info(StringTable.RegisteredChannelFormat(channel.ChannelName, channel.GetType()));
      }

      WellKnownServiceTypeEntry[] wellKnown = RemotingConfiguration.GetRegisteredWellKnownServiceTypes();
      foreach (WellKnownServiceTypeEntry entry in wellKnown)
      {
        // Collects every URL from all receiving channels for this object URI, each quoted and
        // separated by a space. For example, URLs a and b give "a" "b", and with no receiving
        // channel the string stays empty.
        string urls = "";
        foreach (IChannel channel in ChannelServices.RegisteredChannels)
        {
          IChannelReceiver receiver = channel as IChannelReceiver;
          if (receiver != null)
          {
            string[] newUrls = receiver.GetUrlsForUri(entry.ObjectUri);
            foreach (string url in newUrls)
            {
              if (urls.Length == 0)
              {
                urls = "\"" + url + "\"";
              }
              else
              {
                urls = urls + " \"" + url + "\"";
              }
            }
          }
        }
        Logger.Info(StringTable.RegisteredWellKnownServiceFormat(entry.ObjectUri, entry.ObjectType, urls));
      }
    }

    #endregion
  }
}
