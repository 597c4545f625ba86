#region Using directives

using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

#endregion

namespace SelviZa.Geometry
{
    /// <summary>
    /// <c>Box3D</c> is a specialized class representing an axis aligned 
    /// box intended to be used as a Bounding Box.
    /// </summary>
    [Serializable]
    public class Box3D : ICloneable, IConvexPlanarBound, IBox3DIntersectable, IPoint3DContainment, IBinarySerializable, IBoundingBox
    {
        #region Internal constants

        /// <summary>
        /// The full box uses plus or minus 1e12 rather than the double limits. This keeps Volume,
        /// Center and transforms finite, and IsFull compares against these exact values.
        /// </summary>
        private const double _MinFullBox = -1e+12;
        private const double _MaxFullBox = 1e+12;

        #endregion

        #region Basic constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <remarks>
        /// Sets the <c>Box3D</c> to empty.<br/>
        /// Use <see cref="Box3D.SetFull"/> to create a full box.
        /// </remarks>
        public Box3D()
        {
            SetEmpty();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Box3D"/> class.
        /// </summary>
        /// <param name="min">The minimum corner.</param>
        /// <param name="max">The maximum corner.</param>
        public Box3D(Point3D min, Point3D max)
        {
            _Min = min;
            _Max = max;
        }

        #endregion

        #region Simple Properties

        /// <value>
        /// The <c>Box3D</c> that has the largest possible values for Min and Max.
        /// </value>
        public static Box3D Full
        {
            // A clone is returned so that callers mutating the result, for example through
            // Intersect or Add, cannot change the shared static full box.
            get { return (Box3D)_FullBox.Clone(); }
        }

        /// <value>
        /// Gets the minimum point.
        /// </value>
        /// <remarks>
        /// <c>Min</c> is read-only.  The method Add can be used
        /// to extend the box by a point and adjust the <c>Min</c>.
        /// </remarks>
        public Point3D Min
        {
            get { return _Min; }
        }

        /// <value>
        /// Gets the maximum point.
        /// </value>
        /// <remarks>
        /// <c>Max</c> is read-only.  The method Add can be used
        /// to extend the <c>Box3D</c> by a point and adjust the <c>Max</c>.
        /// </remarks>
        public Point3D Max
        {
            get { return _Max; }
        }

        /// <value>
        /// Gets the center of the <c>Box3D</c>. 
        /// </value>
        /// <remarks>
        /// <c>Center</c> is a derived property: Center = (Min+Max)*0.5.
        /// <c>Min</c> and <c>Max</c> are the only properties that
        /// are stored.
        /// </remarks>
        public Point3D Center
        {
            // Center of an empty box mixes the sentinels, which sum to zero, so it is not
            // meaningful there.
            get { return (_Max + _Min) * 0.5; }
        }

        /// <value>
        /// Gets the volume of the <c>Box3D</c>. 
        /// </value>
        public double Volume
        {
            get
            {
                // An empty box has inverted extents. Without this check, the product could be
                // negative or overflow.
                if (IsEmpty)
                    return 0;
                else
                    return ((_Max.X - _Min.X) * (_Max.Y - _Min.Y) * (_Max.Z - _Min.Z));
            }
        }

        /// <value>
        /// Gets the diagonal (from Min to Max) of the <c>Box3D</c>. 
        /// </value>
        public Vector3D Diagonal
        {
            get { return _Max - _Min; }
        }

        /// <value> 
        /// <c>IsSet</c> indicates the <c>Box3D</c> is valid (well formed).
        /// <c>Box</c> will return <c>False</c> for a <c>Box3D</c> created by empty constructor,
        /// or after SetEmpty, or if it is an intersection of disjoint boxes, etc...<br/> 
        /// Specifically, <c>Box3D</c>.IsSet will return 
        /// <code>
        /// _Min.X &lt;= _Max.X and _Min.Y &lt;= _Max.Y and _Min.Z &lt;= _Max.Z;
        /// </code>.
        /// </value>       
        public bool IsSet
        {
            get
            {
                return _Min.X <= _Max.X && _Min.Y <= _Max.Y && _Min.Z <= _Max.Z;
            }
        }
        #endregion

        #region Box operations

        /// <summary>
        /// Finds octant corresponding to a point belonging to the box.
        /// </summary>
        /// <param name="point"> The point. No check is made that the point is in the box.</param>
        /// <returns>
        /// The octant.
        /// <para>
        /// The logarithm base two of the returned <see cref="System.Byte"/> represents the axis along which the octant is subdivided
        /// 0 (X), 1 (Y), 2, (Z).
        /// A value of 0 represents the lower coordinate side of the axis, and a value of 1 represents the upper coordinate side.
        /// </para>
        /// </returns>
        public byte OctantOf(Point3D point)
        {
            Point3D center = Center;
            // Bit 0 is set for X at or above the center, bit 1 for Y and bit 2 for Z. The result
            // is 0 to 7. Points exactly on the center plane go to the upper octant. For example, a
            // point above the center in X and Z only gives 0x1 | 0x4 = 5.
            return (byte)(((point.X >= center.X) ? 0x1 : 0) | ((point.Y >= center.Y) ? 0x2 : 0) | ((point.Z >= center.Z) ? 0x4 : 0));
        }

        /// <summary>
        /// Returns a Box3D representing the given octant of this.
        /// </summary>
        /// <param name="boxOctant">The octant.</param>
        /// <returns>The octant box.</returns>
        public Box3D Octant(byte boxOctant)
        {
            Box3D box = new Box3D();
            box.SetOctantOf(this, boxOctant);
            return box;
        }

        /// <summary>
        /// Adds a <c>Box3D</c> to this <c>Box3D</c>.
        /// </summary>
        /// <param name="otherBox">The <c>Box3D</c> to union with.</param>
        /// <remarks>
        /// This becomes the bounding <c>Box3D</c> of the current <c>Box3D</c>
        /// and the input <c>Box3D</c>.
        /// If the input <c>Box3D</c> is empty, no change is made
        /// to the current <c>Box3D</c>.
        /// </remarks>
        public void Add(Box3D otherBox)
        {
            // Empty boxes are skipped because their Min and Max are the sentinels. Adding those
            // sentinels would stretch this box to about plus or minus Double.MaxValue.
            if (!otherBox.IsEmpty)
            {
                this.Add(otherBox._Min);
                this.Add(otherBox._Max);
            }
        }

        /// <summary>
        /// Adds a <see cref="Point3D"/> to this box.
        /// </summary>
        /// <param name="point">The <see cref="Point3D"/> to add to the <see cref="Box3D"/>.</param>
        /// <remarks>
        /// This becomes the bounding <c>Box3D</c> of the current <c>Box3D</c>
        /// and the input <c>Point3D</c>.
        /// If the current <c>Box3D</c> is empty, it becomes the
        /// single input <c>Point3D</c>.
        /// </remarks>
        public void Add(Point3D point)
        {
            // An empty box holds inverted sentinel values. It must be replaced outright, because
            // comparing against those sentinels per axis would leave the opposite corner at an
            // infinite-like value.
            if (this.IsEmpty)
            {
                // box was uninitialized, set min and max point to the given point
                _Min = _Max = point;
                return;
            }

            // The else-if relies on Min <= Max on a non-empty box. A coordinate below Min cannot
            // also be above Max, so only one side needs updating per axis.
            if (point.X < _Min.X)
                _Min.X = point.X;
            else if (point.X > _Max.X)
                _Max.X = point.X;

            if (point.Y < _Min.Y)
                _Min.Y = point.Y;
            else if (point.Y > _Max.Y)
                _Max.Y = point.Y;

            if (point.Z < _Min.Z)
                _Min.Z = point.Z;
            else if (point.Z > _Max.Z)
                _Max.Z = point.Z;
        }

        #endregion

        #region Query state

        /// <summary>
        /// Determines whether this instance is empty.
        /// <c>IsEmpty</c> indicates the <c>Box3D</c> does not include any points and cannot be used.
        /// <c>True</c> for a <c>Box3D</c> created by empty constructor.
        ///  Use <see cref="SetFull"/> to create a full box.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is empty; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>            
        /// A <c>Box3D</c> is considered empty if its maximum is less than
        /// its minimum along any axis.
        /// IsEmpty returns 'True' for a <c>Box3D</c> created with the 
        /// empty constructor.
        /// </remarks>
        public bool IsEmpty
        {
            get
            {
                // Empty means inverted on at least one axis. A zero-size box, where Min equals
                // Max, is not empty, so a single added point gives a valid box. SetEmpty uses
                // MaxValue for Min and MinValue for Max so that every axis is inverted.
                return (_Max.X < _Min.X || _Max.Y < _Min.Y || _Max.Z < _Min.Z);
            }
        }

        /// <summary>
        /// Sets the Box3D to Empty.
        /// IsEmpty will return 'True'.
        /// </summary>
        public void SetEmpty()
        {
            // Min starts at Double.MaxValue and Max at Double.MinValue. This keeps IsEmpty true
            // until the first Add, which then copies the point into both corners.
            _Min = new Point3D(Double.MaxValue);
            _Max = new Point3D(Double.MinValue);
        }

        /// <summary>
        /// Determines whether this instance is full box
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is full box; otherwise, <c>false</c>.
        /// </returns>
        public bool IsFull()
        {
            return (_Max.X == _MaxFullBox) && (_Max.Y == _MaxFullBox) && (_Max.Z == _MaxFullBox)
                && (_Min.X == _MinFullBox) && (_Min.Y == _MinFullBox) && (_Min.Z == _MinFullBox);
        }

        /// <summary>
        /// Sets the Box3D to be a full box.
        /// </summary>
        public void SetFull()
        {
            _Min = new Point3D(_MinFullBox);
            _Max = new Point3D(_MaxFullBox);
        }

        /// <summary>
        /// Returns True if the plane passes through or touches the Box3D.
        /// </summary>
        public bool IsIntersecting(Plane plane)
        {
            double min, max;
            min = max = 0;
            LowHighDistance(plane, out min, out max);
            // The plane touches the box exactly when the signed distance range spans zero.
            // Boundary contact, where min or max equals 0, counts as intersecting.
            return (min <= 0) && (max >= 0);
        }
        #endregion

        #region Intersect and Union

        /// <summary>
        /// Returns union of this <c>Box3D</c> with another box.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <returns>This box, extended by the given box.</returns>
        public Box3D Union(Box3D box)
        {
            if (box == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // An empty argument is skipped, because adding its sentinel corners would stretch
            // this box to about plus or minus Double.MaxValue.
            if (!box.IsEmpty)
            {
                this.Add(box._Min);
                this.Add(box._Max);
            }
            return this;
        }

        /// <summary>
        /// Returns intersection of this <c>Box3D</c> with another box.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <returns>The intersection.</returns>
        /// <remarks>
        /// If the <c>Box3D</c>s are disjoint, this <c>Box3D</c> is set to empty
        /// (IsSet false).
        /// </remarks>
        public Box3D Intersect(Box3D box)
        {
            if (box == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // Each axis is clamped and then checked before the next axis is touched. As soon as
            // one axis inverts, the box is reset to the empty sentinels and returned, so callers
            // see a proper empty box rather than partly clamped values.
            if (_Min.X < box._Min.X)
                _Min.X = box._Min.X;
            if (_Max.X > box._Max.X)
                _Max.X = box._Max.X;
            if (_Min.X > _Max.X)
            {
                this.SetEmpty();
                return this;
            }
            if (_Min.Y < box._Min.Y)
                _Min.Y = box._Min.Y;
            if (_Max.Y > box._Max.Y)
                _Max.Y = box._Max.Y;

            // This check reads the Max property rather than the field; both return the same stored
            // value.
            if (_Min.Y > Max.Y)
            {
                this.SetEmpty();
                return this;
            }

            if (_Min.Z < box._Min.Z)
                _Min.Z = box._Min.Z;
            if (_Max.Z > box._Max.Z)
                _Max.Z = box._Max.Z;
            if (_Min.Z > _Max.Z)
            {
                this.SetEmpty();
                return this;
            }

            return this;
        }

        /// <summary>
        /// Intersects the box with the specified plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        public void IntersectWith(Plane plane)
        {
            // check trivial cases
            if ((this.IsEmpty) || (this.IsInside(plane)) || (this.IsFull()))
                return;

            // A box wholly on the exterior side becomes empty. This must be caught before the
            // corner loop, because that loop would otherwise leave interiorBox empty, and
            // intersecting with an empty box's sentinels does not yield an empty result.
            if (this.IsOutside(plane))
            {
                this.SetEmpty();
                return;
            }

            // At least part of the box is on the interior side of plane.
            Box3D interiorBox = new Box3D();

            // Loop over the corners. Add any inside points to interiorBox
            // (they are on the interior side or on the plane)
            foreach (Point3D corner in Corners)
                if (plane.Contains(corner))
                    interiorBox.Add(corner);

            // Loop over the edges.  For any edges that contain a crossing
            // with the plane, add the crossing point to the interiorBox.
            Point3D crossing;
            foreach (LineSegment3D lineSegment in Edges)
            {
                crossing = new Point3D();
                if (lineSegment.IntersectsWith(plane, ref crossing))
                    interiorBox.Add(crossing);
            }

            // intersect this with the computed interior box to
            // compute a box that is entirely the interior side of the plane. 
            this.Intersect(interiorBox);
        }

        /// <summary>
        /// Returns True if the Box3D is entirely on the interior side of plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        public bool IsInside(Plane plane)
        {
            if (null == plane)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // Every point is on the interior side when even the lowest-distance corner is at or
            // above the plane. Touching the plane still counts as inside.
            return (LowDistance(plane) >= 0);
        }

        /// <summary>
        /// Returns True if no part of the Box3D is on the interior side of plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        public bool IsOutside(Plane plane)
        {
            if (null == plane)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // No point is strictly on the interior side when even the highest-distance corner is
            // at or below the plane. A box touching the plane from outside is reported as outside.
            return (HighDistance(plane) <= 0);
        }

        /// <summary>
        /// Computes minimum signed distance of points within the Box3D from a plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <returns>
        /// Minimum signed distance of points within the <see cref="Box3D"/> to the 
        /// specified plane.
        /// </returns>
        public double LowDistance(Plane plane)
        {
            if (null == plane)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            Point3D low = new Point3D();
            // This picks the corner with the lowest signed distance. Along each axis it takes Min
            // where the normal component is positive, and Max otherwise. For example, with normal
            // (1,-1,0) the low corner is (Min.X, Max.Y, Max.Z); a zero component has no effect on
            // the distance.
            low.X = (plane.Normal.X > 0) ? Min.X : Max.X;
            low.Y = (plane.Normal.Y > 0) ? Min.Y : Max.Y;
            low.Z = (plane.Normal.Z > 0) ? Min.Z : Max.Z;
            return plane.SignedDistanceTo(low);
        }

        /// <summary>
        /// Computes maximum signed distance of points within the Box3D from a plane.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <returns>
        /// Maximum signed distance of points within the <see cref="Box3D"/> to the 
        /// specified plane.
        /// </returns>
        public double HighDistance(Plane plane)
        {
            if (null == plane)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            Point3D high = new Point3D();
            // This mirrors LowDistance by picking the corner farthest along the normal. Together
            // with LowDistance, it bounds the signed distance of every point in the box.
            high.X = (plane.Normal.X < 0) ? Min.X : Max.X;
            high.Y = (plane.Normal.Y < 0) ? Min.Y : Max.Y;
            high.Z = (plane.Normal.Z < 0) ? Min.Z : Max.Z;
            return plane.SignedDistanceTo(high);
        }

        /// <summary>
        /// Computes both high and low distance. More efficient than calling both individually.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <param name="lowDistance">The low distance.</param>
        /// <param name="highDistance">The high distance.</param>
        public void LowHighDistance(Plane plane, out double lowDistance, out double highDistance)
        {
            if (null == plane)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            Point3D low = new Point3D();
            Point3D high = new Point3D();

            Vector3D normal = plane.Normal;

            // The same corner choice as LowDistance and HighDistance, done in one pass. A zero
            // normal component falls to the else branch, which is harmless because that axis does
            // not change the distance.
            if (normal.X > 0)
            {
                low.X = Min.X;
                high.X = Max.X;
            }
            else
            {
                low.X = Max.X;
                high.X = Min.X;
            }

            if (normal.Y > 0)
            {
                low.Y = Min.Y;
                high.Y = Max.Y;
            }
            else
            {
                low.Y = Max.Y;
                high.Y = Min.Y;
            }

            if (normal.Z > 0)
            {
                low.Z = Min.Z;
                high.Z = Max.Z;
            }
            else
            {
                low.Z = Max.Z;
                high.Z = Min.Z;
            }

            lowDistance = plane.SignedDistanceTo(low);
            highDistance = plane.SignedDistanceTo(high);
        }

        /// <summary>
        /// Returns the <see cref="Point3D"/> in this Box3D that is closest to the specified point.
        /// </summary>
        public Point3D NearPoint(Point3D point)
        {
            return new Point3D()
            {
                X = point.X < Min.X ? Min.X : (point.X > Max.X ? Max.X : point.X),
                Y = point.Y < Min.Y ? Min.Y : (point.Y > Max.Y ? Max.Y : point.Y),
                Z = point.Z < Min.Z ? Min.Z : (point.Z > Max.Z ? Max.Z : point.Z)
            };
        }

        /// <summary>
        /// Sets this to the given octant of another Box3D.
        /// </summary>
        /// <param name="box"> The box that is divided along each axis through its center.</param>
        /// <param name="octant"> 
        /// The octant.
        /// <para>
        /// The logarithm base two of the <see cref="System.Byte"/> represents the axis along which the octant is subdivided
        /// 0 (X), 1 (Y), 2, (Z).
        /// A value of 0 represents the lower coordinate side of the axis, and a value of 1 represents the upper coordinate side.
        /// </para>
        /// </param>
        public void SetOctantOf(Box3D box, byte octant)
        {
            if (null == box)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            Point3D center = box.Center;
            Point3D max = box.Max;
            Point3D min = box.Min;

            // A clear bit keeps the lower half by moving Max to the center. A set bit keeps the
            // upper half by moving Min to the center. Only the low three bits are read, so this
            // matches the numbering of OctantOf.
            if (0 == (octant & 0x1))
                max.X = center.X;
            else
                min.X = center.X;

            if (0 == (octant & 0x2))
                max.Y = center.Y;
            else
                min.Y = center.Y;

            if (0 == (octant & 0x4))
                max.Z = center.Z;
            else
                min.Z = center.Z;

            // The fields are assigned only after all three axes are computed. This lets the source
            // box be this box itself, because center, min and max were read beforehand.
            _Min = min;
            _Max = max;
        }

        /// <summary>
        /// Offsets a box.  Offsets the min and max by the given offset. 
        /// </summary>
        /// <param name="offsetVector">The offset vector.</param>
        /// <returns>The offset.</returns>
        /// <remarks>
        /// If this is empty, it does nothing.  If this is full, it does nothing.
        /// </remarks>
        public Box3D Offset( Vector3D offsetVector)
        {
            if (this.IsEmpty)
                return this;

            // A full box is left untouched so that it stays exactly at the plus or minus 1e12
            // constants and IsFull stays true.
            if (this.IsFull())
                return this;

            _Min += offsetVector;
            _Max += offsetVector;
            return this;
        }

        /// <summary>
        /// Expands the box by the specified delta value in both directions.
        /// </summary>
        /// <param name="delta">The value to expand the box in each direction.</param>
        /// <remarks>
        /// The expansion is applied as <code>(Min - delta) and (Max + delta)</code>.
        /// This could lead to an Empty box if delta is set so that Max &lt; Min.
        /// </remarks>
        public void Expand(double delta)
        {
            // A negative delta shrinks the box. If it exceeds half the extent on any axis, the box
            // becomes empty. On an empty box, the sentinels are shifted so that it stays inverted.
            _Min -= delta;
            _Max += delta;
        }

        #endregion

        #region Planes, Corner Points, and Edges

        /// <summary>
        /// Returns an <see cref="IEnumerable{T}"/> of a <see cref="Plane"/>
        /// consisting of the boundaries of this <c>Box3D</c>.
        /// The iterator returns planes in the following order:
        /// X max, X min, Y max, Y min, Z max, Z min.
        /// </summary>
        public IEnumerable<Plane> BoundaryPlanes
        {
            get
            {
                // Each plane passes through a face corner. Its normal points into the box, so the
                // interior side of every plane contains the box.
                yield return new Plane(_Max, new Vector3D(-1, 0, 0));
                yield return new Plane(_Min, new Vector3D(1, 0, 0));

                yield return new Plane(_Max, new Vector3D(0, -1, 0));
                yield return new Plane(_Min, new Vector3D(0, 1, 0));

                yield return new Plane(_Max, new Vector3D(0, 0, -1));
                yield return new Plane(_Min, new Vector3D(0, 0, 1));
            }
        }

        /// <summary>
        /// Returns an array consisting of the corner points of this <c>Box3D</c>.
        /// </summary>
        /// <returns>The corner points.</returns>
        private Point3D[] GetCorners()
        {
            Point3D[] corners = new Point3D[8];
            // The corner order is fixed: Min-Z face counter-clockwise, then Max-Z face in the same
            // order. GetEdges indexes into this order, so both must change together.
            corners[0] = new Point3D(_Min.X, _Min.Y, _Min.Z);
            corners[1] = new Point3D(_Max.X, _Min.Y, _Min.Z);
            corners[2] = new Point3D(_Max.X, _Max.Y, _Min.Z);
            corners[3] = new Point3D(_Min.X, _Max.Y, _Min.Z);
            corners[4] = new Point3D(_Min.X, _Min.Y, _Max.Z);
            corners[5] = new Point3D(_Max.X, _Min.Y, _Max.Z);
            corners[6] = new Point3D(_Max.X, _Max.Y, _Max.Z);
            corners[7] = new Point3D(_Min.X, _Max.Y, _Max.Z);
            return corners;
        }

        /// <summary>
        /// Returns an <see cref="IEnumerable{T}"/> of a <see cref="Point3D"/>
        /// consisting the corner points of this <c>Box3D</c>.
        /// Points are in following order:
        /// (Min.X, Min.Y, Min.Z), (Max.X, Min.Y,Min.Z), (Max.X,Max.Y,Min.Z), (Min.X,Max.Y,Min.Z), 
        /// (Min.X, Min.Y, Max.Z), (Max.X, Min.Y, Max.Z), (Max.X,Max.Y,Max.Z), (Min.X,Max.Y,Max.Z).
        /// </summary>
        public IEnumerable<Point3D> Corners
        {
            get
            {
                Point3D[] corners = GetCorners();

                yield return corners[0];
                yield return corners[1];
                yield return corners[2];
                yield return corners[3];
                yield return corners[4];
                yield return corners[5];
                yield return corners[6];
                yield return corners[7];
            }
        }

        /// <summary>
        /// Returns an array of the <see cref="LineSegment3D"/> consisting of
        /// the edges of this <c>Box3D</c>.
        /// </summary>
        /// <returns>The <see cref="LineSegment3D"/> array.</returns>
        private LineSegment3D[] GetEdges()
        {
            Point3D[] corners = GetCorners();

            LineSegment3D[] edges = new LineSegment3D[12];
            // Edges 0-3 ring the Min-Z face, 4-7 ring the Max-Z face, and 8-11 join matching
            // corners. This gives the 12 box edges, each listed once.
            edges[0] = new LineSegment3D(corners[0], corners[1]);
            edges[1] = new LineSegment3D(corners[1], corners[2]);
            edges[2] = new LineSegment3D(corners[2], corners[3]);
            edges[3] = new LineSegment3D(corners[3], corners[0]);

            edges[4] = new LineSegment3D(corners[4], corners[5]);
            edges[5] = new LineSegment3D(corners[5], corners[6]);
            edges[6] = new LineSegment3D(corners[6], corners[7]);
            edges[7] = new LineSegment3D(corners[7], corners[4]);

            edges[8] = new LineSegment3D(corners[0], corners[4]);
            edges[9] = new LineSegment3D(corners[1], corners[5]);
            edges[10] = new LineSegment3D(corners[2], corners[6]);
            edges[11] = new LineSegment3D(corners[3], corners[7]);
            return edges;
        }

        /// <summary>
        /// Returns <see cref="IEnumerable{T}"/> of <see cref="LineSegment3D"/>
        /// consisting of the edges of this <c>Box3D</c>.
        /// </summary>
        public IEnumerable<LineSegment3D> Edges
        {
            get
            {
                LineSegment3D[] edges = GetEdges();

                yield return edges[0];
                yield return edges[1];
                yield return edges[2];
                yield return edges[3];
                yield return edges[4];
                yield return edges[5];
                yield return edges[6];
                yield return edges[7];
                yield return edges[8];
                yield return edges[9];
                yield return edges[10];
                yield return edges[11];
            }
        }

        #endregion

        #region Intersection with one or more points

        /// <summary>
        /// Returns True if this Box and the input Box intersect.
        /// This is a faster test than IntersectsBox, as no additional
        /// Containment test is made: this method returns True if the
        /// boxes share even 1 point on the boundary.
        /// </summary>
        public bool Intersects(Box3D box)
        {
            if (box == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // Ranges that only touch still overlap, so boxes sharing a face, edge or corner count
            // as intersecting.
            return (MathUtilities.RangeOverlaps(_Min.X, _Max.X, box._Min.X, box._Max.X)
                   &&
                        MathUtilities.RangeOverlaps(_Min.Y, _Max.Y, box._Min.Y, box._Max.Y)
                   &&
                        MathUtilities.RangeOverlaps(_Min.Z, _Max.Z, box._Min.Z, box._Max.Z));
        }

        /// <summary>
        /// Returns True if this Box3D contains the input Box3D.
        /// </summary>
        public bool Contains(Box3D box)
        {
            if (box == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // Containing both extreme corners is enough for axis-aligned boxes, because every
            // point in between lies within this box on each axis.
            return (this.Contains(box._Min) && this.Contains(box._Max));
        }

        /// <summary>
        /// Returns IntersectionType.Overlaps: some points of input are inside box, but not all such.
        /// Returns IntersectionType.Inside: all points of input are inside box.
        /// Returns IntersectionType.Outside: no points of input are inside box.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <returns>Type of intersection.</returns>
        public IntersectionType IntersectsBox(Box3D box)
        {
            if (box == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // This order matters. Intersects is checked first, so Contains only separates Inside
            // from Overlaps.
            if (!Intersects(box))
                return IntersectionType.Outside;

            if (Contains(box))
                return IntersectionType.Inside;

            return IntersectionType.Overlaps;
        }


        /// <summary>
        /// Does a Point3D fall within this <c>Box3D</c>?
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns><c>true</c> if the point is within the box; otherwise, <c>false</c>.</returns>
        public bool Contains(Point3D point)
        {
            // The bounds are inclusive, so points on a face are contained. An empty box contains
            // nothing, because its Min is greater than its Max on some axis.
            if (point.X < _Min.X)
                return false;
            if (point.X > _Max.X)
                return false;

            if (point.Y < _Min.Y)
                return false;
            if (point.Y > _Max.Y)
                return false;

            if (point.Z < _Min.Z)
                return false;
            if (point.Z > _Max.Z)
                return false;

            return true;
        }

        /// <summary>
        /// Returns True if the input Point3D is in the Box3D: tests within "epsilon".
        /// </summary>
        public bool Contains(Point3D p, double epsilon)
        {
            // With epsilon > 0 this needs p to lie at least epsilon inside each face, so points
            // near the boundary are rejected. A negative epsilon widens the test instead. Empty
            // boxes always return false.
            bool ret = false;
            if (!this.IsEmpty)
            {
                Point3D min = this.Min;
                ret = (min.IsComponentWiseLessThan(p - new Vector3D(epsilon)) &&
                    this.Max.IsComponentWiseGreaterThan(p + new Vector3D(epsilon)));
            }
            return ret;
        }

        #endregion

        #region Internal

        /// <summary>
        /// Internal data
        /// </summary>
        private Point3D _Min;

        private Point3D _Max;

        #endregion

        #region IObject Member

        /// <summary>
        /// Returns a string representation of the <see cref="Box3D"/>.
        /// </summary>
        /// <returns>The string representation.</returns>
        public override string ToString()
        {
            return StringTable.Box3DFormat(_Min.ToString(), _Max.ToString());
        }

        /// <summary>
        /// Determines whether the specified <see cref="Box3D"/> is equal to the
        /// <see cref="Box3D"/>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="Box3D"/> to compare with the current
        /// <see cref="Box3D"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="Box3D"/> 
        /// have the same value; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (object.ReferenceEquals(this, obj))
                return true;

            Box3D compBox = obj as Box3D;
            if (compBox == null)
                return false;

            // Equality is exact on both corners. Use EqualsWithinAbsoluteTolerance for values that
            // passed through arithmetic. Two empty boxes are equal only if both hold the same
            // sentinels.
            return ((compBox._Min == this._Min) && (compBox._Max == this._Max));
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for 
        /// this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR keeps boxes that are equal under Equals on the same hash. A box whose Min equals
            // its Max hashes to 0.
            int hash = _Min.GetHashCode() ^ _Max.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Returns a new <see cref="Box3D"/>
        /// that is a copy of this instance.
        /// </summary>
        /// <returns>The copy.</returns>
        public object Clone()
        {
            // A shallow copy is enough here because the state is only the two corner points. Full
            // relies on this to hand out a copy rather than the shared static.
            return this.MemberwiseClone();
        }
        #endregion

        #region IPrivatePersist Members

        /// <summary>
        /// Writes this instance to the given ObjectWriter.
        /// </summary>
        /// <param name="writer">Target <see cref="ObjectWriter"/>.</param>
        public void WriteToStream(ObjectWriter writer)
        {
            if (null == writer)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // Min is written before Max. The reading constructor relies on that order.
            _Min.WriteToStream(writer);
            _Max.WriteToStream(writer);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Box3D"/> class 
        /// from the given ObjectReader.
        /// </summary>
        /// <param name="reader">Source <see cref="ObjectReader"/>.</param>
        public Box3D(ObjectReader reader)
        {
            if (null == reader)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // The read order must match WriteToStream: Min first, then Max.
            _Min = new Point3D(reader);
            _Max = new Point3D(reader);
        }

        #endregion

        #region IBinarySerializable Members

        /// <summary>
        /// <see cref="Guid"/> of this instance's serialization schema.
        /// </summary>
        static public Guid Schema
        {
            get { return _Schema; }
        }

        /// <summary>
        /// Returns the serialization schema of this instance.
        /// </summary>
        public Guid BinarySchema
        {
            get { return Schema; }
        }

        #endregion

        #region Internal static

        private static readonly Guid _Schema = new Guid("{F3EBE303-508A-412b-A4B6-40CB39F4EC25}");

        private static readonly Box3D _FullBox;
        /// <summary>
        /// The shared full box is built once. The constructor calls SetEmpty, and SetFull then
        /// overwrites both corners.
        /// </summary>
        static Box3D()
        {
            Box3D b = new Box3D();
            b.SetFull();
            _FullBox = b;
        }
        #endregion

        #region IBoundingBox Members

        /// <value>
        /// Bounding box enclosing this object. For a Box3D, the box enclosing is this itself.
        /// </value>
        public Box3D BoundingBox
        {
            get
            {
                return this;
            }
        }

        #endregion

        #region TransformBy

        /// <summary>
        /// Return apex of planes corresponding to each set of faces of box.
        /// </summary>
        /// <param name="transform"><see cref="ITransform"/> to apply to planes formed by box faces.</param>
        /// <returns>Clip information corresponding to each set of faces of box.</returns>
        public SlicePlanes TransformBy(ITransform transform)
        {
            SlicePlane[] transformedDgnClipInfoArray = new SlicePlane[3];

            // first compute transformed 'center' point 
            Point3D transformedCenter = transform.ApplyTo(this.Center);
            // compute faces for each apex..first create a vector from box diagonal
            Vector3D diagonal = this.Diagonal;
            for (int i = 0; i < 3; i++)
            {
                Vector3D vector = new Vector3D();
                // Only axis i gets half the diagonal, so each vector is the half extent along one
                // box axis. Its transformed length gives the half thickness of the slab along that
                // axis.
                vector[i] = 0.5 * diagonal[i];
                Vector3D transformedVector = transform.ApplyTo(vector);
                // The plane passes through the transformed center with the transformed half-axis
                // as its normal. The stored length then marks the two faces on either side of that
                // plane.
                Plane transformedPlane = new Plane(transformedCenter, transformedVector);
                // set transformed length...essentially 'half diagonal'
                double transformedLength = transformedVector.Length;
                // set transformedsliceplane
                transformedDgnClipInfoArray[i] = new SlicePlane(transformedPlane, transformedLength);
            }

            return new SlicePlanes(transformedDgnClipInfoArray);
        }

        /// <summary>
        /// Transforms this box3d by processing each box corner and return unary union.
        /// </summary>
        /// <param name="transform"><see cref="ITransform"/> used to transform box corners.</param>
        /// <param name="invertTransform">Used to transform corners by invert of <see cref="ITransform"/>.</param>
        /// <remarks>
        /// This method iterates box corners and transforms each corner by transformation.  
        /// At the end of the transformation process the resulting max and min values define
        /// the transformed box.
        /// </remarks>
        public void TransformBy(ITransform transform, bool invertTransform)
        {
            // compute corners
            Point3D[] corners = GetCorners();
            // size=8
            // set this to empty
            SetEmpty();
            // transform each corner by the transform or its inverse
            foreach (Point3D corner in corners)
            {
                // Transforming all 8 corners is needed because a rotation can move any corner to
                // the new extreme. For example, a unit cube rotated 45 degrees about Z spans about
                // 1.414 in X.
                if (invertTransform)
                    Add(transform.ApplyInverseTo(corner));
                else
                    Add(transform.ApplyTo(corner));
            }

            // clamp results to the full box
            Intersect(Full);
        }

        #endregion

        #region IsEqual WithinTolerance

        /// <summary>
        /// Determines whether a specified <see cref="Box3D"/> instance is within the
        /// distance <see cref="Tolerances.Length"/> of another <see cref="Box3D"/> instance.
        /// </summary>
        /// <param name="pReg2">The
        /// <see cref="Box3D"/> to be compared.</param>
        /// <returns><see langword="true"/> if the two
        /// <see cref="Box3D"/> instances are within the
        /// distance of each other; otherwise, <see langword="false"/>.</returns>
        public bool EqualsWithinAbsoluteTolerance(Box3D pReg2)
        {
            return EqualsWithinAbsoluteTolerance(pReg2, Tolerances.Length);
        }

        /// <summary>
        /// Determines whether a specified <see cref="Box3D"/> instance is within the
        /// specified distance of another <see cref="Box3D"/> instance.
        /// </summary>
        /// <param name="pReg2">The
        /// <see cref="Box3D"/> to be compared.</param>
        /// <param name="tol">The allowed separating distance.</param>
        /// <returns><see langword="true"/> if the two
        /// <see cref="Box3D"/> instances are closer than
        /// <paramref name="tol"/>; otherwise, <see langword="false"/>.</returns>
        public bool EqualsWithinAbsoluteTolerance(Box3D pReg2, double tol)
        {
            // Each corner is compared separately within tol. A null pReg2 is not guarded here.
            return _Min.EqualsWithinAbsoluteTolerance(pReg2._Min, tol)
                && _Max.EqualsWithinAbsoluteTolerance(pReg2._Max, tol);
        }

        #endregion

        #region Precise Min/Max

        /// <summary>
        /// Gets the minimum point as single precision. The result is rounded towards neg infinity.
        /// </summary>
        public Point3DFloat MinPointFloat
        {
            get
            {
                // The FPU rounding mode is process-wide state for this thread. The old mode is
                // saved first so that the finally block can restore it even if the conversion
                // throws. Without the restore, every later double-to-float conversion on this
                // thread would keep rounding toward negative infinity.
                MathNative.FpuRoundoff oldrnd = MathNative.GetFpuRoudoff();
                try
                {
                    // Rounding toward negative infinity makes each float coordinate less than or
                    // equal to its double source. The float box therefore never shrinks past the
                    // true minimum. For example, a value lying between two floats takes the lower
                    // float.
                    MathNative.SetFpuRoundoff(MathNative.FpuRoundoff.NegInfinity);

                    float x = (float)_Min.X;
                    float y = (float)_Min.Y;
                    float z = (float)_Min.Z;
                    Point3DFloat f = new Point3DFloat(x, y, z);
                    return f;
                }
                finally
                {
                    MathNative.SetFpuRoundoff(oldrnd);
                }
            }
        }

        /// <summary>
        /// Gets the maximum point as single precision. The result is rounded towards pos inifinity.
        /// </summary>
        public Point3DFloat MaxPointFloat
        {
            get
            {
                // Saves the caller's rounding mode so that the finally block restores it whether
                // the conversion returns or throws.
                MathNative.FpuRoundoff oldrnd = MathNative.GetFpuRoudoff();
                try
                {
                    // Rounding toward positive infinity makes each float coordinate greater than
                    // or equal to its double source. Together with MinPointFloat, this gives a
                    // float box that always encloses the double box.
                    MathNative.SetFpuRoundoff(MathNative.FpuRoundoff.PosInfinity);

                    float x = (float)_Max.X;
                    float y = (float)_Max.Y;
                    float z = (float)_Max.Z;
                    Point3DFloat f = new Point3DFloat(x, y, z);
                    return f;
                }
                finally
                {
                    MathNative.SetFpuRoundoff(oldrnd);
                }
            }
        }

        #endregion
    }
}
