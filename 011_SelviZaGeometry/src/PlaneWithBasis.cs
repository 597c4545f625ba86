/*
 * Extends Plane with an origin and a major axis so points can be mapped between 3D and a 2D frame
 * on the plane, with the minor axis derived as Normal × MajorAxis. ToWorldCoordinates and
 * FromWorldCoordinates are inverses only when the major axis is perpendicular to the normal, which
 * the constructors do not enforce.
 */
using SelviZa.LinearAlgebra;

using SelviZa.Exceptions;

namespace SelviZa.Geometry
{
    public class PlaneWithBasis : Plane
	{
        public PlaneWithBasis(Plane plane, Vector3D majorDirection)
		{
			if (null == plane)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			this.Normal = plane.Normal;
			this.Offset = plane.Offset;
			_MajorAxis = majorDirection.UnitVector();
			// Uses the source plane's Point, which is its stored origin when the source is itself
			// a PlaneWithBasis.
			_PlaneOrigin = plane.Point;
		}

        public PlaneWithBasis(Plane plane, Point3D origin, Vector3D majorDirection)
		{
			if (null == plane)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			this.Normal = plane.Normal;
			this.Offset = plane.Offset;
			_MajorAxis = majorDirection.UnitVector();
			_PlaneOrigin = origin;
		}

        public PlaneWithBasis(Vector3D normal, Point3D origin, Vector3D majorDirection) : base(origin, normal)
		{
			_MajorAxis = majorDirection.UnitVector();
			_PlaneOrigin = origin;
		}

        public Point3D Origin
		{
			get { return _PlaneOrigin; }
		}

        /// <summary>
        /// Only the getter is overridden; assigning Point still runs the base setter, which moves
        /// Offset but leaves the origin unchanged.
        /// </summary>
        public override Point3D Point
		{
			get { return _PlaneOrigin; }
		}

        public Vector3D MajorAxis
		{
			get { return _MajorAxis; }
		}

        public Vector3D MinorAxis
		{
			get { return Normal.Cross(_MajorAxis); }
		}

        public Point3D ToWorldCoordinates(Point2D point)
		{
			return Origin + point.X*MajorAxis + point.Y*MinorAxis;
		}

        public Point2D FromWorldCoordinates(Point3D point)
		{
			// Projects onto the plane first, so (2,3,5) on the XY plane with origin zero and major
			// axis X maps to (2,3).
			Vector3D vecPointToPlane = ((Vector3D)ClosestPointTo(point)) - ((Vector3D)Origin);

			double x = vecPointToPlane.Dot(MajorAxis);
			double y = vecPointToPlane.Dot(MinorAxis);
			return new Point2D(x, y);
		}

        public override Plane TransformBy(ITransform transform)
		{
			if (transform == null)
				return (PlaneWithBasis) this.Clone();

			return new PlaneWithBasis(base.TransformBy(transform), transform.ApplyTo(_PlaneOrigin),
			                          transform.ApplyTo(_MajorAxis));
		}

		private Vector3D _MajorAxis;
		private Point3D _PlaneOrigin;
	}
}
