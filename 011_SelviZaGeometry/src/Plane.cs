/*
 * Models an oriented plane as the set of points p with Normal·p + Offset = 0, keeping Normal at
 * unit length so SignedDistanceTo returns a true distance, positive on the side the normal points
 * to. Nearly every query (containment, above/below tests, closest point, sphere classification,
 * line intersection) is built on SignedDistanceTo, and the positive side is treated as the inside
 * of a half-space for the point, box and sphere interfaces. Plane–plane and plane–line
 * intersections accept distance and angle tolerances, with zero-tolerance overloads forwarding to
 * them. Box tests delegate to Box3D, and transforms go through the virtual Point so subclasses can
 * supply their own anchor.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.Geometry
{
	public class Plane : ICloneable, IConvexPlanarBound, IPoint3DContainment, IBox3DIntersectable, ISphereIntersectable
	{
		public Vector3D Normal
		{
			get
			{
				return _Normal;
			}
			set
			{
				// The setter normalizes, so callers may pass a normal of any nonzero length.
				_Normal = value.UnitVector();
			}
		}

		public double Offset
		{
			get
			{
				return _Offset;
			}
			set
			{
				_Offset = value;
			}
		}

		public virtual Point3D Point
		{
			get
			{
				// Returns the point where the plane meets the axis of the largest normal
				// component, which keeps the divisor as far from zero as possible; for normal
				// (0,0,1) and offset -2 it picks index 2 and returns (0,0,2).
				double max = 0.0;
				int iMax = 0;
				for (int i=0; i<3; ++i)
				{
					if (Math.Abs(_Normal[i]) > max)
					{
						max = Math.Abs(_Normal[i]);
						iMax = i;
					}
				}

				if (max == 0.0 && _Offset == 0.0)
				{
					return new Point3D(0);
				}

				switch (iMax)
				{
					case 0: return new Point3D((-_Offset/_Normal[0]), 0.0, 0.0);
					case 1: return new Point3D(0.0, (-_Offset/_Normal[1]), 0.0);
					case 2: default: return new Point3D(0.0, 0.0, (-_Offset/_Normal[2]));
				}
			}
			set
			{
				// Keeps the normal and shifts Offset so the plane passes through the given point.
				_Offset = - (_Normal[0] * value[0] + _Normal[1] * value[1] + _Normal[2] * value[2]);
			}
		}

		public double this[int index]
		{
			get
			{
				// Index 3 is the offset and 0 to 2 are the normal components; writes to 0 to 2
				// bypass the normalizing Normal setter.
				if (index == 3)
					return _Offset;
				return _Normal[index];
			}
			set
			{
				if (index == 3)
					_Offset = value;
				else
					_Normal[index] = value;
			}
		}

		/// <summary>
		/// Each access builds a new instance, so callers may modify the result.
		/// </summary>
		public static Plane XYPlane
		{
			get { return new Plane(Vector3D.ZAxis, 0.0); }
		}

		public static Plane YZPlane
		{
			get { return new Plane(Vector3D.XAxis, 0.0); }
		}

		public static Plane ZXPlane
		{
			get { return new Plane(Vector3D.YAxis, 0.0); }
		}

		public Plane()
		{
			_Normal = new Vector3D(0.0, 0.0, 1.0);
			_Offset = 0.0;
		}

		public Plane(Plane plane)
		{
			if (null == plane)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			_Normal = plane._Normal;
			_Offset = plane._Offset;
		}

		public Plane(Vector3D normal, double offset)
		{
			_Normal = normal.UnitVector();
			_Offset = offset;
		}

		public Plane(Point3D anchor, Vector3D normal)
		{
			_Normal = normal.UnitVector();
			// Offset must be zero before SignedDistanceTo runs so that it yields Normal·anchor,
			// which is then negated; anchor (0,0,3) with normal (0,0,2) gives unit normal (0,0,1)
			// and offset -3.
			_Offset = 0.0;
			_Offset = -SignedDistanceTo(anchor);
		}

		/// <summary>
		/// The normal follows the right-hand rule over p1, p2, p3, so swapping two points flips
		/// which side counts as positive.
		/// </summary>
		public Plane(Point3D p1, Point3D p2, Point3D p3) : this(p1, ((Vector3D)(p2 - p1)).Cross(p3 - p1))
		{
		}


		public static bool operator==(Plane plane1, Plane plane2)
		{
			// The object casts stop this operator from calling itself; equality is exact on both
			// normal and offset.
			if ((object) plane1 == null)
			{
				return ((object) plane2 == null);
			}
			if ((object) plane2 == null)
			{
				return false;
			}
			return (plane1.Normal == plane2.Normal &&
					plane1.Offset == plane2.Offset);
		}

		public static bool operator!=(Plane plane1, Plane plane2)
		{
			return !(plane1 == plane2);
		}

		public static bool operator>(Plane plane1, Plane plane2)
		{
			if (null == plane1)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (null == plane2)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Here "greater" means a smaller offset, with ties broken by the normal's own <
			// operator; operator< mirrors this.
			if (plane1._Offset < plane2._Offset)
				return true;

			if (plane1._Offset > plane2._Offset)
				return false;

			if (plane1._Normal < plane2._Normal)
				return true;

			return false;
		}

		public static bool operator<(Plane plane1, Plane plane2)
		{
			if (null == plane1)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (null == plane2)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			if (plane1._Offset > plane2._Offset)
				return true;

			if (plane1._Offset < plane2._Offset)
				return false;

			if (plane1._Normal > plane2._Normal)
				return true;

			return false;
		}

		/// <summary>
		/// Returns 1, -1 or 0 from the two operators above, so planes with equal offsets and
		/// normals that are neither less nor greater compare as 0.
		/// </summary>
		public static int Compare(Plane plane1, Plane plane2)
		{
			if (plane1 > plane2)
				return 1;
			if (plane1 < plane2)
				return -1;
			return 0;
		}

		public bool Contains(Point3D point, double distanceTolerance)
		{
			var distance = SignedDistanceTo(point);
			// Points up to distanceTolerance on the negative side still count as contained.
			return distance >= -distanceTolerance;
		}


		public bool IsOrthogonal(Vector3D vector, double angleTolerance)
		{
			return vector.IsOrthogonal(_Normal, angleTolerance);
		}

		public bool IsOrthogonal(Vector3D vector)
		{
			return vector.IsOrthogonal(_Normal);
		}

		public bool Intersects(Plane plane, double distanceTolerance, double angleTolerance)
		{
			if (null == plane)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Non-parallel planes always meet, so only parallel ones need a distance check.
			if (_Normal.IsParallel(plane._Normal, angleTolerance))
			{
				double dist = _Offset - plane.Offset;
				// When the normals point opposite ways, the same plane has offsets of opposite
				// sign, so their sum is compared instead; normal (0,0,1) offset -1 and normal
				// (0,0,-1) offset 1 both describe z = 1 and give 0.
				if (_Normal.Dot(plane._Normal) < 0.0)
				{
					dist = _Offset + plane.Offset;
				}
				dist = Math.Abs(dist);

				return (dist <= distanceTolerance);
			}
			return true;
		}

		public bool Intersects(Plane plane)
		{
			return Intersects(plane, 0.0, 0.0);
		}

		//Return the intersection line between to tolerant planes
		public bool Intersects(Plane plane, ref Line3D intersectionLine, double distanceTolerance, double angleTolerance)
		{
			if (null == plane)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			//Parallel test
			if (!Intersects(plane, distanceTolerance, angleTolerance) || _Normal.IsParallel(plane._Normal, angleTolerance))
			{
				intersectionLine = new Line3D();
				return false;
			}

			Vector3D direction = _Normal.Cross(plane._Normal);

			//compute ortho coordinates of line into plane of the intersected plane
			double u = _Normal.Dot(plane._Normal);
			// Solves a1 + a2·u = -Offset1 and a1·u + a2 = -Offset2 for a point in the span of the
			// two normals, which is the point of the line closest to the origin; for planes z = 1
			// and x = 2, u = 0 gives a1 = 1, a2 = 2 and point (2,0,1).
			double u2 = 1.0 / (u * u - 1.0);
			double a1 = (_Offset - plane._Offset * u) * u2;
			double a2 = (plane._Offset - _Offset * u) * u2;

			Point3D linePos = (Point3D)(a1 * _Normal + a2 * plane._Normal);

			intersectionLine = new Line3D(linePos, direction);

			return true;
		}

		public bool Intersects(Plane plane, ref Line3D intersectionLine)
		{
			return Intersects(plane, ref intersectionLine, 0.0, 0.0);
		}

		//return intersection P by line
		public bool Intersects(Line3D line, ref Point3D intersectionPoint, double distanceTolerance,
								double angleTolerance)
		{
            if (line == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			double signedGap = SignedDistanceTo(line.Point);

			// A line parallel to the plane has no single crossing; it counts as a hit only if its
			// point lies within distanceTolerance, and intersectionPoint is set to the line's
			// point either way.
			if (_Normal.IsOrthogonal(line.Direction, angleTolerance))
			{
				if (Math.Abs(signedGap) <= distanceTolerance)
				{
					intersectionPoint = line.Point;
					return true;
				}
				else
				{
					intersectionPoint = line.Point;
					return false;
				}
			}

			// Solves SignedDistanceTo(P + t·d) = 0, which holds for a direction of any length; for
			// plane z = 0 and a line from (0,0,2) along (0,0,-1), t = 2 and the result is the
			// origin.
			double t = - signedGap / line.Direction.Dot(_Normal);
			intersectionPoint = line.Point + t * line.Direction;

			return true;
		}

		public bool Intersects(Line3D line, ref Point3D intersectionPoint)
		{
			return Intersects(line, ref intersectionPoint, 0.0, 0.0);
		}

		public Point3D ClosestPointTo(Point3D point)
		{
			double distancePlane = SignedDistanceTo(point);
			// Subtracting the signed distance along Normal lands on the plane only because Normal
			// is unit length.
			return point - distancePlane * _Normal;
		}

		public double SignedDistanceTo(Point3D point)
		{
			return _Normal.X * point.X + _Normal.Y * point.Y + _Normal.Z * point.Z + _Offset;
		}

		public double DistanceTo(Point3D point)
		{
			return Math.Abs(SignedDistanceTo(point));
		}

		public bool IsPointAbove(Point3D point, double distanceTolerance)
		{
			double distance = SignedDistanceTo(point);

			// The nonzero check makes an on-plane point count as above even with zero tolerance;
			// with tolerance 0.1, distance -0.05 is above and -0.1 is not.
			if (distance != 0.0 && distance <= -distanceTolerance)
				return false;

			return true;
		}

		public bool IsPointBelow(Point3D point, double distanceTolerance)
		{
			double distance = SignedDistanceTo(point);

			// Mirrors IsPointAbove: points up to the tolerance on the positive side still count as
			// below.
			if (distance != 0.0 && distance >= distanceTolerance)
				return false;

			return true;
		}

		public bool IsOn(Point3D point, double distanceTolerance)
		{
			double distance = DistanceTo(point);

			// An exact zero distance is always on the plane; otherwise the distance must be
			// strictly below the tolerance.
			if (distance != 0.0 && distance >= distanceTolerance)
				return false;

			return true;
		}

		public bool IsOn(Point3D point)
		{
			return IsOn(point, 0.0);
		}

		public virtual object Clone()
		{
			// MemberwiseClone keeps the runtime type, so a subclass clone can be cast back to that
			// subclass.
			return this.MemberwiseClone();
		}

		public override bool Equals(object obj)
		{
			Plane plane = obj as Plane;
			return (null != plane) && (this == plane);
		}

		public bool EqualsWithinAbsoluteTolerance(Plane plane2)
		{
			return EqualsWithinAbsoluteTolerance(plane2, Tolerances.Length);
		}

		/// <summary>
		/// Both offset and normal must match within tol; a plane and its flipped twin, with negated
		/// normal and offset, describe the same points yet compare unequal here.
		/// </summary>
		public bool EqualsWithinAbsoluteTolerance(Plane plane2, double tol)
		{
			bool d = (Math.Abs(_Offset - plane2._Offset) <= tol);
			if (!_Normal.EqualsWithinAbsoluteTolerance(plane2._Normal, tol))
				return false;
			return d;
		}

		public override String ToString()
		{
			return StringTable.PlaneFormat(_Normal.ToString(), _Offset);
		}

		public override Int32 GetHashCode()
		{
			// Built from the same two fields that operator== compares exactly, so equal planes
			// hash alike.
			return _Normal.GetHashCode() ^ _Offset.GetHashCode();
		}

		public IEnumerable<Plane> BoundaryPlanes => EnumerateBoundaryPlanes();

		/// <summary>
		/// A plane is treated as a convex region bounded by one plane, itself.
		/// </summary>
		private IEnumerable<Plane> EnumerateBoundaryPlanes()
		{
			yield return this;
		}

		#region IBox3DIntersectable implementation
		public bool Intersects(Box3D box)
		{
			if (box == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			return !box.IsOutside(this);
		}

		public bool Contains(Box3D box)
		{
			if (box == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			return box.IsInside(this);
		}

		public IntersectionType IntersectsBox(Box3D box)
		{
			if (box == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Inside is checked first, so a box reported as inside is never classed as
			// overlapping.
			if (box.IsInside(this))
				return IntersectionType.Inside;
			if (box.IsOutside(this))
				return IntersectionType.Outside;
			return IntersectionType.Overlaps;
		}
		#endregion

		#region IPoint3DContainment implementation
		public bool Contains(Point3D point)
		{
			// This is the zero-tolerance half-space test: points on the plane or on the normal
			// side are contained.
			return SignedDistanceTo(point) >= 0.0;
		}
		#endregion

		#region Transformation
		public virtual Plane TransformBy(ITransform transform)
		{
			if (transform == null)
				return (Plane)this.Clone();

			// Rebuilds from the transformed anchor and normal through the anchor constructor,
			// which renormalizes the normal and recomputes the offset; reading the virtual Point
			// lets subclasses transform their own anchor.
			return new Plane(transform.ApplyTo(Point), transform.ApplyTo(Normal));
		}
		#endregion

		#region ISphereIntersectable implementation
		public IntersectionType SphereSatisfies(Point3D p, double r)
		{
			double dist = SignedDistanceTo(p);
			// Widening r by Tolerances.Epsilon makes a sphere touching the plane from either side
			// count as Overlaps; with r = 1, distance 2 is Inside, -2 is Outside and 0.5 is
			// Overlaps.
			r += Tolerances.Epsilon;
            if (dist >= r) return IntersectionType.Inside;
			if (dist < -r) return IntersectionType.Outside;
			return IntersectionType.Overlaps;
		}
		#endregion

		#region public helper functions
		public Plane RaisedBy(double dist)
		{
			// Moves the plane dist along its normal; raising z = 0 by 3 gives point (0,0,3) and
			// offset -3. The result is a plain Plane even when called on a subclass.
			Point3D p = Point + dist * Normal;
			return new Plane(p, Normal);
		}
		#endregion

		private Vector3D _Normal;
		private double _Offset;
	}
}
