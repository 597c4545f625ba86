using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    /// <summary>
    /// Summary description for SlicePlanes.
    /// </summary>
    public class SlicePlanes : IBox3DIntersectable, IPoint3DContainment, System.Collections.IEnumerable
    {
        /// <summary>
        /// The list holds the caller's SlicePlane objects, not copies.
        /// </summary>
        private List<SlicePlane> _SlicePlanes;

        /// <summary>
        /// Initializes a new instance of the <see cref="SlicePlanes"/> class.
        /// </summary>
        /// <param name="slicePlanes">Slice planes.</param>
        public SlicePlanes(ICollection<SlicePlane> slicePlanes)
        {
            // An empty collection gives zero planes. Every test then passes vacuously: Intersects
            // and Contains return true and IntersectsBox returns Inside.
            _SlicePlanes = new List<SlicePlane>(slicePlanes.Count);

            foreach (var slicePlane in slicePlanes)
            {
                _SlicePlanes.Add(slicePlane);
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
                (SlicePlane p in _SlicePlanes)
            {
                // The box must touch every slice plane's region; missing a single one rejects it.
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
                (SlicePlane p in _SlicePlanes)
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
            // Starts at Inside and only drops to Overlaps. Any Outside returns at once, so a box
            // counts as Inside only if no plane reported overlap.
            var anyOverlaps = IntersectionType.Inside;

            foreach
                (SlicePlane p in _SlicePlanes)
            {
                switch (p.IntersectsBox(box))
                {
                    case IntersectionType.Outside: return IntersectionType.Outside;
                    case IntersectionType.Overlaps: anyOverlaps = IntersectionType.Overlaps;
                        break;
                }
            }

            return anyOverlaps;
        }

        /// <summary>
        /// Determines if a point is contained within (er, on the interior of)
        /// these bounds, assuming the point has been transformed into the 
        /// slice plane's reference frame.
        /// </summary>
        /// <param name="point">Point to check plane containment of.</param>
        /// <returns>True if point is contained within (on the interior of) the
        /// bounds, false otherwise.</returns>
        public Boolean Contains(Point3D point)
        {
            foreach
                (SlicePlane p in _SlicePlanes)
            {
                if (!p.Contains(point))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Transforms a slice plane using the given transform.
        /// </summary>
        /// <param name="transform">Transformation to build new 
        /// slice plane from.</param>
        /// <returns>Resultant slice plane, transformed.</returns>
        public SlicePlanes TransformBy(ITransform transform)
        {
            if (null == transform)
            {
                // A null transform returns a shallow copy that shares the same list and plane
                // objects with this instance.
                return (SlicePlanes)MemberwiseClone();
            }

            var newPlanes = new SlicePlane[_SlicePlanes.Count];

            for
                (var i = 0; i < _SlicePlanes.Count; i++)
            {
                newPlanes[i] = _SlicePlanes[i].TransformBy(transform);
            }

            return new SlicePlanes(newPlanes);
        }

        /// <summary>
        /// Returns an enumerator of the slice planes.
        /// </summary>
        /// <returns>Enumerator of slice planes.</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return _SlicePlanes.GetEnumerator();
        }

        public override Boolean Equals(Object right)
        {
            if (null == right)
            {
                return false;
            }

            if (ReferenceEquals(this, right))
            {
                return true;
            }

            var castRight = right as SlicePlanes;
            if (castRight != null)
            {
                // The comparison depends on order: the same planes in a different order are not
                // equal. This differs from Frustum.Equals.
                if (castRight._SlicePlanes.Count != _SlicePlanes.Count)
                {
                    return false;
                }

                for
                    (var i = 0; i < _SlicePlanes.Count; i++)
                {
                    if (!_SlicePlanes[i].Equals(castRight._SlicePlanes[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false; // DIFFERENT TYPES!
        }
    }
}
