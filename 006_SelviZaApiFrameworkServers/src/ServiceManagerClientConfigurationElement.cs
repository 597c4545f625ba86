/*
 * Configuration entry that names one service manager by its required serviceManagerUrl attribute;
 * if the attribute is missing, loading fails.
 */
using System.Configuration;
using System.Reflection;

namespace SelviZa.ApiFramework.Servers
{
  [Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class ServiceManagerClientConfigurationElement :
    ConfigurationSection
  {
    #region Public Properties

    [ConfigurationProperty("serviceManagerUrl", IsRequired = true)]
    public string ServiceManagerUrl
    {
      get
      {
        return (string)this["serviceManagerUrl"];
      }
    }
    #endregion
  }
}
