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

namespace EngineServices.Tests
{
	/// <summary>
	/// A 4 x 4 x 4 grid of points (0..3 on each axis) with intensity x*16 + y*4 + z, written as a
	/// .pci file in a fresh folder through the PCI codec, as PropertyPolicy.CreateWriter joins a
	/// writer factory (CreatePropertyWriter, then SetTypes with the source type's fields).
	/// </summary>
	public sealed class SmallCloud : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "engine-services-" + Guid.NewGuid().ToString("N"));
		public readonly PciCodec Codec = new PciCodec((Identifier)"SelviZa.PointCloudEngine.Services.PciCodec", null);
		public readonly IRProperties3D Cloud;

		public SmallCloud()
		{
			Directory.CreateDirectory(Folder);
			TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			type.AddField(WellKnownFields.Location3DProperty);
			type.AddField(WellKnownFields.IntensityProperty);
			List<NVPrimitiveNamedValuesEx> records = new List<NVPrimitiveNamedValuesEx>();
			foreach (int[] p in Grid())
			{
				NVPrimitiveNamedValuesEx record = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(type);
				NVDouble3D location = new NVDouble3D();
				location.X = p[0];
				location.Y = p[1];
				location.Z = p[2];
				record.SetValueByName(WellKnownFields.Location3DProperty.Name, location);
				record.SetValueByName(WellKnownFields.IntensityProperty.Name, Intensity(p));
				records.Add(record);
			}
			using (IRPropertyWriter writer = Codec.CreatePropertyWriter(Url("cloud.pci")))
			{
				writer.SetTypes(type, type.Fields, type.Fields, null);
				writer.Begin();
				writer.AddItems(records);
				using (IVProgressMonitor monitor = writer.End())
				{
					Cloud = (IRProperties3D)monitor.GetResult();
				}
			}
		}

		public static IEnumerable<int[]> Grid()
		{
			for (int x = 0; x < 4; x++)
				for (int y = 0; y < 4; y++)
					for (int z = 0; z < 4; z++)
						yield return new[] { x, y, z };
		}

		public static short Intensity(int[] p)
		{
			return (short)(p[0] * 16 + p[1] * 4 + p[2]);
		}

		public Identifier Url(string name)
		{
			return (Identifier)UrlFileName.FileNameToAbsoluteUrl(Path.Combine(Folder, name));
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}
	}
}
