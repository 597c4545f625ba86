using System;
using System.Diagnostics;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

namespace SelviZa.LinearAlgebra
{
    #region Point2D structure declaration

	/// <summary>
	/// Point2D.
	/// </summary>
	///
    [DebuggerDisplay("({_X}, {_Y})")]
	public struct Point2D : ICloneable, IComparable, IComparable<Point2D>, IEquatable<Point2D>
	{
        /** Data ***/
		private double _X, _Y;

        /*** Properties ***/
        #region Properties

		/// <summary>
		/// X value.
		/// </summary>
		public double X
		{
			get { return _X;}
			set { _X = value; }
		}

		/// <summary>
		/// Y value.
		/// </summary>
        public double Y
		{
			get { return _Y;}
			set { _Y = value; }
		}
        #endregion

        /*** Methods ***/    
		/// <summary>
		/// Generates a random point struct.
		/// </summary>
		///
		/// <param name="seed">Predefined seed value for random number generator.</param>
		/// <param name="magnitude">Gets set for each axis, to define maximum absolute value of its random values.</param>
		/// <returns>The generated vector struct with random values.</returns>
		public static Point2D Random(int seed, double magnitude)
		{
			// A fresh generator is built from the seed on every call, so the same seed and
			// magnitude always give the same point. Indices 0 and 1 fill X and Y.
			System.Random randomNumber = new System.Random(seed);
			Point2D v = new Point2D();
			for (int i = 0; i < 2; i++)
				v[i] = MathUtilities.RandomWithinRange(randomNumber, magnitude);
			return v;
		}

        /*** Constructors ***/
        #region Constructors

		/// <summary>
		/// Constructs a coordinate with all 2 values set to initial.
		/// </summary>
		///
		/// <param name="value">Initial value all 2 values in struct are set to.</param>
		public Point2D(double value)
        {
            _X = _Y = value;
        }

		/// <summary>
		/// Constructs a coordinate with the given values.
		/// </summary>
		/// 
		/// <param name="x">Initial value for x.</param>
		/// <param name="y">Initial value for y.</param>
		public Point2D(double x, double y)
        {
            _X = x;
            _Y = y;
        }

