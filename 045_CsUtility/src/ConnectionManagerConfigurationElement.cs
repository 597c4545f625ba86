/*
 * Exposes a configuration section with two optional settings read through the base indexer: a
 * secure flag defaulting to false and a default port defaulting to 6015.
 */
using System.Configuration;

namespace CsUtility
{
  [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
  public class ConnectionManagerConfigurationElement : ConfigurationSection
  {
    [ConfigurationProperty("secure", IsRequired=false, DefaultValue=false)]
    public bool Secure
    {
      get { return (bool)this["secure"]; }
    }

    [ConfigurationProperty("defaultPort", IsRequired = false, DefaultValue=6015)]
    public int DefaultPort
    {
      get { return (int)this["defaultPort"]; }
    }
  }
}
