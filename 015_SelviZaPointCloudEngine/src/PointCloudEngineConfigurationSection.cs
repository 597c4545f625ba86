using System;
using System.Configuration;

namespace SelviZa.PointCloudEngine
{
	/// <summary>
	/// Optional settings of the point-cloud engine, read from the section
	/// "SelviZa.PointCloudEngine/settings"; the section and its entry may be left out of the
	/// configuration file.
	/// </summary>
	public class PointCloudEngineConfigurationSection : ConfigurationSection
	{
		private const String _PointCloudUtilityWorker = "pointCloudUtilityWorker";

		/// <summary>
		/// Assembly-qualified name of the IPointCloudPolicy that PointCloudUtility delegates to. When
		/// empty, PointCloudUtility uses PointCloudPolicy.
		/// </summary>
		[ConfigurationProperty(_PointCloudUtilityWorker, IsRequired = false, DefaultValue = null)]
		public String PointCloudUtilityWorker
		{
			get
			{
				return (String) this[_PointCloudUtilityWorker];
			}
		}
	}
}
