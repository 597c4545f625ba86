/*
 * Creates a visualization manager for a point cloud and draws the points it streams for a camera
 * as OpenGL immediate-mode points. CreateVisualizationManager requests the color property, or
 * intensity when the cloud has no color. Other helpers set the redraw callback, forward camera
 * changes and dispose the manager. The two render methods read fixed-size batches from a data
 * source until a read returns zero, and draw each batch as it arrives. One reads into a typed
 * struct array that pairs a point with its RGB. The other reads into separate byte buffers for
 * coordinates and colors and reinterprets them through pointers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

using SelviZa.LinearAlgebra;
using SelviZa.Geometry;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.PointClouds.Utilities;

namespace PceSampleApp
{
	public class PointCloudRenderer
	{
		/// <summary>
		/// The explicit layout places a 24-byte Point3D, assumed to be three doubles as the
		/// byte-buffer path also assumes, at offset 0. A 3-byte RGB follows at offset 24, making 27
		/// bytes with no padding.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size = 27)]
		private struct TutorialPointData
		{
			[FieldOffset(00)]
			public Point3D _Point;
			[FieldOffset(24)]
			public TutorialRgb _Rgb;
		}

		// Main entry point for Visualization Manager(at the VisualizationUI scope) creation.
		public static IVisualizationManager CreateVisualizationManager(IRProperties3D pointCloud)
		{
			// A null cloud yields a null manager instead of an exception.
			// CloseVisualizationManager and SetRedrawCallback both accept a null manager.
			if (pointCloud == null)
				return null;

			IVisualizationManager visualizationManager = PointCloudUtility.CreateVisualizationManager(pointCloud);

			SelviZa.ApiFramework.Core.FieldDescription color = SelviZa.PointCloudEngine.WellKnownFields.ColorProperty;
			SelviZa.ApiFramework.Core.FieldDescription intensity = SelviZa.PointCloudEngine.WellKnownFields.IntensityProperty;
			// Color takes priority. Intensity is requested only when color is absent, and with
			// neither field nothing is requested.
			if (pointCloud.PropertyType.Fields.Contains(color))
				visualizationManager.RequestedPropertyTypes.Fields.Add(color);
			// Fall back on intensity, otherwise points will show up black.
			else if (pointCloud.PropertyType.Fields.Contains(intensity))
				visualizationManager.RequestedPropertyTypes.Fields.Add(intensity);
			return (visualizationManager);
		}

		public static void CloseVisualizationManager(IVisualizationManager visualizationManager)
		{
			if (visualizationManager != null)
				visualizationManager.Dispose();
		}

		public static void OnCameraChange(IVisualizationManager visualizationManager, SelviZa.Geometry.Camera camera, IVisualizationConstraints visualizationConstraints)
		{
			// The Geometry camera is converted to the named-value ICamera again on every change.
			visualizationManager.OnChangeCamera(
				NamedValuesConverter.CameraToICamera(camera),
				visualizationConstraints);
		}

		public static void SetRedrawCallback(IVisualizationManager visualizationManager, EventHandler redrawCallback)
		{
			if (visualizationManager != null)
			{
				visualizationManager.RedrawCallback = redrawCallback;
			}
		}

		public static void RenderPointCloudWithRgbWithCustomType(IVisualizationManager visualizationManager, SelviZa.Geometry.Camera camera, IVisualizationConstraints visualizationConstraints, bool isStillFrame, double lastInteractiveFrameTime)
		{
			// This value must match the struct's Size of 27. 85000 / 27 gives 3148 points per read
			// by integer division, using 84996 bytes.
			int sizeOfPointData = 27; // the size of one TutorialPointData.
			const int totalSizeOfDataBuffers = 85000; // Pretty much any buffer size should work.
			int pointsToRead = totalSizeOfDataBuffers / sizeOfPointData; //However many points fit within your buffer size

			using (ValueTypePropertyDataSource<TutorialPointData> pointDataSource =
				visualizationManager.GetTypedPropertyDataSource<TutorialPointData>(
				NamedValuesConverter.CameraToICamera(camera),
				visualizationConstraints,
				pointsToRead))
			{
				// The same array is reused for every batch, so each batch is drawn before the next
				// Read overwrites it.
				TutorialPointData[] pointDataBuffer = new TutorialPointData[pointsToRead];
				int totalPointsRead = 0;
				while (true)
				{
					// Read returns how many entries it filled. Only that many are drawn, and a
					// return of 0 ends the loop.
					int localPointsRead = pointDataSource.Read(pointDataBuffer, pointsToRead);
					if (0 == localPointsRead)
						break;
					totalPointsRead += localPointsRead;
					RenderPointsWithRgbWithCustomType(pointDataBuffer, localPointsRead);
				}
			}
		}

		/// <summary>
		/// Draws one Begin/End block of 1-pixel points per batch. The color is set before each
		/// vertex so that vertex takes it, and the byte values 0–255 map to OpenGL's full color
		/// range.
		/// </summary>
		private static void RenderPointsWithRgbWithCustomType(TutorialPointData[] pointDataBuffer,
			int pointCount)
		{
			OpenTK.Graphics.OpenGL.GL.PointSize(1.0f);
			OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.BeginMode.Points);
			for (int i = 0; i < pointCount; i++)
			{
				Point3D itsPoint = pointDataBuffer[i]._Point;
				TutorialRgb rgb = pointDataBuffer[i]._Rgb;

				byte red = rgb.Red;
				byte green = rgb.Green;
				byte blue = rgb.Blue;
				OpenTK.Graphics.OpenGL.GL.Color3(red, green, blue);
				OpenTK.Graphics.OpenGL.GL.Vertex3(itsPoint.X, itsPoint.Y, itsPoint.Z);
			}
			OpenTK.Graphics.OpenGL.GL.End();
		}

		public static void RenderPointCloudWithRgbUsingByteBuffers(IVisualizationManager visualizationManager, SelviZa.Geometry.Camera camera, IVisualizationConstraints visualizationConstraints, bool isStillFrame, double lastInteractiveFrameTime)
		{
			const int pointsPerCoordinate = 3;  // you'd know this from your data.
			const int totalSizeOfDataBuffers = 85000; // Pretty much any buffer size should work.
			// 85000 / (8 * 3) gives 3541 points, so the coordinate buffer is 3541 * 24 = 84984
			// bytes and the color buffer is 3541 * 3 = 10623 bytes.
			int pointsToRead = totalSizeOfDataBuffers / (sizeof(Double) * pointsPerCoordinate); //However many points fit within your buffer size

			byte[] pointByteBuffer = new byte[pointsToRead * sizeof(Double) * pointsPerCoordinate]; ;
			byte[] rgbByteBuffer = new byte[pointsToRead * sizeof(byte) * 3];

			// The render step treats the first buffer as coordinates and the second as RGB, so
			// this list order must match the field order the source writes.
			FieldBuffer pointFieldBuffer = new FieldBuffer(pointByteBuffer, 0);
			FieldBuffer rgbFieldBuffer = new FieldBuffer(rgbByteBuffer, 0);
			List<FieldBuffer> fieldBuffers = new List<FieldBuffer>(2);
			fieldBuffers.Add(pointFieldBuffer);
			fieldBuffers.Add(rgbFieldBuffer);

			using (PropertyDataSource pointDataSource =
				visualizationManager.GetPropertyDataSource(
				NamedValuesConverter.CameraToICamera(camera),
				visualizationConstraints,
				pointsToRead))
			{
				int totalPointsRead = 0;
				while (true)
				{
					// Read fills both byte arrays in place for up to pointsToRead points. The
					// render step then uses only the first localPointsRead entries of each.
					int localPointsRead = pointDataSource.Read(fieldBuffers, pointsToRead);
					if (0 == localPointsRead)
						break;
					totalPointsRead += localPointsRead;
					RenderPointsWithRgbFromByteBuffers(pointByteBuffer, rgbByteBuffer, localPointsRead);
				}
			}
		}

		/// <summary>
		/// Pins both arrays so the garbage collector cannot move them while they are read through
		/// pointers. Entry i of the coordinate view and entry i of the color view describe the same
		/// point.
		/// </summary>
		private static unsafe void RenderPointsWithRgbFromByteBuffers(byte[] pointByteBuffer, byte[] rgbByteBuffer, int pointCount)
		{

			fixed (byte* pPointBuffer = &pointByteBuffer[0])
			{
				Point3D* pPointData = (Point3D*)pPointBuffer;
				fixed (byte* pRgbBuffer = &rgbByteBuffer[0])
				{
					TutorialRgb* pRgbData = (TutorialRgb*)pRgbBuffer;
					OpenTK.Graphics.OpenGL.GL.PointSize(1.0f);
					OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.BeginMode.Points);
					for (int i = 0; i < pointCount; i++)
					{
						TutorialRgb rgb = pRgbData[i];
						Point3D itsPoint = pPointData[i];

						byte red = rgb.Red;
						byte green = rgb.Green;
						byte blue = rgb.Blue;
						OpenTK.Graphics.OpenGL.GL.Color3(red, green, blue);
						OpenTK.Graphics.OpenGL.GL.Vertex3(itsPoint.X, itsPoint.Y, itsPoint.Z);
					}
					OpenTK.Graphics.OpenGL.GL.End();
				}
			}
		}

	}
}
