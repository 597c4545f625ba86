using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.Services;
using SelviZa.PrivateUtilities;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// A small point cloud: a 21 x 21 grid on the plane z = 0.2 x + 0.1 y + 3 (x, y = 0..20) with
	/// intensities 0..440, written as a .pci file in a fresh folder through the PCI codec and
	/// opened by it, as PropertyPolicy joins a reader once the licence check has passed. (A .scod
	/// file carries no bounding box metadata, so the viewer could not fit its camera to it.)
	/// </summary>
	public sealed class TestCloud : IDisposable
	{
		public const int Side = 21;
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "pcesampleapp-" + Guid.NewGuid().ToString("N"));
		public readonly PciCodec Codec = new PciCodec((Identifier)"SelviZa.PointCloudEngine.Codecs.Pci", null);
		public readonly string Location;

		public TestCloud()
		{
			Directory.CreateDirectory(Folder);
			Location = UrlFileName.FileNameToAbsoluteUrl(Path.Combine(Folder, "plane.pci"));
			TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			type.AddField(WellKnownFields.Location3DProperty);
			type.AddField(WellKnownFields.IntensityProperty);
			List<NVPrimitiveNamedValuesEx> records = new List<NVPrimitiveNamedValuesEx>();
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
