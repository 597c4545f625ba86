using System;
using System.Diagnostics;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

namespace SelviZa.LinearAlgebra
{
    #region Point3D structure declaration

    /// <summary>
    /// Point3D.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("({_X}, {_Y}, {_Z})")]
    public struct Point3D : ICloneable, IComparable, IComparable<Point3D>, IEquatable<Point3D>, IBinarySerializable
    {
        /** Data ***/

        private double _X, _Y, _Z;

        /// <summary>
        /// Some standard values
        /// </summary>
        static public readonly Point3D Origin = new Point3D(0.0);

        /// <summary>
        /// Every component is double.MinValue, the most negative finite double. Invalid tests X
        /// alone, so any point with that X counts as invalid whatever Y and Z are.
        /// </summary>
        static public readonly Point3D InvalidPoint =
            new Point3D(double.MinValue);

        /*** Properties ***/
        #region Properties

        /// <summary>
        /// X value.
        /// </summary>
        public double X { get { return _X; } set { _X = value; } }

        /// <summary>
        /// Y value.
        /// </summary>
        public double Y { get { return _Y; } set { _Y = value; } }

        /// <summary>
        /// Z value.
        /// </summary>
        public double Z { get { return _Z; } set { _Z = value; } }

        public bool Invalid 
        { 
            get { return _X == InvalidPoint.X; }
        }

        #endregion

        // Conversion
        public PolarPoint ToPolar()
        {
            // Invalid points map to the polar invalid marker before any arithmetic touches
            // double.MinValue.
            if (Invalid)
                return PolarPoint.InvalidPoint;

            // The origin is handled here because the length below would be zero and Z / length
            // would be NaN. Components of -0.0 also take this path, since they compare equal to
            // 0.0.
            if (_X == 0.0 && _Y == 0.0 && _Z == 0.0)
                return PolarPoint.Origin;

            // Despite the name, this is the Euclidean length of the point, passed as the third
            // polar value.
            double invLn = Math.Sqrt(_X * _X + _Y * _Y + _Z * _Z);

            // The arguments are (X, Y), so phi is measured from the +Y axis toward +X. (1, 0, 0)
            // gives π/2 and (0, 1, 0) gives 0; swapping them changes every stored angle.
            double phi = Math.Atan2(_X, _Y);
            // Elevation above the XY-plane, in [-π/2, π/2]. For example, (0, 0, 2) gives π/2 with
            // length 2.
            double theta = Math.Asin(_Z / invLn);

            return new PolarPoint(phi, theta, invLn);
        }


        /*** Methods ***/

        /// <summary>
        /// Generates a random point struct.
        /// </summary>
        ///
        /// <param name="seed">Predefined seed value for random number generator.</param>
        /// <param name="magnitude">Gets set for each axis, to define maximum absolute value of its random values.</param>
        /// <returns>The generated vector struct with random values.</returns>
        public static Point3D Random(int seed, double magnitude)
        {
            // The generator is rebuilt from the seed on each call, so equal seeds give equal
            // points.
            Random randomNumber = new Random(seed);
            Point3D v = new Point3D();
            for (int i = 0; i < 3; i++)
                v[i] = MathUtilities.RandomWithinRange(randomNumber, magnitude);
            return v;
        }

        /// <summary>
        /// Shares the caller's generator, so repeated calls continue its sequence instead of
        /// restarting it. The magnitude gives a separate bound for each axis.
        /// </summary>
        public static Point3D Random(Random randomNumber, Vector3D magnitude)
        {
            Point3D v = new Point3D();
            for (int i = 0; i < 3; i++)
                v[i] =
                    MathUtilities.RandomWithinRange(randomNumber,
                                                    magnitude[i]);
            return v;
        }
        /*** Constructors ***/

        #region Constructors and Explicit casting

        /// <summary>
        /// Constructs a coordinate with all 3 values set to initial.
        /// </summary>
        ///
		/// <param name="value">Initial value all 3 values in struct are set to.</param>
        public Point3D(double value)
        {
            _X = _Y = _Z = value;
        }

