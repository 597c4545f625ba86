using System.Configuration;

namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// Configuration element for configuring MainTexturesView control
    /// </summary>
    public class AppMainViewElement : ConfigurationElement
    {
        #region Public Properties
        /// <summary>
        /// Gets the type of view control name.
        /// </summary>
        /// <value>The type of the view.</value>
        [ConfigurationPropertyAttribute("interface", IsRequired = true)]
        public string Interface
        {
            get
            {
                // Null when the attribute is missing, though IsRequired normally makes loading
                // fail first.
                return (this["interface"] as string); 
            }
        }

        /// <summary>
        /// Gets the view control configuration file name.
        /// </summary>
        /// <value>The config file.</value>
        [ConfigurationPropertyAttribute("ConfigFile", IsRequired = true)]
        public string ConfigFile
        {
            get
            {
                // Probably a name relative to the configuration path that the helper prefixes.
                return (this["ConfigFile"] as string);
            }
        }


         #endregion
    }
}
