using System;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Codecs.Sample;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PrivateUtilities;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// A small point cloud: a 21 x 21 grid on the plane z = 0.2 x + 0.1 y + 3 (x, y = 0..20) with
	/// intensities 0..440, written as a .scod file in a fresh folder through the sample codec and
	/// opened by it, as PropertyPolicy joins a reader once the licence check has passed.
	/// </summary>
	public sealed class TestCloud : IDisposable
	{
		public const int Side = 21;
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "pcesampleapp-" + Guid.NewGuid().ToString("N"));
		public readonly Service Codec = new Service((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", null);
		public readonly string Location;

		public TestCloud()
		{
			Directory.CreateDirectory(Folder);
			Location = UrlFileName.FileNameToAbsoluteUrl(Path.Combine(Folder, "plane.scod"));
			TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			type.AddField(WellKnownFields.Location3DProperty);
			type.AddField(WellKnownFields.IntensityProperty);
			// The codec takes a uniform list of records of the type it is given.
			TypeInfo listType = TypeInfoFactory.GetTypeInfo(typeof(IUniformValuesList<NVPrimitiveNamedValuesEx>));
			listType.Parameter = type;
			IUniformValuesList<NVPrimitiveNamedValuesEx> records = (IUniformValuesList<NVPrimitiveNamedValuesEx>)ValueTypeCollectionBuilder.CreateCollection(listType, Side * Side);
			for (int x = 0; x < Side; x++)
			{
				for (int y = 0; y < Side; y++)
				{
					NVPrimitiveNamedValuesEx record = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(type);
					NVDouble3D location = new NVDouble3D();
					location.X = x;
					location.Y = y;
					location.Z = Z(x, y);
					record.SetValueByName(WellKnownFields.Location3DProperty.Name, location);
					record.SetValueByName(WellKnownFields.IntensityProperty.Name, (short)(x * Side + y));
					records.Add(record);
				}
			}
			using (IRPropertyWriter writer = Codec.CreatePropertyWriter((Identifier)Location))
			{
				writer.SetTypes(type, type.Fields, type.Fields, null);
				writer.Begin();
				writer.AddItems(records);
				using (IVProgressMonitor monitor = writer.End())
				using ((IDisposable)monitor.GetResult())
				{
				}
			}
		}

		public static double Z(double x, double y)
		{
			return 0.2 * x + 0.1 * y + 3.0;
		}

		/// <summary>Opens the cloud as the codec's reader does.</summary>
		public IRProperties3D Open()
		{
			return (IRProperties3D)Codec.Read((Identifier)Location, null);
		}

		public void Dispose()
		{
			try
			{
				Directory.Delete(Folder, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
