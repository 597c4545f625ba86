using System.Configuration;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Represents an assembly mapping section within a configuration file.
	/// </summary>
	public class AssemblyMappingConfigurationSection : ConfigurationSection, IAssemblyMapping
	{
        /// <summary>
        /// Gets the assembly name of an assembly mapping.
        /// </summary>
        /// <value>
        /// The name of the assembly. This name has to be unique.
        /// </value>
        [StringValidator( InvalidCharacters = @"~!@#$%^&*()[]{}/;'""|\" )]
        [ConfigurationProperty( "assemblyName", IsRequired = true )]
		public string AssemblyName
		{
            get
            {
                // The cast holds because the property is declared as a string; a missing attribute
                // fails when the section is loaded, since IsRequired is set.
                return ( string ) this[ "assemblyName" ];
            }
		}

        /// <summary>
        /// Gets the strong name of an assembly.
        /// </summary>
        /// <value>
        /// The strong name of the assembly.
        /// </value>
        [ConfigurationProperty( "strongName", IsRequired = true )]
		public string StrongName
		{
            get
            {
                // No StringValidator applies here, so any characters pass through as written in
                // the configuration file.
                return ( string )this[ "strongName" ];
            }
		}
    }
}
