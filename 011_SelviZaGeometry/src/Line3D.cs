using System;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
namespace SelviZa.Geometry
{
	/// <summary>
	/// A class that defines a set of points on an infinitely long line in three-dimensional space.
	/// </summary>
	public class Line3D : ICloneable
	{
		/// <summary>
		/// The vector that determines the direction of the line.
		/// </summary>
		Vector3D _Direction;

		/// <summary>
		/// Some point on the line.
		/// </summary>
		Point3D _Origin;

		/// <summary>
		/// Constructs a line with default parameters.
		/// </summary>
		/// <remarks>The line will pass through the origin with direction of X axis.</remarks>
		public Line3D()
		{
			_Origin = new Point3D(0);
			_Direction = new Vector3D(1, 0, 0);
		}

		/// <summary>
		/// Constructs a line along the given direction and passing through the given point.
		/// </summary>
		/// <param name="point">A point through which the line goes.</param>
		/// <param name="direction">The direction vector for the line.</param>
		public Line3D(Point3D point, Vector3D direction)
		{
			_Origin = point;
			// Normalizing here keeps the direction a unit vector, which ClosestPointTo,
			// ClosestPointToLine and Intersects(Box3D) all rely on when they treat a dot product
			// as a distance along the line.
			_Direction = direction.UnitVector();
		}

		/// <summary>
		/// Constructs a copy of the given line.
		/// </summary>
		/// <param name="line">The line being copied.</param>
		/// <exception cref="NullArgumentException">Thrown when the line is a null reference.</exception>
		public Line3D(Line3D line)
		{
			if (null == line) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			_Origin = line._Origin;
			_Direction = line._Direction;
		}

		/// <summary>
		/// Constructs a line through the two given points.
		/// </summary>
		/// <param name="point1">A point on the line.</param>
		/// <param name="point2">Another point on the line.</param>
		/// <remarks>The line will go through both points in the direction from point1 to point2.</remarks>
		public Line3D(Point3D point1, Point3D point2)
		{
			_Origin = point1;
			// The direction runs from point1 toward point2 and is normalized, so the distance
			// between the points is not kept; the parameter of point2 is that distance, not 1.
			_Direction = (point2 - point1).UnitVector();
		}

		/// <summary>
		/// Gets or sets the direction of the line.
		/// </summary>
		public Vector3D Direction
		{
			get { return _Direction; }
			// The setter normalizes as well, so the unit-length invariant holds after any
			// assignment.
			set { _Direction = value.UnitVector(); }
		}

		/// <summary>
		/// Gets or sets a point through which the line goes.
		/// </summary>
		public Point3D Point
		{
			get { return _Origin; }
			set { _Origin = value; }
		}

		/// <summary>
		/// Gets the point at infinity along the line in the positive direction.
		/// </summary>
		/// <remarks>
		/// The coordinate along the dominant axis of the direction is <see cref="Double.MaxValue"/> or <see cref="Double.MinValue"/>.
		/// </remarks>
		public Point3D PointAtInfinity
		{
			get
			{
				return InfinitePointInDirection(true);
			}
		}

		/// <summary>
		/// Gets the point at negative infinity along the line.
		/// </summary>
		/// <remarks>
		/// The coordinate along the dominant axis of the direction is <see cref="Double.MaxValue"/> or <see cref="Double.MinValue"/>.
		/// </remarks>
		public Point3D PointAtNegativeInfinity
		{
			get
			{
				return InfinitePointInDirection(false);
			}
		}

		/// <summary>
		/// Compute the distance between the given point and the closest point on the line.
		/// </summary>
		/// <param name="point">The point used to compute the distance metric.</param>
		public double DistanceTo(Point3D point)
		{
			return point.DistanceTo(ClosestPointTo(point));
		}

		/// <summary>
		/// Compute the distance squared between the given point and the closest point on the line.
		/// </summary>
		/// <param name="point">The point used to compute the distance metric.</param>
		public double DistanceSquaredTo(Point3D point)
		{
			return point.DistanceSquaredTo(ClosestPointTo(point));
		}

