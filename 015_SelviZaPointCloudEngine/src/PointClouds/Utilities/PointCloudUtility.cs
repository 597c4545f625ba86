/*
 * Offers static entry points for opening, saving, querying, writing, visualizing and aggregating
 * point clouds. Each call is forwarded with its arguments unchanged to a single policy object
 * resolved from configuration. Open and CreateQuery check the caller's license before forwarding,
 * and the other methods forward directly. The only logic of its own is the minimal save, which
 * asks for just the 3D location field, and the three-argument SaveAs, which passes no options.
 */
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.PrivateUtilities;
using SelviZa.Licensing;

using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.PointCloudEngine.PointClouds.Utilities
{
	public static class PointCloudUtility
	{
		/// <summary>
		/// Resolved once, when the type is first used, from the PointCloudUtilityWorker setting in
		/// the SelviZa.PointCloudEngine/settings section, with PointCloudPolicy passed as the
		/// fallback type. Every method in this class delegates to it.
		/// </summary>
		private static readonly IPointCloudPolicy _Policy = (IPointCloudPolicy) WorkerFinder.GetWorker(
			typeof(PointCloudEngineConfigurationSection).GetProperty("PointCloudUtilityWorker"),
			"SelviZa.PointCloudEngine/settings",
			typeof(PointCloudPolicy)
		);

		#region READ

		/// <summary>
		/// The license check runs before the policy is called.
		/// </summary>
		public static IRProperties3D Open(string location)
		{
			LicenseUtilities.ValidateCaller();
			return _Policy.Open(location);
		}

		public static IRProperties3D Open(string location, NVElementaryNamedValues hints)
		{
			LicenseUtilities.ValidateCaller();
			return _Policy.Open(location, hints);
		}
		#endregion

		/// <summary>
		/// Forwards all five arguments unchanged; building the extension of the given type, with
		/// its defaults and options, is left to the policy.
		/// </summary>
		public static IRMutablePropertyContainer CreateMutableExtension(string location, IRProperties3D pointCloud, TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options)
		{
			return _Policy.CreateMutableExtension(location, pointCloud, extensionType, defaultValues, options);
		}

		public static IRProperties3D CreatePropertyContainerWrapper(string location, IRProperties3D source, NVNamedValues options)
		{
			return _Policy.CreatePropertyContainerWrapper(location, source, options);
		}

		#region WRITE

		/// <summary>
		/// Field set used by MinimalSaveAs; the static constructor fills it once with only the 3D
		/// location property.
		/// </summary>
		private static readonly ICollection<FieldDescription> _MinimalRequiredFields;

		/// <summary>
		/// Runs after the _Policy initializer, since C# executes static field initializers before
		/// the static constructor body.
		/// </summary>
		static PointCloudUtility()
		{
			_MinimalRequiredFields = new List<FieldDescription>();
			_MinimalRequiredFields.Add(WellKnownFields.Location3DProperty);
		}

		/// <summary>
		/// Requires only the 3D location field and passes no options, going through the same path
		/// as SaveAs.
		/// </summary>
		public static NVRunningTranslation MinimalSaveAs(IRProperties3D source, string location)
		{
			return SaveAs(source, _MinimalRequiredFields, location);
		}

		/// <summary>
		/// Same as the four-argument overload with options set to null.
		/// </summary>
		public static NVRunningTranslation SaveAs(IRProperties3D source, ICollection<FieldDescription> requiredFields, string location)
		{
			return _Policy.SaveAs(source, requiredFields, location, null);
		}

		public static NVRunningTranslation SaveAs(IRProperties3D source, ICollection<FieldDescription> requiredFields, string location, NVNamedValues options)
		{
			return _Policy.SaveAs(source, requiredFields, location, options);
		}

		public static NVRunningTranslation SaveQueryAs(IRQuery query, string location)
		{
			return _Policy.SaveQueryAs(query, location);
		}
		#endregion

		#region QUERY CREATION

		/// <summary>
		/// The typed null selects the constraint overload, so this path also gets the license
		/// check; how a null constraint is treated is up to the policy.
		/// </summary>
		public static IRQuery CreateQuery(IRProperties3D source)
		{
			return CreateQuery(source, (PointCloudQueryConstraint) null);
		}

		public static IRQuery CreateQuery(IRProperties3D source, PointCloudQueryConstraint pointCloudConstraints)
		{
			LicenseUtilities.ValidateCaller();
			return _Policy.CreateQuery(source, pointCloudConstraints);
		}

		public static IRQuery CreateQuery(IRProperties3D source, IFilterBuilder filter, IConstraintBuilder constraints, IList<FieldDescription> propertyFields)
		{
			LicenseUtilities.ValidateCaller();
			return _Policy.CreateQuery(source, filter, constraints, propertyFields);
		}

		/// <summary>
		/// Unlike CreateQuery, the visualization query overloads forward without a license check.
		/// </summary>
		public static IRQuery CreateVisualizationQuery(IRProperties3D source, PointCloudQueryConstraint pointCloudConstraints)
		{
			return _Policy.CreateVisualizationQuery(source, pointCloudConstraints);
		}

		public static IRQuery CreateVisualizationQuery(IRProperties3D source, IFilterBuilder filter, IConstraintBuilder constraints)
		{
			return _Policy.CreateVisualizationQuery(source, filter, constraints);
		}

		#endregion

		#region TRANSLATION

		public static IRPropertyWriter CreateWriter(string location, TypeInfo sourceType)
		{
			return _Policy.CreateWriter(location, sourceType);
		}
		#endregion

		#region VISUALIZATION MANAGER

		public static IVisualizationManager CreateVisualizationManager(IRProperties3D pointCloud)
		{
			return _Policy.CreateVisualizationManager(pointCloud);
		}
		#endregion

		#region FILE FORMAT SUPPORT VERIFICATION

		/// <summary>
		/// Returns the policy's filter text for readable formats; the write and extension variants
		/// pass the point cloud and extension type on so the policy can decide for that source.
		/// </summary>
		public static string SupportedReadFileFormatsFilter()
		{
			return _Policy.SupportedReadFileFormatsFilter();
		}

		public static string SupportedWriteFileFormatsFilter(IRProperties3D pointCloud)
		{
			return _Policy.SupportedWriteFileFormatsFilter(pointCloud);
		}

		public static string SupportedExtensionFileFormatsFilter(IRProperties3D pointCloud, TypeInfo extensionType)
		{
			return _Policy.SupportedExtensionFileFormatsFilter(pointCloud, extensionType);
		}
		#endregion

		#region AUGMENTED PROPERTY CONTAINER/GROUP

		/// <summary>
		/// Both aggregate builders forward their member specifications and options unchanged; the
		/// group variant also passes required and optional field lists and default values.
		/// </summary>
		public static IRProperties3D CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated,
																	  NVElementaryNamedValues options)
		{
			return _Policy.CreateAugmentedPropertyContainer(location, aggregated, options);
		}

		public static IRProperties3D CreatePropertyContainerGroup(string location, IList<NVAggregateMemberSpecification> aggregated,
																  IList<FieldDescription> requiredFields, IList<FieldDescription> optionalFields,
																  NVPrimitiveNamedValues defaultValues, NVNamedValues options)
		{
			return _Policy.CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields, defaultValues, options);
		}

		public static string SupportedAugmentedFileFormatsFilter(ICollection<IRPropertyContainer> containers)
		{
			return _Policy.SupportedAugmentedFileFormatsFilter(containers);
		}

		public static string SupportedGroupFileFormatsFilter(ICollection<IRProperties3D> containers)
		{
			return _Policy.SupportedGroupFileFormatsFilter(containers);
		}
		#endregion

	}
}
