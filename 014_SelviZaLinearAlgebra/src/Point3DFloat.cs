using System;
using SelviZa.Exceptions;
namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Defines a 3d point of single precision floating point data type
	/// in the right handed Cartesian coordinate system.<br />
	/// Point index starts at 0, and there are three components in total.<br />
	/// </summary>
	[Serializable]
	public struct Point3DFloat : ICloneable, IComparable, IComparable<Point3DFloat>, IEquatable<Point3DFloat>
	{
		/// <summary>
		/// Mutable value type, so copies taken before a change keep their old components.
		/// </summary>
		private float _X;
		private float _Y;
		private float _Z;
		public float X
		{
			get { return _X; }
			set { this._X = value; }
		}
		public float Y
		{
			get { return _Y; }
			set { this._Y = value; }
		}
		public float Z
		{
			get { return _Z; }
			set { this._Z = value; }
		}
		/// <summary>
		/// Returns a 3d point with randomly generated values.
		/// </summary>
		/// <param name="seed">Random seed</param>
		/// <param name="magnitude">magnitude of the point</param>
		public static Point3DFloat Random(int seed, double magnitude)
		{
			// The same seed gives the same point, and each double draw is rounded to float.
			Random random = new Random(seed);
			Point3DFloat point = new Point3DFloat();
			for (int i = 0; i < 3; i++)
				point[i] = (float)MathUtilities.RandomWithinRange(random, magnitude);
			return point;
		}
		public Point3DFloat(float value)
		{
			this._X = this._Y = this._Z = value;
		}
		/// <summary>
		/// Constructor using three float values.
		/// </summary>
		/// <param name="X">X value.</param>
		/// <param name="Y">Y value.</param>
		/// <param name="Z">Z value.</param>
		public Point3DFloat(float x, float y, float z)
		{
			this._X = x;
			this._Y = y;
			this._Z = z;
		}
		/// <summary>
		/// Constructor using a <c>float</c> array containing the 3D point values.
		/// </summary>
		/// <param name="Values">A <c>float</c> array containg the 3D point values.</param>
		public Point3DFloat(float[] values)
		{
			if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			// Exactly three values are required.
			if (values.Length != 3) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
			this._X = values[0];
			this._Y = values[1];
			this._Z = values[2];
		}
		/// <summary>
		/// Explict operator to cast a 3D point to a double precision floating point Point3D.
		/// </summary>
		/// <param name="vector">Point to cast to a double precision floating point point.</param>
		public static explicit operator Point3D(Point3DFloat point)
		{
			// Widening from float to double is exact, so no precision is lost in this direction.
			Point3D p = new Point3D(point._X, point._Y, point._Z);
			return p;
		}
		/// <summary>
		/// Explict method to cast a 3D point to a double precision floating point Point3D.
		/// </summary>
		/// <param name="vector">Point to cast to a double precision floating point point.</param>
		public static Point3D ToPoint3D(Point3DFloat point)
		{
			Point3D p = new Point3D(point._X, point._Y, point._Z);
			return p;
		}
		/// <summary>
		/// Explict operator to cast a 3D point to a single precision floating point Vector3DFloat.
		/// </summary>
		/// <param name="vector">Point to cast to a single precision floating point Vector3DFloat.</param>
		public static explicit operator Vector3DFloat(Point3DFloat point)
		{
			// Same components as ToVector3DFloat, with no rounding; only the type changes.
			Vector3DFloat p = new Vector3DFloat(point.X, point.Y, point.Z);
			return p;
		}
		/// <summary>
		/// Explict method to cast a 3D point to a single precision floating point Vector3DFloat.
		/// </summary>
		/// <param name="vector">Point to cast to a single precision floating point Vector3DFloat.</param>
		public static Vector3DFloat ToVector3DFloat(Point3DFloat point)
		{
			Vector3DFloat p = new Vector3DFloat(point._X, point._Y, point._Z);
			return p;
		}
		/// <summary>
		/// Operator to check for equality between two 3d points.
		/// </summary>
		/// <param name="point1">3d point to check.</param>
		/// <param name="point2">3d point to check against.</param>
		public static bool operator ==(Point3DFloat point1, Point3DFloat point2)
		{
			// Exact float comparison. NaN is unequal to everything, and 0.0 equals -0.0.
			return (point1._X == point2._X) && (point1._Y == point2._Y) && (point1._Z == point2._Z);
		}
		/// <summary>
		/// Operator to check for inequality between two 3d points.
		/// </summary>
		/// <param name="point1">3d point to check.</param>
		/// <param name="point2">3d point to check against.</param>
		public static bool operator !=(Point3DFloat point1, Point3DFloat point2)
		{
			return !(point1 == point2);
		}
		/// <summary>
		/// Operator to check whether <c>point1</c> "less" than <c>point2</c>.
		/// </summary>
		/// <param name="point1">3d point to check.</param>
		/// <param name="point2">3d point to check against.</param>
		/// <remarks>
		/// Two 3d points are compared element wise, in which the first element
		/// of both points are compared first.<br />
		/// For example: point1 is smaller than point2 if point1[i] is smaller than point2[i],
		/// where i is the first index that both point1 and point2 differ.<br />
		/// </remarks>
		public static bool operator <(Point3DFloat point1, Point3DFloat point2)
		{
			// Lexicographic on X, then Y, then Z, the same order as CompareTo. Equal points give
			// false for both < and >.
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
		/// <summary>
		/// Operator to check whether <c>point1</c> "greater" than <c>point2</c>.
		/// </summary>
		/// <param name="point1">3d point to check.</param>
		/// <param name="point2">3d point to check against.</param>
		/// <remarks>
		/// Two 3d points are compared element wise, in which the first element
		/// of both points are compared first.<br />
		/// For example: point1 is greater than point2 if point1[i] is greater than point2[i],
		/// where i is the first index that both point1 and point2 differ.<br />
		/// </remarks>
		public static bool operator >(Point3DFloat point1, Point3DFloat point2)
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
		/// Check whether the point instance equals <c>other</c> with respect
		/// to element wise absolute tolerance.
		/// </summary>
		/// <param name="other">Other second point to compare.</param>
		/// <param name="tolerance">
		/// For each element of the point instance and <c>other</c>, if the value of
		/// the first is larger than that of the second by an amount greater than <c>tolerance</c>,
		/// then return <c>false</c>.
		/// If all element values are within the bound defined by the tolerance, then
		/// both points are considered absolutely equal.<br />
		/// </param>
		/// <seealso cref="Tolerances.EpsilonFloat" />
		/// <returns><c>true</c> if and only if point instance and <c>other</c> are equal within the tolerance.</returns>
		public bool EqualsWithinAbsoluteTolerance(Point3DFloat other, float tolerance)
		{
			for (int i = 0; i < 3; ++i)
			{
				// The arithmetic stays in float, so the difference itself is rounded to single
				// precision. A difference equal to tolerance still passes. Example: (1, 2, 3)
				// against (1.25, 2, 3) with tolerance 0.25 is true.
				float absDiff = Math.Abs(this[i] - other[i]);
				if (absDiff > tolerance)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Check whether the point instance equals <c>other</c> with respect
		/// to element wise absolute tolerance.
		/// </summary>
		/// <param name="other">Other second point to compare.</param>
		/// <returns><c>true</c> if and only if point instance and <c>other</c> are equal within the tolerance.</returns>
		/// <remarks>
		/// Uses the default value of <c>LengthTolerance</c> of the <c>Tolerances</c> class
		/// to compute the maximum absolute difference for each corresponding element
		/// between point instance and <c>other</c>.
		/// </remarks>
		public bool EqualsWithinAbsoluteTolerance(Point3DFloat other)
		{
			// The double default is rounded to float before use.
			return this.EqualsWithinAbsoluteTolerance(other, (float)Tolerances.Length);
		}
		/// <summary>
		/// Check whether the point instance equals <c>other</c> with respect
		/// to element wise relative tolerance.
		/// </summary>
		/// <param name="other">Other second point to compare.</param>
		/// <param name="epsilon">
		/// This value will be multipled by the maximum absolute value of all the
		/// elements of the point instance and <c>other</c> to determine the bound that
		/// the difference of the corresponding elements may be equal to or less than.
		/// A good approximation of the relative tolerance is <c>Epsilon</c>.
		/// </param>
		/// <returns><c>true</c> if and only if point instance and <c>other</c> are equal within the tolerance.</returns>
		public bool EqualsWithinRelativeTolerance(Point3DFloat other, float epsilon)
		{
			// The bound is the largest absolute component of either point times epsilon. Example:
			// (10, 0, 0) and (10.5, 0, 0) with epsilon 0.1 give tolerance 1.05, so the 0.5
			// difference passes.
			float maxAbsVal = 0;
			for (int i = 0; i < 3; ++i)
			{
				maxAbsVal = Math.Max(maxAbsVal, Math.Abs(this[i]));
				maxAbsVal = Math.Max(maxAbsVal, Math.Abs(other[i]));
			}
			float tolerance = maxAbsVal * epsilon;
			return this.EqualsWithinAbsoluteTolerance(other, tolerance);
		}
		/// <summary>
		/// Check whether the point instance equals <c>other</c> with respect
		/// to element wise relative tolerance.
		/// </summary>
		/// <param name="other">Other second point to compare.</param>
		/// <returns><c>true</c> if and only if point instance and <c>other</c> are equal within the tolerance.</returns>
		/// <remarks>
		/// Uses the default value of <c>EpsilonTolerance</c> of the <c>Tolerances</c> class
		/// to compute the intermediate value,
		/// which is then multiplied by the maximum absolute value of all
		/// the elements of the point instance and <c>other</c> to determine the maximum
		/// bounds of difference of the corresponding elements.
		/// </remarks>
		public bool EqualsWithinRelativeTolerance(Point3DFloat other)
		{
			// Uses Tolerances.EpsilonFloat rather than the double Epsilon that Vector3D uses.
			return this.EqualsWithinRelativeTolerance(other, Tolerances.EpsilonFloat);
		}
		/// <summary>
		/// Converts the point into a human-readable string.<br />
		/// </summary>
		public override string ToString() { return StringTable.Point3DFloatFormat(_X, _Y, _Z); }
		/// <summary>
		/// Check whether point instance equals <c>obj</c>.
		/// </summary>
		/// <param name="obj">Object to compare with point instance.</param>
		/// <returns><c>true</c> if and only if <c>obj</c> is a <c>Point3DFloat</c> and equals point instance.</returns>
		public override bool Equals(object obj)
		{
			// Returns false for null and for other types, including Point3D and Vector3DFloat.
			return (obj is Point3DFloat) && Equals((Point3DFloat)obj);
		}
		/// <returns>Hash code of the point.</returns>
		public override int GetHashCode()
		{
			// XOR of the component hashes, so permuted components collide. Points whose X and Y
			// match also collide, as (1, 1, 5) and (2, 2, 5) do.
			int hashCode = _X.GetHashCode() ^ _Y.GetHashCode() ^ _Z.GetHashCode();
			return hashCode;
		}
		#region ICloneable Members
		/// <summary>
		/// Make a copy of the point.
		/// </summary>
		public object Clone()
		{
			// Plain assignment of the struct already copies it; this returns a boxed copy for
			// ICloneable callers.
			Point3DFloat p = new Point3DFloat(this.X, this.Y, this.Z);
			return p;
		}
		#endregion
		#region IComparable Members
		/// <summary>
		/// Compares the point instance with <see cref="Point3DFloat" /> <c>obj</c>.
		/// </summary>
		/// <param name="obj">object of type <see cref="Point3DFloat" /> to compare.</param>
		/// <returns>
		/// <list type="bullet">
		///	<item>
		///		<description>-1 if point instance is "less than" <c>obj</c></description>
		///	</item>
		///	<item>
		///		<description> 0 if point instance equals <c>obj</c></description>
		///	</item>
		///	<item>
		///		<description> 1 if point instance is "greater than" <c>obj</c></description>
		///	</item>
		/// </list>
		/// </returns>
		/// <remarks>
		/// Two 3d points are compared element wise, in which the first element
		/// of both points are compared first.<br />
		/// For example: point1 is greater than point2 if point1[0] is greater than point2[0];
		///	point1 equals point2 if all point1[i] equal point2[i], i = {0, 1, 2}.<br />
		/// </remarks>
		public int CompareTo(object obj)
		{
			// Null and any other type throw rather than returning a sign.
			if (obj is Point3DFloat)
				return this.CompareTo((Point3DFloat)obj);
			throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.WrongType);
		}
		#endregion
		/// <summary>
		/// Compares point instance's elements to <c>other</c>'s.
		/// </summary>
		/// <param name="other">3d point to compare.</param>
		/// <returns>
		/// <list type="bullet">
		///	<item>
		///		<description>-1 if point instance is less than <c>other</c></description>
		///	</item>
		///	<item>
		///		<description> 0 if point instance equals <c>other</c></description>
		///	</item>
		///	<item>
		///		<description> 1 if point instance is greater than <c>other</c></description>
		///	</item>
		/// </list>
		/// </returns>
		/// <remarks>
		/// Two 3d points are compared element wise, in which the first element
		/// of both points are compared first.<br />
		/// For example: point1 is greater than point2 if point1[0] is greater than point2[0];
		///	point1 equals point2 if all point1[i] equal point2[i], i = {0, 1, 2}.<br />
		/// </remarks>
		public int CompareTo(Point3DFloat other)
		{
			// Returns only -1, 0 or 1, comparing X, then Y, then Z.
			if (_X < other._X) return -1;
			if (_X > other._X) return 1;
			if (_Y < other._Y) return -1;
			if (_Y > other._Y) return 1;
			if (_Z < other._Z) return -1;
			if (_Z > other._Z) return 1;
			return 0;
		}
		#region IEquatable<Point3DFloat> Members
		/// <summary>
		/// Check whether point instance equals <c>other</c>.
		/// </summary>
		/// <param name="other">3d point to compare.</param>
		public bool Equals(Point3DFloat other)
		{
			return this == other;
		}
		#endregion
		#region Indexer
		/// <summary>
		/// Enables access to point elements. Element index is zero-based, starting at 0.<br />
		/// </summary>
		/// <param name="index">Zero-based element index between 0 and 2.</param>
		public float this[int index]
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
		public static Point3DFloat operator -(Point3DFloat point)
		{
			// Flips the sign of each component. Negating 0 gives -0, which still compares equal to
			// 0.
			return new Point3DFloat(-point._X, -point._Y, -point._Z);
		}
		/// <summary>
		/// unary method to negation a point.
		/// </summary>
		public static Point3DFloat Negate(Point3DFloat point) { return -point; }
		#endregion
	}
}
