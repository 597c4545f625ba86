namespace SelviZa.Geometry
{
    using System;
    using System.Collections;
    using SelviZa.Exceptions;
    using SelviZa.LinearAlgebra;
    using SelviZa.PrivateUtilities;

    /// <summary>
    /// The intersection of multiple half-spaces.
    /// </summary>
    public class Halfspaces : IPoint3DContainment, IBox3DIntersectable, IEnumerable
    {
        /// <summary>
        /// The planes array is stored by reference, so changes the caller makes to it alter this
        /// region. A null array makes every member method throw.
        /// </summary>
        Plane[] _Planes;

        /// <summary>
        /// Construct the intersection of multiple half-spaces.
        /// </summary>
        /// <param name="planes">
        /// The normals of the <c>planes</c> should point toward the inside of the halfspace.
        /// </param>
        public Halfspaces(Plane[] planes)
        {
            _Planes = planes;
        }

        #region IBox3DIntersectable Members

        /// <summary>
        /// Determines whether this halfspace intersects the given <c>box</c>,
        /// i.e., at least one point of <c>box</c> is contained in this halfspace.
        /// </summary>
        /// <param name="box">The box to be tested.</param>
        /// <returns><c>true</c> if <c>box</c> intersects this halfspace, <c>false</c> otherwise.</returns>
        public bool Intersects(Box3D box)
        {
            // An empty plane set yields Inside, so it intersects everything.
            return !(IntersectsBox(box) == IntersectionType.Outside);
        }

        /// <summary>
        /// Determines whether this halfspace contains the given <c>box</c>,
        /// i.e., each point of <c>box</c> is contained in this halfspace.
        /// </summary>
        /// <param name="box">The box to be tested.</param>
        /// <returns>
        /// <c>true</c> if this halfspace completely contains box, <c>false</c> otherwise.
        /// </returns>
        public bool Contains(Box3D box)
        {
            // Every plane must fully contain the box. Any Overlaps or Outside result fails
            // straight away.
            foreach (Plane p in _Planes)
            {
                switch (p.IntersectsBox(box))
                {
                    case IntersectionType.Inside :
                        break; // continue in this case

                    case IntersectionType.Outside :
                        return false;

                    case IntersectionType.Overlaps :
                        return false;

                    default :
                        throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.BoundError);
                }
            }
           
            // An empty plane set contains every box.
            return true;
        }

        /// <summary>
        /// Evaluates the location of <c>box</c> relative to the halfspace.
        /// </summary>
        /// <param name="box">The box of which to evaluate the location.</param>
        /// <returns>
        /// <see cref="IntersectionType.Overlaps"/> if this halfspace only intersects <c>box</c>.
        /// <see cref="IntersectionType.Outside"/> if this halfspace is disjoint from <c>box</c> (null
        /// intersection).
        /// <see cref="IntersectionType.Inside"/> if this halfspace completely contains <c>box</c>.
        /// </returns>
        public IntersectionType IntersectsBox(Box3D box)
        {
            // The result starts as Inside and can only move down to Overlaps or Outside. Once one
            // plane reports Outside, the remaining planes are skipped.
            IntersectionType classification = IntersectionType.Inside;

            // analyze the given box regarding all planes of this object
            foreach (Plane tmpPlane in _Planes)
            {
                switch (tmpPlane.IntersectsBox(box))
                {
                    case IntersectionType.Inside:
                        break;      // continue in this case

                    case IntersectionType.Outside :
                        return IntersectionType.Outside;

                    case IntersectionType.Overlaps :
                        // The loop keeps going after an overlap, because a later plane may still
                        // place the box outside.
                        classification = IntersectionType.Overlaps;
                        break;      // continue in this case

                    default :
                        throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.BoundError);
                }
            }

            // Overlaps is judged plane by plane. A box that straddles two planes only outside
            // their common region can still be reported as Overlaps.
            return classification;
        }

        #endregion

        #region IPoint3DContainment Members

        /// <summary>
        /// Determines whether this halfspace contains the specified <c>point</c>.
        /// </summary>
        /// <param name="point">The point to be tested.</param>
        /// <returns><c>true</c> if this halfspace contains the given point, <c>false</c> otherwise.</returns>
        public bool Contains(Point3D point)
        {
            foreach (Plane p in _Planes)
            {
                // A point must lie in every half-space. An empty plane set contains every point.
                if (!p.Contains(point))
                {
                    return false;
                }
            }
           
            return true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Transforms the existing halfspaces by transform into a new <see cref="Halfspaces"/> object.
        /// </summary>
        /// <param name="transform">The specified transform.</param>
        /// <returns>
        /// A new halfspace representing the old halfspace with all planes
        /// transformed by <c>transform</c>.
        /// </returns>
        public Halfspaces TransformBy(ITransform transform)
        {
            Plane[] planes = new Plane[_Planes.Length];

            for (int i = 0; i < _Planes.Length; i++)
            {
                planes[i] = _Planes[i].TransformBy(transform);
            }

            // The new object gets a fresh array and leaves this one untouched.
            return new Halfspaces(planes);
        }

        /// <summary>
        /// Returns an enumerator for the planes of this halfspace.
        /// </summary>
        /// <returns>Enumerator for the planes of this halfspace.</returns>
        public IEnumerator GetEnumerator()
        {
            return _Planes.GetEnumerator();
        }

        /// <summary>
        /// Item equality check.
        /// </summary>
        /// <param name="right">The right part of the equation.</param>
        /// <returns><c>true</c> if object are equal.</returns>
        public override bool Equals(object right)
        {
            if (right == null)
            {
                return false;
            }
            // Early exit for optimization
            if (ReferenceEquals(this, right))
            {
                return true;
            }
            Halfspaces rhs = right as Halfspaces;
            if (rhs != null )
            {
                // The comparison is order-sensitive, so the same planes in a different order
                // compare unequal.
                if (_Planes.Length != rhs._Planes.Length)
                {
                    return false;
                }
                for (int i=0; i<_Planes.Length; i++)
                {
                    if ( _Planes[i].Equals( rhs._Planes[i]) == false)
                    {
                        return false ;
                    }
                }
               // Equals is overridden without GetHashCode, so equal instances can hash
               // differently.
               return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
