using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.Services;
using Xunit;

using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;
using AugmentationFields = SelviZa.PointCloudEngine.Codecs.Categorization.Client.WellKnownFields;

namespace EngineServices.Tests
{
	/// <summary>
	/// The extension, augmented-container and group services and the PCI translator, called as
	/// PropertyPolicy calls the chosen service (after the licence checks of the service managers).
	/// </summary>
	public class ContainerTests : IDisposable
	{
		private readonly SmallCloud _Data = new SmallCloud();

		public void Dispose()
		{
			_Data.Dispose();
		}

		private static NVDouble3D Tuple(double x, double y, double z)
		{
			NVDouble3D result = new NVDouble3D();
			result.X = x;
			result.Y = y;
			result.Z = z;
			return result;
		}

		private static List<NVPrimitiveNamedValuesEx> ReadAll(IRPropertyContainer container)
		{
			List<NVPrimitiveNamedValuesEx> result = new List<NVPrimitiveNamedValuesEx>();
			using (IVUniformIterator<NVPrimitiveNamedValuesEx> iterator = container.GetProperties())
			{
				while (iterator.HasNext)
				{
					IList<NVPrimitiveNamedValuesEx> batch = iterator.GetMultiNext(100);
					result.AddRange(batch);
					if (batch.Count < 100)
						break;
				}
			}
			return result;
		}

		private static NVAggregateMemberSpecification Member(IRPropertyContainer container, NVElementaryNamedValues properties)
		{
			NVAggregateMemberSpecification member = new NVAggregateMemberSpecification();
			member.Container = container;
			member.AggregatedProperties = properties;
			return member;
		}

		/// <summary>
		/// Categories.CreateCategoryField, CreateAugmentedPropertyContainer and
		/// SetCategoryValuesByFilter of the sample app, step by step.
		/// </summary>
		[Fact]
		public void CategoryExtensionWrittenForSomePointsReadsBackBesideTheSource()
		{
			TypeInfo categoryType = TypeInfoFactory.GetTypeInfo(typeof(ApiEnum));
			categoryType.MaxValue = 7;
			FieldDescription category = new FieldDescription(new Identifier("Sample.Category"), categoryType, false);
			TypeInfo extensionType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			extensionType.AddField(category);
			NVPrimitiveNamedValues defaults = NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(extensionType);
			defaults.SetValueByIndex(0, new ApiEnum(1));

			IRMutablePropertyContainer extension = new ExtensionFactory((Identifier)"Extensions", null)
				.CreateMutableExtension(_Data.Url("category.pcit"), _Data.Cloud, extensionType, defaults, null);
			IRMutablePropertyContainer augmented = (IRMutablePropertyContainer)new AugmentedFactory((Identifier)"Augmented", null)
				.CreateAugmentedProperties(_Data.Url("augmented.pcix"),
					new[] { Member(_Data.Cloud, new NVElementaryNamedValues()), Member(extension, new NVElementaryNamedValues()) },
					new NVElementaryNamedValues());

			NVBox3D box = new NVBox3D();
			box.Min = Tuple(-1.0, -1.0, 1.5);
			box.Max = Tuple(9.0, 9.0, 9.0);
			using (IRBatchPropertyMutator mutator = augmented.GetBatchPropertyMutator())
			using (IVProgressMonitor monitor = mutator.SyncBegin())
			{
				FieldDescription field = augmented.PropertyType.Fields[augmented.PropertyType.Fields.IndexOf(category)];
				mutator.QueueByFilter(new FilterBox(box).ToNVFilter(), field, AnyPropertyBuilder.CreateAnyProperty(new ApiEnum(3), field.Type));
				mutator.SyncEnd();
				Assert.Equal(ProgressState.Done, monitor.GetState());
			}

			// Beside the source: each augmented record has the cloud's fields and its category.
			List<NVPrimitiveNamedValuesEx> records = ReadAll(augmented);
			Assert.Equal(64, records.Count);
			int index = 0;
			foreach (int[] p in SmallCloud.Grid())
			{
				NVPrimitiveNamedValuesEx record = records[index++];
				NVDouble3D location = (NVDouble3D)record.GetValueByName(WellKnownFields.Location3DProperty.Name);
				Assert.Equal(p[2], location.Z);
				Assert.Equal(SmallCloud.Intensity(p), record.GetShortByName(WellKnownFields.IntensityProperty.Name));
				Assert.Equal(p[2] >= 2 ? 3 : 1, ((ApiEnum)record.GetValueByName(category.Name)).Value);
			}

			// The property file keeps the values and the cloud it belongs to.
			IRPropertyContainer saved = (IRPropertyContainer)_Data.Codec.Read(_Data.Url("category.pcit"), null);
			Assert.Equal(_Data.Cloud.Location, saved.MasterLocation);
			List<NVPrimitiveNamedValuesEx> values = ReadAll(saved);
			Assert.Equal(new[] { 1, 1, 3, 3 }, Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => ((ApiEnum)values[i].GetValueByName(category.Name)).Value));
		}

