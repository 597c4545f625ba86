using System;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.Codecs.Sample;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PrivateUtilities;

namespace PceSampleApp.Tools.Tests
{
	/// <summary>
	/// A small .scod file (headerless records of three doubles and a 2-byte intensity) in a fresh
	/// folder: a 21 x 21 grid (x, y) = (-0.5 + i / 20, -0.5 + j / 20) at z = 0 with intensity
	/// 21 i + j, inside the view of the renderer's initial camera (the sample codec gives no
	/// bounding box to fit the camera to), followed by any extra points given. It is opened by the
	/// sample codec's reader as PropertyPolicy joins it once the licence check has passed.
	/// </summary>
	public sealed class ScodCloud : IDisposable
	{
		public const int Side = 21;
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "pcesampleapp-tools-" + Guid.NewGuid().ToString("N"));
		private readonly string _Path;

		public ScodCloud(params Point3D[] extraPoints)
		{
			Directory.CreateDirectory(Folder);
			_Path = Path.Combine(Folder, "grid.scod");
			using (BinaryWriter writer = new BinaryWriter(File.Create(_Path)))
			{
				for (int i = 0; i < Side; i++)
				{
					for (int j = 0; j < Side; j++)
					{
						writer.Write(-0.5 + i / (double)(Side - 1));
						writer.Write(-0.5 + j / (double)(Side - 1));
						writer.Write(0.0);
						writer.Write((short)(i * Side + j));
					}
				}
				foreach (Point3D point in extraPoints)
				{
					writer.Write(point.X);
					writer.Write(point.Y);
					writer.Write(point.Z);
					writer.Write((short)0);
				}
			}
		}

		public IRProperties3D Open()
		{
			Service codec = new Service((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", null);
			return (IRProperties3D)codec.Read((Identifier)UrlFileName.FileNameToAbsoluteUrl(_Path), null);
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