        /// <summary>
        /// Constructs a coordinate with the given values.
        /// </summary>
        /// 
        /// <param name="x">Initial value for x.</param>
        /// <param name="y">Initial value for y.</param>
        /// <param name="z">Initial value for z.</param>
        public Point3D(double x, double y, double z)
        {
            _X = x;
            _Y = y;
            _Z = z;
        }

        /// <summary>
        /// Constructs a coordinate from an array of doubles
        /// </summary>
        ///
        public Point3D(double[] values)
        {
            // Null throws, and only arrays of exactly three values are accepted.
            if (values == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            if (values.Length != 3)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
            _X = values[0];
            _Y = values[1];
            _Z = values[2];
        }

        /// <summary>
        /// Explicit cast from a Point3D to a Vector3D
        /// </summary>
        public static explicit operator Vector3D(Point3D point)
        {
            Vector3D _vector = new Vector3D(point._X, point._Y, point._Z);
            return _vector;
        }

        /// <summary>
        /// Explicit method for cast from a Point3D to a Vector3D
        /// </summary>
        public static Vector3D ToVector3D(Point3D point)
        {
            Vector3D _vector = new Vector3D(point._X, point._Y, point._Z);
            return _vector;
        }

        public static explicit operator Point3DFloat(Point3D point)
        {
            // Each component is narrowed to float, keeping about seven significant digits. Values
            // beyond float range, including InvalidPoint's double.MinValue, become infinities.
            Point3DFloat _point =
                new Point3DFloat((float)point._X, (float)point._Y,
                                 (float)point._Z);
            return _point;
        }

        public static Point3DFloat ToPoint3DFloat(Point3D point)
        {
            Point3DFloat _point =
                new Point3DFloat((float)point._X, (float)point._Y,
                                 (float)point._Z);
            return _point;
        }

        /// <summary>
        /// Uses &gt;= on every axis, so equal points pass both this and IsComponentWiseLessThan.
        /// Points larger on one axis and smaller on another, such as (1, 0, 0) and (0, 1, 0), fail
        /// both.
        /// </summary>
        public bool IsComponentWiseGreaterThan(Point3D otherPoint)
        {
            return X >= otherPoint.X && Y >= otherPoint.Y &&
                   Z >= otherPoint.Z;
        }

        public bool IsComponentWiseLessThan(Point3D otherPoint)
        {
            return X <= otherPoint.X && Y <= otherPoint.Y &&
                   Z <= otherPoint.Z;
        }

        #endregion

        #region Comparisons

        // Comparisons
        public static bool operator ==(Point3D point1, Point3D point2)
        {
            // Exact comparison per axis with no tolerance. NaN never matches, and 0.0 matches
            // -0.0.
            if (point1._X != point2._X)
                return false;
            if (point1._Y != point2._Y)
                return false;
            if (point1._Z != point2._Z)
                return false;
            return true;
        }

        public static bool operator !=(Point3D point1, Point3D point2)
        {
            return !(point1 == point2);
        }

        /// <summary>
        /// Lexicographic: X first, then Y, then Z. Equal points are neither less nor greater.
        /// </summary>
        public static bool operator <(Point3D point1, Point3D point2)
        {
            if (point1._X < point2._X)
                return true;
            if (point1._X > point2._X)
                return false;
            if (point1._Y < point2._Y)
                return true;
            if (point1._Y > point2._Y)
                return false;
            if (point1._Z < point2._Z)
                return true;
            return false;
        }

        public static bool operator >(Point3D point1, Point3D point2)
        {
            if (point1._X < point2._X)
                return false;
            if (point1._X > point2._X)
                return true;
            if (point1._Y < point2._Y)
                return false;
            if (point1._Y > point2._Y)
                return true;
            if (point1._Z > point2._Z)
                return true;
            return false;
        }

        /// <summary>
        /// Per-axis box test, not a spherical one, so the diagonal gap may reach tolerance·√3. A
        /// difference equal to tolerance still passes.
        /// </summary>
        public bool EqualsWithinAbsoluteTolerance(Point3D other, double tolerance)
        {
            for (int i = 0; i < 3; i++)
            {
                double delta = Math.Abs(this[i] - other[i]);
                if (delta > tolerance)
                    return false;
            }
            return true;
        }

        public bool EqualsWithinAbsoluteTolerance(Point3D other)
        {
            return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
        }

        /// <summary>
        /// Tolerance is epsilon times the largest absolute component of both points. (1000, 0, 0)
        /// and (1000, 0, 1) with epsilon 0.001 get tolerance 1 and match.
        /// </summary>
        public bool EqualsWithinRelativeTolerance(Point3D other, double epsilon)
        {
            double magnitude = 0.0;
            for (int i = 0; i < 3; i++)
            {
                magnitude = Math.Max(magnitude, Math.Abs(this[i]));
                magnitude = Math.Max(magnitude, Math.Abs(other[i]));
            }
            double tolerance = magnitude * epsilon;
            return EqualsWithinAbsoluteTolerance(other, tolerance);
        }

        public bool EqualsWithinRelativeTolerance(Point3D other)
        {
            return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
        }
        #endregion

        #region Debug support and Comparison with Object and Point3D
        /// <summary>
        /// Conversion of the Point3D value to a string.
        /// </summary>
        public override string ToString()
        {
			return StringTable.Point3DFormat(_X, _Y, _Z);
        }

        // Comparison with Object
        public override bool Equals(Object obj)
        {
            // Only a boxed Point3D can match; null and other types give false.
            return (obj is Point3D) && this == (Point3D)obj;
        }

        /// <summary>
        /// Hash code
        /// </summary>
        public override int GetHashCode()
        {
            // XOR lets equal pairs cancel: (1, 1, 5) and (2, 2, 5) share a hash, as do all
            // permutations of the same three values.
            int code = _X.GetHashCode();
            code ^= _Y.GetHashCode();
            code ^= _Z.GetHashCode();
            return code;
        }

        /// <summary>
        /// ICloneable interface.
        /// </summary>
        public object Clone()
        {
            Point3D result = new Point3D(X, Y, Z);
            return result;
        }

        /// <summary>
        /// IComparable interface.
        /// </summary>
        /// <exception cref="IllegalArgumentException">Throws an exception if the object is not a Point3D</exception>
        public int CompareTo(Object obj)
        {
            // Null and any non-Point3D argument throw.
            if (obj is Point3D)
                return CompareTo((Point3D)obj);
            throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
        }

        /// <summary>
        /// IComparable&lt;Point3D>.
        /// </summary>
        public int CompareTo(Point3D other)
        {
            // Same order as the < and > operators, so sorts agree with them.
            if (_X < other._X)
                return -1;
            if (_X > other._X)
                return 1;
            if (_Y < other._Y)
                return -1;
            if (_Y > other._Y)
                return 1;
            if (_Z < other._Z)
                return -1;
            if (_Z > other._Z)
                return 1;

            return 0;
        }

        /// <summary>
        /// IEquatable&lt;Point3D>
        /// </summary>
        public bool Equals(Point3D other)
        {
            return (this == other);
        }
        #endregion

        #region Indexed Access

        /// <summary>
        /// Indexed access to Point3D values
        /// </summary>
        public double this[int index]
        {
            // Only 0 and 1 name X and Y. Every other index, negative or too large, reads Z and the
            // setter writes Z, with no exception.
            get
            {
                // Make sure no temporary value is used
                switch (index)
                {
                    case 0 : return _X;
                    case 1 : return _Y;
                    default : return _Z;
                }
            }
            set
            {
                // Make sure argument is computed before any assignments are being made.
                // Otherwise in cases like v1[i] = v1[j], v1 will be changed BEFORE op[i] is computed.
                if (index == 0)
                    _X = value;
                else if (index == 1)
                    _Y = value;
                else
                    _Z = value;
            }
        }
        #endregion

        #region Sign change (Unary negation operator)

        /// <summary>
        /// Returns a Point3D whose Values are the negatives of the given Point3D's Values.
        /// </summary>
        public static Point3D operator -(Point3D point)
        {
            return new Point3D(-point._X, -point._Y, -point._Z);
        }

        /// <summary>
        /// Method for negating a Point3D.
        /// </summary>
        public static Point3D Negate(Point3D point)
        {
            return -point;
        }
        #endregion

        #region Addition

        /// <summary>
        /// Adds two Point3D's by adding their components together.
        /// </summary>
        public static Point3D operator +(Point3D point1, Point3D point2)
        {
            double x = point1._X + point2._X;
            double y = point1._Y + point2._Y;
            double z = point1._Z + point2._Z;
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Method for adding to Point3D's by adding their components together.
        /// </summary>
        public static Point3D Add(Point3D point1, Point3D point2)
        {
            return point1 + point2;
        }

        /// <summary>
        /// Adds a Vector3D to a Point3D resulting in a new Point3D
        /// </summary>
        public static Point3D operator +(Point3D point, Vector3D vector)
        {
            double x = point._X + vector.X;
            double y = point._Y + vector.Y;
            double z = point._Z + vector.Z;
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Method for adding a Vector3D to a Point3D resulting in a new Point3D
        /// </summary>
        public static Point3D Add(Point3D point, Vector3D vector)
        {
            return point + vector;
        }

        /// <summary>
        /// Adds the value to the point's coordinates
        /// </summary>
        public static Point3D operator +(Point3D point, double value)
        {
            double x = point._X + value;
            double y = point._Y + value;
            double z = point._Z + value;
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Adds the value to the point's coordinates
        /// </summary>
        public static Point3D Add(Point3D point, double value)
        {
            return point + value;
        }
        #endregion

        #region Point subtraction

        /// <summary>
        /// Subtracts two Point3D's by subtracting their vector (._x,._y,._z) components from each other
        /// resulting in a Vector3D.
        /// </summary>
        public static Vector3D operator -(Point3D point1, Point3D point2)
        {
            double x = point1._X - point2._X;
            double y = point1._Y - point2._Y;
            double z = point1._Z - point2._Z;
            return new Vector3D(x, y, z);
        }

        /// <summary>
        /// Method for subtracting to Point3D's
        /// </summary>
        public static Vector3D Subtract(Point3D point1, Point3D point2)
        {
            return point1 - point2;
        }
        #endregion

        #region Vector subtraction

        /// <summary>
        /// Subtracts a Vector3D from a Point3D resulting in a new Point3D
        /// </summary>
        public static Point3D operator -(Point3D point, Vector3D vector)
        {
            double x = point._X - vector.X;
            double y = point._Y - vector.Y;
            double z = point._Z - vector.Z;
            return new Point3D(x, y, z);
        }


        /// <summary>
        /// Method to subtracts a Vector3D from a Point3D resulting in a new Point3D
        /// </summary>
        public static Point3D Subtract(Point3D point, Vector3D vector)
        {
            return point - vector;
        }
        #endregion
        #region Subtract value

        /// <summary>
        /// Subtracts the value from the point's coordinates
        /// </summary>
        public static Point3D operator -(Point3D point, double value)
        {
            double x = point._X - value;
            double y = point._Y - value;
            double z = point._Z - value;
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Subtracts the value from the point's coordinates
        /// </summary>
        public static Point3D Subtract(Point3D point, double value)
        {
            return point - value;
        }
        #endregion

        #region Multiplication
        public static Point3D operator *(Point3D point, double scale)
        {
            double x = point._X * scale;
            double y = point._Y * scale;
            double z = point._Z * scale;
            return new Point3D(x, y, z);
        }

        public static Point3D Multiply(Point3D point, double scale)
        {
            return point * scale;
        }

        public static Point3D operator *(double scale, Point3D point)
        {
            double x = point._X * scale;
            double y = point._Y * scale;
            double z = point._Z * scale;
            return new Point3D(x, y, z);
        }

        public static Point3D Multiply(double scale, Point3D point)
        {
            return point * scale;
        }
        #endregion
        #region Division
        public static Point3D operator /(Point3D point, double divisor)
        {
            // Reciprocal multiplication means a zero divisor yields infinities, and NaN on zero
            // components, instead of throwing. Results may differ from direct division in the last
            // bit.
            return point * (1.0 / divisor);
        }

        public static Point3D Divide(Point3D point, double divisor)
        {
            return point / divisor;
        }
        #endregion

        #region Distances

        /// <summary>
        /// Calculates the distance between two points
        /// </summary>
        /// 
        /// <param name="point">another point</param>
        /// 
        /// <returns>The distance between the points</returns>
        public double DistanceTo(Point3D point)
        {
            double distSquared = DistanceSquaredTo(point);
            if (distSquared == 0.0)
                return 0.0;
            return Math.Sqrt(distSquared);
        }

        /// <summary>
        /// Calculates the squared distance between two points
        /// </summary>
        /// 
        /// <param name="point">another point</param>
        /// 
        /// <returns>The squared distance between the points</returns>
        public double DistanceSquaredTo(Point3D point)
        {
            // Squared Euclidean distance with no root. (0, 0, 0) to (1, 2, 2) gives 9.
            double distance = 0.0;

            double diff = _X - point._X;
            distance += diff * diff;

            diff = _Y - point._Y;
            distance += diff * diff;

            diff = _Z - point._Z;
            distance += diff * diff;

            return distance;
        }

        /// <summary>
        /// Checks if distance between points is not larger than passed value.
        /// </summary>
        /// 
        /// <param name="point">Another point.</param>
        /// <param name="squaredDistance">Allowed squared distance.</param>
        /// 
        /// <returns>True if distance is within the specified value, false if the distance is greater than the specified value</returns>
        public bool WithinDistanceSquaredTo(Point3D point, double squaredDistance)
        {
            // Each added square is non-negative, so the running sum only grows and the method can
            // stop at the first axis that pushes it past the limit. The bound is inclusive: pass r
            // * r to test radius r, e.g. 9 for radius 3.
            double tempVal = _X - point._X;
            double distance = tempVal * tempVal;

            if (distance > squaredDistance)
                return false;

            tempVal = _Y - point._Y;
            distance += tempVal * tempVal;

            if (distance > squaredDistance)
                return false;

            tempVal = _Z - point._Z;
            distance += tempVal * tempVal;

            if (distance > squaredDistance)
                return false;

            return true;
        }
        #endregion

        #region IBinarySerializable

        /// <summary>
        /// Serialize the Point3D to the stream.
        /// </summary>
        ///
        public void WriteToStream(ObjectWriter writer)
        {
            // Null throws before anything is written, so a failed call leaves the stream
            // untouched.
            if (writer == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // The X, Y, Z order must match the reading constructor exactly; reordering either side
            // breaks streams written by the other.
            writer.Write(X);
            writer.Write(Y);
            writer.Write(Z);
        }

        /// <summary>
        /// De-serialize the Point3D from the stream.
        /// </summary>
        ///
        public Point3D(ObjectReader reader)
        {
            // Reads the three doubles in the same X, Y, Z order that WriteToStream writes them.
            if (reader == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            _X = reader.ReadDouble();
            _Y = reader.ReadDouble();
            _Z = reader.ReadDouble();
        }

        /// <summary>
        /// One fixed identifier for every Point3D. BinarySchema returns the same value so static
        /// and per-instance lookups agree.
        /// </summary>
        static public System.Guid Schema
        {
            get
            {
                return _Schema;
            }
        }
        public System.Guid BinarySchema
        {
            get
            {
                return Schema;
            }
        }
        static private readonly System.Guid _Schema =
            new System.Guid(0x91462EAC, 0x1636, 0x4917, 0xb1,
                            0x1d, 0x24, 0xb2, 0x3f, 0xb4, 0x51,
                            0xbc);

        #endregion
    }
    #endregion
}
