/*
 * Axis-aligned 2D bounding rectangle stored as a minimum and a maximum corner, grown point by
 * point with Add and combined with other boxes. A box is empty when either minimum coordinate
 * exceeds its maximum; the default constructor and SetEmpty both create that state, and Add, Union
 * and Offset test IsEmpty before using the corners. Union, Intersect and Offset change this
 * instance in place and return it for chaining, while Expand builds a new box. Containment and
 * overlap tests count edges as inside, and IntersectsBox merges Intersects and Contains into a
 * three-way result.
 */
using System;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.Geometry
{
    public class Box2D : System.ICloneable, IPoint2DContainment, IBox2DIntersectable
    {
        private Point2D _Min;
        private Point2D _Max;
        public Box2D()
        {
            // Putting the minimum at the largest double and the maximum at the smallest makes
            // IsEmpty true, so the first Add replaces both corners instead of merging with them.
            _Min = new Point2D(double.MaxValue);
            _Max = new Point2D(double.MinValue);
        }
        public Box2D(Point2D min, Point2D max)
        {
            _Min = min;
            _Max = max;
        }
        public Point2D Min { get { return _Min; } }
        public Point2D Max { get { return _Max; } }
        public Point2D LowerRightCorner { get { return new Point2D(_Max.X, _Min.Y); } }
        public Point2D UpperLeftCorner { get { return new Point2D(_Min.X, _Max.Y); } }
        public Point2D Center { get { return (_Max + _Min)*.5; } }
        public Vector2D Diagonal { get { return _Max - _Min; } }
        public bool IsSet { get { return _Min.X <= _Max.X && _Min.Y <= _Max.Y; } }
        public void Add(Point2D point)
        {
            // An empty box has no extent to compare against, so the first point becomes both
            // corners. Example: adding (2,3) to an empty box gives Min = Max = (2,3); then adding
            // (5,1) raises Max.X to 5 and lowers Min.Y to 1, giving (2,1)-(5,3).
            if (IsEmpty)
            {
                _Min = _Max = point;
            }
            else
            {
                // The else-if is enough because a non-empty box has Min.X <= Max.X, so a
                // coordinate cannot be both below the minimum and above the maximum.
                if (point.X < _Min.X)
                {
                    _Min.X = point.X;
                }
                else if (point.X > _Max.X)
                {
                    _Max.X = point.X;
                }

                if (point.Y < _Min.Y)
                {
                    _Min.Y = point.Y;
                }
                else if (point.Y > _Max.Y)
                {
                    _Max.Y = point.Y;
                }
            }
        }
        public bool IsEmpty { get { return _Max.X < _Min.X || _Max.Y < _Min.Y; } }
        public void SetEmpty() { _Min = new Point2D(1); _Max = new Point2D(-1); }
        public Box2D Union(Box2D box)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            if (!box.IsEmpty)
            {
                Add(box._Min);
                Add(box._Max);
            }

            return this;
        }
        public Box2D Intersect(Box2D box)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Clamps each axis to the overlap of both ranges. Example: (0,0)-(4,4) intersected
            // with (2,2)-(6,6) becomes (2,2)-(4,4); with (5,0)-(6,4) the X range becomes Min 5,
            // Max 4, so the box is set empty and Y is never examined.
            if (_Min.X < box._Min.X)
            {
                _Min.X = box._Min.X;
            }
            if (_Max.X > box._Max.X)
            {
                _Max.X = box._Max.X;
            }
            if (_Min.X > _Max.X)
            {
                SetEmpty();
                return this;
            }

            if (_Min.Y < box._Min.Y)
            {
                _Min.Y = box._Min.Y;
            }
            if (_Max.Y > box._Max.Y)
            {
                _Max.Y = box._Max.Y;
            }
            if (_Min.Y > Max.Y)
            {
                SetEmpty();
                return this;
            }
            return this;
        }

        /// <summary>
        /// Clamps each coordinate into the box's range, giving the closest point of the box; a
        /// point already inside comes back unchanged. Example: (7,-1) against (0,0)-(4,4) gives
        /// (4,0).
        /// </summary>
        public Point2D NearPoint(Point2D point)
        {
            Point2D result =
                new Point2D
                { X = point.X < Min.X ? Min.X : point.X > Max.X ? Max.X : point.X,
                  Y = point.Y < Min.Y ? Min.Y : point.Y > Max.Y ? Max.Y : point.Y };
            return result;
        }

        public Box2D Offset(Vector2D offsetVector)
        {
            if (IsEmpty)
            {
                return this;
            }

            _Min += offsetVector;
            _Max += offsetVector;

            return this;
        }

        /// <summary>
        /// Unlike Union, Intersect and Offset, this leaves the current box alone and returns a new
        /// one with both corners pushed outward by delta on every axis; a negative delta shrinks
        /// it.
        /// </summary>
        public Box2D Expand(double delta)
        {
            return new Box2D(_Min - delta, _Max + delta);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            Box2D other = obj as Box2D;
            return other != null && other._Min == _Min && other._Max == _Max;
        }
        public override int GetHashCode()
        {
            int hashCode = _Min.GetHashCode() ^ _Max.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            return StringTable.Box2DFormat(_Min.ToString(), _Max.ToString());
        }
        #region IPoint2DContainment Members
        public bool Contains(Point2D point)
        {
            if (point.X < _Min.X)
                return false;
            if (point.X > _Max.X)
                return false;
            if (point.Y < _Min.Y)
                return false;
            if (point.Y > _Max.Y)
                return false;
            return true;
        }
        #endregion IPoint2DContainment Members

        #region ICloneable Members
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion ICloneable Members

        #region IBox2DIntersectable Members

        public bool Intersects(Box2D box)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            return MathUtilities.RangeOverlaps(_Min.X, _Max.X, box._Min.X, box._Max.X)
                && MathUtilities.RangeOverlaps(_Min.Y, _Max.Y, box._Min.Y, box._Max.Y);
        }
        /// <summary>
        /// Determines if the entire box is within this box, inclusively! I.e. edge points DO count.
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        public bool Contains(Box2D box)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Because the box is axis-aligned, having both of its extreme corners inside this box
            // is enough for all of it to be inside.
            return Contains(box._Min) && Contains(box._Max);
        }

        public IntersectionType IntersectsBox(Box2D box)
        {
            if (box == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Order matters: Contains is reached only for boxes that already intersect, so a box
            // that is not outside is either wholly inside or partly overlapping.
            if (!Intersects(box))
            {
                return IntersectionType.Outside;
            }
            else if (Contains(box))
            {
                return IntersectionType.Inside;
            }
            else
            {
                return IntersectionType.Overlaps;
            }
        }   
        #endregion IBox2DIntersectable Members
    }
}
