using System;

using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    #region Cone
    /// <summary>
    /// A class that defines a bounded cone.
    /// </summary>
    public class Cone : IBox3DIntersectable, IBoundingBox, IPoint3DContainment, ICloneable
    {
        /// <summary>
        /// The axis of the cone.
        /// </summary>
        private Vector3D _Axis;

        /// <summary>
        /// The origin of the cone.
        /// </summary>
        private Point3D _Origin;

        /// <summary>
        /// The radii of the cone at the origin and at the end.
        /// </summary>
        private double _RadiusOrigin, _RadiusEnd;

        /// <summary>
        /// The height of the cone.
        /// </summary>
        private double _Height;

        /// <summary>
        /// <see cref="Plane"/> cache.
        /// </summary>
        private Plane[] _BoundingPlanes;

        /// <summary>
        /// Whether or not the plane cache is valid.
        /// </summary>
        private bool _HasBoundingPlanes;

        /// <summary>
        /// Both caps default to true. Their setters throw when given false, so a cone is always
        /// closed at both ends.
        /// </summary>
        private bool _HasOriginCap = true;
        private bool _HasEndCap = true;

        #region Constructors
        /// <summary>
        /// Constructs a cone with default parameters.
        /// </summary>
        public Cone()
        {
        }

        /// <summary>
        /// Constructs a cone with the given radii, height, origin, and axis.
        /// </summary>
        /// <param name="radiusOrigin">The radius of the circle at the origin.</param>
        /// <param name="radiusEnd">The radius of the circle at the end.</param>
        /// <param name="height">The distance from the origin to the end along the axis.</param>
        /// <param name="origin">The origin of the cone.</param>
        /// <param name="axis">The direction of the cone.</param>
        public Cone(double radiusOrigin, double radiusEnd, double height, Point3D origin, Vector3D axis)
        {
            // The axis is normalized so that Height is a true distance along it and dot products
            // with the axis give distances.
            _Axis = axis.UnitVector();
            _Origin = origin;
            _RadiusOrigin = radiusOrigin;
            _RadiusEnd = radiusEnd;
            _Height = height;
            // Any change to the shape clears this flag, which makes Intersects(Box3D) rebuild the
            // plane cache before it is used.
            _HasBoundingPlanes = false;
        }
        #endregion

        #region Properties, getters/setters

        /// <summary>
        /// Gets or sets the axis property for the cone.
        /// </summary>
        public Vector3D Axis
        {
            get { return _Axis; }
            set
            {
                _Axis = value.UnitVector();
                _HasBoundingPlanes = false;
            }
        }


        /// <summary>
        /// Gets or sets the origin property for the cone.
        /// </summary>
        public Point3D Origin
        {
            get { return _Origin; }
            set
            {
                _Origin = value;
                _HasBoundingPlanes = false;
            }
        }


        /// <summary>
        /// Gets or sets the radius of the circle at the origin.
        /// </summary>
        public double RadiusOrigin
        {
            get { return _RadiusOrigin; }
            set
            {
                _RadiusOrigin = value;
                _HasBoundingPlanes = false;
            }
        }


        /// <summary>
        /// Gets or sets the radius of the circle at the end.
        /// </summary>
        public double RadiusEnd
        {
            get { return _RadiusEnd; }
            set
            {
                _RadiusEnd = value;
                _HasBoundingPlanes = false;
            }
        }


        /// <summary>
        /// Gets or sets the height property for the cone.
        /// </summary>
        public double Height
        {
            get { return _Height; }
            set
            {
                _Height = value;
                _HasBoundingPlanes = false;
            }
        }

        public Line3D Centerline
        {
            get
            {
                return new Line3D(_Origin, _Axis);
            }
        }
        public Point3D Center
        {
            get
            {
                // The center is the midpoint of the axis segment. For example, origin (0,0,0),
                // height 4 and axis (0,0,1) give (0,0,2).
                return _Origin + .5 * _Height * _Axis;
            }
        }

        /// <summary>
        /// Gets the radius of the cone at the specified distance from the origin along the cone axis.
        /// </summary>
        /// <param name="height">The distance from the <see cref="Origin"/> along the <see cref="Axis"/> at which to determine the radius of the <see cref="Cone"/>.</param>
        /// <returns>A <see cref="Double"/> value equal to the radius of the cone, positive or negative, corresponding to the provided <paramref name="height"/>.</returns>
        public double RadiusAtHeight(double height)
        {
            // The radius is interpolated linearly between the two caps. For example, radii 2 and 6
            // with height 4 give a radius of 4 at height 2. A height of zero divides by zero.
            return (height / _Height) * (_RadiusEnd - _RadiusOrigin) + _RadiusOrigin;
        }
        /// <summary>
        /// Gets the angle (in radians) between the axis and the side of the cone.
        /// </summary>
        public double Angle
        {
            get
            {
                // The absolute radius difference makes the angle the same whichever end is wider.
                // For example, radii 1 and 3 with height 2 give atan2(2,2), which is pi/4.
                return Math.Atan2(Math.Abs(_RadiusEnd - _RadiusOrigin), _Height);
            }
        }

        /// <summary>
        /// Gets or sets a tag indicating whether the cone has a closed cap disk at the origin.
        /// For now, this must be true since unbounded cones are not implemented.
        /// </summary>
        public bool HasOriginCap
        {
            get { return _HasOriginCap; }
            // The value is stored before the throw, so after a failed assignment of false the
            // getter returns false.
            set { _HasOriginCap = value; if (!_HasOriginCap) throw SyroNo<Exception>.ConstructFromResource(StringTable.UnboundedConesNotImplemented); }
        }

        /// <summary>
        /// Gets or sets a tag indicating whether the cone has a closed cap disk at the origin plus the height*axis.
        /// For now, this must be true since unbounded cones are not implemented.
        /// </summary>
        public bool HasEndCap
        {
            get { return _HasEndCap; }
            set { _HasEndCap = value; if (!_HasEndCap) throw SyroNo<Exception>.ConstructFromResource(StringTable.UnboundedConesNotImplemented); }
        }
        #endregion
        #region Cone methods


        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this cone.
        /// </summary>
        /// <param name="obj">The specified <see cref="Object"/> to compare to this cone.</param>
        /// <returns>True if the specified <see cref="Object"/> is set and is equal to this cone, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (Object.ReferenceEquals(this, obj)) return true;

            Cone cone = (obj as Cone);
            if (cone == null)
            {
                return false;
            }
            // This is exact field comparison, so cones that describe the same solid with a
            // reversed axis, or that differ by rounding, are not equal.
            return cone._Origin == _Origin && cone._Axis == _Axis &&
                cone._RadiusOrigin == _RadiusOrigin && cone._RadiusEnd == _RadiusEnd &&
                cone._Height == _Height;
        }

        /// <summary>
        /// Returns a <see cref="String"/> describing the cone.
        /// </summary>
        /// <returns>A  <see cref="String"/> describing the cone.</returns>
        public override string ToString()
        {
            return StringTable.ConeFormat(Origin.ToString(), Axis.ToString(), RadiusOrigin, RadiusEnd, Height);
        }

        /// <summary>
        /// Determines the hash code for the given cone.
        /// </summary>
        /// <returns>A hash code.</returns>
        public override int GetHashCode()
        {
            int result = _Origin.GetHashCode() ^ _Axis.GetHashCode()
                ^ RadiusOrigin.GetHashCode() ^ RadiusEnd.GetHashCode()
                ^ Height.GetHashCode();
            return result;
        }

        #endregion

        #region IBox3DIntersectable Members

        /// <summary>
        /// Determines whether the it intersects the given <see cref="Plane"/>.
        /// </summary>
        /// <param name="plane">The <see cref="Plane"/> to determine intersection with.</param>
        /// <returns>True if the object intersects <paramref name="plane"/>, false otherwise.</returns>
        /// <exception cref="NullArgumentException">Thrown when the given plane is a null reference.</exception>
        public bool Intersects(Plane plane)
        {
            if (null == plane) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // find in front distances
            double startDist = plane.SignedDistanceTo(Origin);
            double endDist = plane.SignedDistanceTo(Origin + Height * Axis);
            Vector3D normal = plane.Normal;

            // When the plane normal is parallel to the axis, both caps are parallel to the plane.
            // The cone crosses or touches the plane unless both cap centres lie on the back side.
            if (normal.IsParallel(Axis))
            {
                if (endDist < 0 && startDist < 0) return false;
                return true;
            }
            // A cap centre on or in front of the plane counts as an intersection.
            if (endDist >= 0 || startDist >= 0)
            {
                return true;
            }

            // these are not accurate and should
            // be replaced with legit box or "edge" equation stuff
            // if implemented
            double angle = Math.Asin(Math.Abs(plane.Normal.Dot(_Axis)));

            // These cap extents along the plane direction are approximations, not exact edge
            // tests.
            double xlen = _RadiusOrigin * Math.Cos(angle);
            double yLen = _RadiusEnd * Math.Cos(angle);

            if (Math.Abs(startDist) <= xlen || Math.Abs(endDist) <= yLen)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compute all bounding planes on the <see cref="Cone"/> object: the two cap planes
        /// and four side planes.
        /// </summary>
        private void ComputeBoundingPlanes()
        {
            if (_BoundingPlanes == null)
            {
                _BoundingPlanes = new Plane[6];
            }
            _BoundingPlanes[0] = new Plane(_Origin, _Axis);
            // The two cap planes face inward, toward each other.
            _BoundingPlanes[1] = new Plane(_Origin + _Height * _Axis, -_Axis);
            Vector3D xvec, yvec;
            // The four side planes touch the circle at the origin at plus and minus xvec and yvec,
            // and tilt by the radius change over the height. Together they form a box that
            // encloses the cone, so the box test is conservative.
            xvec = _Axis.PerpendicularVector();
            yvec = _Axis.Cross(xvec);

            yvec = yvec.UnitVector();
            Vector3D maxVec = new Vector3D();
            maxVec = (_RadiusEnd - _RadiusOrigin) * _Axis;
            _BoundingPlanes[2] = new Plane(_Origin + xvec * _RadiusOrigin, maxVec - _Height * xvec);
            _BoundingPlanes[3] = new Plane(_Origin - xvec * _RadiusOrigin, maxVec + _Height * xvec);
            _BoundingPlanes[4] = new Plane(_Origin + yvec * _RadiusOrigin, maxVec - _Height * yvec);
            _BoundingPlanes[5] = new Plane(_Origin - yvec * _RadiusOrigin, maxVec + _Height * yvec);

            _HasBoundingPlanes = true;
        }

        /// <summary>
        /// Determines whether the object intersects the given <see cref="Box3D"/>.
        /// </summary>
        /// <param name="box">The <see cref="Box3D"/> to determine intersection with.</param>
        /// <returns>True if the object intersects <paramref name="box"/>, false otherwise.</returns>
        /// <exception cref="NullArgumentException">Thrown when the given box is a null reference.</exception>
        public bool Intersects(Box3D box)
        {
            if (null == box) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            if (!_HasBoundingPlanes) ComputeBoundingPlanes();
            bool hasIt = true;
            // The box is rejected only if it lies entirely outside one bounding plane. Boxes near
            // the corners of the plane box can pass the test without touching the cone.
            foreach (Plane plane in _BoundingPlanes)
            {
                if (box.IsOutside(plane))
                {
                    hasIt = false;
                    break;
                }
            }
            return hasIt;
        }


        #endregion

        #region IBox3DContainment Members
        /// <summary>
        /// Determines whether a point, given relative to the origin, lies inside the cone
        /// at the given distance along the axis.
        /// </summary>
        /// <param name="p">The point relative to the origin for computing containment.</param>
        /// <param name="distanceOfClosest">The distance down the axis at which to compute containment.</param>
        /// <returns>True if the point is inside the cone, false otherwise.</returns>
        private bool Contains(Point3D p, double distanceOfClosest)
        {
            // Points beyond either cap are outside.
            if (distanceOfClosest < 0.0 || distanceOfClosest > Height)
            {
                return false;
            }

            double yComponent = RadiusAtHeight(distanceOfClosest);
            double rhoSquared = yComponent * yComponent;

            // This is the offset of p from the axis point at this height, checked one component at
            // a time, so the test exits as soon as the partial sum already exceeds the squared
            // radius.
            double axisOffset = p.X - distanceOfClosest * _Axis.X;
            double closestDistance = axisOffset * axisOffset;

            if (closestDistance > rhoSquared)
            {
                return false;
            }

            // y axis
            axisOffset = p.Y - distanceOfClosest * _Axis.Y;
            closestDistance += axisOffset * axisOffset;

            if (closestDistance > rhoSquared)
            {
                return false;
            }
            // z axis
            axisOffset = p.Z - distanceOfClosest * _Axis.Z;
            closestDistance += axisOffset * axisOffset;

            return closestDistance <= rhoSquared;
        }

        /// <summary>
        /// Determines whether the given box is completely contained by (i.e. inside of) the object
        /// , or collides with the object's boundary.
        /// </summary>
        /// <param name="box">The box to test for containment in the object.</param>
        /// <returns>True if <paramref name="box"/> is completely inside the object, false
        /// if it is not completely contained or if it collides with the boundary of the object.</returns>
        /// <exception cref="NullArgumentException">Thrown when the given box is a null reference.</exception>
        public bool Contains(Box3D box)
        {
            if (null == box) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            Point3D maxPoint = box.Max;
            // The box's max corner is taken relative to the cone origin.
            Point3D boxTrans = new Point3D(maxPoint.X - _Origin.X, box.Max.Y - _Origin.Y, box.Max.Z - _Origin.Z);

            // Each component is multiplied by the axis separately, so the projection of any corner
            // is a sum picking the X, Y and Z terms from the min or the max corner.
            Point3D temp = new Point3D(boxTrans.X * _Axis.X, boxTrans.Y * _Axis.Y, boxTrans.Z * _Axis.Z);

            double distanceOfClosest = temp.X + temp.Y + temp.Z;

            if (!Contains(boxTrans, distanceOfClosest)) return false;

            {
                Point3D minPoint = box.Min;
                Point3D boxTransTwo = new Point3D(minPoint.X - _Origin.X, box.Min.Y - _Origin.Y, box.Min.Z - _Origin.Z);
                Point3D tempTwo = new Point3D(boxTransTwo.X * _Axis.X, boxTransTwo.Y * _Axis.Y, boxTransTwo.Z * _Axis.Z);

                distanceOfClosest = tempTwo.X + tempTwo.Y + tempTwo.Z;
                if (!Contains(boxTransTwo, distanceOfClosest)) return false;


                // The remaining six corners reuse those per-axis terms. The cone is convex, so the
                // box is inside when all eight corners are inside.
                distanceOfClosest = temp.X + tempTwo.Y + tempTwo.Z;
                if (!Contains(new Point3D(boxTrans.X, boxTransTwo.Y, boxTransTwo.Z), distanceOfClosest)) return false;

                distanceOfClosest = tempTwo.X + temp.Y + tempTwo.Z;
                if (!Contains(new Point3D(boxTransTwo.X, boxTrans.Y, boxTransTwo.Z), distanceOfClosest)) return false;

                distanceOfClosest = tempTwo.X + tempTwo.Y + temp.Z;
                if (!Contains(new Point3D(boxTransTwo.X, boxTransTwo.Y, boxTrans.Z), distanceOfClosest)) return false;

                distanceOfClosest = temp.X + temp.Y + tempTwo.Z;
                if (!Contains(new Point3D(boxTrans.X, boxTrans.Y, boxTransTwo.Z), distanceOfClosest)) return false;

                distanceOfClosest = temp.X + tempTwo.Y + temp.Z;
                if (!Contains(new Point3D(boxTrans.X, boxTransTwo.Y, boxTrans.Z), distanceOfClosest)) return false;

                distanceOfClosest = tempTwo.X + temp.Y + temp.Z;
                return Contains(new Point3D(boxTransTwo.X, boxTrans.Y, boxTrans.Z), distanceOfClosest);
            }
        }

        /// <summary>
        /// Determines whether the the object intersects or is contained by the given box.
        /// </summary>
        /// <param name="box">The box to determine position relative to the object.</param>
        /// <returns>An <see cref="IntersectionType"/> enumeration value indicating the containment of <paramref name="box"/>.</returns>
        /// <exception cref="NullArgumentException">Thrown when the given box is a null reference.</exception>
        public IntersectionType IntersectsBox(Box3D box)
        {
            if (null == box) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // The order matters: a failed intersection means Outside, and an intersecting box that
            // is not fully contained means Overlaps.
            if (!Intersects(box)) return IntersectionType.Outside;
            if (!Contains(box)) return IntersectionType.Overlaps;
            return IntersectionType.Inside;
        }
        #endregion

        #region IBoundingBox Members

        /// <summary>
        /// Gets the bounding box of this object.
        /// </summary>
        public Box3D BoundingBox
        {
            get
            {
                Point3D endCapCenter = _Origin + _Height * _Axis;
                Box3D box = new Box3D();
                // Each helper vector is perpendicular to the axis; this one is built from the axis
                // X and Y. An axis along Z makes this vector zero before normalizing, and what
                // UnitVector does with zero decides the result.
                Vector3D tempVectorX = new Vector3D(-_Axis[1], _Axis[0], 0).UnitVector();

                // Points in three perpendicular directions around each cap circle are added, and
                // the per-axis extents of each circle are added below so the whole circle is enclosed.
                box.Add(_Origin + tempVectorX * _RadiusOrigin);
                box.Add(_Origin - tempVectorX * _RadiusOrigin);
                box.Add(endCapCenter + tempVectorX * _RadiusEnd);
                box.Add(endCapCenter - tempVectorX * _RadiusEnd);

                Vector3D tempVectorY = new Vector3D(-_Axis[2], 0, _Axis[0]).UnitVector();

                box.Add(_Origin + tempVectorY * _RadiusOrigin);
                box.Add(_Origin - tempVectorY * _RadiusOrigin);
                box.Add(endCapCenter + tempVectorY * _RadiusEnd);
                box.Add(endCapCenter - tempVectorY * _RadiusEnd);

                Vector3D tempVectorZ = new Vector3D(0, -_Axis[2], _Axis[1]).UnitVector();
                box.Add(_Origin + tempVectorZ * _RadiusOrigin);
                box.Add(_Origin - tempVectorZ * _RadiusOrigin);
                box.Add(endCapCenter + tempVectorZ * _RadiusEnd);
                box.Add(endCapCenter - tempVectorZ * _RadiusEnd);

                Vector3D capExtent = new Vector3D(Math.Sqrt(Math.Max(0.0, 1.0 - _Axis[0] * _Axis[0])),
                    Math.Sqrt(Math.Max(0.0, 1.0 - _Axis[1] * _Axis[1])),
                    Math.Sqrt(Math.Max(0.0, 1.0 - _Axis[2] * _Axis[2])));
                box.Add(_Origin + capExtent * _RadiusOrigin);
                box.Add(_Origin - capExtent * _RadiusOrigin);
                box.Add(endCapCenter + capExtent * _RadiusEnd);
                box.Add(endCapCenter - capExtent * _RadiusEnd);

                return box;
            }

        }
        #endregion

        #region IPoint3DContainment Members

        /// <summary>
        /// Determines whether the cone complete contains the given <see cref="Point3D"/>.
        /// </summary>
        /// <param name="point">The point to determine containment of.</param>
        /// <returns>True if the object contains <paramref name="point"/>, false otherwise.</returns>
        public bool Contains(Point3D point)
        {
            // translate point back to origin
            Point3D tempPoint = new Point3D(point.X - _Origin.X, point.Y - _Origin.Y, point.Z - _Origin.Z);
            // This is the signed distance of the point along the axis from the origin.
            double distanceOfClosest = tempPoint.X * _Axis.X + tempPoint.Y * _Axis.Y + tempPoint.Z * _Axis.Z;
            return Contains(tempPoint, distanceOfClosest);
        }

        #endregion

        #region ICloneable members
        /// <summary>
        /// Creates a memberwise clone of this instance with its own copy of the bounding planes.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone would share the plane array, and ComputeBoundingPlanes writes into
            // the existing array, so the cache is copied deeply.
            Cone newCone = (Cone)MemberwiseClone();
            newCone._BoundingPlanes = null;

            // We need to deeply copy the bounding planes since
            // modifying either a transformed or original instance
            // could modify the deep structure and undermine the
            // const-ness of a logically const operation.
            if (_HasBoundingPlanes)
            {
                newCone._HasBoundingPlanes = true;
                newCone._BoundingPlanes = new Plane[6];
                int i = 0;
                foreach (Plane plane in _BoundingPlanes)
                {
                    newCone._BoundingPlanes[i] = (Plane)plane.Clone();
                    ++i;
                }
            }

            return newCone;
        }
        #endregion


        /// <summary>
        /// Transforms this cone by the given <see cref="ITransform"/>.
        /// </summary>
        /// <param name="transform">The <see cref="ITransform"/> to transform by.</param>
        /// <returns>A transformed copy of this cone if <paramref name="transform"/> is a non-null reference, otherwise an identical copy of this cone.</returns>
        public virtual Cone TransformBy(ITransform transform)
        {
            if (null == transform) return (Cone)Clone();
            // Each scalar, point and vector goes through the transform separately. The cap flags
            // are not passed and take their defaults.
            return new Cone(transform.ApplyTo(_RadiusOrigin), transform.ApplyTo(_RadiusEnd)
                        , transform.ApplyTo(_Height), transform.ApplyTo(_Origin)
                        , transform.ApplyTo(_Axis));
        }
    }
    #endregion
}
