using System;
using System.Collections.Generic;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework;

namespace CsUtility
{
    /// <summary>
    /// Camera holding the frustum and viewport parameters as named values.
    /// </summary>
    public class CyPceCamera : ICamera, ICloneable
    {

        #region Private Members
        private ICollection<NVPlane> _FrustumBoundaryPlanes;
        private NVDouble2D           _ViewportWidth;
        private int                  _HorizonatlResolution;
        private int                  _VerticalResolution;
        private NVPlane              _ImagePlane;
        private NVDouble3D           _ImageOrigin;
        private NVDouble3D           _ImageMajorAxis;
        private NVDouble3D           _EyePoint;
        #endregion

        #region Private Methods

        /// <summary>
        /// Compares the lists as unordered collections of the same size. Duplicates are not
        /// counted, so {a,a,b} equals {a,b,b}.
        /// </summary>
        private bool CollectionEquals(ICollection<NVPlane> c1, ICollection<NVPlane> c2)
        {
            List<NVPlane> l1 = new List<NVPlane>(c1);
            List<NVPlane> l2 = new List<NVPlane>(c2);

            if (l1.Count != l2.Count)
                return false;

            for (int i = 0; i < l1.Count; i++)
            {
                bool foundEqual = false;
                for (int j = 0; j < l2.Count; j++)
                {
                    if (l1[i].Equals(l2[j]))
                    {
                        foundEqual = true;
                        break;
                    }
                }
                if (!foundEqual)
                    return false;
            }
            return true;
        }

        #endregion

        #region public overrides

        /// <summary>
        /// Compares against any ICamera, not just CyPceCamera, field by field. A
        /// default-constructed camera has null fields, and this throws when it reaches them.
        /// </summary>
        public override bool Equals(object obj)
        {
            // need to compare field by field
            ICamera other = obj as ICamera;

            // cast should have succeeded
            // if the object that we're being compared to isn't a camera, it's definitely not us!
            if (other == null)
                return false;

            // need to compare collections like a list. operator == wouldn't work.
            if (!CollectionEquals(_FrustumBoundaryPlanes, other.FrustumBoundaryPlanes))
                return false;

            if (!_ViewportWidth.Equals(other.ViewportWidth))
                return false;

            if ((_HorizonatlResolution != other.HorizontalResolution) ||
                (_VerticalResolution != other.VerticalResolution))
                return false;

            if (!_ImagePlane.Equals(other.ImagePlane))
                return false;

            if (!_ImageOrigin.Equals(other.ImageOrigin))
                return false;

            if (!_ImageMajorAxis.Equals(other.ImageMajorAxis))
                return false;

            // The eye point is set only for perspective viewports. Two cameras with no eye point
            // compare equal on this field.
            if (_EyePoint == null)
            {
                if (other.EyePoint != null)
                    return false;
            }
            else if (!_EyePoint.Equals(other.EyePoint))
                return false;

            return true;
        }

        #endregion


        #region ICloneable Members

        /// <summary>
        /// The memberwise clone copies the integers. Every reference field is then cloned
        /// separately, so the copy shares no named-value objects with the original.
        /// </summary>
        public object Clone()
        {
            // first a shallow clone
            CyPceCamera ret = (CyPceCamera)this.MemberwiseClone();

            // then go over individual ApiObjects which we will clone shallowly
            List<NVPlane> newPlanes = new List<NVPlane>();
            // This throws if the planes were never set, as happens after the parameterless
            // constructor.
            foreach (NVPlane obj in _FrustumBoundaryPlanes)
            {
                newPlanes.Add((NVPlane)obj.Clone());
            }
            ret._FrustumBoundaryPlanes = newPlanes;

            ret._ViewportWidth = (NVDouble2D)_ViewportWidth.Clone();

            ret._ImagePlane = (NVPlane)_ImagePlane.Clone();
            ret._ImageOrigin = (NVDouble3D)_ImageOrigin.Clone();
            ret._ImageMajorAxis = (NVDouble3D)_ImageMajorAxis.Clone();
            // Left null for a non-perspective camera. The memberwise copy already holds null in
            // that case.
            if (_EyePoint != null)
                ret._EyePoint = (NVDouble3D)_EyePoint.Clone();
            return ret;
        }

