/*
 * Configuration collection of service manager client entries, keyed by URL, with a typed
 * enumerator over them.
 */
using System.Collections.Generic;
using System.Configuration;

namespace SelviZa.ApiFramework.Servers
{
  public class ServiceManagerClientConfigurationElementCollection :
    ConfigurationElementCollection,
    IEnumerable<ServiceManagerClientConfigurationElement>
  {
    #region From ConfigurationElementCollection

    protected override ConfigurationElement CreateNewElement()
    {
      return new ServiceManagerClientConfigurationElement();
    }

    protected override object GetElementKey(
      ConfigurationElement element)
    {
      // Keying on the URL means two entries with the same serviceManagerUrl clash.
      return ((ServiceManagerClientConfigurationElement)element).ServiceManagerUrl;
    }

    /// <summary>
    /// A clash throws during loading instead of replacing the earlier entry.
    /// </summary>
    protected override bool ThrowOnDuplicate
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Allows add, remove and clear elements in the configuration for this collection.
    /// </summary>
    public override ConfigurationElementCollectionType CollectionType
    {
      get
      {
        return ConfigurationElementCollectionType.AddRemoveClearMap;
      }
    }

    #endregion From ConfigurationElementCollection
    #region From IEnumerable<ServiceManagerClientConfigurationElement>

    IEnumerator<ServiceManagerClientConfigurationElement> IEnumerable<ServiceManagerClientConfigurationElement>.GetEnumerator()
    {
      // Each element comes from CreateNewElement, so the cast to
      // ServiceManagerClientConfigurationElement holds.
      foreach (ServiceManagerClientConfigurationElement element in this)
      {
        yield return element;
      }
    }

    #endregion From IEnumerable<ServiceManagerClientConfigurationElement>
  }
}