		/// <summary>
		/// Pcitool's SavePointCloudAs: a save to .pcit with an augmentation target.
		/// </summary>
		[Fact]
		public void TranslationToAPropertyFileDropsTheLocationAndNotesItsMaster()
		{
			NVElementaryNamedValuesEx options = new NVElementaryNamedValuesEx();
			options.AddField(AugmentationFields.AugmentationTargetGeneral, _Data.Cloud.Location);

			using (IVProgressMonitor monitor = _Data.Codec.Translate(_Data.Cloud, _Data.Url("props.pcit"),
				_Data.Cloud.PropertyType.Fields, _Data.Cloud.PropertyType.Fields, null, options).Monitor)
			{
				IRPropertyContainer saved = (IRPropertyContainer)_Data.Codec.Read(_Data.Url("props.pcit"), null);
				Assert.Equal(new[] { WellKnownFields.IntensityProperty }, saved.PropertyType.Fields);
				Assert.Equal(_Data.Cloud.Location, saved.MasterLocation);
				Assert.Equal((short)63, ReadAll(saved)[63].GetShortByName(WellKnownFields.IntensityProperty.Name));
			}
		}

		/// <summary>
		/// PointCloudPolicy.CreatePropertyContainerWrapper's group of one member with a transform.
		/// </summary>
		[Fact]
		public void GroupMovesEachMemberByItsTransform()
		{
			NVTransformEx transform = new NVTransformEx();
			transform.AddField(WellKnownFields.ScaleTransform, 2.0);
			transform.AddField(WellKnownFields.TranslationTransform, Tuple(10.0, 0.0, -1.0));
			NVElementaryNamedValuesEx properties = new NVElementaryNamedValuesEx();
			properties.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.TransformGeneral, transform);

			IRPropertyContainerGroup group = new GroupFactory((Identifier)"Groups", null).CreateGroupedProperties(_Data.Url("moved.pcg"),
				new[] { Member(_Data.Cloud, properties), Member(_Data.Cloud, null) },
				_Data.Cloud.PropertyType.Fields, new List<FieldDescription>(), new NVPrimitiveNamedValuesEx(), null);

			List<NVPrimitiveNamedValuesEx> records = ReadAll(group);
			Assert.Equal(128, records.Count);
			NVDouble3D moved = (NVDouble3D)records[63].GetValueByName(WellKnownFields.Location3DProperty.Name);
			NVDouble3D kept = (NVDouble3D)records[127].GetValueByName(WellKnownFields.Location3DProperty.Name);
			Assert.Equal(new[] { 16.0, 6.0, 5.0 }, new[] { moved.X, moved.Y, moved.Z });
			Assert.Equal(new[] { 3.0, 3.0, 3.0 }, new[] { kept.X, kept.Y, kept.Z });
		}
	}
}
