using System;
using System.Collections.Generic;

using SelviZa.ApiFramework.Tuples;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.PointCloudEngine.PrivateConverters
{
	/// <summary>
	/// Conversions between the geometry value types and their NamedValues equivalents used by the
	/// point-cloud engine.
	/// </summary>
	public static class ConversionUtilities
	{
		/// <summary>Converts a Point3D to a NamedValues point.</summary>
		public static NVDouble3D Point3DToNVDouble3D(Point3D point)
		{
			return Point3DToNVDouble3D(ref point);
		}

		/// <summary>Converts a Point3D to a NamedValues point.</summary>
		public static NVDouble3D Point3DToNVDouble3D(ref Point3D point)
		{
			// Only X, Y and Z are copied; the point passed by ref is only read.
			NVDouble3D result = new NVDouble3D();
			result.X = point.X;
			result.Y = point.Y;
			result.Z = point.Z;
			return result;
		}

		/// <summary>Converts a Vector3D to a NamedValues triple.</summary>
		public static NVDouble3D Vector3DToNVDouble3D(this Vector3D vector)
		{
			NVDouble3D result = new NVDouble3D();
			result.X = vector.X;
			result.Y = vector.Y;
			result.Z = vector.Z;
			return result;
		}

		/// <summary>Converts a Vector2D to a NamedValues pair.</summary>
		public static NVDouble2D Vector2DToNVDouble2D(ref Vector2D vector)
		{
			NVDouble2D result = new NVDouble2D();
			result.X = vector.X;
			result.Y = vector.Y;
			return result;
		}

		/// <summary>Converts a plane to a NamedValues plane (normal and offset).</summary>
		public static NVPlane PlaneToNVPlane(Plane plane)
		{
			NVPlane result = new NVPlane();
			result.Normal = Vector3DToNVDouble3D(plane.Normal);
			result.Offset = plane.Offset;
			return result;
		}

		/// <summary>Converts a Box3D to a NamedValues box; the corners keep their order.</summary>
		public static NVBox3D Box3DToNVBox3D(Box3D box)
		{
			NVBox3D result = new NVBox3D();
			result.Min = Point3DToNVDouble3D(box.Min);
			result.Max = Point3DToNVDouble3D(box.Max);
			return result;
		}

		/// <summary>Converts a NamedValues box to a Box3D; the corners keep their order.</summary>
		public static Box3D NVBox3DToBox3D(NVBox3D box)
		{
			return new Box3D(NVDouble3DToPoint3D(box.Min), NVDouble3DToPoint3D(box.Max));
		}

		/// <summary>
		/// Takes a snapshot of the camera's frustum planes and viewport as an <see cref="ICamera"/>.
		/// Two snapshots of the same view are equal.
		/// </summary>
		public static ICamera CameraToICamera(Camera camera)
		{
			return new CameraSnapshot(camera);
		}

		/// <summary>
		/// Builds the viewport an <see cref="ICamera"/> describes: a perspective viewport when the
		/// camera has an eye point, else a parallel one.
		/// </summary>
		public static Viewport ViewportFromICamera(ICamera camera)
		{
			Plane plane = new Plane(NVDouble3DToVector3D(camera.ImagePlane.Normal), camera.ImagePlane.Offset);
			PlaneWithBasis imagePlane = new PlaneWithBasis(plane, NVDouble3DToPoint3D(camera.ImageOrigin), NVDouble3DToVector3D(camera.ImageMajorAxis));
			Viewport viewport = new Viewport(imagePlane, new Vector2D(camera.ViewportWidth.X, camera.ViewportWidth.Y), camera.HorizontalResolution, camera.VerticalResolution);
			if (camera.EyePoint != null)
				return new PerspectiveViewport(viewport, NVDouble3DToPoint3D(camera.EyePoint));
			return viewport;
		}

		public static Point3D NVDouble3DToPoint3D(this NVDouble3D point)
		{
			return new Point3D(point.X, point.Y, point.Z);
		}

		public static Vector3D NVDouble3DToVector3D(this NVDouble3D vector)
		{
			return new Vector3D(vector.X, vector.Y, vector.Z);
		}

		/// <summary>
		/// Camera data in NamedValues form. Equal when every field is equal; the frustum planes are
		/// compared as an unordered collection of the same size.
		/// </summary>
		[Serializable]
		private class CameraSnapshot : ICamera
		{
			private ICollection<NVPlane> _FrustumBoundaryPlanes;
			private NVDouble2D _ViewportWidth;
			private int _HorizontalResolution;
			private int _VerticalResolution;
			private NVPlane _ImagePlane;
			private NVDouble3D _ImageOrigin;
			private NVDouble3D _ImageMajorAxis;
			private NVDouble3D _EyePoint;

			public CameraSnapshot(Camera camera)
			{
				_FrustumBoundaryPlanes = new List<NVPlane>();
				foreach (Plane plane in camera.Frustum.BoundaryPlanes)
				{
					_FrustumBoundaryPlanes.Add(PlaneToNVPlane(plane));
				}

				Viewport viewport = camera.Viewport;
				Vector2D viewportWidth = viewport.ViewportWidth;
				_ViewportWidth = Vector2DToNVDouble2D(ref viewportWidth);
				_HorizontalResolution = viewport.HorizontalResolution;
				_VerticalResolution = viewport.VerticalResolution;
				_ImagePlane = PlaneToNVPlane(viewport.ImagePlane);
				_ImageOrigin = Point3DToNVDouble3D(viewport.ImagePlane.Origin);
				_ImageMajorAxis = Vector3DToNVDouble3D(viewport.ImagePlane.MajorAxis);

				// Only a perspective viewport has an eye point; for others it stays null.
				PerspectiveViewport perspectiveViewport = viewport as PerspectiveViewport;
				if (perspectiveViewport != null)
					_EyePoint = Point3DToNVDouble3D(perspectiveViewport.EyePoint);
			}

			public ICollection<NVPlane> FrustumBoundaryPlanes { get { return _FrustumBoundaryPlanes; } }
			public NVDouble2D ViewportWidth { get { return _ViewportWidth; } }
			public int HorizontalResolution { get { return _HorizontalResolution; } }
			public int VerticalResolution { get { return _VerticalResolution; } }
			public NVPlane ImagePlane { get { return _ImagePlane; } }
			public NVDouble3D ImageOrigin { get { return _ImageOrigin; } }
			public NVDouble3D ImageMajorAxis { get { return _ImageMajorAxis; } }
			public NVDouble3D EyePoint { get { return _EyePoint; } }

			/// <summary>
			/// Every NamedValues member is cloned, so the copy shares none with this camera.
			/// </summary>
			public object Clone()
			{
				CameraSnapshot clone = (CameraSnapshot)MemberwiseClone();
				List<NVPlane> planes = new List<NVPlane>();
				foreach (NVPlane plane in _FrustumBoundaryPlanes)
				{
					planes.Add((NVPlane)plane.Clone());
				}
				clone._FrustumBoundaryPlanes = planes;
				clone._ViewportWidth = (NVDouble2D)_ViewportWidth.Clone();
				clone._ImagePlane = (NVPlane)_ImagePlane.Clone();
				clone._ImageOrigin = (NVDouble3D)_ImageOrigin.Clone();
				clone._ImageMajorAxis = (NVDouble3D)_ImageMajorAxis.Clone();
				if (_EyePoint != null)
					clone._EyePoint = (NVDouble3D)_EyePoint.Clone();
				return clone;
			}

			public override bool Equals(object obj)
			{
				ICamera other = obj as ICamera;
				if (other == null)
					return false;
				if (_FrustumBoundaryPlanes.Count != other.FrustumBoundaryPlanes.Count)
					return false;
				foreach (NVPlane plane in _FrustumBoundaryPlanes)
				{
					if (!other.FrustumBoundaryPlanes.Contains(plane))
						return false;
				}
				return _ViewportWidth.Equals(other.ViewportWidth)
					&& _HorizontalResolution == other.HorizontalResolution
					&& _VerticalResolution == other.VerticalResolution
					&& _ImagePlane.Equals(other.ImagePlane)
					&& _ImageOrigin.Equals(other.ImageOrigin)
					&& _ImageMajorAxis.Equals(other.ImageMajorAxis)
					&& (_EyePoint == null ? other.EyePoint == null : _EyePoint.Equals(other.EyePoint));
			}

			public override int GetHashCode()
			{
				return _ImageOrigin.GetHashCode() ^ (_HorizontalResolution * 397) ^ _VerticalResolution;
			}
		}
	}
}