		/// <summary>
		/// Compute the closest point on the line to a given point.
		/// </summary>
		/// <param name="point">The point from which to compute the closest point.</param>
		/// <returns>The closest point to <paramref name="point"/> on the line.</returns>
		public Point3D ClosestPointTo(Point3D point)
		{
			// compute distance along direction which contains closest point
			double t = _Direction.Dot(point - _Origin);
			// Because the direction is unit length, t is the signed distance from the origin along
			// the line. For example, origin (0,0,0), direction (1,0,0) and point (3,4,0) give t =
			// 3 and the closest point (3,0,0).
			return _Origin + t * _Direction;
		}

		/// <summary>
		/// Determines whether the given point is on the line.
		/// </summary>
		/// <param name="point">The point to test containment of.</param>
		/// <returns>True if the point is on the line, false otherwise.</returns>
		public bool IsOn(Point3D point)
		{
			return IsOn(point, 0);
		}

		/// <summary>
		/// Determines whether the given point is on (or within a given tolerance) of the line.
		/// </summary>
		/// <param name="point">The point to test containment of.</param>
		/// <param name="distanceTolerance">The distance to the line under which the point is considered to be on the line.</param>
		/// <returns>True if the point is on the line, false otherwise.</returns>
		public bool IsOn(Point3D point, double distanceTolerance)
		{
			Point3D closestPoint = ClosestPointTo(point);
			// The tolerance is squared so the comparison avoids a square root. With a tolerance of
			// zero, only a point that reproduces the closest point exactly counts as on the line,
			// so rounding can make a point on the line test false.
			return point.WithinDistanceSquaredTo(closestPoint, distanceTolerance * distanceTolerance);
		}

		/// <summary>
		/// Determines whether the given vector is parallel to the line.
		/// </summary>
		/// <param name="vector">The vector to test for parallelism.</param>
		/// <returns>True if the vector is parallel to the line, false otherwise.</returns>
		public bool IsParallel(Vector3D vector)
		{
			return _Direction.IsParallel(vector);
		}

		/// <summary>
		/// Determines whether the given vector is orthogonal to the line.
		/// </summary>
		/// <param name="vector">The vector to test for orthogonality.</param>
		/// <returns>True if the vector is orthogonal to the line, false otherwise.</returns>
		public bool IsOrthogonal(Vector3D vector)
		{
			return _Direction.IsOrthogonal(vector);
		}

		/// <summary>
		/// Determines whether the two lines are collinear.
		/// </summary>
		/// <param name="line">The line to be tested for collinearity also defines the subspace in which containment is tested.</param>
		/// <returns>True if the two lines are collinear, false otherwise.</returns>
		/// <exception cref="NullArgumentException">Thrown when the given line is a null reference.</exception>
		public bool IsCollinear(Line3D line)
		{
			if (null == line) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			// Collinear needs a parallel direction and the other line's point lying on this line,
			// tested within Tolerances.Length so that rounding in the projection does not fail it.
			return (IsParallel(line._Direction) && IsOn(line.Point, Tolerances.Length));
		}

		/// <summary>
		/// Determines whether the given lines are coplanar.
		/// </summary>
		/// <param name="line">The line to determine coplanarity with.</param>
		/// <returns>True if the lines are coplanar, false otherwise.</returns>
		/// <exception cref="NullArgumentException">Thrown when the given line is a null reference.</exception>
		public bool IsCoplanar(Line3D line)
		{
			if (null == line) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Parallel lines, within the angle tolerance of Vector3D.IsParallel and in either
			// direction, always share a plane.
			if (IsParallel(line.Direction))
			{
				return true;
			}

			// lines neither equal nor parallel, compute intersection
			// if intersection found, they are coplanar
			Point3D otherPoint = new Point3D(0);
			// Non-parallel lines are coplanar only when their closest points coincide, which means
			// they meet. The points are compared within Tolerances.Length, as rounding keeps them
			// from matching exactly.
			Point3D thisPoint = ClosestPointToLine(line, out otherPoint);

			return otherPoint.EqualsWithinAbsoluteTolerance(thisPoint);
		}

