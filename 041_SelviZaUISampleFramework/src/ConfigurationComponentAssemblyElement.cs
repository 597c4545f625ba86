namespace SelviZa.UISample.Framework
{
    using System.Configuration;

    /// <summary>
    /// Custom configuration element: component assembly element.
    /// </summary>
    public class ConfigurationComponentAssemblyElement : ConfigurationElement
    {
        /// <summary>
        /// Gets the name of assembly file.
        /// </summary>
        [ConfigurationProperty("FileName", IsRequired = true)]
        public string FileName
        {
            // The configuration system rejects a section that omits FileName when it loads, so a
            // loaded element always carries one. The cast gives null only if the stored value is
            // not a string.
            get { return this["FileName"] as string; }
            }

        /// <summary>
        /// Gets the type of the assembly (Technology Enabler, App-Pac).
        /// </summary>
        [ConfigurationProperty("AssemblyType", IsRequired = false)]
        public string AssemblyType
        {
            // The attribute is optional, so this returns null when it is omitted. Callers must
            // treat null as "no type given" rather than as an error.
            get { return this["AssemblyType"] as string; }
        }
    }
}
