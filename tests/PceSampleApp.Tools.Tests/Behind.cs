using System.Collections.Generic;
using System.Reflection;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.Applications.SampleTools;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.Services;
using SelviZa.PrivateUtilities;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace PceSampleApp.Tools.Tests
{
	/// <summary>
	/// The engine calls of the tools as they run once the licence checks have passed (their own,
	/// PointCloudUtility's, and the service managers' on the services the program's configuration
	/// registers): PropertyPolicy then calls the chosen service.
	/// </summary>
	internal static class Behind
	{
		/// <summary>
		/// PointCloudUtility.CreateQuery(cloud, constraint) behind its checks: PropertyPolicy makes the
		/// query of all the cloud's fields with the registered query factory, and PointCloudPolicy
		/// asks it for the locations.
		/// </summary>
		public static IRQuery Query(IRProperties3D cloud, PointCloudQueryConstraint constraint)
		{
			MethodInfo createQuery = typeof(PropertyPolicy).GetMethod("CreateQuery", BindingFlags.Instance | BindingFlags.NonPublic, null,
				new[] { typeof(IRPropertyContainer), typeof(IList<FieldDescription>), typeof(NVFilter), typeof(NVElementaryNamedValues), typeof(IList<IRQueryFactory>) }, null);
			IRQuery query = (IRQuery)createQuery.Invoke(new PropertyPolicy(), new object[] { cloud, cloud.PropertyType.Fields, constraint.ToNVFilter(), constraint.ToNVConstraint(),
				new List<IRQueryFactory> { new QueryFactory((Identifier)"SelviZa.PointCloudEngine.QueryFactory", null) } });
			query.SetResultPropertyFields(new List<FieldDescription> { SelviZa.PointCloudEngine.WellKnownFields.Location3DProperty });
			return query;
		}

		/// <summary>
		/// What AddCategoryTool makes behind the checks: the category extension of the cloud (every
		/// point in category 0) in the given folder, and the cloud augmented with it, by the
		/// registered extension and augmented container services.
		/// </summary>
		public static IRProperties3D Categorized(IRProperties3D cloud, string folder)
		{
			FieldDescription categoryField = SamplePointCloudUtility.NewCategoryFieldDescription(AddCategoryTool.CategoryId, AddCategoryTool.CategoryType);
			categoryField.Type.MaxValue = 2;
			TypeInfo extensionType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			extensionType.AddField(categoryField);
			NVPrimitiveNamedValues defaults = NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(extensionType);
			defaults.SetValueByIndex(0, new ApiEnum(0));
			IRMutablePropertyContainer extension = new ExtensionFactory((Identifier)"SelviZa.PointCloudEngine.ExtensionFactory", null)
				.CreateMutableExtension((Identifier)UrlFileName.FileNameToAbsoluteUrl(System.IO.Path.Combine(folder, "categories.pcit")), cloud, extensionType, defaults, null);

			NVAggregateMemberSpecification points = new NVAggregateMemberSpecification();
			points.Container = cloud;
			points.AggregatedProperties = new NVElementaryNamedValues();
			NVAggregateMemberSpecification categories = new NVAggregateMemberSpecification();
			categories.Container = extension;
			categories.AggregatedProperties = new NVElementaryNamedValues();
			return new AugmentedFactory((Identifier)"SelviZa.PointCloudEngine.AugmentedFactory", null)
				.CreateAugmentedProperties((Identifier)UrlFileName.FileNameToAbsoluteUrl(System.IO.Path.Combine(folder, "categories.pcix")),
					new List<NVAggregateMemberSpecification> { points, categories }, new NVElementaryNamedValues()) as IRProperties3D;
		}
	}
}
