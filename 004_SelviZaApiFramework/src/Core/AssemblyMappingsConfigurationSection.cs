/*
 * Exposes a configuration section whose default collection of "mapping" elements can be enumerated
 * directly as IAssemblyMapping values. Both the generic and the non-generic enumerators hand the
 * work to the Mappings collection.
 */
using System.Collections.Generic;
using System.Configuration;
using SelviZa.PrivateUtilities;

#pragma warning disable 1591

namespace SelviZa.ApiFramework.Core
{
	#region CLASS: AssemblyMappingsConfigurationSection

	/// <exclude/>
	/// <summary>
	/// Configuration section holding the assembly mappings.
	/// </summary>
	public class AssemblyMappingsConfigurationSection : ConfigurationSection, IEnumerable<IAssemblyMapping>
	{
		public AssemblyMappingsConfigurationSection() {}

		private const string _Mappings	= "";

		[ConfigurationProperty( _Mappings, IsRequired=true, IsDefaultCollection=true)]
		[ConfigurationCollection( typeof(AssemblyMappingElementCollection), AddItemName="mapping" )]
		public virtual AssemblyMappingElementCollection Mappings
		{
			get { return (AssemblyMappingElementCollection)this[ _Mappings ]; }
		}

		public IEnumerator<IAssemblyMapping> GetEnumerator()
		{
			// The explicit cast needs AssemblyMappingElementCollection to implement
			// IEnumerable<IAssemblyMapping>. If it does not, the cast throws InvalidCastException
			// at run time rather than failing at compile time.
			return ((IEnumerable<IAssemblyMapping>)Mappings).GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return Mappings.GetEnumerator();
		}
	}
	#endregion

}
