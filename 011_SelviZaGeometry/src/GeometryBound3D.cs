using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    /// <summary>
    /// A class to represent a generic three-dimensional bounding region.
    /// </summary>
    public abstract class GeometryBound3D : IBox3DIntersectable, IBoundingBox, IPoint3DContainment, ISphereIntersectable
    {
        #region Constructors

        /// <summary>
        /// Protected constructor initializes the instance to cover the entire space
        /// "inside".
        /// </summary>
        protected GeometryBound3D()
        {
        }

        #endregion

        #region Abstract members.

        /// <summary>
        /// Compute the set of planes that bound the region that this object represents.
        /// </summary>
        /// <returns>A list of planes that bound this shape</returns>
        protected abstract List<Plane> ComputeBoundPlanes();

        /// <summary>
        /// Determines whether the given point meets this object's inequality definition.
        /// </summary>
        /// <param name="point">The point under test.</param>
        /// <returns>
        /// Indicating the status of the point relative to this object.
        /// </returns>
        public abstract IntersectionType PointSatisfies(Point3D point);

        #endregion

        #region Protected virtual members

        /// <summary>
        /// Indicates whether this bound shape is convex.  This affects the way that
        /// box intersections are done.
        /// </summary>
        protected virtual bool IsConvex
        {
            // Subclasses must override this when the shape is non-convex. Otherwise IntersectsBox
            // would trust the corner test wrongly.
            get { return true; }
        }

        /// <summary>
        /// Indicates whether this bound shape is bounded.
        /// </summary>
        protected virtual bool IsBounded
        {
            get { return true; }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Gets the bounding box of this shape.
        /// </summary>
        public Box3D Bound
        {
            get { return _Bound; }
        }

        /// <summary>
        /// Intersect this object's bound with another bound
        /// </summary>
        protected void BoundWith(Box3D b)
        {
            // The bound is narrowed in place; the bound shared with Box3D.Full must not be
            // changed.
            _Bound.Intersect(b);
        }

        /// <summary>
        /// Unconditionally unset this object's bound
        /// </summary>
        protected void UnsetBound()
        {
            _Bound = Box3D.Full;
        }

        /// <summary>
        /// Calculates and sets the value of this object's Bound member
        /// </summary>
        /// <param name="externalBound">An external bound which this object can use.</param>
        protected virtual void ComputeBound(Box3D externalBound)
        {
            BoundWith(externalBound);
        }

        /// <summary>
        /// Recompute the object's bounding box
        /// </summary>
        protected void RecomputeBound()
        {
            RecomputeBound(Box3D.Full);
        }

        /// <summary>
        /// Recompute the object's bounding box based on an external bound.
        /// </summary>
        /// <param name="b">The external bound.</param>
        protected void RecomputeBound( Box3D b )
        {
                // The order matters: the bound is reset and recomputed before the planes are
                // rebuilt. ComputeBoundPlanes may read Bound, so running it earlier would see a
                // stale box.
                _BoundPlanes.Clear();
                UnsetBound();
                ComputeBound(b);
                // The list is replaced, not added to, so Clear above only releases the old list.
                _BoundPlanes = ComputeBoundPlanes();
        }

        #endregion

        #region IBox3DIntersectable Members

        /// <summary>
        /// Determines whether this region intersects the given <c>box</c>,
        /// i.e., whether this object interior is non-empty.
        /// </summary>
        /// <param name="box">The box to be tested.</param>
        /// <returns>
        /// <c>true</c> if <c>box</c> intersects the interior of this halfspace, <c>false</c> otherwise.
        /// </returns>
        public bool Intersects(Box3D box)
        {
            IntersectionType box3DIntersectionType = IntersectsBox(box);
            return !(box3DIntersectionType == IntersectionType.Outside);
        }

        /// <summary>
        /// Determines whether this shape contains the given <c>box</c>,
        /// i.e., conservatively determines if this volume is subsumed by this shape.
        /// </summary>
        /// <param name="box">The box to be tested.</param>
        /// <returns>
        /// <c>true</c> if this shape completely contains box, <c>false</c> otherwise.
        /// </returns>
        public bool Contains(Box3D box)
        {
            IntersectionType box3DIntersectionType = IntersectsBox(box);
            return (box3DIntersectionType == IntersectionType.Inside);
        }

        /// <summary>
        /// Evaluates the location of <c>box</c> relative to the bounds
        /// represented by this object's spatial extent.
        /// </summary>
        /// <param name="box">The box of which to evaluate the location.</param>
        /// <returns>
        /// <see cref="IntersectionType.Overlaps"/> if the bounds of this object intersect <c>box</c>.
        /// <see cref="IntersectionType.Outside"/> if this bound's interior is disjoint from 
        /// <c>box</c> (null intersection).
        /// <see cref="IntersectionType.Inside"/> if this bounds completely contains <c>box</c>.
        /// </returns>
        public IntersectionType IntersectsBox(Box3D box)
        {
            // quick check - if the boxes don't even intersect, it's easy!
            if (!Bound.Intersects(box))
            {
                return IntersectionType.Outside;
            }

            // check each plane individually ; if we find the box outside it's bounds, quit
            foreach (Plane p in _BoundPlanes)
            {
                // Only a box wholly outside a single plane proves it is disjoint. An Overlaps
                // result per plane is not final.
                if (p.IntersectsBox(box) == IntersectionType.Outside)
                {
                    return IntersectionType.Outside;
                }
            }

            // look at each plane with respect to the spheres that would outline the box
            Point3D center = box.Center;
            Vector3D diagonal = box.Diagonal;
            // The big sphere circumscribes the box, with radius half the diagonal. The small
            // sphere is inscribed, with radius half the shortest edge. For a 2×4×4 box, that is 3
            // and 1.
            double radiusMax = diagonal.Length * 0.5;
            double radiusMin = diagonal.SmallestComponent * 0.5;

            IntersectionType bigSphere, smallSphere;
            SpheresSatisfy(center, radiusMax, radiusMin, out bigSphere, out smallSphere);

            // If the inscribed sphere is outside the region while the circumscribed sphere still
            // meets it, the box cannot be wholly inside.
            if (smallSphere == IntersectionType.Outside && bigSphere == IntersectionType.Overlaps)
            {
                return IntersectionType.Overlaps;
            }
            // Whether the circumscribed sphere is wholly inside or wholly outside decides the
            // whole box. Since SpheresSatisfy never reports Inside, in practice this only returns
            // Outside.
            if (bigSphere != IntersectionType.Overlaps)
            {
                return bigSphere;
            }
            // examine each corner of the box.  if they all check out, then the box is inside
            if (IsConvex)
            {
                // In a convex region, eight contained corners mean the whole box is contained.
                foreach (Point3D p in box.Corners)
                {
                    if (!Contains(p))
                    {
                        return IntersectionType.Overlaps;
                    }
                }
                return IntersectionType.Inside;
            }
            // if it's not convex, it is hard to know for sure that the corner points are all we need
            //  maybe we could be more clever but this is safe:
            else
            {
                // For a non-convex shape, inside corners do not prove containment, so the answer
                // is conservatively Overlaps.
                return IntersectionType.Overlaps;
            }
        }

        #endregion

        #region IBoundingBox Members

        /// <summary>
        /// Computes bounding box containing the shape.
        /// </summary>
        public Box3D BoundingBox
        {
            get { return Bound; }
        }

        #endregion

        #region ISphereIntersectable Members

        /// <summary>
        /// Evaluates the location of the sphere defined by this center and this radius
        /// relative to the bounds represented by this object's spatial extents.
        /// </summary>
        /// <param name="center">The center of the sphere to test.</param>
        /// <param name="radius">The radius of the sphere to test.</param>
        /// <returns>
        /// <see cref="IntersectionType.Overlaps"/> if the sphere intersects the bounds such that
        /// the bounds <i>MIGHT</i> intersect <c>box</c>.
        /// <see cref="IntersectionType.Outside"/> if the sphere dictates that the bound DEFINITELY doesn't intersect.
        /// <see cref="IntersectionType.Inside"/> <b>is never returned</b>.  It doesn't make any sense in this context.
        /// </returns>
        public virtual IntersectionType SphereSatisfies(Point3D center, double radius)
        {
            // quick check for intersection with the bounding box
            if (!_Bound.Contains(center, -radius))
            {
                return IntersectionType.Outside;
            }

            // check each plane individually, stop as soon as the sphere is outside one of them
            foreach (Plane p in _BoundPlanes)
            {
                if (p.SphereSatisfies(center, radius) == IntersectionType.Outside)
                {
                    return IntersectionType.Outside;
                }
            }

            // if we've tested as overlapping with the bounding box and all the planes, we assume
            // that we are at least overlapping.
            return IntersectionType.Overlaps;
        }

        /// <summary>
        /// Returns the spatial relation of two spheres relative to the current geometry.
        /// </summary>
        /// <param name="center">Center of both spheres</param>
        /// <param name="r1">Radius of the first sphere.</param>
        /// <param name="r2">Radius of the second sphere.</param>
        /// <param name="classification1">Spatial relation of the first sphere to the current geometry.</param>
        /// <param name="classification2">Spatial relation of the second sphere to the current geometry.</param>
        public virtual void SpheresSatisfy(Point3D center, double r1, double r2, out IntersectionType classification1, out IntersectionType classification2)
        {
            // Both start as Overlaps and are only ever lowered to Outside. Inside is never
            // produced.
            classification1 = classification2 = IntersectionType.Overlaps;

            // quick check for intersection with the bounding box
            if (!_Bound.Contains(center, ( -r1)))
            {
                classification1 = IntersectionType.Outside;
            }
            // same quick check for the second sphere
            if (!_Bound.Contains(center, (-r2)))
            {
                classification2 = IntersectionType.Outside;
            }

            //if both spheres test as outside, drop out of the test, no need to continue
            foreach (Plane p in _BoundPlanes)
            {
                // Once a sphere is known to be Outside, its plane tests are skipped.
                if (classification1 == IntersectionType.Outside)
                {
                    if (classification2 == IntersectionType.Outside)
                    {
                        return;
                    }
                    else
                    {
                        if (p.SphereSatisfies(center, r2) == IntersectionType.Outside)
                        {
                            classification2 = IntersectionType.Outside;
                        }
                    }
                }
                else
                {
                    if (classification2 == IntersectionType.Outside)
                    {
                        if (p.SphereSatisfies(center, r1) == IntersectionType.Outside)
                        {
                            classification1 = IntersectionType.Outside;
                        }
                    }
                    else
                    {
                        IntersectionType smaller = p.SphereSatisfies(center, r1);
                        IntersectionType larger = p.SphereSatisfies(center, r2);

                        if (smaller == IntersectionType.Outside)
                        {
                            classification1 = IntersectionType.Outside;
                        }

                        if (larger == IntersectionType.Outside)
                        {
                            classification2 = IntersectionType.Outside;
                        }
                    }
                }
            }
        }
        #endregion

        #region IPoint3DContainment Members

        /// <summary>
        /// Determines if the point is contained in this geometric bound.
        /// </summary>
        /// <param name="point">The point to be tested.</param>
        /// <returns><c>true</c> if the point is contained in the bound, <c>false</c> otherwise.</returns>
        public bool Contains(Point3D point)
        {
            return PointSatisfies(point) == IntersectionType.Inside;
        }

        #endregion

        #region Private member variables.

        /// <summary>
        /// Tolerance to use when performing geometric tests.
        /// </summary>
        protected double TEST_EPSILON = 1.0e-6;

        /// <summary>
        /// The bounding box of the geometry represented by this class.
        /// </summary>
        private Box3D _Bound = Box3D.Full;

        /// <summary>
        /// Contains the list of planes covering the bounding box of this instance.
        /// </summary>
        private List<Plane> _BoundPlanes = new List<Plane>();

        #endregion
    }
}
