/*
 * Models a 3D region made by sweeping a 2D outline along the negative Z axis of a reference frame,
 * between depths ZNear and ZFar. The sweep is either straight (orthographic, giving a prism or
 * cylinder) or out from the frame origin (perspective, giving a pyramid or cone). The abstract
 * class keeps the frame transform, the depth range and a pair of clip planes. It supplies
 * Project/Unproject to move between outline coordinates and frame points, and
 * ToWorld/ToReferenceFrame to move between frame and world. Point tests check the Bound box and
 * the clip slab first, and then the circular subclass tests the outline itself.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    public abstract class ExtrudedFenceBound3D : GeometryBound3D
    {
        private ITransform _ReferenceFrameToWorld = Transform.Identity;
        protected ITransform ReferenceFrameToWorld { get { return _ReferenceFrameToWorld; } set { _ReferenceFrameToWorld = value; } }

        /// <summary>
        /// Depths are distances along the frame's -Z axis, so the swept region lies between frame z
        /// = -ZNear and z = -ZFar.
        /// </summary>
        private double _ZNear;
        protected double ZNear { get { return _ZNear; } set { _ZNear = value; } }

        private double _ZFar;
        protected double ZFar { get { return _ZFar; } set { _ZFar = value; } }

        private bool    _IsPerspective;
        protected bool  IsPerspective { get { return _IsPerspective; } set { _IsPerspective = value; } }

        private SlicePlane _ClipPlanes;
        protected SlicePlane ClipPlanes { get { return _ClipPlanes; } set { _ClipPlanes = value; } }

        protected ExtrudedFenceBound3D (ITransform referenceFrameToWorld, double zNear, double zFar, bool isPerspective)
        {
            // Assigned first because ToWorld, used a few lines below, reads this transform.
            ReferenceFrameToWorld = referenceFrameToWorld;

            ZNear = zNear;
            ZFar = zFar;

            _IsPerspective = isPerspective;

            Point3D cop = ToWorld (Point3D.Origin);          // Center Of Projection
            Point3D referencePlaneCenter = ToWorld (new Point3D (0, 0, -((ZNear + ZFar) * 0.5)));
            // The slab is centred midway between the depths, with half-thickness scaled to world
            // units; ZNear 1, ZFar 5 and scale 1 give a centre at frame z = -3 and a half-length
            // of 2.
            double length = (ZFar - ZNear) * 0.5 * referenceFrameToWorld.Scale;

            // The normal runs from the apex to the slab centre, so thickness is measured along the
            // viewing axis.
            _ClipPlanes = new SlicePlane (new Plane (referencePlaneCenter, referencePlaneCenter - cop), length);
        }

        protected override bool IsConvex
        {
            get { return false; }
        }

        /// <summary>
        /// Builds one side plane for an outline edge p1→p2 through three points: p1 and p2
        /// unprojected to depth -1, plus a point fixing the sweep direction. That point is the
        /// frame translation (the apex) in perspective, or p1 at depth 0 orthographically.
        /// </summary>
        protected Plane MakeBoundPlane (Point2D p1, Point2D p2)
        {
            Point3D startPoint;
            Point3D endPoint = ToWorld (Unproject (p1, -1.0));

            if (_IsPerspective)
            {
                startPoint = (Point3D)ReferenceFrameToWorld.Translation;
            }
            else
            {
                startPoint = ToWorld (Unproject (p1, 0.0));
            }

            Plane result = new Plane (endPoint, startPoint, ToWorld (Unproject (p2, -1.0)));
            result = result.RaisedBy (1e-06); // make sure p3 at most is just on the boundary 
            return result;
        }

        /// <summary>
        /// Perspective divides x and y by -z, so frame point (4, 8, -2) maps to (2, 4); a point
        /// with z exactly 0 would divide by zero and is passed through unchanged instead.
        /// </summary>
        protected Point2D Project (Point3D point)
        {
            Point2D result = new Point2D ();
            if (_IsPerspective && point.Z != 0.0)
            {
                result.X = point.X / -point.Z;
                result.Y = point.Y / -point.Z;
            }
            else
            {
                result.X = point.X;
                result.Y = point.Y;
            }
            return result;
        }

        protected Point3D Unproject (Point2D point, double depth)
        {
            return Unproject (point.X, point.Y, depth);
        }

        /// <summary>
        /// Inverse of Project at a chosen frame z: perspective scales x and y by -depth, so (2, 4)
        /// at depth -2 gives (4, 8, -2), which Project maps back to (2, 4).
        /// </summary>
        private Point3D Unproject (double x, double y, double depth)
        {
            Point3D result = new Point3D ();
            if (_IsPerspective)
            {
                result.X = x * -depth;
                result.Y = y * -depth;
                result.Z = depth;
            }
            else
            {
                result.X = x;
                result.Y = y;
                result.Z = depth;
            }
            return result;
        }

        protected Point3D ToReferenceFrame (Point3D pt)
        {
            return ReferenceFrameToWorld.ApplyInverseTo (pt);
        }

        protected Point3D ToWorld(Point3D pt)
        {
            return ReferenceFrameToWorld.ApplyTo (pt);
        }

        protected Vector3D ToWorld (Vector3D v)
        {
            return ReferenceFrameToWorld.ApplyTo (v);
        }

        public override void SpheresSatisfy (Point3D center, double r1, double r2, out IntersectionType classification1, out IntersectionType classification2)
        {
            Point3D pReferenceFrame = ToReferenceFrame (center);
            double z = pReferenceFrame.Z;
            // -z is the centre's distance in front of the frame's z = 0 plane; if either sphere
            // reaches that plane (within TEST_EPSILON) the pair goes to the base class. For
            // example, z = -5 with radii 2 and 6 uses the base, while z = -10 classifies each
            // sphere separately.
            if (-z <= r1 + TEST_EPSILON || -z <= r2 + TEST_EPSILON)
            {
                base.SpheresSatisfy (center, r1, r2, out classification1, out classification2);
            }
            else
            {
                classification1 = SphereSatisfies (center, r1);
                classification2 = SphereSatisfies (center, r2);
            }
        }

        /// <summary>
        /// Inside here only means within the Bound box and the clip slab; the outline itself is
        /// tested by the subclass override.
        /// </summary>
        public override IntersectionType PointSatisfies (Point3D point)
        {
            if (!Bound.Contains (point))
            {
                return IntersectionType.Outside;
            }

            if (!_ClipPlanes.Contains(point))
                return IntersectionType.Outside;

            return IntersectionType.Inside;
        }
    }

    /// <summary>
    /// Circular outline swept into a cylinder, or into a cone from the frame origin through the
    /// circle placed at depth -1.
    /// </summary>
    public class CircularExtrudedFenceBound3D : ExtrudedFenceBound3D
    {
        private readonly Circle _Boundary;

        public Point2D Center
        {
            get
            {
                return Boundary.Center;
            }
        }

        public double Radius
        {
            get
            {
                return Boundary.Radius;
            }
        }

        public Circle Boundary
        {
            get
            {
                return _Boundary;
            }
        }

        public CircularExtrudedFenceBound3D (Circle circle, ITransform toWorld, double zNear, double zFar, bool isPerspective) : base (toWorld, zNear, zFar, isPerspective)
        {
            // _Boundary is set before RecomputeBound runs, since the bound is built from Center
            // and Radius.
            _Boundary = (Circle)circle.Clone ();

            RecomputeBound ();
        }

        protected override bool IsConvex
        {
            get { return true; }
        }

        /// <summary>
        /// Builds an axis-aligned box around the swept circle: o is frame -Z in world, and x and y
        /// become unit vectors perpendicular to o spanning the disc. A disc of radius r reaches
        /// r*sqrt(x_i²+y_i²) along world axis i. The box of both end discs also holds the side
        /// surface, which runs linearly between them.
        /// </summary>
        protected override void ComputeBound (Box3D externalBound)       
        {

            Point3D cop = ToWorld (new Point3D (0.0, 0.0, 0.0));
            Point3D copUnproj = ToWorld (new Point3D (0.0, 0.0, -1.0));
            Vector3D direction = (copUnproj - cop);
            
            Vector3D o = direction.UnitVector ();         // axis around we build the cone
            
            Point3D near;
            Point3D far;
            double rNear; // radius near
            double rFar; // radius far

            if (IsPerspective)
            {
                // p is the circle centre at depth -1, so scaling by ZNear and ZFar moves it along
                // the cone axis, and radii grow in proportion: Radius 0.5, ZNear 2 and ZFar 10
                // give radii 1 and 5.
                Point3D p = Unproject (Center, -1.0);
                near = ToWorld (p * ZNear); // near
                far = ToWorld (p * ZFar); // far
                rNear = Radius * ZNear;
                rFar = Radius * ZFar;
            }
            else
            {
                // Orthographic discs keep the outline's x, y and Radius and only change depth.
                near = ToWorld (Unproject (Center, -ZNear));
                far = ToWorld (Unproject (Center, -ZFar));
                rNear = rFar = Radius;
            }

            // compute non parallel x and y axes of the extruded circle
            Vector3D x = new Vector3D (1, 0, 0);
            Vector3D y = new Vector3D (0, 1, 0);

            // For o along y, o.Cross(y) would be a zero vector, so whichever default axis is
            // parallel to o is replaced by the z axis; the remaining default axis is already
            // perpendicular to o.
            if (o.IsParallel (x))
            {
                // create a virtual x axis
                x = new Vector3D (0, 0, o.X < 0 ? -1 : 1);
            }
            else if (o.IsParallel (y))
            {
                // create a virtual y axis
                y = new Vector3D (0, 0, o.Y < 0 ? -1 : 1);
            }
            else
            {
                // ok ... the x and y axis are non parallel
                Vector3D xTemp = o.Cross (y);
                // For o = (0,0,-1) this gives x = (1,0,0), then y = (0,1,0), so the half extents
                // are (r, r, 0).
                x = xTemp.UnitVector ();
                y = x.Cross (o).UnitVector ();
            }

            // compute half extents of the extruded circle
            Vector3D halfExtentsNear = new Vector3D (rNear * Math.Sqrt (x.X * x.X + y.X * y.X), rNear * Math.Sqrt (x.Y * x.Y + y.Y * y.Y), rNear * Math.Sqrt (x.Z * x.Z + y.Z * y.Z));
            // Orthographic discs share one radius, so far reuses the near half extents.
            Vector3D halfExtentsfFar = halfExtentsNear;
            if (IsPerspective)
            {
                // we use a cone here
                halfExtentsfFar = new Vector3D (rFar * Math.Sqrt (x.X * x.X + y.X * y.X), rFar * Math.Sqrt (x.Y * x.Y + y.Y * y.Y), rFar * Math.Sqrt (x.Z * x.Z + y.Z * y.Z));

            }
            // compute the AABB
            Box3D extrudedCircle = new Box3D ();
            extrudedCircle.Add (near - halfExtentsNear);
            extrudedCircle.Add (near + halfExtentsNear);

            extrudedCircle.Add (far - halfExtentsfFar);
            extrudedCircle.Add (far + halfExtentsfFar);

            BoundWith (extrudedCircle);

            // The external box is passed to BoundWith after the circle's own box.
            BoundWith (externalBound);
        }

        /// <summary>
        /// Returns the two clip-slab planes followed by four side planes forming a square prism or
        /// pyramid around the circular sweep.
        /// </summary>
        protected override System.Collections.Generic.List<Plane> ComputeBoundPlanes ()
        {
            List<Plane> result = new List<Plane> ();

            result.Add (ClipPlanes.LowPlane);
            result.Add (ClipPlanes.HighPlane);

            // Circle centre at depth -1 in world; it fixes the cone axis and the offsets of the
            // prism planes.
            Point3D pRight = ToWorld (Unproject (Center, -1.0));

            if (IsPerspective)
            {
                // add the planes of the cone
                Point3D centerOfProjection = ToWorld (new Point3D (0, 0, 0));
                Vector3D centerToRight = (pRight - centerOfProjection);
                Vector3D z = centerToRight.UnitVector ();
                Vector3D x = z.PerpendicularVector ();
                Vector3D y = z.Cross (x).UnitVector ();
                // Each plane passes through the apex. For a unit x, a point t along z and s along
                // x gives t*Radius - s against normal z*Radius - x, which is zero where s =
                // t*Radius, the cone's edge at that distance.
                Plane plane = new Plane (centerOfProjection, z * Radius - x);
                result.Add (plane);
                plane = new Plane (centerOfProjection, z * Radius + x);
                result.Add (plane);

                plane = new Plane (centerOfProjection, z * Radius - y);
                result.Add (plane);
                plane = new Plane (centerOfProjection, z * Radius + y);
                result.Add (plane);
            }
            else
            {
                // Planes sit Radius from the axis along the world-mapped frame X and Y, with
                // normals facing back toward it. With an identity frame, centre (0,0) and Radius
                // 2, they are x = 2, x = -2, y = 2 and y = -2.
                Vector3D right = ToWorld (Vector3D.XAxis);
                Vector3D up = ToWorld (Vector3D.YAxis);
                Plane plane = new Plane (pRight + right * Radius, -right);
                result.Add (plane);
                plane = new Plane (pRight - right * Radius, right);
                result.Add (plane);
                plane = new Plane (pRight + up * Radius, -up);
                result.Add (plane);
                plane = new Plane (pRight - up * Radius, up);
                result.Add (plane);
            }

            return result;
        }

        public override IntersectionType PointSatisfies (Point3D point)
        {
            // The cheap box and slab tests run before the projection.
            if (base.PointSatisfies(point) == IntersectionType.Outside)
            {
                return IntersectionType.Outside;
            }            

            // Have to project the point into the reference frame
            double areaSquaredRef = Project (ToReferenceFrame (point)).DistanceSquaredTo (Center);
            // TEST_EPSILON is squared to match the squared distance. For example, perspective
            // frame point (3, 0, -2) projects to (1.5, 0), which is 0.25 from centre (1, 0) and so
            // within Radius 1: Inside.
            double radius = Radius * Radius + TEST_EPSILON * TEST_EPSILON;
            if (!(areaSquaredRef <= radius))
            {
                return IntersectionType.Outside;
            }

            return IntersectionType.Inside;
        }

        public override IntersectionType SphereSatisfies (Point3D center, double radius)
        {
            // Adds no test of its own; the result comes entirely from the base class.
            return base.SphereSatisfies (center, radius);
        }
    }
}