        #endregion

        // ***************
        //   C o n s t r u c t o r s
        // ***************
        public CyPceCamera()
        {

        }

        /// <summary>
        /// Populate the NVCamera values from a Geometry camera
        /// </summary>
        /// <param name="camera">The Geometry camera</param>
        public CyPceCamera(Camera camera)
        {
            _FrustumBoundaryPlanes = new List<NVPlane>();
            foreach (Plane plane in camera.Frustum.BoundaryPlanes)
            {
                _FrustumBoundaryPlanes.Add(ConversionUtilities.PlaneToNVPlane(plane));
            }

            Viewport viewport = camera.Viewport;
            Vector2D vpWidth = viewport.ViewportWidth;
            _ViewportWidth = ConversionUtilities.Vector2DToNVDouble2D(ref vpWidth);
            _HorizonatlResolution = viewport.HorizontalResolution;
            _VerticalResolution = viewport.VerticalResolution;
            // The image plane is stored as a plane. Its origin and major axis are stored
            // separately because a plain plane does not keep them.
            _ImagePlane = ConversionUtilities.PlaneToNVPlane((Plane)viewport.ImagePlane);
            _ImageOrigin = ConversionUtilities.Point3DToNVDouble3D(viewport.ImagePlane.Origin);
            _ImageMajorAxis = ConversionUtilities.Vector3DToNVDouble3D(viewport.ImagePlane.MajorAxis);

            if (viewport is PerspectiveViewport)
            {
                _EyePoint = ConversionUtilities.Point3DToNVDouble3D(((PerspectiveViewport)viewport).EyePoint);
            }
        }

        // ***************
        //   F r u s t u m B o u n d a r y P l a n e s
        // ***************
        /// <summary>
        /// Get and set the clipping planes
        /// </summary>
        public ICollection<NVPlane> FrustumBoundaryPlanes
        {
            get { return _FrustumBoundaryPlanes; }
            set { _FrustumBoundaryPlanes = value; }
        }


        // ***************
        //   V i e w p o r t W i d t h
        // ***************
        /// <summary>
        /// Get and set the viewport width
        /// </summary>
        public NVDouble2D ViewportWidth
        {
            get { return _ViewportWidth; }
            set { _ViewportWidth = value; }
        }


        // ***************
        //   H o r i z o n t a l R e s o l u t i o n
        // ***************
        /// <summary>
        /// Get and set the viewport horizontal resolution
        /// </summary>
        public int HorizontalResolution
        {
            get { return _HorizonatlResolution; }
            set { _HorizonatlResolution = value; }
        }

        // ***************
        //   V e r t i c a l R e s o l u t i o n
        // ***************
        /// <summary>
        /// Get and set the viewport vertical resolution
        /// </summary>
        public int VerticalResolution
        {
            get { return _VerticalResolution; }
            set { _VerticalResolution = value; }
        }

        // ***************
        //   I m a g e P l a n e
        // ***************
        /// <summary>
        /// Get and set the image plane
        /// </summary>
        public NVPlane ImagePlane
        {
            get { return _ImagePlane; }
            set { _ImagePlane = value; }
        }

        // ***************
        //   I m a g e O r i g i n
        // ***************
        /// <summary>
        /// Get and set the origin on the image plane
        /// </summary>
        public NVDouble3D ImageOrigin
        {
            get { return _ImageOrigin; }
            set { _ImageOrigin = value; }
        }


        // ***************
        //   I m a g e M a j o r A x i s
        // ***************
        /// <summary>
        /// Get and set the major axis of the image plane
        /// </summary>
        public NVDouble3D ImageMajorAxis
        {
            get { return _ImageMajorAxis; }
            set { _ImageMajorAxis = value; }
        }

        // ***************
        //   E y e P o i n t
        // ***************
        /// <summary>
        /// Get and set the eye point
        /// </summary>
        public NVDouble3D EyePoint
        {
            get { return _EyePoint; }
            set { _EyePoint = value; }
        }

    }
}