		/// <summary>
		/// Compute the closest point on the line to the given line.
		/// </summary>
		/// <param name="line">The line from which to compute the closest point.</param>
		/// <param name="closestPointOnOtherLine">The closest point on the other line.</param>
		/// <returns>The closest point to <paramref name="line"/> on <see cref="Line3D"/>.</returns>
		/// <exception cref="NullArgumentException">Thrown when the given line is a null reference.</exception>
		public Point3D ClosestPointToLine(Line3D line, out Point3D closestPointOnOtherLine)
		{
			if (null == line) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Directions parallel within the angle tolerance of Vector3D.IsParallel, in either
			// sense, take the parallel branch below, as lenSqr would be zero or nearly so and the
			// divisions would grow without bound.
			if (!IsParallel(line.Direction))
			{
				// non-parallel lines
				// using linear algebra compute the closest point along each line
				// using linear algebra and the following identity:
				// u is the direction of line1, v is direction of line2
				// (u x v) * t = u x (P-Q)
				// solved for t via Cramer's rule
				Vector3D lOff = line.Point - _Origin;

				double uProj = lOff.Dot(_Direction);
				double vProj = lOff.Dot(line.Direction);
				double dot = _Direction.Dot(line.Direction);
				// For unit directions, lenSqr is |u x v|^2 = 1 - (u.v)^2. Perpendicular directions
				// give 1; parallel directions give 0.
				double lenSqr = 1.0 - dot * dot;
				double factor1 = uProj - dot * vProj;
				double factor2 = vProj - dot * uProj;

				// factor2 / lenSqr is minus the parameter along the other line measured from its
				// own point, so it is subtracted. For example, perpendicular lines X through
				// (0,0,0) and Y through (1,5,0) give uProj 1, vProj 5 and dot 0, so this point is
				// (1,0,0) and the returned point is (1,0,0).
				closestPointOnOtherLine = line.Point - (factor2 / lenSqr) * line.Direction;
				return _Origin + (factor1 / lenSqr) * _Direction;
			}

			// return some points on line as there are an infinite number of answers,
			// but set closest on other line given
			closestPointOnOtherLine = line.ClosestPointTo(_Origin);
			return _Origin;
		}

		/// <summary>
		/// Determines whether the line intersects the given <see cref="Box3D"/>.
		/// </summary>
		/// <param name="box">The <see cref="Box3D"/> to determine intersection with.</param>
		/// <param name="startParameter">The parameter value of the closest point to the line where the line intersects the <see cref="Box3D"/>.</param>
		/// <param name="endParameter">The parameter value of the farthest point to the line where the line intersects the <see cref="Box3D"/>.</param>
		/// <returns>True if the line intersects the <see cref="Box3D"/>, false otherwise.</returns>
		/// <exception cref="NullArgumentException">Thrown when the given box is a null reference.</exception>
		public bool Intersects(Box3D box, out double startParameter, out double endParameter)
		{
			if (null == box) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			const int dim = 3;
			// These are the box corners relative to the line origin, so that dividing by a
			// direction component yields a line parameter directly.
			Vector3D[] extent = new Vector3D[2];
			extent[0] = box.Min - _Origin;
			extent[1] = box.Max - _Origin;

			// Start and end begin at the widest interval, and each axis then narrows it to the
			// stretch of the line inside that slab.
			startParameter = double.MinValue;
			endParameter = double.MaxValue;

			// compute per-dimension intersections
			for (int i = 0; i < dim; i++)
			{
				double dirComp = _Direction[i];

				// check for parallel-ness
				if (dirComp == 0)
				{
					// With a zero component the line is parallel to this slab and lies in it only
					// if the origin's offset falls between the corner offsets. The comparison uses
					// dirComp, which is 0 here, so it tests whether 0 lies within extent[0][i] and
					// extent[1][i].
					if (dirComp < extent[0][i] || dirComp > extent[1][i])
					{
						return false;
					}
				}
				else
				{
					int high, low;
					// A negative component reverses which face is met first, so the low and high
					// corners swap.
					if (dirComp > 0)
					{
						low = 0;
						high = 1;
					}
					else
					{
						low = 1;
						high = 0;
					}

					double pointOnLine = extent[low][i];
					double pointAboveLow = extent[high][i];
					// compute both intersections points on axis
					double intersectionOnAxis = pointOnLine / dirComp;

					// compare intersections to get overlap
					if (intersectionOnAxis > startParameter)
					{
						startParameter = intersectionOnAxis;
					}

					intersectionOnAxis = pointAboveLow / dirComp;
					if (intersectionOnAxis < endParameter)
					{
						endParameter = intersectionOnAxis;
					}

					// if we have lost intersection, no intersection possible
					// quit early
					if (startParameter > endParameter)
					{
						return false;
					}
				}
			}

			// if no more axes, has to be intersection
			return startParameter <= endParameter;
		}

