/*
 * Perspective camera built on Viewport: the image plane, its size and its pixel resolution come
 * from the base class, and an eye point is added from which view rays start. Field-of-view angles,
 * projected pixel sizes and frustum side planes are derived from the eye and its distance to the
 * image plane, using similar triangles in place of the base class's orthographic formulas.
 * Changing the eye point clears the base pixel-radius cache through ResetCache. Equality and
 * transformation extend the base versions by also comparing or transforming the eye point.
 */
using System;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    public class PerspectiveViewport : Viewport, System.IEquatable<PerspectiveViewport>
    {
        /// <summary>
        /// This ViewPort is a perspective projection.
        /// </summary>
        /// <param name="eyePoint"></param>
        /// <param name="imagePlane"></param>
        /// <param name="majorAxis"></param>
        /// <param name="viewportWidth"></param>
        /// <param name="horizontalResolution"></param>
        /// <param name="verticalResolution"></param>
        public PerspectiveViewport(Point3D eyePoint, Plane imagePlane, Vector3D majorAxis, Vector2D viewportWidth, int horizontalResolution, int verticalResolution)
        {
            if (null == imagePlane)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            Plane parallelImagePlane = imagePlane;
            // The basis origin is placed at the foot of the perpendicular from the eye onto the
            // plane, so the viewport, which is centred on that origin, sits straight in front of
            // the eye. The properties go through their setters, each of which calls ResetCache.
            ImagePlane = new PlaneWithBasis(parallelImagePlane, parallelImagePlane.ClosestPointTo(eyePoint), majorAxis);
            ViewportWidth = viewportWidth;
            HorizontalResolution = horizontalResolution;
            VerticalResolution = verticalResolution;

            _EyePoint = eyePoint;
        }


        public PerspectiveViewport(Viewport viewport, Point3D eyePoint)
            : base(viewport.ImagePlane, viewport.ViewportWidth, viewport.HorizontalResolution, viewport.VerticalResolution)
        {
            _EyePoint = eyePoint;
        }

        /// <summary>
        /// Both clip planes are based at the eye rather than at the image-plane origin; the far
        /// plane differs from the near plane only by its reversed normal.
        /// </summary>
        public override Plane NearPlaneAtDistance(double distance)
        {
            return new Plane(EyePoint + ImagePlane.Normal*distance, ImagePlane.Normal);
        }

        public override Plane FarPlaneAtDistance(double distance)
        {
            return new Plane(EyePoint + ImagePlane.Normal * distance, -ImagePlane.Normal);
        }

        private Point3D _EyePoint;
        public Point3D EyePoint
        {
            get { return _EyePoint; }
            set { _EyePoint = value; ResetCache(); }
        }

        public override bool IsOrthographic
        {
            get
            {
                return false;
            }
        }

        public double EyeToImagePlaneDistance
        {
            get { return System.Math.Abs(ImagePlane.DistanceTo(EyePoint)); }
        }

        /// <summary>
        /// "Camera attributes" 
        /// Returns the horizontal field of view angle of the frame, in radians.
        /// </summary>
        public double HorizontalFieldOfView
        {
            get
            {
                // Half the viewport width and the eye's distance to the viewport centre form a
                // right triangle, and doubling that half-angle gives the full angle. Example:
                // width 2 at distance 1 gives 2*atan2(1,1) = pi/2.
                double viewportWidth = ViewportWidth.X;
                Point3D centerOfImagePlan = ImagePlane.ToWorldCoordinates(ViewportOnImagePlane.Center);
                double viewToEyePoint = (EyePoint - centerOfImagePlan).Length;
                double result = 2.0 * Math.Atan2(viewportWidth / 2.0, viewToEyePoint);

                return result;
            }
        }

        /// <summary>
        /// "Camera attributes"
        /// Returns the vertical field of view angle of the frame, in radians.
        /// </summary>
        public double VerticalFieldOfView
        {
            get
            {
                double viewportHeight = ViewportWidth.Y;
                Point3D centerOfImagePlan = ImagePlane.ToWorldCoordinates(ViewportOnImagePlane.Center);
                double viewToEyePoint = (EyePoint - centerOfImagePlan).Length;
                double result = 2.0 * Math.Atan2(viewportHeight / 2.0, viewToEyePoint);

                return result;
            }
        }

        public override double ProjectedPixelRadius(Box3D box)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // The box is treated as its bounding sphere, centred at the box centre with half the
            // diagonal as radius, and the distance is measured to the sphere's nearest surface.
            double boxRadius = box.Diagonal.Length / 2.0;
            Vector3D offsetVector = box.Center - EyePoint;
            // This is the ws-distance from eye to the box.
            double distanceToBox = offsetVector.Length - boxRadius;

            // When the eye is inside or on the bounding sphere, the box fills the view, so the
            // largest double is returned instead of dividing by a zero or negative distance.
            if (distanceToBox <= Tolerances.Epsilon)
            {
                return double.MaxValue;
            }

            // Similar triangles scale the sphere radius down to its size on the image plane, and
            // dividing by the pixel radius turns it into pixels. Example: radius 1, centre 11
            // away, image plane 2 away: distanceToBox 10, projected radius 0.2, and with a pixel
            // radius of 0.01 the result is 20.
            double radius = boxRadius / (distanceToBox / EyeToImagePlaneDistance);

            return radius / RadiusOfPixel;
        }


        /// <summary>
        /// We base the planes at the eye and pass them through the edges.
        /// </summary>
        /// <returns></returns>
        public override Plane[] FrustumSides()
        {
            // Each side plane passes through the eye and one viewport edge; the corners come in
            // order around the rectangle, so (i + 1) % 4 walks every edge once, wrapping from the
            // last corner back to the first.
            Plane[] result = new Plane[4];
            Point3D[] cornersInWorldCoordinates = ImagePortCornersInWorldCoordinates();

            for (int i = 0; i < 4; i++)
            {
                Vector3D edgeDirection = cornersInWorldCoordinates[(i + 1)%4] - cornersInWorldCoordinates[i];
                Vector3D basePointVector = cornersInWorldCoordinates[i] - EyePoint;
                Point3D basePoint = EyePoint;
                Vector3D normalVector = basePointVector.Cross(edgeDirection).UnitVector();
                result[i] = new Plane(basePoint, normalVector);
            }

            return result;
        }

        public override double FastProjectedPixelArea(Box3D box3D)
        {
            double distanceToBoundingSphere, boundingSphereRadius;
            // Unlike ProjectedPixelRadius, the distance here is to the box centre, with no test
            // for an eye inside the box; boundingSphereRadius holds the full diagonal, which is
            // halved below.
            Vector3D distance = box3D.Center - EyePoint;
            distanceToBoundingSphere = distance.Length;
            boundingSphereRadius = box3D.Diagonal.Length;

            // Scales the sphere radius onto the image plane by similar triangles and returns the
            // covered area in pixels, as in the base class.
            double pixelRadius = (boundingSphereRadius / 2.0) * EyeToImagePlaneDistance / (distanceToBoundingSphere * RadiusOfPixel);
            return Math.PI * pixelRadius * pixelRadius;
        }

        #region Implementation of IEquatable<PerspectiveViewport>

        public override bool Equals(object obj)
        {
            var comparand = obj as PerspectiveViewport;
            return comparand != null && Equals(comparand);
        }


        public bool Equals(PerspectiveViewport other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // The eye point is compared first; the remaining fields are compared by the Viewport
            // overload.
            if (!_EyePoint.Equals(other._EyePoint))
            {
                return false;
            }

            return Equals((Viewport) other);
        }

        #endregion

        public override Viewport TransformBy(ITransform transformer)
        {
            if (transformer == null)
            {
                return (PerspectiveViewport) Clone();
            }

            // The base class transforms the plane and size into a new Viewport, which is then
            // wrapped together with the transformed eye point.
            return new PerspectiveViewport(base.TransformBy(transformer), transformer.ApplyTo(EyePoint));
        }
    }
}