		/// <summary>
		/// Constructs a coordinate from an array of doubles
		/// </summary>
		///
		/// 
		public Point2D(double[] values)
		{
			// Null throws, and the array must hold exactly two values. Longer arrays are rejected,
			// not truncated.
			if (values == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (values.Length != 2)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
			_X = values[0];
            _Y = values[1];
		}
        #endregion
        
        /*** Public Methods ***/
        #region Explicit casting to Vector2D

		/// <summary>
		/// Explicit cast from a Point2D to a Vector2D
		/// </summary>
		public static explicit operator Vector2D(Point2D point)
		{
            Vector2D _vector = new Vector2D(point._X, point._Y);
			return _vector;
		}

		/// <summary>
		/// Explicit method for cast from a Point2D to a Vector2D
		/// </summary>
		public static Vector2D ToVector2D(Point2D point)
		{
            Vector2D _vector = new Vector2D(point._X, point._Y);
			return _vector;
        }
        #endregion

        #region Comparisons
		// Comparisons
		public static bool operator == (Point2D point1, Point2D point2)
		{
			// Exact comparison with no tolerance. A NaN component makes a point unequal even to
			// itself, while 0.0 and -0.0 compare equal.
			if (point1._X != point2._X)
				return false;
			if (point1._Y != point2._Y)
				return false;
			return true;
		}

		public static bool operator != (Point2D point1, Point2D point2)
		{
			return !(point1 == point2);
		}

		/// <summary>
		/// Lexicographic order: X decides and Y only breaks ties. Equal points are neither less nor
		/// greater.
		/// </summary>
		public static bool operator < (Point2D point1, Point2D point2)
		{
			if (point1._X < point2._X)
				return true;
			if (point1._X > point2._X)
				return false;
			if (point1._Y < point2._Y)
				return true;
			return false;
		}

		public static bool operator > (Point2D point1, Point2D point2)
		{
			if (point1._X < point2._X)
				return false;
			if (point1._X > point2._X)
				return true;
			if (point1._Y > point2._Y)
				return true;
			return false;
		}

		/// <summary>
		/// Each axis is checked on its own, so this is a box test rather than a distance test. A
		/// difference exactly equal to tolerance still counts as equal, and a negative tolerance
		/// rejects every pair of finite points.
		/// </summary>
		public bool EqualsWithinAbsoluteTolerance(Point2D other, double tolerance)
		{
			for (int i = 0; i < 2; i++)
			{
				double delta = Math.Abs(this[i] - other[i]);
                if (delta > tolerance)
                    return false;
            }
            return true;
		}

		public bool EqualsWithinAbsoluteTolerance(Point2D other)
		{
			return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
		}

		/// <summary>
		/// The tolerance scales with the largest absolute component of either point. For example,
		/// (100, 1) against (100.5, 1) with epsilon 0.01 gives tolerance 1.005, so they match. Two
		/// points at the origin get tolerance 0 and must match exactly.
		/// </summary>
		public bool EqualsWithinRelativeTolerance(Point2D other, double epsilon)
		{
			double magnitude = 0.0;
			for (int i = 0; i < 2; i++)
			{
				magnitude = Math.Max(magnitude, Math.Abs(this[i]));
				magnitude = Math.Max(magnitude, Math.Abs(other[i]));
			}
			double tolerance = magnitude * epsilon;
			return EqualsWithinAbsoluteTolerance(other, tolerance);
		}

		public bool EqualsWithinRelativeTolerance(Point2D other)
		{
			return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
		}
        #endregion

        #region Debug support and Comparison with Object and Point2D

		/// <summary>
		/// Conversion of the Point2D value to a string.
		/// </summary>
        public override string ToString()
        {
			return StringTable.Point2DFormat(_X, _Y);
        }

		// Comparison with Object
		public override bool Equals(Object obj)
		{
			// Only a boxed Point2D can match; null and other types return false.
			return (obj is Point2D) && this == (Point2D)obj;
		}

        /// <summary>
        /// Hash code
        /// </summary>
		public override int GetHashCode()
		{
			// XOR makes the code symmetric in X and Y. (1, 2) and (2, 1) share a hash, and any
			// point with identical X and Y hashes to 0.
			int code = _X.GetHashCode();
			code ^= _Y.GetHashCode();
		    return code;
		}

        /// <summary>
        /// ICloneable interface.
        /// </summary>
	    public object Clone()
	    {
	        Point2D result = new Point2D(X, Y);
	        return result;
	    }

        /// <summary>
        /// IComparable interface.
        /// </summary>
        /// <exception cref="IllegalArgumentException">Throws an exception if the object is not a Point2D</exception>
        public int CompareTo(Object obj)
        {
            // Null and any non-Point2D argument throw.
            if (obj is Point2D)
                return CompareTo((Point2D)obj);
            throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
        }

        /// <summary>
        /// IComparable&lt;Point2D>.
        /// </summary>
        public int CompareTo(Point2D other)
        {
            // Same lexicographic order as the < and > operators, so sorting and the operators
            // agree.
            if (_X < other._X)
                return -1;
            if (_X > other._X)
                return 1;
            if (_Y < other._Y)
                return -1;
            if (_Y > other._Y)
                return 1;

            return 0;
        }

        /// <summary>
        /// IEquatable&lt;Point2D>
        /// </summary>
        public bool Equals(Point2D other)
        {
            return (this == other);
        }
        #endregion

        #region Indexed Access

		/// <summary>
		/// Indexed access to Point2D values
		/// </summary>
        public double this[int index]
        {
            // Only index 0 selects X. Every other index, including negative or out-of-range ones,
            // reads Y and the setter writes Y, with no exception.
            get
            {
                // Make sure no temporary value is used
				switch (index)
				{
					case 0 : return _X;
					default: return _Y;
				}
            }

			set
			{
                // Make sure argument is computed before any assignments are being made.
                // Otherwise in cases like v1[i] = v1[j], v1 will be changed BEFORE op[i] is computed.
				if (index == 0)
                    _X = value;
				else
					_Y = value;
            }
        }
        #endregion

        #region Sign change (Unary negation operator)

		/// <summary>
		/// Returns a Point2D whose Values are the negatives of the given Point2D's Values.
		/// </summary>
		public static Point2D operator-(Point2D point)
		{
			return new Point2D(-point._X,-point._Y);
        }

		/// <summary>
		/// Method for negating a Point2D.
		/// </summary>
		public static Point2D Negate(Point2D point)
		{
			return -point;
		}
        #endregion

        #region Addition
		/// <summary>
		/// Adds two Point2D's by adding their components together.
		/// </summary>
		public static Point2D operator+(Point2D point1, Point2D point2)
		{
            double x = point1._X + point2._X;
            double y = point1._Y + point2._Y;
            return new Point2D(x, y);
		}

        /// <summary>
        /// Method for adding to Point2D's by adding their components together.
        /// </summary>
        public static Point2D Add(Point2D point1, Point2D point2)
        {
            return point1 + point2;
        }

		/// <summary>
		/// Adds a Vector2D to a Point2D resulting in a new Point2D
		/// </summary>
		public static Point2D operator+(Point2D point, Vector2D vector)
		{
            double x = point._X + vector.X;
            double y = point._Y + vector.Y;
            return new Point2D(x, y);
		}

        /// <summary>
        /// Method for adding a Vector2D to a Point2D resulting in a new Point2D
        /// </summary>
        public static Point2D Add(Point2D point, Vector2D vector)
        {
            return point + vector;
        }

		/// <summary>
		/// The same scalar is added to both coordinates, shifting the point along the diagonal.
		/// </summary>
		public static Point2D operator+(Point2D point, double value)
		{
            double x = point._X + value;
            double y = point._Y + value;
            return new Point2D(x, y);
		}

		public static Point2D Add(Point2D point, double value)
		{
			return point + value;
		}
        #endregion

        #region Point subtraction

        /// <summary>
        /// Subtracts two Point2D's by subtracting their vector (._X,._Y) components from each other
        /// resulting in a Vector2D.
        /// </summary>
        public static Vector2D operator-(Point2D point1, Point2D point2)
        {
            double x = point1._X - point2._X;
            double y = point1._Y - point2._Y;
            return new Vector2D(x, y);
        }

		/// <summary>
		/// Method for subtracting to Point2D's
		/// </summary>
		public static Vector2D Subtract(Point2D point1, Point2D point2)
		{
			return point1 - point2;
		}
        #endregion

        #region Vector subtraction
		/// <summary>
		/// Subtracts a Vector2D from a Point2D resulting in a new Point2D
		/// </summary>
		public static Point2D operator-(Point2D point, Vector2D vector)
		{
            double x = point._X - vector.X;
            double y = point._Y - vector.Y;
            return new Point2D(x, y);
		}


        /// <summary>
        /// Method to subtracts a Vector2D from a Point2D resulting in a new Point2D
        /// </summary>
        public static Point2D Subtract(Point2D point, Vector2D vector)
        {
            return point - vector;
        }
        #endregion
        #region Subtract value
		public static Point2D operator-(Point2D point, double value)
		{
            double x = point._X - value;
            double y = point._Y - value;
            return new Point2D(x, y);
        }

		public static Point2D Subtract(Point2D point, double value)
		{
			return point - value;
		}
        #endregion

        #region Multiplication
		public static Point2D operator*(Point2D point, double scale)
		{
            double x = point._X * scale;
            double y = point._Y * scale;
            return new Point2D(x, y);
        }

        public static Point2D Multiply(Point2D point, double scale)
        {
            return point * scale;
        }

        /// <summary>
        /// Gives the same result as point * scale, so scalar multiplication commutes.
        /// </summary>
        public static Point2D operator*(double scale, Point2D point)
        {
            double x = point._X * scale;
            double y = point._Y * scale;
            return new Point2D(x, y);
        }

        public static Point2D Multiply(double scale, Point2D point)
        {
            return point * scale;
        }
        #endregion
        #region Division
        public static Point2D operator/(Point2D point, double divisor)
        {
            // Multiplies by the reciprocal, so a zero divisor gives infinities or NaN rather than
            // an exception: (1, 0) / 0 yields (∞, NaN). Results can differ from direct division in
            // the last bit.
            return point * (1.0 / divisor);
        }

        public static Point2D Divide(Point2D point, double divisor)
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
        public double DistanceTo(Point2D point)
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
        public double DistanceSquaredTo(Point2D point)
        {
            // No square root, so this is the cheaper form for comparing against squared
            // thresholds. (0, 0) to (3, 4) gives 25.
            double distance = 0.0;

            double diff = _X - point._X;
            distance += diff * diff;

            diff = _Y - point._Y;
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
        public bool WithinDistanceSquaredTo(Point2D point, double squaredDistance)
        {
            // Squares are never negative, so once the X term alone exceeds the limit the full sum
            // must too, which allows the early return. The limit is inclusive: (0, 0) and (3, 4)
            // pass for 25 and fail for 24.99.
            double distance = 0.0;

            double diff = _X - point._X;
            distance = diff * diff;
            if (distance > squaredDistance)
                return false;

            diff = _Y - point._Y;
            distance += diff * diff;

            if (distance > squaredDistance)
                return false;

            return true;
        }
        #endregion
    }
    #endregion
}
