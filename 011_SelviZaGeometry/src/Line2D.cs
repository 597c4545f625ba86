/*
 * An infinite 2D line stored as an origin point and a direction that every constructor and the
 * Direction setter keep at unit length. Point queries all start from ClosestPointTo, which
 * projects onto the line; DistanceTo, DistanceSquaredTo and IsOn measure against that projection.
 * Parallel and orthogonal tests lift the vectors to 3D with z = 0 so that the Vector3D tests can
 * do the work. Intersects clips the line against a Box2D and returns a parameter range. Equality
 * ignores where the origin sits and which way the direction points, and the hash is built to
 * match.
 */
using System;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.Geometry
{
    public class Line2D : ICloneable
    {
        #region members
        /// <summary>
        /// Unit length is relied on by ClosestPointTo and ClosestPointToLine, whose formulas drop
        /// the division by the squared length.
        /// </summary>
        private Vector2D _Direction;
        private Point2D _Origin;
        #endregion

        #region constructors

        public Line2D()
        {
            _Origin = new Point2D(0.0);
            _Direction = new Vector2D(1.0, 0.0);
        }

        public Line2D(Point2D point, Vector2D direction)
        {
            _Origin = point;
            _Direction = direction.UnitVector();
        }

        public Line2D(Line2D line)
        {
            if (line == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            _Origin = line._Origin;
            _Direction = line._Direction;
        }

        public Line2D(Point2D point1, Point2D point2)
        {
            _Origin = point1;
            _Direction = (point2 - point1).UnitVector();
        }

        #endregion

        #region properties
        /// <summary>
        /// Normalized direction vector of the line 
        /// </summary>
        public Vector2D Direction
        {
            get
            {
                return _Direction;
            }
            set
            {
                _Direction = value.UnitVector();
            }
        }

        /// <summary>
        /// a point along the line
        /// </summary>
        public Point2D Point
        {
            get { return _Origin; }
            set
            {
                _Origin = value;
            }
        }
        #endregion

        #region methods

        #region query
        public double DistanceTo(Point2D point)
        {
            return point.DistanceTo(ClosestPointTo(point));
        }

        public double DistanceSquaredTo(Point2D point)
        {
            return point.DistanceSquaredTo(ClosestPointTo(point));
        }

        public Point2D ClosestPointTo(Point2D point)
        {
            // With a unit direction, dot is the signed distance along the line from the origin to
            // the projection. For example, origin (0,0), direction (1,0) and point (3,4) give dot
            // 3 and a closest point of (3,0).
            double dot = _Direction.Dot(point - _Origin);
            return _Origin + dot * _Direction;
        }

        public bool IsOn(Point2D point)
        {
            return IsOn(point, 0.0);
        }
        public bool IsOn(Point2D point, double distanceTolerance)
        {
            Point2D onLine = ClosestPointTo(point);
            // The points are lifted to z = 0 so the Point3D squared-distance test can be reused;
            // the tolerance is squared to match that squared distance.
            Point3D mine = new Point3D(point[0], point[1], 0.0);
            Point3D theirs = new Point3D(onLine[0], onLine[1], 0.0);
            return mine.WithinDistanceSquaredTo(theirs, distanceTolerance * distanceTolerance);
        }

        public bool IsParallel(Vector2D vector)
        {
            // The argument need not be unit length, since only its direction matters to the
            // parallel test.
            Vector3D otherUnitDirection = new Vector3D(vector[0], vector[1], 0.0);

            Vector3D myUnitDirection = new Vector3D(_Direction[0], _Direction[1], 0.0);

            return myUnitDirection.IsParallel(otherUnitDirection);
        }

        public bool IsOrthogonal(Vector2D vector)
        {
            Vector3D otherUnitDirection = new Vector3D(vector[0], vector[1], 0.0);

            Vector3D myUnitDirection = new Vector3D(_Direction[0], _Direction[1], 0.0);

            return myUnitDirection.IsOrthogonal(otherUnitDirection);
        }

        public bool IsCollinear(Line2D line)
        {
            if (line == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Collinear means parallel and passing through the other line's point, tested with
            // zero tolerance.
            return IsParallel(line._Direction) && IsOn(line.Point, 0);
        }
        #endregion

        #region compute

        /// <summary>
        /// Returns the point on this line nearest the other line, and writes the matching point on
        /// the other line through the ref argument.
        /// </summary>
        public Point2D ClosestPointToLine(Line2D line, ref Point2D closestPointOnOtherLine)
        {
            if (line == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Directions parallel within the angle tolerance of IsParallel, in either sense, take
            // the parallel branch below, as d would be zero or nearly so and the divisions
            // would grow without bound.
            if (!IsParallel(line.Direction))
            {

                // The code solves for parameters s and t so that the segment between origin +
                // s*dir and line.Point + t*line.Direction is orthogonal to both directions.
                // Because both directions are unit, this gives s = e/d and t = -f/d. For example,
                // origin (0,0) dir (1,0) against origin (2,1) dir (0,1) gives a=2, b=1, c=0, d=1,
                // e=2, f=1, so both points are (2,0).
                Vector2D w0 = line.Point - _Origin;

                double a = w0.Dot(_Direction);
                double b = w0.Dot(line.Direction);
                double c = _Direction.Dot(line.Direction);
                double d = 1 - c * c;
                double e = a - c * b;
                double f = b - c * a;

                closestPointOnOtherLine = line.Point - (f / d) * (line.Direction);
                return _Origin + (e / d) * _Direction;
            }
            else
            {
                // For parallel lines every point is equally close, so this line's origin and its
                // projection onto the other line are the pair chosen.
                closestPointOnOtherLine = line.ClosestPointTo(_Origin);
                return _Origin;
            }

        }

        #endregion 
        #endregion

        #region intersection
        /// <summary>
        /// Uses slab clipping. The parameters are distances t along the unit direction, naming the
        /// points origin + t*direction, and the result is true when the range left after clipping
        /// by both axes is non-empty.
        /// </summary>
        public bool Intersects(Box2D box, ref double startParameter, ref double endParameter)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            Vector2D[] diff = new Vector2D[2];
            diff[0] = box.Min - _Origin;
            diff[1] = box.Max - _Origin;
            // The range starts at the widest possible span, so that the first slab with a non-zero
            // direction replaces both ends.
            startParameter = double.MinValue;
            endParameter = double.MaxValue;

            for (int i = 0; i < 2; i++)
            {
                double direction = _Direction[i];
                // Here the line runs parallel to this slab. It misses the box only when the origin
                // lies strictly on one side of both bounds; an origin lying on a bound is kept.
                if (direction == 0.0)
                {
                    if (0.0 < diff[0][i] && 0.0 < diff[1][i])
                    {
                        return false;
                    }
                    if (0.0 > diff[0][i] && 0.0 > diff[1][i])
                    {
                        return false;
                    }
                }
                else
                {
                    // A positive direction enters the slab at Min and leaves at Max, and a
                    // negative direction does the reverse. For example, origin (0,0), direction
                    // (1,0) and a box from (1,-1) to (3,1) clip the range to [1,3].
                    int nonNegative = direction > 0.0 ? 0 : 1;
                    int nonPositive = 1 - nonNegative;
                    double startImage = diff[nonNegative][i];
                    double endImage = diff[nonPositive][i];
                    double time = startImage / direction;
                    if (time > startParameter)
                    {
                        startParameter = time;
                    }
                    time = endImage / direction;
                    if (time < endParameter)
                    {
                        endParameter = time;
                    }
                    // The loop stops as soon as the range empties, since later axes can only
                    // narrow it further.
                    if (startParameter > endParameter)
                    {
                        return false;
                    }
                }
            }
            return startParameter <= endParameter;
        }
        #endregion

        #region interface
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region equality / output / hash
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            Line2D line2D = obj as Line2D;
            // Directions are compared exactly in either sense, and the other line's point must lie
            // on this line with zero tolerance, so two different origins on the same line compare
            // equal.
            return (line2D != null) && (Direction == line2D.Direction || Direction == -(line2D.Direction)) && IsOn(line2D.Point);
        }

        public override string ToString()
        {
            return StringTable.Line2DFormat(_Origin.ToString(), _Direction.ToString());
        }

        public override int GetHashCode()
        {
            // Equals accepts any origin on the line and a reversed direction, so only the
            // direction's component magnitudes, which a reversal keeps, go into the hash.
            return Math.Abs(_Direction[0]).GetHashCode() ^ Math.Abs(_Direction[1]).GetHashCode();
        }
        #endregion
    }
}
