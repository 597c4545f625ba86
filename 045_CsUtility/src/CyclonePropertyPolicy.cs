/*
 * Opens property containers by file extension. A process-wide map from lowercase extension to
 * reader service is built once from the available reader services. Open sends a location to the
 * matching reader, or falls back to the base policy when no reader handles the extension.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using SelviZa.PrivateUtilities;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;


namespace CsUtility {
  [Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class CyclonePropertyPolicy : PropertyPolicy {
    private T MapToExtension<T>(string url, IDictionary<string, T> map)
                where T : class {
      // The extension is everything after the last dot, lowercased. For example, ".../scan.XYZ"
      // looks up "xyz", a trailing dot looks up the empty string, and a URL with no dot returns
      // null.
      int indx = url.LastIndexOf('.');
      if (indx < 0) {
        return (null);
      }
      ++indx;
      string ext = indx < url.Length ? url.Substring(indx).ToLowerInvariant() : "";
      T rdwr;
      if (!map.TryGetValue(ext, out rdwr)) {
        return (null);
      }
      return (rdwr);
    }

    private static void LoadReaderMap() {
      var lookup = new Dictionary<string, IRReader>();
      IRRemotableServiceManager serviceManager = AlrinorServices.GetRemotableServiceManager();
      IRRemotableServiceFactory serviceFactory = serviceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRReader)));
      var desriptions = serviceFactory.AvailableRemotableServices;
      // If two services register the same extension, the later one replaces the earlier one.
      for (int i = 0; i < desriptions.Count; ++i) {
        var desc = (NVDataManagementServiceDescription)desriptions[i];
        IRReader service = (IRReader)serviceFactory.GetRemotableServiceById(desc.UniqueId);
        foreach (var format in desc.ReadableFormats) {
          foreach (var version in format.SupportedVersions) {
            foreach (var ident in version.Extensions) {
              lookup[ident.ToString().ToLowerInvariant()] = service;
            }
          }
        }
      }
      // The map is filled in a local first and published in one assignment, so other threads see
      // either null or a complete map.
      _ExtensionToReader = lookup;
    }

    private static readonly object _Lock = new object();
    private static Dictionary<string, IRReader> _ExtensionToReader = null;

    /// <summary>
    /// Double-checked lock: the barriers keep the null test and the published map ordered across
    /// threads, so the map is loaded at most once.
    /// </summary>
    private static void CheckCache() {
      Thread.MemoryBarrier();
      if (_ExtensionToReader == null) {
        lock (_Lock) {
          if (_ExtensionToReader == null) {
            LoadReaderMap();
          }
        }
      }
      Thread.MemoryBarrier();
    }

    /// <summary>
    /// Any load failure is swallowed here. The map then stays null, and the next Open loads it
    /// again, this time letting any error through.
    /// </summary>
    public static void Initialize() {
      try {
        CheckCache();
      } catch {
      }
    }

    public override IRPropertyContainer Open(string location, NVElementaryNamedValues hints) {
      CheckCache();
      string url = UrlFileName.FileNameToAbsoluteUrl(location);
      IRReader reader = MapToExtension(url, _ExtensionToReader);
      if (reader == null) {
        return (base.Open(url, hints));
      }
      return ((IRPropertyContainer)reader.Read((Identifier)url, hints));
    }

  }
}
