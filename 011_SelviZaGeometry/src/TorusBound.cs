using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    /// <summary>
    /// Summary description for TorusBound.
    /// </summary>
    public class TorusBound : GeometryBound3D
    {
        /// <summary>
        /// The inner radius acts as the tube radius: it is the axial half-height in IsOutside and
        /// in the bounding box.
        /// </summary>
        private readonly Double _InnerRadius;
        private readonly Double _OuterRadius;
        /// <summary>
        /// The axis is normalised in the constructor. The projections below (mDotZ, U) depend on it
        /// being unit length.
        /// </summary>
        private readonly Vector3D _Axis;
        private readonly Point3D _Center;

        /// <summary>
        /// Construct the TorusBound from the given parameters.
        /// </summary>
        /// <param name="innerRadius">The inner radius of the torus.</param>
		/// <param name="outerRadius">The outer radius of the torus.</param>
		/// <param name="axis">The axis of the torus.</param>
		/// <param name="center">The center of the torus.</param>
        public TorusBound
        (
            Double innerRadius,
            Double outerRadius,
            Vector3D axis,
            Point3D center
        )
        {
            _InnerRadius = innerRadius;
            _OuterRadius = outerRadius;
            _Axis = (Vector3D)axis.Clone();
            _Axis = _Axis.UnitVector();
            _Center = (Point3D)center.Clone();
            RecomputeBound();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorusBound"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public TorusBound(TorusBound other)
            : this(other.InnerRadius, other.OuterRadius, other.Axis, other.Center) { }

        #region Public Properties

        /// <summary>
        /// Gets the axis.
        /// </summary>
        /// <value>The axis.</value>
        public Vector3D Axis
        {
            get
            {
                return _Axis;
            }
        }

        /// <summary>
        /// Gets the center.
        /// </summary>
        /// <value>The center.</value>
        public Point3D Center
        {
            get
            {
                return _Center;
            }
        }

        /// <summary>
        /// Gets the inner radius.
        /// </summary>
        /// <value>The inner radius.</value>
        public Double InnerRadius
        {
            get
            {
                return _InnerRadius;
            }
        }

        /// <summary>
        /// Gets the outer radius.
        /// </summary>
        /// <value>The outer radius.</value>
        public Double OuterRadius
        {
            get
            {
                return _OuterRadius;
            }
        }

        #endregion Public Properties

        #region Bound Feasibility Methods

        /// <summary>
        /// Tests a torus whose tube radius is widened by radOffset: positive for the outer shell of
        /// a sphere, negative for its inner core, 0 for a point. Checks go cheapest first: axial
        /// slab, then the outer and inner ring radii, then the exact quartic.
        /// </summary>
        private Boolean IsOutside(double vv, double uu, double z, double radOffset, double rhs)
        {
            var radius = InnerRadius + radOffset;

            if (Math.Abs(z) > radius)
            {
                return true;
            }
            var sum = OuterRadius + radius;
            // A negative sum means a large negative offset has shrunk the torus to nothing, so
            // everything counts as outside.
            if (sum < 0 || uu > sum * sum)
            {
                return true;
            }
            var sprad = OuterRadius - radius;
            // Inside the hole: the distance from the axis is below the ring radius minus the tube
            // radius. This applies only when the hole exists (sprad > 0).
            if (sprad > 0 && uu < sprad * sprad)
            {
                return true;
            }

            double t;
            {
                // This is the torus quartic: with R the ring radius and a the tube radius, (|P|^2
                // + R^2 - a^2)^2 > 4 R^2 |u|^2 means outside. For example, with R=2, a=1 and P on
                // the ring (|P|^2=4, uu=4), 49 > 64 is false, so P is inside.
                var f = vv + sum * sprad;
                t = f >= 0
                    ? f * f
                    : 0.0;
            }
            return t > rhs;
        }

        /// <summary>Determines if the given sphere crosses this bounds.
        /// This always returns the overlaps classification. It really isn't
        /// intended for use yet. It is stubbed in so that we can have a consistent
        /// interface. Determines the planar containment type of this instance of bounding
        /// volume against the given bounding sphere.</summary>
        /// <param name="center">The center.</param>
        /// <param name="radius">The radius.</param>
        /// <returns></returns>
        public override IntersectionType SphereSatisfies(Point3D center, Double radius)
        {
            // A small margin is added so that spheres touching the surface are not classed as
            // fully outside.
            radius += TEST_EPSILON;

            var C = center - Center;

            var mDotZ = C.Dot(Axis);
            var U = C - mDotZ*Axis;

            var uu = U.Dot(U);
            var vv = C.Dot(C);
            // Equals 4 R^2 uu. It is computed once and reused by both IsOutside calls.
            var rhs = uu*GetRadiusMajorSq()*4.0;

            if (IsOutside(vv, uu, mDotZ, radius, rhs))
            {
                return IntersectionType.Outside;
            }
            // If even the sphere shrunk by its radius still meets the torus, the whole sphere lies
            // within it.
            if (!IsOutside(vv, uu, mDotZ, -radius, rhs))
            {
                return IntersectionType.Inside;
            }
            return IntersectionType.Overlaps;
        }

        private Double GetRadiusMajorSq()
        {
            return _OuterRadius*_OuterRadius;
        }

        /// <summary>
        /// Read the book to see what this does...
        /// </summary>
        public override void SpheresSatisfy
        (
            Point3D center,
            Double r1,
            Double r2,
            out IntersectionType classification1,
            out IntersectionType classification2
        )
        {
            r1 += TEST_EPSILON;
            r2 += TEST_EPSILON;

            var C = center - Center;

            var mDotZ = C.Dot(Axis);
            var U = C - mDotZ * Axis;

            var uu = U.Dot(U);
            var vv = C.Dot(C);
            var rhs = uu * GetRadiusMajorSq() * 4.0;

            classification1 = IsOutside(vv, uu, mDotZ, r1, rhs) 
                ? IntersectionType.Outside
                : (IsOutside(vv, uu, mDotZ, -r1, rhs)
                        ? IntersectionType.Overlaps
                        : IntersectionType.Inside);

            classification2 = IsOutside(vv, uu, mDotZ, r2, rhs)
                ? IntersectionType.Outside
                : (IsOutside(vv, uu, mDotZ, -r2, rhs)
                        ? IntersectionType.Overlaps
                        : IntersectionType.Inside);
        }


        private Vector3D GetCrossAxis()
        {
            int index = _Axis.SmallestMagnitudeIndex;

            var cross = new Vector3D(0.0);
            // Choosing the smallest axis component keeps the cross product well away from zero
            // length before normalising.
            cross[index] = 1.0; // OPTIMIZATION

            cross = _Axis.Cross(cross);

            return cross.UnitVector();
        }

        /// <summary>
        /// Should be overriden by all derived classes to appropriately compute new bounds
        /// and internal properties (like Box and bounding planes).
        /// </summary>
        /// <summary>
        /// Computes the bound.
        /// </summary>
        protected override void ComputeBound(Box3D externalBound)
        {
            var radius = InnerRadius + OuterRadius;

            var bound = new Box3D();

            // The box uses half-extent InnerRadius + OuterRadius across the axis and InnerRadius
            // along it, which encloses the torus.
            var cross = radius * GetCrossAxis();
            var cross2 = Axis.Cross(cross);

            var offset = InnerRadius * Axis;

            bound.Add(Center - cross - cross2 - offset);
            bound.Add(Center - cross - cross2 + offset);
            bound.Add(Center - cross + cross2 - offset);
            bound.Add(Center - cross + cross2 + offset);
            bound.Add(Center + cross - cross2 - offset);
            bound.Add(Center + cross - cross2 + offset);
            bound.Add(Center + cross + cross2 - offset);
            bound.Add(Center + cross + cross2 + offset);
            // The box is clipped to the external bound, so it can be empty when the torus lies
            // outside it.
            bound.Intersect(externalBound);

            BoundWith(bound);
        }

        /// <summary>
        /// Computes the bound planes.
        /// </summary>
        /// <returns></returns>
        protected override List<Plane> ComputeBoundPlanes()
        {
            var radius = InnerRadius + OuterRadius;

            var cross = GetCrossAxis();
            var cross2 = Axis.Cross(cross);

            var offset = InnerRadius*Axis;

            var planes = new List<Plane>();

            // Six planes face inward: two caps along the axis and two pairs across it. They match
            // the box built in ComputeBound.
            Plane plane = new Plane(Center + offset, -Axis);

            planes.Add(plane);

            plane = new Plane(Center - offset, Axis);
            planes.Add(plane);

            plane = new Plane(Center + radius*cross2, -cross2);
            planes.Add(plane);
            plane = new Plane(Center - radius*cross2, cross2);
            planes.Add(plane);

            plane = new Plane(Center + radius*cross, -cross);
            planes.Add(plane);
            plane = new Plane(Center - radius*cross, cross);
            planes.Add(plane);

            return planes;
        }

        #endregion Bound Feasibility Methods

        /// <summary>
        /// Point satisfies.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        public override IntersectionType PointSatisfies(Point3D point)
        {
            var P = point - Center;

            var mDotZ = P.Dot(Axis);
            var U = P - mDotZ*Axis;

            var uu = U.Dot(U);
            var vv = P.Dot(P);
            var rhs = uu*GetRadiusMajorSq()*4.0; // OPTIMIZATION

            if (IsOutside(vv, uu, mDotZ, 0.0, rhs))
            {
                return IntersectionType.Outside;
            }
            return IntersectionType.Inside;
        }

        /// <summary>
        /// Transforms the by.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <returns></returns>
        public TorusBound TransformBy(ITransform transform)
        {
            var axis = transform.ApplyTo(Axis);
            var center = transform.ApplyTo(Center);

            // The radii go through the transform's scalar mapping, so only transforms that scale
            // uniformly keep the torus shape correct.
            var rin = transform.ApplyTo(InnerRadius);
            var rou = transform.ApplyTo(OuterRadius);
            return new TorusBound(rin, rou, axis, center);
        }
    }
}