		/// <summary>
		/// Determines whether the line intersects the given array of <see cref="Plane"/>s that form a convex hull.
		/// </summary>
		/// <param name="planes">The array of <see cref="Plane"/>s to determine intersection with.</param>
		/// <param name="startParameter">The parameter value of the closest point to the line where the line intersects the array of <see cref="Plane"/>s.</param>
		/// <param name="endParameter">The parameter value of the farthest point to ray where the line intersects the array of <see cref="Plane"/>s.</param>
		/// <returns>True if the line intersects the convex hull, false otherwise.</returns>
		/// <exception cref="NullArgumentException">Thrown when the given array of planes is a null reference.</exception>
		public bool Intersects(Plane[] planes, out double startParameter, out double endParameter)
		{
			if (null == planes) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			int numPlanes = planes.Length;

			startParameter = double.MinValue;
			endParameter = double.MaxValue;

			for (int lplaneIx = 0; lplaneIx < numPlanes; lplaneIx++)
			{
				Point3D intsectPoint = new Point3D(0);
				Plane plane = planes[lplaneIx];
				// Each plane is taken to bound the hull, with its normal pointing inward. A normal
				// along the direction means the line enters there, which raises start; a normal
				// against the direction means it leaves there, which lowers end.
				if (plane.Intersects(this, ref intsectPoint, 0.0, 0.0))
				{
					Vector3D normal = plane.Normal;
					double normalProjNDirection = normal.Dot(_Direction);
					// This is the parameter of the hit point, which is valid because the direction
					// is unit length.
					double originProjLine = _Direction.Dot(intsectPoint - _Origin);

					if (normalProjNDirection > 0d)
					{
						if (originProjLine > startParameter)
						{
							startParameter = originProjLine;
						}
					}
					else if (normalProjNDirection < 0d)
					{
						if (originProjLine < endParameter)
						{
							endParameter = originProjLine;
						}
					}
					if (startParameter > endParameter)
					{
						return false;
					}
				}
				else
				{
					// When the plane reports no intersection, the line is taken as parallel to it.
					// A negative signed offset puts the origin, and so the whole line, on the
					// outer side, so the line misses the hull.
					double contact = (_Origin - plane.Point).Dot(plane.Normal);
					if (contact < 0) return false;
				}
			}

			return startParameter <= endParameter;
		}

		/// <summary>
		/// Determines whether the given line intersects this line.
		/// </summary>
		/// <param name="line">The line to be checked for intersection with this line.</param>
		/// <returns>True if the two lines intersect, false otherwise.</returns>
		/// <exception cref="NullArgumentException">Thrown when the given line is a null reference.</exception>
		public bool Intersects(Line3D line)
		{
			if (null == line) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			Point3D dummy = new Point3D(0);
			return Intersects(line, out dummy);
		}

		/// <summary>
		/// Determines whether the given line intersects this line and returns the intersection point on this line.
		/// </summary>
		/// <param name="line">The line to be checked for intersection with this line.</param>
		/// <param name="intersectionPoint">The resulting intersection point.</param>
		/// <returns>True if the two lines intersect, false otherwise.</returns>
		/// <exception cref="NullArgumentException">Thrown when the given line is a null reference.</exception>
		public bool Intersects(Line3D line, out Point3D intersectionPoint)
		{
			if (null == line) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			bool icp = false;
			intersectionPoint = new Point3D();
			// Directions parallel within the angle tolerance of Vector3D.IsParallel are reported
			// as not intersecting, even when the lines are collinear.
			if (IsParallel(line._Direction))
			{
				// parallel lines
				icp = false;
			}
			else
			{
				Point3D otherPoint = new Point3D(0);
				intersectionPoint = ClosestPointToLine(line, out otherPoint);

				// IsOn is tested within Tolerances.Length, so rounding in the closest points does
				// not hide an intersection, while skew lines farther apart still give false.
				if (IsOn(intersectionPoint, Tolerances.Length) && line.IsOn(intersectionPoint, Tolerances.Length))
				{
					icp = true;
				}
				else
				{
					icp = false;
				}
			}
			return icp;
		}

