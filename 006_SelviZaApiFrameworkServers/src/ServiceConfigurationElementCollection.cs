/*
 * Configuration collection of service entries, each one built as a ServiceConfigurationElement and
 * keyed by its uniqueId, with a typed enumerator over them.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Collections;

namespace SelviZa.ApiFramework.Servers
{
  public class ServiceConfigurationElementCollection :
    ConfigurationElementCollection,
    IEnumerable<IServiceConfigurationElement>
  {
    #region From ConfigurationElementCollection

    protected override ConfigurationElement CreateNewElement()
    {
      return new ServiceConfigurationElement();
    }

    protected override object GetElementKey(
      ConfigurationElement element)
    {
      return ((IServiceConfigurationElement)element).UniqueId;
    }

    /// <summary>
    /// A second entry with a uniqueId already in use makes configuration loading throw instead of
    /// replacing the first.
    /// </summary>
    protected override bool ThrowOnDuplicate
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// AddRemoveClearMap lets the configuration use add, remove and clear elements for this
    /// collection.
    /// </summary>
    public override ConfigurationElementCollectionType CollectionType
    {
      get
      {
        return ConfigurationElementCollectionType.AddRemoveClearMap;
      }
    }

    #endregion From ConfigurationElementCollection
    #region From IEnumerable<IServiceConfigurationElement>

    IEnumerator<IServiceConfigurationElement> IEnumerable<IServiceConfigurationElement>.GetEnumerator()
    {
      // Casts each element from the non-generic enumeration; CreateNewElement creates all of them
      // as ServiceConfigurationElement.
      foreach (IServiceConfigurationElement element in this)
      {
        yield return element;
      }
    }

    #endregion From IEnumerable<IServiceConfigurationElement>
  }
}
