using System.Configuration;

namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// This class describes the application main IView to open. The configuration
    /// for this section should be provided for the specific application.
    /// </summary>
    public class ApplicationMainViewSection : ConfigurationSection
    {
        /// <summary>
        /// Gets the application name.
        /// </summary>
        [ConfigurationProperty("appName"
                , DefaultValue ="3DSceneViewer"
                , IsRequired = true)]
        public string AppName
        {
            // The default is applied when the attribute is absent, so IsRequired has no effect
            // here.
            get { return (string) this["appName"]; }
        }
        
        /// <summary>
        /// Gets the ComponentAssembly that contains the UI Sample
        /// components.
        /// </summary>
        [ConfigurationProperty("ComponentsAssembly"
                , IsRequired = false)]
        public ConfigurationComponentAssemblyElement ComponentsAssembly
        {
            // May be null when the element is omitted from the section.
            get { return this["ComponentsAssembly"] as ConfigurationComponentAssemblyElement; }
        }

        /// <summary>
        /// Gets the GUI interface required to be used as the
        /// main application.
        /// </summary>
        [ConfigurationProperty("View"
                , IsRequired = true)]
        public AppMainViewElement MainView
        {
            // Returns null if the stored element is not an AppMainViewElement.
            get { return this["View"] as AppMainViewElement; }
        }
    }
}
