using System;
using System.Configuration;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Optional settings of the framework, read from the section "SelviZa.ApiFramework/settings":
	/// the assembly-qualified names of the workers that replace the default ones. Every entry may
	/// be left out.
	/// </summary>
	/// <example>
	/// &lt;settings serviceContextWorker="SelviZa.ApiFramework.Servers.AlrinorServicesServiceContextWorker, SelviZa.ApiFramework.Servers" /&gt;
	/// </example>
	public class ApiFrameworkConfigurationSection : ConfigurationSection
	{
		private const String _PropertyUtilityWorker = "propertyUtilityWorker";
		private const String _AnyPropertyBuilderWorker = "anyPropertyBuilderWorker";
		private const String _ValueTypeCollectionBuilderWorker = "valueTypeCollectionBuilderWorker";
		private const String _ServiceContextWorker = "serviceContextWorker";

		/// <summary>
		/// The property policy behind PropertyUtility (default PropertyPolicy).
		/// </summary>
		[ConfigurationProperty(_PropertyUtilityWorker, IsRequired = false, DefaultValue = null)]
		public String PropertyUtilityWorker
		{
			get { return (String)this[_PropertyUtilityWorker]; }
		}

		/// <summary>
		/// The worker behind AnyPropertyBuilder (default AnyPropertyBuilderWorker).
		/// </summary>
		[ConfigurationProperty(_AnyPropertyBuilderWorker, IsRequired = false, DefaultValue = null)]
		public String AnyPropertyBuilderWorker
		{
			get { return (String)this[_AnyPropertyBuilderWorker]; }
		}

		/// <summary>
		/// The worker behind ValueTypeCollectionBuilder (default ValueTypeCollectionBuilderWorker).
		/// </summary>
		[ConfigurationProperty(_ValueTypeCollectionBuilderWorker, IsRequired = false, DefaultValue = null)]
		public String ValueTypeCollectionBuilderWorker
		{
			get { return (String)this[_ValueTypeCollectionBuilderWorker]; }
		}

		/// <summary>
		/// The worker behind ServiceContext, which gives the service managers of the hosting
		/// process; without it no service is reachable.
		/// </summary>
		[ConfigurationProperty(_ServiceContextWorker, IsRequired = false, DefaultValue = null)]
		public String ServiceContextWorker
		{
			get { return (String)this[_ServiceContextWorker]; }
		}
	}
}
