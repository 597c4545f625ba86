using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    /// <summary>
    /// A frustum is used to represent a camera or observer. This class represents a frustum
    /// in K3Space, and maintains its oherent information (sides, view direction, etc).
    /// 
    /// The main use if of a frustum currently is to clip the view volume for a camera or
    /// observer.
    /// </summary>
    public class Frustum : IConvexPlanarBound, IBox3DIntersectable, IBoundingBox, IPoint3DContainment, ICloneable, IEquatable<Frustum>
    {
        #region Instance Data

        /// <summary>
        /// Null when the frustum has no near plane; the bounding box then reaches to infinity on
        /// the near side instead of being cut off.
        /// </summary>
        private Plane _NearClipPlane;
        private Plane _FarClipPlane;
        /// <summary>
        /// Always exactly four side planes. The constructors read sides[0..3] only, so a longer
        /// array is truncated and a shorter one throws an index exception.
        /// </summary>
        private Plane[] _Sides = new Plane[4];
        private Vector3D _ViewDirection;

        #endregion Instance Data

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Frustum"/> class.
        /// </summary>
        /// <param name="viewDirection">The view direction.</param>
        /// <param name="nearClipPlane">The near clip plane.</param>
        /// <param name="farClipPlane">The far clip plane.</param>
        /// <param name="sides">The sides.</param>
        public Frustum
        (
            Vector3D viewDirection,
            Plane nearClipPlane,
            Plane farClipPlane,
            Plane[] sides
        )
        {
            // Only the sides array is checked here; a null viewDirection is stored as given, and
            // null near or far planes mean the frustum is open at that end.
            if (sides == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Save the near and far clip planes
            _NearClipPlane = nearClipPlane == null? null : (Plane)nearClipPlane.Clone();
            _FarClipPlane = farClipPlane == null? null : (Plane)farClipPlane.Clone();
            // The view direction is stored without normalisation or copying; only its sign against
            // each edge line is used later.
            _ViewDirection = viewDirection;

            // Copy the other side planes over
            for
                (int i = 0; i < 4; i++)
            {
                // Planes are cloned so that later changes to the caller's planes cannot alter this
                // frustum.
                _Sides[i] = (Plane)sides[i].Clone();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Frustum"/> class.
        /// </summary>
        /// <param name="nearClipPlane">The near clip plane.</param>
        /// <param name="sides">The sides.</param>
        public Frustum
        (
            Plane nearClipPlane,
            Plane[] sides
        )
        {
            if (null == nearClipPlane)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            if (sides == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Save the near and far clip planes
            _NearClipPlane = (Plane)nearClipPlane.Clone();
            _FarClipPlane = null;
            // With only a near plane, its normal stands in for the view direction. The far end
            // stays open and the bounding box runs to infinity there.
            _ViewDirection = _NearClipPlane.Normal;

            // Copy the other side planes over
            for
                (int i = 0; i < 4; i++)
            {
                _Sides[i] = (Plane)sides[i].Clone();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Frustum"/> class.
        /// </summary>
        /// <param name="viewingDirection">The viewing direction.</param>
        /// <param name="sides">The sides.</param>
        public Frustum
        (
            Vector3D viewingDirection,
            Plane[] sides
        )
        {
            if (sides == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // With no clip planes the frustum is open at both ends, so every edge contributes a
            // point at infinity at each end of the box.
            _ViewDirection = viewingDirection;

            // Save the near and far clip planes
            _NearClipPlane = null;
            _FarClipPlane = null;

            // Copy the other side planes over
            for
                (int i = 0; i < 4; i++)
            {
                _Sides[i] = (Plane)sides[i].Clone();
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the view direction.
        /// </summary>
        /// <value>The view direction.</value>
        public Vector3D ViewDirection
        {
            get
            {
                return _ViewDirection;
            }
        }

        /// <summary>
        /// Gets the near clip plane.
        /// </summary>
        /// <value>The near clip plane.</value>
        public Plane NearClipPlane
        {
            get
            {
                return _NearClipPlane;
            }
        }

        /// <summary>
        /// Gets the far clip plane.
        /// </summary>
        /// <value>The far clip plane.</value>
        public Plane FarClipPlane
        {
            get
            {
                return _FarClipPlane;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Sides the planes.
        /// </summary>
        /// <returns>The side planes.</returns>
        public Plane[] SidePlanes()
        {
            // Returns the internal array rather than a copy, so writing to it changes this
            // frustum's sides.
            return _Sides;
        }

        #endregion Public Methods

        #region Public Virtual Methods

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <value>The bounding box.</value>
        /// <remarks>returns: the bounding box for this bound</remarks>
        public Box3D BoundingBox
        {
            get
            {
                Box3D box = new Box3D();
                // Holds the edge line where two side planes meet; it is reused and overwritten on
                // every iteration.
                Line3D i = new Line3D();

                // For each of the 4 edge sides...
                Point3D p = new Point3D(0.0);
                // Each of the 6 pairs (j<k) of the 4 sides is tried. Parallel or opposite sides
                // give no line and are skipped, leaving only the real edges.
                for (int j = 0; j < 4; j++)
                {
                    for (int k = j + 1; k < 4; k++)
                    {
                        // Compute the points where this edge plane
                        // meets the end plane
                        if (_Sides[j].Intersects(_Sides[k], ref i))
                        {
                            // We can be assured that it does not intersect both
                            // the near plane and the far plane

                            // Find the lower intersection point
                            if (_NearClipPlane != null)
                            {
                                // Far clip or near clip plane is specified, so
                                // intersect the line(s) with the planes
                                if (_NearClipPlane.Intersects(i, ref p))
                                {
                                    // If the edge line misses the near plane (for example it is
                                    // parallel to it), no lower point is added for this edge.
                                    box.Add(p);
                                }
                            }
                            else
                            {
                                // Near clip plane not specified, so intersect line 
                                // with camera base plane
                                Vector3D d = i.Direction;
                                // An edge running along the view direction is extended backwards
                                // to reach the open near end. Dot > 0 selects the
                                // negative-infinity end, so the box becomes unbounded on the near
                                // side.
                                p = d.Dot(_ViewDirection) > 0
                                        ? i.PointAtNegativeInfinity
                                        : i.PointAtInfinity;
                                box.Add(p);
                            }

                            // Find the upper intersection point
                            if (_FarClipPlane != null)
                            {
                                // Far clip or near clip plane is specified, so
                                // intersect the line(s) with the planes
                                if (_FarClipPlane.Intersects(i, ref p))
                                {
                                    box.Add(p);
                                }
                            }
                            else
                            {
                                // far clip plane not specified, so intersect line
                                // with box high plane.
                                p = i.Direction.Dot(_ViewDirection) < 0
                                        ? i.PointAtNegativeInfinity
                                        : i.PointAtInfinity;
                                // This mirrors the near case: the end along the view direction is
                                // taken, so an open far end makes the box unbounded forward.
                                box.Add(p);
                            }
                        }
                    }
                }

                return box;
            }
        }

        #endregion Public Virtual Methods

        /// <summary>
        /// Gets the boundary planes.
        /// </summary>
        /// <value>The boundary planes.</value>
        public System.Collections.Generic.IEnumerable<Plane> BoundaryPlanes
        {
            // Sides come first, then far, then near. Absent clip planes are skipped, so a frustum
            // yields 4 to 6 planes.
            get
            {
                for
                    (int j = 0; j < _Sides.Length; ++j)
                {
                    Plane p = _Sides[j];
                    yield return p;
                }
                if (_FarClipPlane != null)
                {
                    yield return _FarClipPlane;
                }
                if (_NearClipPlane != null)
                {
                    yield return _NearClipPlane;
                }
            }
        }

        /// <summary>
        /// Determines if this instance and a box intersect.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <returns><see langword="true"/> if this instance and the box intersect, 
        /// <see langword="false"/> otherwise.</returns>
        public Boolean Intersects(Box3D box)
        {
            foreach
                (Plane p in BoundaryPlanes)
            {
                // A box that misses any one boundary plane lies wholly outside. Passing every
                // plane is conservative, though: a box near a corner can pass all planes and still
                // be outside.
                if (!p.Intersects(box))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines if a box is contained within these bounds.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <returns><see langword="true"/> if the box given is contained within
        /// these bounds, <see langword="false"/> otherwise.</returns>
        public Boolean Contains(Box3D box)
        {
            foreach
                (Plane p in BoundaryPlanes)
            {
                if (!p.Contains(box))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines if a box is intersected by these bounds.
        /// </summary>
        /// <param name="box">Box to intersect with these bounds</param>
        /// <returns>Outside, if box lies completely outside of the planes,
        /// Inside, if box is lies completely inside of the planes, and
        /// Overlaps, if box is partially inside and partially outside of the planes.</returns>
        public IntersectionType IntersectsBox(Box3D box)
        {
            Boolean completeInside = true;

            foreach
                (Plane p in BoundaryPlanes)
            {
                if (!p.Intersects(box))
                {
                    return IntersectionType.Outside;
                }
                // Inside only if every plane contains the box fully. Any plane that merely
                // straddles the box downgrades the result to Overlaps.
                if (!p.Contains(box))
                {
                    completeInside = false;
                }
            }

            return completeInside?IntersectionType.Inside:IntersectionType.Overlaps;
        }

        /// <summary>
        /// Determines if a point is contained withon (on the interior of)
        /// these bounds.
        /// </summary>
        public Boolean Contains(Point3D point)
        {
            foreach
                (Plane p in BoundaryPlanes)
            {
                if (!p.Contains(point))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines if this is equal to another frustum.
        /// </summary>
        /// <param name="other">Other frustum.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public Boolean Equals(Frustum other)
        {
            // Unlike object.Equals, a null argument throws here instead of returning false.
            if (other == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Check Far clip plane NOTE: Need to do this separately so that exactly one of
            // these is possibly null...
            if (_FarClipPlane == null)
            {
                // A missing clip plane equals only another missing one; the null checks guard the
                // Equals call that follows.
                if (other._FarClipPlane != null)
                {
                    return false;
                }
            }
            else
            {
                if (other._FarClipPlane == null)
                {
                    return false;
                }
                if (!_FarClipPlane.Equals(other._FarClipPlane))
                {
                    return false;
                }
            }
            // Check Near clip plane NOTE: Need to do this separately so that exactly one of
            // these is possibly null...

            if (_NearClipPlane == null)
            {
                if (other._NearClipPlane != null)
                {
                    return false;
                }
            }
            else
            {
                if (other._NearClipPlane == null)
                {
                    return false;
                }
                if (!_NearClipPlane.Equals(other._NearClipPlane))
                {
                    return false;
                }
            }

            // Now check side planes, do this in an unordered way in case the two sets
            // have the same cardinality but in a different order
            foreach
                (Plane pl in _Sides)
            {
                Boolean match = false;
                foreach
                    (Plane plo in other._Sides)
                {
                    if (pl.Equals(plo))
                    {
                        match = true;
                        break;
                    }
                }
                if (!match)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a clone of this frustum.
        /// </summary>
        /// <returns>Clone of this frustum.</returns>
        public object Clone()
        {
            // MemberwiseClone shares the plane array and plane objects, so they are replaced with
            // deep copies below. The view direction stays shared.
            Frustum f = (Frustum)MemberwiseClone();

            // Replace near and far planes
            if (_NearClipPlane != null)
            {
                f._NearClipPlane = (Plane)_NearClipPlane.Clone();
            }
            if (_FarClipPlane != null)
            {
                f._FarClipPlane = (Plane)_FarClipPlane.Clone();
            }

            // Replace side planes
            f._Sides = new Plane[4];
            for
                (int i = 0; i < 4; i++)
            {
                f._Sides[i] = (Plane)_Sides[i].Clone();
            }

            return f;
        }
    }
}
