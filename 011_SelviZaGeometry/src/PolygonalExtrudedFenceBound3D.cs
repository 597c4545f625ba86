using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    /// <summary>
    /// Summary description for PolygonalExtrudedFenceBound.
    /// </summary>
    public class PolygonalExtrudedFenceBound3D : ExtrudedFenceBound3D
    {
        private Polygon2D _Fence = new Polygon2D();
        private Polygon2D _ConvexHull = new Polygon2D();
        private List<Edge> _Edges = new List<Edge>();
        private List<Plane> _HullPlanes = new List<Plane>();

        /// <summary>
        /// Caps how many hull edges become bound planes. More planes cull more tightly but make
        /// each test slower.
        /// </summary>
        private const int DESIRED_HULL_PLANES = 6;

        #region Constructor/Accessors

        /// <summary>
        ///  Only constructor for this class
        /// </summary>
        public PolygonalExtrudedFenceBound3D
        (
            IList<Point2D> fencePoints,
            ITransform toWorldTransform,
            Double zNear,
            Double zFar,
            Boolean isPerspective
        ) :
            base(toWorldTransform, zNear, zFar, isPerspective)
        {
            _Fence = new Polygon2D(fencePoints);
            ComputeEdges();
            RecomputeBound();
        }

        #endregion Constructor/Accessors

        #region Bound Feasibility Methods

        private void ComputeEdges()
        {
            _Edges.Clear();
            _Edges.Capacity = _Fence.Size();

            var npoints = _Fence.Size();

            // b becomes the smallest power of two at or above npoints, and log2 its exponent. For
            // example, 5 points give b=8 and log2=3.
            int b = 1, log2 = 0;
            while (b < npoints)
            {
                b <<= 1;
                ++log2;
            }

            // Edges are added in bit-reversal-like order (0, then 4, 2, 6, 1, 3...) so that early
            // edges are spread around the polygon. This lets overlap tests hit a crossing edge
            // sooner.
            if (npoints > 0)
            {
                AddEdge(0);
            }
            var increment = b;

            for
                (var i = 1; i <= log2; i++)
            {
                var baseOffset = increment >> 1;
                for
                (var j = baseOffset; j < npoints; j += increment)
                {
                    AddEdge(j);
                }
                increment >>= 1;
            }

            // Each index below npoints is visited exactly once by the passes, so the count must
            // equal the number of points.
            if (_Edges.Count != npoints)
            {
                throw new Exception("Assertion failure");
            }

            _ConvexHull = _Fence.ConvexHull();

            ComputeHullPlanes();
        }

        private void ComputeHullPlanes()
        {
            _HullPlanes.Clear();

            var size = _ConvexHull.Size();
            if (size == 0)
            {
                return;
            }

            Point2D prev, curr;
            Int32 i;
            if (size < DESIRED_HULL_PLANES)
            {
                // With few hull points every hull edge becomes a plane, including the closing edge
                // from last to first.
                prev = _ConvexHull.Last();

                for
                    (i = 0; i < size; i++)
                {
                    curr = _ConvexHull[i];
                    _HullPlanes.Add(MakeBoundPlane(prev, curr));
                    prev = curr;
                }
            }
            else
            {
                // Only every pstep-th hull edge is kept. For example, size 14 gives pstep 3 and
                // edges starting at 1, 4, 7, 10, 13, which is 5 planes. Skipped edges only loosen
                // the bound.
                var pstep = (size - 1)/DESIRED_HULL_PLANES + 1;

                i = 1;
                while (i < size)
                {
                    var start = _ConvexHull[i - 1];
                    var end = _ConvexHull[i];

                    var plane = MakeBoundPlane(start, end);
                    _HullPlanes.Add(plane);
                    i += pstep;
                }
            }
        }

        private void AddEdge(int index)
        {
            var point = _Fence.GetPoint(index);
            if 
                ((index -= 1) < 0)
            {
                // Index 0 wraps to the last point, which gives the closing edge of the polygon.
                index = _Fence.Size() - 1;
            }

            var point2 = _Fence.GetPoint(index);

            var edge = new Edge();
            edge._Point = point2;
            edge._Direction = point - point2;
            edge._Length = edge._Direction.Length;
            // Two coincident consecutive fence points give zero length here and a non-finite
            // direction.
            edge._Direction /= edge._Length;
            _Edges.Add(edge);
        }

        /// <summary>
        /// Computes the bound.
        /// </summary>
        protected override void ComputeBound(Box3D externalBound)
        {
            var bound = (Box3D)externalBound.Clone();
            bound.TransformBy(ReferenceFrameToWorld, true);

            // The z range is narrowed to the part of the near/far span that overlaps the external
            // box in the reference frame. The view looks down -Z, so near gives the larger z.
            var minZ = Math.Min(-ZNear, bound.Max.Z);
            var maxZ = Math.Max(-ZFar, bound.Min.Z);

            bound.SetEmpty();

            foreach (var fencePoint in _Fence.Points)
            {
                // Each fence point is unprojected at both depths. In perspective this widens the
                // fence with depth, so the box covers the frustum-shaped extrusion.
                var pointMinZ = Unproject(fencePoint, minZ);
                var pointMaxZ = Unproject(fencePoint, maxZ);

                bound.Add(ToWorld(pointMinZ));
                bound.Add(ToWorld(pointMaxZ));
            }

            BoundWith(bound);

            // Enhance bound with external bound
            BoundWith(externalBound);
        }

        /// <summary>
        /// Computes the bound planes.
        /// </summary>
        /// <returns></returns>
        protected override List<Plane> ComputeBoundPlanes()
        {
            var planes = new List<Plane>();

            var clipPlane = ClipPlanes.LowPlane;
            planes.Add(clipPlane);

            clipPlane = ClipPlanes.HighPlane;
            planes.Add(clipPlane);

            // An empty fence contributes no side planes, and the bound reduces to the two clip
            // planes.
            if (_Fence.BoundingBox2D.IsEmpty)
            {
                // Extruded rectangle was degenerate in X or Y since the yardage
                // book was not initialized with any data.
                return planes;
            }

            planes.AddRange(_HullPlanes);

            // We also add the planes joining the four corners of the bounding box as there may be an edge
            // between two of the points of the fence that bisects the Bounding Box.  Alternatively, we could
            // use a K-DOP of the points of the fence as being more correct.
            var p1 = _Fence.BoundingBox2D.Min;
            var p2 = _Fence.BoundingBox2D.Max;

            var p3 = new Point2D(p1.X, p2.Y);
            var p4 = new Point2D(p2.X, p1.Y);

            planes.Add(MakeBoundPlane(p1, p4));
            planes.Add(MakeBoundPlane(p4, p2));
            planes.Add(MakeBoundPlane(p2, p3));
            planes.Add(MakeBoundPlane(p3, p1));

            return planes;
        }

        #endregion Bound Feasibility Methods

        #region Containment Methods

        /// <summary>
        /// Determine if a sphere is contained within these bounds.
        /// 
        /// NOTE: In perspective mode, the clip planes intersect the sphere at a different radius
        ///       than we do for the orthogonal case.  This code makes an approximation to account for this.
        /// </summary>
        /// <param name="center">Center of the sphere to test</param>
        /// <param name="radius">Radius of the sphere to test</param>
        /// <returns>Outside, if sphere lies completely outside of the planes,
        /// Inside, if sphere is lies completely inside of the planes, and
        /// Overlaps, if sphere is partially inside and partially outside of the planes.</returns>
        public override IntersectionType SphereSatisfies(Point3D center, Double radius)
        {
            // The base class handles the clip-plane tests; only a result of Inside needs refining
            // against the fence outline.
            var result = base.SphereSatisfies(center, radius);
            if (result != IntersectionType.Inside)
            {
                return result;
            }

            // Get the transformed sphere center
            var pos = ToReferenceFrame(center);
            var dist = pos.Z;

            // Spheres that reach the eye plane (z near 0 or positive) keep the base result. The
            // perspective projection below would divide by about zero there.
            if 
                (-dist <= radius + TEST_EPSILON)
            {
                // dist is too small. No point in calculating any more.
                return result;
            }

            radius += TEST_EPSILON;

            // Now get the point in 2D by dropping the height
            var point = new Point2D();
            double rad2_compare;
            if (IsPerspective)
            {
                // Perspective - Not so easy to transform sphere into a circle
                var dist2 = dist*dist;
                var radius2 = radius*radius;
                // This projects the sphere's silhouette cone onto the z=-1 image plane. The centre
                // and the squared radius of the projected circle both scale with 1/(d^2 - r^2).
                var den = 1.0/(dist2 - radius2);
                var r = -dist*den;
                point.X = r*pos.X;
                point.Y = r*pos.Y;

                var p3 = (Vector3D)pos;
                rad2_compare = p3.Dot(p3) - radius2;
                rad2_compare *= radius2*den*den;
            }
            else
            {
                // Orthogonal
                point.X = pos.X;
                point.Y = pos.Y;

                rad2_compare = radius*radius;
            }

            // Test to see if each edge sphere overlaps the sphere
            foreach 
                (var edge in _Edges)
            {
                // Any edge closer than the circle radius means the circle crosses the fence
                // outline.
                if (edge.OverlapsCircle(point, rad2_compare))
                {
                    return IntersectionType.Overlaps;
                }
            }

            // Circle does not overlap the fence's edges.  Is it inside or outside?
            return _Fence.Contains(point)
                        ? IntersectionType.Inside
                        : IntersectionType.Outside;
        }

        /// <summary>
        /// Determines if a point is contained in these bounds
        /// </summary>
        /// <param name="point">Point to test</param>
        /// <returns>True if point is contained in these bounds, false otherwise.</returns>
        public override IntersectionType PointSatisfies(Point3D point)
        {
            if
                (base.PointSatisfies(point) == IntersectionType.Outside)
            {
                return IntersectionType.Outside;
            }

            // Now get the point in 2D by dropping the height
            var pt = Project(ToReferenceFrame(point));

            return _Fence.Contains(pt)
                        ? IntersectionType.Inside
                        : IntersectionType.Outside;
        }

        #endregion Containment Methods

        #region Transformation Methods

        /// <summary>
        /// Transform this fence bound.
        /// </summary>
        /// <param name="txf">Transformation to apply to this fence bound.</param>
        /// <returns>New fence bound, transformed by txf.</returns>
        public PolygonalExtrudedFenceBound3D Transform(ITransform txf)
        {
            // The new transform is the existing frame followed by txf. The fence points stay in
            // the reference frame unchanged.
            var txfBuilder = new TransformBuilder();
            txfBuilder.Apply(ReferenceFrameToWorld);
            txfBuilder.Apply(txf);
            return new PolygonalExtrudedFenceBound3D
                (_Fence.Points, txfBuilder.GetTransform(), ZNear, ZFar, IsPerspective);
        }

        #endregion Transformation Methods

        /// <summary>
        /// Edge class
        /// </summary>
        protected class Edge
        {
            public Point2D _Point;
            public Vector2D _Direction;
            public Double _Length;

            public Boolean OverlapsCircle(Point2D center, double radiusSqr)
            {
                var psdiff = center - _Point;

                // Compute how close we are to the line
                var dist = psdiff.Cross(_Direction);
                // Perpendicular distance to the infinite line, valid because _Direction is unit
                // length. Circles farther away than this cannot touch the edge.
                if (dist * dist > radiusSqr)
                {
                    return false;
                }

                // Check for the center being on the edge
                var del = psdiff.Dot(_Direction);
                // The foot of the perpendicular lies within the segment, so the line-distance test
                // above already decides the overlap.
                if (del >= 0.0 && del <= _Length)
                {
                    return true;
                }

                // Now, closeness to the endpoints, since they aren't covered above
                if (psdiff.Dot(psdiff) < radiusSqr)
                {
                    return true;
                }

                // Moves the origin to the segment's other endpoint to test the circle against that
                // end.
                psdiff = psdiff - _Direction * _Length;
                return psdiff.Dot(psdiff) < radiusSqr;
            }
        }
    }
}
