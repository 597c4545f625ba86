using System;
using SelviZa.Exceptions;
namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Defines a 3d vector in the right handed Cartesian coordinate system<br />
	/// vector index starts at 0, and there are three components in total.<br />
	/// </summary>
	public struct Vector3D : ICloneable, IComparable, IComparable<Vector3D>, IEquatable<Vector3D>
	{
		/// <summary>
		/// Storage for the three components. The struct is mutable through the properties and the
		/// indexer, so copies made earlier keep their old values after a change.
		/// </summary>
		private double _X;
		private double _Y;
		private double _Z;
		public double X
		{
			get { return _X; }
			set { this._X = value; }
		}
		public double Y
		{
			get { return _Y; }
			set { this._Y = value; }
		}
		public double Z
		{
			get { return _Z; }
			set { this._Z = value; }
		}
		/// <summary>
		/// Gets the unit X axis vector { 1, 0, 0 }.
		/// </summary>
		public static Vector3D XAxis
		{
			// Each axis property builds a new value on every call, so a caller may change what it
			// gets without affecting later calls.
			get { return new Vector3D(1, 0, 0); }
		}
		/// <summary>
		/// Gets the unit Y axis vector { 0, 1, 0 }.
		/// </summary>
		public static Vector3D YAxis
		{
			get { return new Vector3D(0, 1, 0); }
		}
		/// <summary>
		/// Gets the unit Z axis vector { 0, 0, 1 }.
		/// </summary>
		public static Vector3D ZAxis
		{
			get { return new Vector3D(0, 0, 1); }
		}
		/// <summary>
		/// Get the zero vector { 0.0, 0.0, 0.0 }.<br />
		/// </summary>
		public static Vector3D ZeroVector
		{
			get { return new Vector3D(0); }
		}
		/// <summary>
		/// Returns a 3d unit vector with randomly generated values.
		/// </summary>
		/// <param name="seed">Random seed</param>
		public static Vector3D Random(int seed)
		{
			// System.Random with a fixed seed repeats its sequence, so the same seed yields the
			// same vector.
			Random random = new Random(seed);
			Vector3D vec = new Vector3D();
			for (int i = 0; i < 3; i++)
				vec[i] = MathUtilities.RandomWithinRange(random, 1);
			// If all three draws are zero, UnitVector leaves the zero vector unchanged, so the
			// result is unit length only when some component is nonzero.
			return vec.UnitVector();
		}
		/// <summary>
		/// Sets all three components to one value; new Vector3D(0) is the zero vector.
		/// </summary>
		public Vector3D(double value)
		{
			this._X = this._Y = this._Z = value;
		}
		/// <summary>
		/// Constructor using a <c>double</c> array containing the 3D vector values.
		/// </summary>
		/// <param name="Values">A <c>double</c> array containg the 3D vector values.</param>
		public Vector3D(double[] values)
		{
			if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			// The array must hold exactly three values; both longer and shorter arrays are
			// rejected.
			if (values.Length != 3) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
			this._X = values[0];
			this._Y = values[1];
			this._Z = values[2];
		}
		/// <summary>
		/// Constructor using a <c>double</c> array containing the 3D vector values
		/// and a start index within the array.
		/// </summary>
		/// <param name="Values">A <c>double</c> array containg the 3D vector values.</param>
		/// <param name="Begin">Index within the array with which the 3D vector is defined.</param>
		public Vector3D(double[] values, int begin)
		{
			if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			// Requires at least three values from begin onward, and values after begin + 2 are
			// ignored. For a 7-element array, begin may be at most 4.
			if (values.Length - begin < 3) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
			this._X = values[begin];
			this._Y = values[begin + 1];
			this._Z = values[begin + 2];
		}
		/// <summary>
		/// Constructor using three double values.
		/// </summary>
		/// <param name="X">X value.</param>
		/// <param name="Y">Y value.</param>
		/// <param name="Z">Z value.</param>
		public Vector3D(double x, double y, double z)
		{
			this._X = x;
			this._Y = y;
			this._Z = z;
		}
		/// <summary>
		/// Explict operator to cast a vector to a Point3D.
		/// </summary>
		/// <param name="vector">Vector to case to a point.</param>
		public static explicit operator Point3D(Vector3D vector)
		{
			Point3D point = new Point3D(vector._X, vector._Y, vector._Z);
			return point;
		}
		/// <summary>
		/// Explict method to cast a vector to a Point3D.
		/// </summary>
		/// <param name="vector">Vector to case to a point.</param>
		public static Point3D ToPoint3D(Vector3D vector)
		{
			Point3D point = new Point3D(vector._X, vector._Y, vector._Z);
			return point;
		}
		/// <summary>
		/// Explict operator to cast a vector to a Vector3DFloat.
		/// </summary>
		/// <param name="vector">Vector to case to a Vector3DFloat.</param>
		public static explicit operator Vector3DFloat(Vector3D vector)
		{
			// Each component is rounded to the nearest float. Magnitudes beyond the float range
			// become infinity, and small differences between vectors can vanish.
			Vector3DFloat vec = new Vector3DFloat((float)vector._X, (float)vector._Y, (float)vector._Z);
			return vec;
		}
		/// <summary>
		/// Explict method to cast a vector to a Vector3DFloat.
		/// </summary>
		/// <param name="vector">Vector to case to a Vector3DFloat.</param>
		public static Vector3DFloat ToVector3DFloat(Vector3D vector)
		{
			Vector3DFloat vec = new Vector3DFloat((float)vector._X, (float)vector._Y, (float)vector._Z);
			return vec;
		}
		/// <summary>
		/// Operator to check for equality between two 3d vectors.
		/// </summary>
		/// <param name="vector1">3d vector to check.</param>
		/// <param name="vector2">3d vector to check against.</param>
		public static bool operator ==(Vector3D vector1, Vector3D vector2)
		{
			// Exact comparison with no tolerance. A NaN component makes a vector unequal even to
			// itself, while 0.0 and -0.0 compare equal.
			return (vector1._X == vector2._X) && (vector1._Y == vector2._Y) && (vector1._Z == vector2._Z);
		}
		/// <summary>
		/// Operator to check for inequality between two 3d vectors.
		/// </summary>
		/// <param name="vector1">3d vector to check.</param>
		/// <param name="vector2">3d vector to check against.</param>
		public static bool operator !=(Vector3D vector1, Vector3D vector2)
		{
			return !(vector1 == vector2);
		}
		/// <summary>
		/// Operator to check whether <c>vector1</c> "less" than <c>vector2</c>.
		/// </summary>
		/// <param name="vector1">3d vector to check.</param>
		/// <param name="vector2">3d vector to check against.</param>
		/// <remarks>
		/// Two 3d vectors are compared element wise, in which the first element
		/// of both vectors are compared first.<br />
		/// For example: vector1 is smaller than vector2 if vector1[i] is smaller than vector2[i],
		/// where i is the first index that both vector1 and vector2 differ.<br />
		/// </remarks>
		public static bool operator <(Vector3D vector1, Vector3D vector2)
		{
			// Lexicographic order on X, then Y, then Z, matching CompareTo. Equal vectors give
			// false for both < and >.
			if (vector1._X < vector2._X)
				return true;
			if (vector1._X > vector2._X)
				return false;
			if (vector1._Y < vector2._Y)
				return true;
			if (vector1._Y > vector2._Y)
				return false;
			if (vector1._Z < vector2._Z)
				return true;
			return false;
		}
		/// <summary>
		/// Operator to check whether <c>vector1</c> "greater" than <c>vector2</c>.
		/// </summary>
		/// <param name="vector1">3d vector to check.</param>
		/// <param name="vector2">3d vector to check against.</param>
		/// <remarks>
		/// Two 3d vectors are compared element wise, in which the first element
		/// of both vectors are compared first.<br />
		/// For example: vector1 is greater than vector2 if vector1[i] is greater than vector2[i],
		/// where i is the first index that both vector1 and vector2 differ.<br />
		/// </remarks>
		public static bool operator >(Vector3D vector1, Vector3D vector2)
		{
			// Checks the same components as operator < with the outcomes swapped, so a > b agrees
			// with b < a.
			if (vector1._X < vector2._X)
				return false;
			if (vector1._X > vector2._X)
				return true;
			if (vector1._Y < vector2._Y)
				return false;
			if (vector1._Y > vector2._Y)
				return true;
			if (vector1._Z > vector2._Z)
				return true;
			return false;
		}
		/// <summary>
		/// Check whether the vector instance equals <c>other</c> with respect
		/// to element wise absolute tolerance.
		/// </summary>
		/// <param name="other">Other second vector to compare.</param>
		/// <param name="tolerance">
		/// For each element of the vector instance and <c>other</c>, if the value of
		/// the first is larger than that of the second by an amount greater than <c>tolerance</c>,
		/// then return <c>false</c>.
		/// If all element values are within the bound defined by the tolerance, then
		/// both vectors are considered absolutely equal.<br />
		/// </param>
		/// <seealso cref="Tolerances.Epsilon" />
		/// <returns><c>true</c> if and only if vector instance and <c>other</c> are equal within the tolerance.</returns>
		public bool EqualsWithinAbsoluteTolerance(Vector3D other, double tolerance)
		{
			// A difference exactly equal to tolerance still passes. Example: (1, 2, 3) against
			// (1.05, 2, 3) is true with tolerance 0.1 and false with 0.04.
			for (int i = 0; i < 3; ++i)
			{
				double absDiff = Math.Abs(this[i] - other[i]);
				if (absDiff > tolerance)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Check whether the vector instance equals <c>other</c> with respect
		/// to element wise absolute tolerance.
		/// </summary>
		/// <param name="other">Other second vector to compare.</param>
		/// <returns><c>true</c> if and only if vector instance and <c>other</c> are equal within the tolerance.</returns>
		/// <remarks>
		/// Uses the default value of <c>LengthTolerance</c> of the <c>Tolerances</c> class
		/// to compute the maximum absolute difference for each corresponding element
		/// between vector instance and <c>other</c>.
		/// </remarks>
		public bool EqualsWithinAbsoluteTolerance(Vector3D other)
		{
			return this.EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
		}
		/// <summary>
		/// Check whether the vector instance equals <c>other</c> with respect
		/// to element wise relative tolerance.
		/// </summary>
		/// <param name="other">Other second vector to compare.</param>
		/// <param name="epsilon">
		/// This value will be multipled by the maximum absolute value of all the
		/// elements of the vector instance and <c>other</c> to determine the bound that
		/// the difference of the corresponding elements may be equal to or less than.
		/// A good approximation of the relative tolerance is <c>Epsilon</c>.
		/// </param>
		/// <returns><c>true</c> if and only if vector instance and <c>other</c> are equal within the tolerance.</returns>
		public bool EqualsWithinRelativeTolerance(Vector3D other, double epsilon)
		{
			// The bound scales with the largest absolute component of either vector, and all three
			// components share that one bound. Example: (100, 0, 0) and (100.5, 0, 0) with epsilon
			// 0.01 give tolerance 1.005, so the 0.5 difference passes.
			double maxAbsVal = 0;
			for (int i = 0; i < 3; ++i)
			{
				maxAbsVal = Math.Max(maxAbsVal, Math.Abs(this[i]));
				maxAbsVal = Math.Max(maxAbsVal, Math.Abs(other[i]));
			}
			double tolerance = maxAbsVal * epsilon;
			return this.EqualsWithinAbsoluteTolerance(other, tolerance);
		}
		/// <summary>
		/// Check whether the vector instance equals <c>other</c> with respect
		/// to element wise relative tolerance.
		/// </summary>
		/// <param name="other">Other second vector to compare.</param>
		/// <returns><c>true</c> if and only if vector instance and <c>other</c> are equal within the tolerance.</returns>
		/// <remarks>
		/// Uses the default value of <c>EpsilonTolerance</c> of the <c>Tolerances</c> class
		/// to compute the intermediate value,
		/// which is then multiplied by the maximum absolute value of all
		/// the elements of the vector instance and <c>other</c> to determine the maximum
		/// bounds of difference of the corresponding elements.
		/// </remarks>
		public bool EqualsWithinRelativeTolerance(Vector3D other)
		{
			return this.EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
		}
		/// <summary>
		/// Converts the vector into a human-readable string.<br />
		/// </summary>
		public override string ToString() { return StringTable.Vector3DFormat(_X, _Y, _Z); }
		/// <summary>
		/// Check whether vector instance equals <c>obj</c>.
		/// </summary>
		/// <param name="obj">Object to compare with vector instance.</param>
		/// <returns><c>true</c> if and only if <c>obj</c> is a <c>Vector3D</c> and equals vector instance.</returns>
		public override bool Equals(object obj)
		{
			// Null and boxed values of other types, including Point3D, return false rather than
			// throwing.
			return (obj is Vector3D) && Equals((Vector3D)obj);
		}
		/// <returns>Hash code of the vector.</returns>
		public override int GetHashCode()
		{
			// XOR of the component hashes, so permuted components collide, as (1, 2, 3) and (3, 2,
			// 1) do. Vectors whose X and Y match also collide, as (1, 1, 5) and (2, 2, 5) do.
			int hashCode = _X.GetHashCode() ^ _Y.GetHashCode() ^ _Z.GetHashCode();
			return hashCode;
		}
		#region ICloneable Members
		/// <summary>
		/// Make a copy of the vector.
		/// </summary>
		public object Clone()
		{
			// Plain assignment of the struct already copies it; this returns a boxed copy for
			// ICloneable callers.
			Vector3D vec = new Vector3D(this.X, this.Y, this.Z);
			return vec;
		}
		#endregion
		#region IComparable Members
		/// <summary>
		/// Compares the vector instance with <see cref="Vector3D" /> <c>obj</c>.
		/// </summary>
		/// <param name="obj">object of type <see cref="Vector3D" /> to compare.</param>
		/// <returns>
		/// <list type="bullet">
		///	<item>
		///		<description>-1 if vector instance is "less than" <c>obj</c></description>
		///	</item>
		///	<item>
		///		<description> 0 if vector instance equals <c>obj</c></description>
		///	</item>
		///	<item>
		///		<description> 1 if vector instance is "greater than" <c>obj</c></description>
		///	</item>
		/// </list>
		/// </returns>
		/// <remarks>
		/// Two 3d vectors are compared element wise, in which the first element
		/// of both vectors are compared first.<br />
		/// For example: vector1 is greater than vector2 if vector1[0] is greater than vector2[0];
		///	vector1 equals vector2 if all vector1[i] equal vector2[i], i = {0, 1, 2}.<br />
		/// </remarks>
		public int CompareTo(object obj)
		{
			// Null and any value that is not a Vector3D throw instead of returning a sign.
			if (obj is Vector3D)
				return this.CompareTo((Vector3D)obj);
			throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
		}
		#endregion
		/// <summary>
		/// Compares vector instance's elements to <c>other</c>'s.
		/// </summary>
		/// <param name="other">3d vector to compare.</param>
		/// <returns>
		/// <list type="bullet">
		///	<item>
		///		<description>-1 if vector instance is less than <c>other</c></description>
		///	</item>
		///	<item>
		///		<description> 0 if vector instance equals <c>other</c></description>
		///	</item>
		///	<item>
		///		<description> 1 if vector instance is greater than <c>other</c></description>
		///	</item>
		/// </list>
		/// </returns>
		/// <remarks>
		/// Two 3d vectors are compared element wise, in which the first element
		/// of both vectors are compared first.<br />
		/// For example: vector1 is greater than vector2 if vector1[0] is greater than vector2[0];
		///	vector1 equals vector2 if all vector1[i] equal vector2[i], i = {0, 1, 2}.<br />
		/// </remarks>
		public int CompareTo(Vector3D other)
		{
			// Same lexicographic order as < and >, and it only returns -1, 0 or 1. Vectors that
			// are == return 0.
			if (_X < other._X) return -1;
			if (_X > other._X) return 1;
			if (_Y < other._Y) return -1;
			if (_Y > other._Y) return 1;
			if (_Z < other._Z) return -1;
			if (_Z > other._Z) return 1;
			return 0;
		}
		#region IEquatable<Vector3D> Members
		/// <summary>
		/// Check whether vector instance equals <c>other</c>.
		/// </summary>
		/// <param name="other">3d vector to compare.</param>
		public bool Equals(Vector3D other)
		{
			return this == other;
		}
		#endregion
		#region Indexer
		/// <summary>
		/// Enables access to vector elements. Element index is zero-based, starting at 0.<br />
		/// </summary>
		/// <param name="index">Zero-based element index between 0 and 2.</param>
		public double this[int index]
		{
			get
			{
				switch (index)
				{
					case 0:
						return _X;
					case 1:
						return _Y;
					default:
						return _Z;
				}
			}
			set
			{
				if (index == 0)
					_X = value;
				else if (index == 1)
					_Y = value;
				else
					_Z = value;
			}
		}
		#endregion
		#region Operators
		/// <summary>
		/// Unary negation operator.
		/// </summary>
		public static Vector3D operator -(Vector3D vector)
		{
			return new Vector3D(-vector._X, -vector._Y, -vector._Z);
		}
		/// <summary>
		/// unary method to negation a vector.
		/// </summary>
		public static Vector3D Negate(Vector3D vector) { return -vector; }
		/// <summary>
		/// Addition operator for two 3d vectors.
		/// </summary>
		public static Vector3D operator +(Vector3D vector1, Vector3D vector2)
		{
			return new Vector3D(vector1._X + vector2._X,
				vector1._Y + vector2._Y,
				vector1._Z + vector2._Z);
		}
		/// <summary>
		/// Add two 3d vectors.
		/// </summary>
		public static Vector3D Add(Vector3D vector1, Vector3D vector2) { return vector1 + vector2; }
		/// <summary>
		/// Addition operator for a 3d vector plus a scalar.
		/// </summary>
		public static Vector3D operator +(Vector3D vector, double value)
		{
			// Adds the scalar to every component, which is not a change of length. Example: (1, 2,
			// 3) + 1 gives (2, 3, 4).
			return new Vector3D(vector._X + value, vector._Y + value, vector._Z + value);
		}
		/// <summary>
		/// Add a 3d vector and a scalar.
		/// </summary>
		public static Vector3D Add(Vector3D vector, double value) { return vector + value; }
		/// <summary>
		/// Subtraction operator for two 3d vectors.
		/// </summary>
		public static Vector3D operator -(Vector3D vector1, Vector3D vector2)
		{
			return new Vector3D(vector1._X - vector2._X,
				vector1._Y - vector2._Y,
				vector1._Z - vector2._Z);
		}
		/// <summary>
		/// Subtract two 3d vectors.
		/// </summary>
		public static Vector3D Subtract(Vector3D vector1, Vector3D vector2) { return vector1 - vector2; }
		/// <summary>
		/// Subtraction operator for a 3d vector minus a scalar.
		/// </summary>
		public static Vector3D operator -(Vector3D vector, double value)
		{
			return new Vector3D(vector._X - value, vector._Y - value, vector._Z - value);
		}
		/// <summary>
		/// Subtract a 3d vector and a scalar.
		/// </summary>
		public static Vector3D Subtract(Vector3D vector, double value) { return vector - value; }
		/// <summary>
		/// Multiplication operator for a 3d vector and a value.
		/// </summary>
		public static Vector3D operator *(Vector3D vector, double scale)
		{
			return new Vector3D(vector._X * scale, vector._Y * scale, vector._Z * scale);
		}
		/// <summary>
		/// Multiply a 3d vector times a value.
		/// </summary>
		public static Vector3D Multiply(Vector3D vector, double scale) { return vector * scale; }
		/// <summary>
		/// Multiplication operator for a value and a 3d vector.
		/// </summary>
		public static Vector3D operator *(double scale, Vector3D vector)
		{
			return new Vector3D(vector._X * scale, vector._Y * scale, vector._Z * scale);
		}
		/// <summary>
		/// Multiply a value times a 3d vector.
		/// </summary>
		public static Vector3D Multiply(double scale, Vector3D vector) { return vector * scale; }
		/// <summary>
		/// Division operator for a 3d vector divided by a value.
		/// </summary>
		public static Vector3D operator /(Vector3D vector, double divisor)
		{
			// Multiplies by the reciprocal, so results can differ in the last bit from dividing
			// each component. A zero divisor gives infinity, and NaN for zero components: (2, 0,
			// 0) / 0 yields (+infinity, NaN, NaN).
			return vector * (1 / divisor);
		}
		/// <summary>
		/// Divide a 3d vector by a value.
		/// </summary>
		public static Vector3D Divide(Vector3D vector, double divisor) { return vector / divisor; }
		#endregion
		/// <summary>
		/// Get the unit vector of the vector instance.
		/// </summary>
		public Vector3D UnitVector()
		{
			// A zero vector, or one whose length is NaN, is returned unchanged, so callers cannot
			// assume a unit result.
			Vector3D result = this;
			double length = this.Length;
			if (length > 0)
				result /= length;
			return result;
		}
		/// <summary>
		/// Dot product.
		/// </summary>
		/// <param name="other">3d vector.</param>
		public double Dot(Vector3D other)
		{
			return other._X * _X + other._Y * _Y + other._Z * _Z;
		}
		/// <summary>
		/// Cross product.
		/// </summary>
		/// <param name="other">3d vector.</param>
		public Vector3D Cross(Vector3D other)
		{
			// Right-handed: XAxis.Cross(YAxis) is ZAxis. Swapping the operands flips the sign.
			return new Vector3D(_Y * other._Z - _Z * other._Y,
				_Z * other._X - _X * other._Z,
				_X * other._Y - _Y * other._X);
		}
		/// <summary>
		/// Outer product.
		/// </summary>
		/// <param name="other">3d vector.</param>
		public Matrix3x3 OuterProduct(Vector3D other)
		{
			// Rows follow the instance and columns follow other. Example: (1, 2, 3) with (4, 5, 6)
			// has (8, 10, 12) as its second row.
			Matrix3x3 matrix = new Matrix3x3();
			for (int i = 0; i < 3; ++i)
				for (int j = 0; j < 3; ++j)
					matrix[i, j] = this[i] * other[j];
			return matrix;
		}
		/// <summary>
		/// Get the largest component value.
		/// </summary>
		public double LargestComponent
		{
			// Signed maximum, not magnitude: (-5, 1, 2) gives 2.
			get { return Math.Max(Math.Max(this.X, this.Y), this.Z); }
		}
		/// <summary>
		/// Get the largest absolute component value.
		/// </summary>
		public double LargestAbsoluteComponent
		{
			get { return Math.Max(Math.Max(Math.Abs(this.X), Math.Abs(this.Y)), Math.Abs(this.Z)); }
		}
		/// <summary>
		/// Get the index of the value with the largest absolute value.
		/// </summary>
		public int LargestMagnitudeIndex
		{
			get
			{
				// Ties go to the lower index: (-3, 3, 1) gives 0, and (0, 2, -2) gives 1.
				double x = Math.Abs(this.X), y = Math.Abs(this.Y), z = Math.Abs(this.Z);
				if (x >= y && x >= z)
					return 0;
				return y >= z ? 1 : 2;
			}
		}
		/// <summary>
		/// Get the index of the value with the smallest absolute value.
		/// </summary>
		public int SmallestMagnitudeIndex
		{
			get
			{
				// Ties go to the lower index: (0, 0, 5) gives 0.
				double x = Math.Abs(this.X), y = Math.Abs(this.Y), z = Math.Abs(this.Z);
				if (x <= y && x <= z)
					return 0;
				return y <= z ? 1 : 2;
			}
		}
		/// <summary>
		/// Get the smallest component value.
		/// </summary>
		public double SmallestComponent
		{
			get { return Math.Min(Math.Min(this.X, this.Y), this.Z); }
		}
		/// <summary>
		/// Get length of the vector instance.
		/// </summary>
		public double Length
		{
			get
			{
				// Squaring overflows to infinity once a component passes about 1.3e154, so Length
				// is infinite even when the true length fits in a double.
				double lengthSquared = this.LengthSquared;
				return (lengthSquared == 0) ? 0 : Math.Sqrt(lengthSquared);
			}
		}
		/// <summary>
		/// Get squared length of the vector instance.
		/// </summary>
		public double LengthSquared
		{
			get { return _X * _X + _Y * _Y + _Z * _Z; }
		}
		/// <summary>
		/// Check whether the vector instance is zero length.
		/// </summary>
		public bool IsZeroLength
		{
			// Exact test, and -0.0 counts as zero. IsZeroLengthWithinTolerance allows for rounding
			// noise.
			get { return this.X == 0 && this.Y == 0 && this.Z == 0; }
		}
		/// <summary>
		/// Check whether the vector instance is zero length within default length
		/// tolerance.
		/// </summary>
		public bool IsZeroLengthWithinTolerance
		{
			// Compares squared length so no square root is taken, which means the tolerance it is
			// compared with must also be a squared length.
			get { return this.LengthSquared <= Tolerances.LengthSquared; }
		}
		/// <summary>
		/// Get angle between vector instance and a vector.
		/// </summary>
		/// <param name="vector">3d vector to compare with.</param>
		public double AngleWith(Vector3D vector)
		{
			// If either vector has near-zero length, the result is 0 rather than the NaN that
			// dividing by zero would produce.
			double length1 = this.Length;
			if (MathUtilities.EqualsWithinAbsoluteTolerance(length1, 0))
				return 0;
			double length2 = vector.Length;
			if (MathUtilities.EqualsWithinAbsoluteTolerance(length2, 0))
				return 0;
			double cosAngle = this.Dot(vector) / length1 / length2;
			// Rounding can push the quotient slightly past ±1, where Math.Acos returns NaN.
			// Clamping keeps the result in [0, π]. Example: (1, 0, 0) and (0, 2, 0) give π/2.
			cosAngle = Math.Max(-1.0, Math.Min(1.0, cosAngle));
			return Math.Acos(cosAngle);
		}
		/// <summary>
		/// Check whether vector instance is parallel with another 3d vector within angle tolerance.
		/// </summary>
		/// <param name="vector">3d vector to check against.</param>
		/// <param name="angleTolerance">Tolerance in radian, with which to check whether
		/// the angle between vector instance and <c>vector</c> are all less than.</param>
		/// <returns><c>true</c> if vector instance is parallel with <c>vector</c>.
		/// <c>false</c> otherwise.</returns>
		public bool IsParallel(Vector3D vector, double angleTolerance)
		{
			// The dot product is used directly as the cosine, so both vectors must be unit length.
			// The absolute value makes opposite directions count as parallel. Example:
			// angleTolerance 0.01 rad gives a threshold of about 0.99995.
			double cosAngle = Math.Abs(this.Dot(vector));
			double cosTolerance = Math.Cos(angleTolerance);
			return cosAngle >= cosTolerance;
		}
		/// <summary>
		/// Check whether vector instance is parallel with another 3d vector within default angle
		/// tolerance.
		/// </summary>
		/// <param name="vector">3d vector to check against.</param>
		/// <returns><c>true</c> if vector instance is parallel with <c>vector</c>.
		/// <c>false</c> otherwise.</returns>
		public bool IsParallel(Vector3D vector)
		{
			// Compares against Tolerances.CosAngle directly. The same unit-length and
			// opposite-direction rules apply as in the overload above.
			double cosAngle = Math.Abs(this.Dot(vector));
			return cosAngle >= Tolerances.CosAngle;
		}
		/// <summary>
		/// Check whether vector instance is orthogonal with another 3d vector within angle
		/// tolerance.
		/// </summary>
		/// <param name="vector">3d vector to check against.</param>
		/// <param name="angleTolerance">Tolerance in radian, with which to check whether
		/// the angle between vector instance and <c>vector</c> are all less than.</param>
		/// <returns><c>true</c> if vector instance is orthogonal with <c>vector</c>.
		/// <c>false</c> otherwise.</returns>
		public bool IsOrthogonal(Vector3D vector, double angleTolerance)
		{
			double cosAngle = Math.Abs(this.Dot(vector));
			// The bound cos(π/2 − tolerance) equals sin(tolerance), about 0.0099998 for 0.01 rad.
			// Inputs must be unit length, and a zero vector counts as orthogonal to everything.
			double cosTolerance = Math.Cos(Math.PI / 2 - angleTolerance);
			return cosAngle <= cosTolerance;
		}
		/// <summary>
		/// Check whether vector instance is orthogonal with another 3d vector within default angle
		/// tolerance.
		/// </summary>
		/// <param name="vector">3d vector to check against.</param>
		/// <returns><c>true</c> if vector instance is orthogonal with <c>vector</c>.
		/// <c>false</c> otherwise.</returns>
		public bool IsOrthogonal(Vector3D vector)
		{
			return this.IsOrthogonal(vector, Tolerances.Angle);
		}
		/// <summary>
		/// Get a perpendicular vector in the same plane.
		/// </summary>
		/// <remarks>
		/// As long as the length of vector instance is not zero, the vector returned
		/// will certainly be different than vector instance.
		/// </remarks>
		public Vector3D PerpendicularVector()
		{
			int a, b, c;
			// a is the index of the smallest magnitude and c the index of the largest.
			this.SortIndexesByAbsValue(out a, out b, out c);
			Vector3D result = new Vector3D(0);
			// Swapping the smallest and largest components with one sign change makes the dot
			// product zero: this[a]·(−this[c]) + this[c]·this[a] = 0. Using the largest component
			// keeps the result nonzero unless the vector is zero. Example: (0, 0, 5) gives (−1, 0,
			// 0).
			result[c] = this[a];
			result[a] = -this[c];
			// Only a zero vector reaches this. It then yields the unit axis at index a, which is
			// XAxis for the zero vector.
			if (result.IsZeroLength)
				result[a] = 1.0;
			return result.UnitVector();
		}
		/// <summary>
		/// Get a perpendicular vector in the same plane which is aligned with the X axis
		/// if the original 3d vector is unit and not parallel to the X axis.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If the original 3d vector is unit, it will be rotated around Z axis, then around Y axis,
		/// and finally around X axis.<br />
		/// Each one of these rotations will result in a unit 3d vector.
		/// Among all these rotated unit vectors, the one with maximum positive X component is
		/// returned.
		/// </para>
		/// <para>
		/// If the original 3d vector is not unit, the function will work just as well as if
		/// it were unit, with a less accurate outcome.
		/// </para>
		/// </remarks>
		public Vector3D PerpendicularVectorAligned()
		{
			// XAxis stays the answer when every cross product is zero, as happens for the zero
			// vector.
			Vector3D result = Vector3D.XAxis;
			double maxVal = -1.0;
			for (int i = 0; i < 3; ++i)
			{
				Vector3D unit = Vector3D.ZeroVector;
				// Tries the Z axis first, then Y, then X. Because the test below is a strict >, a
				// tie keeps the earlier axis.
				unit[2 - i] = 1.0;
				Vector3D cross = this.Cross(unit).UnitVector();
				double val = Math.Abs(cross.X);
				if (!cross.IsZeroLength && val > maxVal)
				{
					maxVal = val;
					result = cross;
				}
			}
			// Makes the X component positive, or the dominant one when X is zero. Example: (0, 0,
			// 1) crossed with Y gives (−1, 0, 0), which has the largest X magnitude and is
			// returned flipped as (1, 0, 0).
			if (result.X < 0 || (result.X == 0 && result[result.LargestMagnitudeIndex] < 0))
				result = -result;
			return result;
		}
		/// <summary>
		/// Sort the vector components by their absolute values and
		/// return the indexes in the XYZ array.
		/// </summary>
		/// <param name="i">Smallest absolute value index.</param>
		/// <param name="j">Middle absolute value index.</param>
		/// <param name="k">Largest absolute value index.</param>
		private void SortIndexesByAbsValue(out int i, out int j, out int k)
		{
			// Ties keep the lower index first, so (1, 1, 1) yields i = 0, j = 1, k = 2.
			double x = Math.Abs(this._X), y = Math.Abs(this._Y), z = Math.Abs(this._Z);
			if (x <= y)
			{
				if (x <= z)
				{
					i = 0;
					j = (y <= z) ? 1 : 2;
				}
				else
				{
					i = 2;
					j = 0;
				}
			}
			else
			{
				if (y <= z)
				{
					i = 1;
					j = (x <= z) ? 0 : 2;
				}
				else
				{
					i = 2;
					j = 1;
				}
			}
			// i and j are always distinct indexes from {0, 1, 2}, whose sum is 3, so this gives
			// the remaining index.
			k = 3 - i - j;
		}
	}
}
