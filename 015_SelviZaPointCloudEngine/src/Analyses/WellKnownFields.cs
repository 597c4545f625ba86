using System.Reflection;

using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.ApiFramework.Analyses;
using System.Diagnostics.Contracts;
using SelviZa.ApiFramework;
using SelviZa.PrivateUtilities;

namespace SelviZa.PointCloudEngine.Analyses
{
	/// <summary>
	/// Class related to well known fields.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class WellKnownFields : SelviZa.ApiFramework.Analyses.WellKnownFields
	{
		#region Elements

		/// <summary>
		/// Name of parameter.
		/// </summary>
		public const string PointCloudParameterName = "PointCloudEngine.Analyses.Parameter.PointCloud";

		/// <summary>
		/// Point cloud parameter.
		/// </summary>
		public static SelviZa.ApiFramework.Core.FieldDescription PointCloudParameter
		{
			get
			{
				// A new description is built on every read, so callers never share one instance;
				// the field is typed as IRProperties3D under the fixed parameter name.
				return new FieldDescription(PointCloudParameterName, TypeInfoFactory.GetTypeInfo(typeof(IRProperties3D)), false);
			}
		}

		#endregion
	}
}
