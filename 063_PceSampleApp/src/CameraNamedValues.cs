/*
 * Converts a Geometry camera into named-value form once, at construction, so the visualization
 * manager can use it through ICamera. The constructor copies the frustum boundary planes, the
 * viewport width, both resolutions, the image plane with its origin and major axis, and the eye
 * point when the viewport is perspective. The getter-only properties return those stored objects
 * directly. Clone makes a copy that does not share any of these objects with the original.
 */
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

using SelviZa.Geometry;
using SelviZa.LinearAlgebra;

namespace PceSampleApp
{
    /// <summary>
    /// Property management code that helps cross the gap between the Geometry camera classes
    /// and the named-value camera used by the visualization manager.
    /// </summary>
    class CameraNamedValues : ICamera
    {
        /// <summary>
        /// Holds one converted plane for each frustum boundary plane, in the order the frustum
        /// enumerates them.
        /// </summary>
        ICollection<NVPlane> _FrustumBoundaryPlanes;
        SelviZa.ApiFramework.Tuples.NVDouble2D _ViewportWidth;
        int _HorizonatlResolution;
        int _VerticalResolution;
        NVPlane _ImagePlane;
        SelviZa.ApiFramework.Tuples.NVDouble3D _ImageOrigin;
        SelviZa.ApiFramework.Tuples.NVDouble3D _ImageMajorAxis;
        /// <summary>
        /// Stays null unless the camera's viewport is a PerspectiveViewport, so readers of EyePoint
        /// must handle null.
        /// </summary>
        SelviZa.ApiFramework.Tuples.NVDouble3D _EyePoint;

        /// <summary>
        /// MemberwiseClone copies the two resolution ints but shares every reference, so each
        /// reference field is then swapped for its own clone. Without this step the copy and the
        /// original would hold the same plane and tuple objects.
        /// </summary>
        public object Clone()
        {
            CameraNamedValues clone = (CameraNamedValues)MemberwiseClone();

            List<NVPlane> frustumBoundaryPlanes = new List<NVPlane>();
            foreach (NVPlane planeIterator in _FrustumBoundaryPlanes)
            {
                frustumBoundaryPlanes.Add((NVPlane)planeIterator.Clone());
            }
            clone._FrustumBoundaryPlanes = frustumBoundaryPlanes;

            // These clones are not null-guarded because the constructor assigns every field except
            // _EyePoint.
            clone._ViewportWidth = (SelviZa.ApiFramework.Tuples.NVDouble2D)clone._ViewportWidth.Clone();

            clone._ImagePlane = (NVPlane)clone._ImagePlane.Clone();
            clone._ImageOrigin = (SelviZa.ApiFramework.Tuples.NVDouble3D)clone._ImageOrigin.Clone();
            clone._ImageMajorAxis = (SelviZa.ApiFramework.Tuples.NVDouble3D)clone._ImageMajorAxis.Clone();

            // The eye point may be null for a non-perspective viewport, so it is cloned only when
            // present.
            if (clone._EyePoint != null)
                clone._EyePoint = (SelviZa.ApiFramework.Tuples.NVDouble3D)clone._EyePoint.Clone();

            return clone;
        }


        public CameraNamedValues(SelviZa.Geometry.Camera camera)
        {
            _FrustumBoundaryPlanes = new List<NVPlane>();
            foreach (SelviZa.Geometry.Plane planeIterator in camera.Frustum.BoundaryPlanes)
            {
                _FrustumBoundaryPlanes.Add(NamedValuesConverter.PlaneToNVPlane(planeIterator));
            }

            SelviZa.Geometry.Viewport viewport = camera.Viewport;

            // The viewport width is copied into a local because the converter takes it by ref, and
            // a property value cannot be passed by ref.
            Vector2D VpWidth = viewport.ViewportWidth;
            _ViewportWidth = NamedValuesConverter.Vector2DToNVDouble2D(ref VpWidth);
            _HorizonatlResolution = viewport.HorizontalResolution;
            _VerticalResolution = viewport.VerticalResolution;

            _ImagePlane = NamedValuesConverter.PlaneToNVPlane(viewport.ImagePlane);
            // The origin and major axis are stored as separate tuples in addition to the converted
            // image plane.
            _ImageOrigin = NamedValuesConverter.Point3DToNVDouble3D(viewport.ImagePlane.Origin);
            _ImageMajorAxis = NamedValuesConverter.Vector3DToNVDouble3D(viewport.ImagePlane.MajorAxis);

            // The as-cast yields null for any other viewport type, which leaves _EyePoint unset.
            SelviZa.Geometry.PerspectiveViewport perspectiveViewport = viewport as SelviZa.Geometry.PerspectiveViewport;
            if (perspectiveViewport != null)
                _EyePoint = NamedValuesConverter.Point3DToNVDouble3D(perspectiveViewport.EyePoint);
        }


        public ICollection<NVPlane> FrustumBoundaryPlanes { get { return _FrustumBoundaryPlanes; } }
        public SelviZa.ApiFramework.Tuples.NVDouble2D ViewportWidth { get { return _ViewportWidth; } }
        public int HorizontalResolution { get { return _HorizonatlResolution; } }
        public int VerticalResolution { get { return _VerticalResolution; } }
        public NVPlane ImagePlane { get { return _ImagePlane; } }
        public SelviZa.ApiFramework.Tuples.NVDouble3D ImageOrigin { get { return _ImageOrigin; } }
        public SelviZa.ApiFramework.Tuples.NVDouble3D ImageMajorAxis { get { return _ImageMajorAxis; } }
        public SelviZa.ApiFramework.Tuples.NVDouble3D EyePoint { get { return _EyePoint; } }
    }
}