		#region ICloneable Members
		/// <summary>
		/// Creates a shallow memberwise copy of this line.
		/// </summary>
		/// <returns>A shallow memberwise copy of this line.</returns>
		public object Clone()
		{
			// Point3D and Vector3D are copied with the fields. Whether the clone then shares state
			// depends on those types.
			return MemberwiseClone();
		}
		#endregion

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to this line.
		/// </summary>
		/// <param name="obj">The specified <see cref="Object"/> to compare to this <see cref="Line3D"/>.</param>
		/// <returns>True if the specified <see cref="Object"/> is set and is equal to this <see cref="Line3D"/>, false otherwise.</returns>
		/// <remarks>The directions must be parallel and both lines must contain the same given point.</remarks>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			if (Object.ReferenceEquals(this, obj)) return true;

			Line3D line = (obj as Line3D);

			if (line != null)
			{
				// Two lines are equal when they are parallel and this line contains the other's
				// point within Tolerances.Length, so lines with different stored origins or
				// opposite directions can still be equal.
				return (Direction.IsParallel(line.Direction) && IsOn(line.Point, Tolerances.Length));
			}
			return false;
		}

		/// <summary>
		/// Returns a <see cref="String"/> describing the line.
		/// </summary>
		/// <returns>A  <see cref="String"/> describing the line.</returns>
		public override string ToString()
		{
			return StringTable.Line3DFormat(_Origin.ToString(), _Direction.ToString());
		}

		/// <summary>
		/// Determines the hash code for the given line.
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode()
		{
			// Equals accepts any origin on the line, a reversed direction and directions parallel
			// within a tolerance, so no stored value is the same for all equal lines. Every line
			// therefore gets the same hash and Equals alone tells lines apart.
			return 0;
		}

		/// <summary>
		/// Compute the point in the indicated direction in the infinite limit.
		/// </summary>
		/// <param name="positiveDirection">Whether to compute the point in the positive direction.</param>
		/// <returns>A <see cref="Point3D"/> in the line's direction.</returns>
		/// <remarks>
		/// This function computes the point at positive or negative infinity.
		/// </remarks>
		private Point3D InfinitePointInDirection(bool positiveDirection)
		{
			Vector3D direction = positiveDirection
				? Direction
				: -Direction;
			Point3D point = Point;

			// as arbitrarily small slopes may return nan or floating point overflow,
			// compute points along axis with greatest slope and thus 
			// smallest floating point error
			int dominantAxis = direction.LargestMagnitudeIndex;
			double slope = direction[dominantAxis];
			// The dominant coordinate is pushed to the largest finite double in the direction of
			// travel.
			double lineEnd = slope > 0 ? double.MaxValue : double.MinValue;
			// normXPos is how far the dominant coordinate moves. The other coordinates move by
			// normXPos times their ratio to the slope, which keeps the point on the line, although
			// it may overflow to infinity.
			double normXPos = lineEnd - point[dominantAxis];
			// find the other dimension information
			for (int i = 0; i < 3; ++i)
			{
				if (i != dominantAxis)
				{
					double ratio = direction[i] / slope;
					double addition = normXPos * ratio;
					point[i] += addition;
				}
			}

			point[dominantAxis] = lineEnd;
			return point;
		}

		/// <summary>
		/// Transforms this line by the given <see cref="ITransform"/>.
		/// </summary>
		/// <param name="transform">The <see cref="ITransform"/> to transform by.</param>
		/// <returns>A transformed copy of this line if <paramref name="transform"/> is a non-null reference, otherwise an identical copy of this line.</returns>
		public Line3D TransformBy(ITransform transform)
		{
			if (null == transform) return (Line3D)Clone();

			Point3D point = transform.ApplyTo(_Origin);
			Vector3D direction = transform.ApplyTo(_Direction);

			// The constructor normalizes the transformed direction again, so a scaling transform
			// does not break the unit-length invariant.
			return new Line3D(point, direction);
		}
	}
}
