namespace SelviZa.Geometry
{
    using System;
    using SelviZa.Exceptions;
    using SelviZa.LinearAlgebra;
    using SelviZa.PrivateUtilities;

    /// <summary>
    /// Sphere represents a 3D sphere.
    /// </summary>
    public class Sphere : IBox3DIntersectable, IBoundingBox, IPoint3DContainment, ICloneable
    {
        /// <summary>
        /// These fields are mutable through the setters. A sphere changed while it sits in a hash
        /// set becomes unreachable there.
        /// </summary>
        private Point3D _Center;
        private double _Radius;

        /// <summary>
        /// Sphere with zero radius and a default center.
        /// </summary>
        public Sphere()
        {
        }

        /// <summary>
        /// Construct a sphere from it center and its radius.
        /// </summary>
        /// <param name="center">The center of the sphere.</param>
        /// <param name="radius">The radius of the sphere.</param>
        public Sphere(Point3D center, double radius)
        {
            _Center = center;
            _Radius = radius;
        }

        /// <summary>
        /// Used to set or to get sphere's center.
        /// </summary>
        public Point3D Center
        {
            get
            {
                return _Center;
            }
            set
            {
                _Center = value;
            }
        }

        /// <summary>
        /// Used to set or to get sphere's radius.
        /// </summary>
        public double Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                _Radius = value;
            }
        }

        /// <summary>
        /// Returns a transformed sphere in a new sphere object.
        /// </summary>
        /// <param name="transform">The specified transform.</param>
        /// <returns>A transformed sphere.</returns>
        public Sphere TransformBy(ITransform transform)
        {
            Point3D newCenter = transform.ApplyTo(Center);
            // The radius goes through the transform's scalar overload, which is assumed to scale
            // lengths.
            double newRadius = transform.ApplyTo(Radius);
            return new Sphere(newCenter, newRadius);
        }

        #region Equality, Inequality and Hash Methods

        /// <summary>
        /// Determines whether two obejcts have the same value.
        /// </summary>
        /// <param name="obj">An object to test.</param>
        /// <returns><c>true</c> if objects have the same value.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            Sphere sphere = obj as Sphere; // if null, not the right type

            // exact equality intended
            return sphere != null && (sphere._Center == _Center && sphere._Radius == _Radius);
        }

        /// <summary>
        /// Gets a string that represents this sphere.
        /// </summary>
        /// <returns>A string that represents this sphere.</returns>
        public override string ToString()
        {
            return StringTable.SphereFormat(_Center.ToString(), _Radius);
        }

        /// <summary>
        /// Serves as a hash function for this type.
        /// </summary>
        /// <returns>Hash code of this sphere.</returns>
        public override int GetHashCode()
        {
            // XOR lets a center hash that equals the radius hash cancel to 0. This is only a
            // collision, not an error.
            int hash = _Center.GetHashCode() ^ _Radius.GetHashCode();
            return hash;
        }

        #endregion

        #region IBox3DIntersectable Members

        /// <summary>
        /// Determine whether a sphere is intersecting a box.
        /// </summary>
        /// <param name="box">The box to be tested.</param>
        /// <returns><c>true</c> if <c>box</c> intersects this sphere.</returns>
        public bool Intersects(Box3D box)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // ticket 7275

            // if the bounding boxes don't intersect, neither does the shape
            if (!box.Intersects(BoundingBox))
            {
                return false;
            }

            // compute the distance from the sphere center to the box (squared)
            double radiusSquared = 0;
            for (int i = 0; i < 3; i++)
            {
                // Only the axes where the center lies outside the box slab add distance. This
                // gives the squared distance from the center to the nearest box point, and a
                // center inside the box gives 0.
                if (_Center[i] < box.Min[i])
                {
                    double v = _Center[i] - box.Min[i];
                    radiusSquared += v * v;
                }
                else if (_Center[i] > box.Max[i])
                {
                    double v = _Center[i] - box.Max[i];
                    radiusSquared += v * v;
                }
            }

            // the sphere intersects the box if the distance from the center to the box is
            // less than the sphere's radius.
            return radiusSquared <= _Radius * _Radius;

        }

        /// <summary>
        /// Determines whether this sphere contains the given <c>box</c>,
        /// i.e., each point of <c>box</c> is contained in this shpere.
        /// </summary>
        /// <param name="box">The box to be tested.</param>
        /// <returns>
        /// <c>true</c> if this sphere completely contains box, <c>false</c>.
        /// </returns>
        /// <remarks>
        /// Please be aware that this function only works correctly if the box is convex, which is
        /// true for instances of class <see cref="Box3D"/> and subclasses.
        /// </remarks>
        public bool Contains(Box3D box)
        {

            // if the box isn't even in the bounding box, it can't be contained.
            if (!box.Intersects(BoundingBox))
            {
                return false;
            }

            // test each element of the box; since it's convex, if all the vertices are
            // contained the sphere contains the box
            foreach (Point3D foo in box.Corners)
            {
                if (!Contains(foo))
                {
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Evaluates the location of <c>box</c> relative to the sphere.
        /// </summary>
        /// <param name="box">The box of which to evaluate the location.</param>
        /// <returns>
        /// <see cref="IntersectionType.Overlaps"/> if this sphere only intersects <c>box</c>.
        /// <see cref="IntersectionType.Outside"/> if this sphere is disjoint from <c>box</c> (null
        /// intersection).
        /// <see cref="IntersectionType.Inside"/> if this sphere completely contains <c>box</c>.
        /// </returns>
        public IntersectionType IntersectsBox(Box3D box)
        {
            // first, determine if the shapes intersect.  If they don't, it can't contain it
            if (!Intersects(box))
            {
                return IntersectionType.Outside;
            }
            // then they must overlap, so if the sphere contains it, it's inside
            else if (Contains(box))
            {
                return IntersectionType.Inside;

            }
            //otherwise, it's overlaps
            return IntersectionType.Overlaps;
        }

        #endregion

        #region IBoundingBox Members

        /// <summary>
        /// Computes bounding box containing the sphere.
        /// </summary>
        public Box3D BoundingBox
        {
            get
            {
                // A negative radius makes Min exceed Max.
                return new Box3D(_Center - _Radius, _Center + _Radius);
            }
        }

        #endregion

        #region IPoint3DContainment Members

        /// <summary>
        /// Returns <c>true</c> if point is contained in sphere.
        /// </summary>
        /// <param name="point">Point to check.</param>
        /// <returns><c>true</c> if point is contained in this sphere.</returns>
        public bool Contains(Point3D point)
        {
            // This uses squared distances, so the boundary is included and a negative radius acts
            // like its absolute value.
            return point.WithinDistanceSquaredTo(_Center, _Radius * _Radius);
        }
        #endregion


        #region ICloneable Members

        /// <summary>
        /// Clones the sphere. Inherited from ICloneable.
        /// </summary>
        /// <returns>Copy of the sphere.</returns>
        public object Clone()
        {
            // The center is copied along with the object, so this counts as a full copy only if
            // Point3D has value semantics.
            return MemberwiseClone();
        }
        #endregion
    }
}
