/*
 * Configuration entry for one service. className and uniqueId are required attributes read from
 * the configuration file, while SharedConfiguration is set in code.
 */
using System.Configuration;
using System.Reflection;

namespace SelviZa.ApiFramework.Servers
{
  [Obfuscation(Exclude = true, ApplyToMembers = false)]
  public class ServiceConfigurationElement :
    ConfigurationSection,
    IServiceConfigurationElement
  {
    #region Private Fields

    private SharedServiceConfiguration _SharedConfiguration;

    #endregion
    #region Public Properties

    /// <summary>
    /// Loading fails if the value contains any of the listed characters.
    /// </summary>
    [ConfigurationProperty("className", IsRequired = true)]
    [StringValidator(InvalidCharacters = "~!@#$%^&*()[]{}/;'\"|\\")]
    public virtual string ClassName
    {
      get
      {
        return (string)this["className"];
      }
    }

    [ConfigurationProperty("uniqueId", IsRequired = true)]
    public string UniqueId
    {
      get
      {
        return (string)this["uniqueId"];
      }
    }

    /// <summary>
    /// Not bound to any configuration attribute, so it stays null until code assigns it.
    /// </summary>
    public SharedServiceConfiguration SharedConfiguration
    {
      get
      {
        return _SharedConfiguration;
      }
      set
      {
        _SharedConfiguration = value;
      }
    }

    #endregion
  }
}
