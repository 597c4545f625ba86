using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.PointCloudEngine.Services;
using Xunit;

namespace EngineServices.Tests
{
	/// <summary>
	/// The visualization manager as the viewer sets it up (Scene3DViewModel asks for the intensity,
	/// HidePointsByIntensity hides points above a bound) and as the renderers read it, with
	/// cameras converted by 015's ConversionUtilities.
	/// </summary>
	public class VisualizationManagerTests : IDisposable
	{
		[StructLayout(LayoutKind.Explicit, Size = 26)]
		private struct LocatedIntensity
		{
			[FieldOffset(0)] public Point3D Point;
			[FieldOffset(24)] public short Intensity;
		}

		private readonly SmallCloud _Data = new SmallCloud();

		public void Dispose()
		{
			_Data.Dispose();
		}

		private static ICamera Camera(double targetZ)
		{
			return ConversionUtilities.CameraToICamera(
				new Camera(new Point3D(1.5, 1.5, 100), new Point3D(1.5, 1.5, targetZ), new Vector3D(0, 1, 0), 640, 480));
		}

		[Fact]
		public void ManagerServesVisibleUnhiddenPointsWithTheRequestedFields()
		{
			IVisualizationManager manager = new VisualizationManagerFactory((Identifier)"Visualization", null).CreateVisualizationManager(_Data.Cloud);
			manager.RequestedPropertyTypes.Fields.Add(WellKnownFields.IntensityProperty);
			manager.AddFilter(new FilterByRange<short>(WellKnownFields.IntensityProperty, short.MinValue, 20));
			manager.HidePointsOutsideFilter = true;

			List<short> intensities = new List<short>();
			using (ValueTypePropertyDataSource<LocatedIntensity> source =
				manager.GetTypedPropertyDataSource<LocatedIntensity>(Camera(0.0), new VisualizationConstraints(), 16))
			{
				foreach (LocatedIntensity point in source)
				{
					Assert.Equal(point.Point.X * 16 + point.Point.Y * 4 + point.Point.Z, point.Intensity);
					intensities.Add(point.Intensity);
				}
			}
			Assert.Equal(21, intensities.Count);
			Assert.Equal(20, intensities[20]);

			// Looking away from the cloud, nothing is in the frustum.
			using (PropertyDataSource source = manager.GetPropertyDataSource(Camera(200.0), new VisualizationConstraints(), 16))
			{
				Assert.False(source.MoveNext());
			}
		}
	}
}
