using System;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Defines a 2d vector; index 0 is X and index 1 is Y.
	/// </summary>
	public struct Vector2D
	{
		private double _X;
		private double _Y;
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
		/// <summary>
		/// Sets both components to one value.
		/// </summary>
		public Vector2D(double value)
		{
			this._X = this._Y = value;
		}
		/// <summary>
		/// Constructor using two double values.
		/// </summary>
		public Vector2D(double x, double y)
		{
			this._X = x;
			this._Y = y;
		}
		/// <summary>
		/// Gets or sets a component: 0 is X, any other index Y.
		/// </summary>
		public double this[int index]
		{
			get { return index == 0 ? _X : _Y; }
			set
			{
				if (index == 0)
					_X = value;
				else
					_Y = value;
			}
		}
			/// <summary>
		/// Converts the vector into a human-readable string.
		/// </summary>
		public override string ToString() { return StringTable.Vector2DFormat(_X, _Y); }
		/// <summary>
		/// Explict operator to cast a vector to a Point2D.
		/// </summary>
		public static explicit operator Point2D(Vector2D vector)
		{
			return new Point2D(vector._X, vector._Y);
		}
		/// <summary>
		/// Exact comparison with no tolerance.
		/// </summary>
		public static bool operator ==(Vector2D vector1, Vector2D vector2)
		{
			return (vector1._X == vector2._X) && (vector1._Y == vector2._Y);
		}
		public static bool operator !=(Vector2D vector1, Vector2D vector2)
		{
			return !(vector1 == vector2);
		}
		public static Vector2D operator -(Vector2D vector)
		{
			return new Vector2D(-vector._X, -vector._Y);
		}
		public static Vector2D operator +(Vector2D vector1, Vector2D vector2)
		{
			return new Vector2D(vector1._X + vector2._X, vector1._Y + vector2._Y);
		}
		public static Vector2D operator -(Vector2D vector1, Vector2D vector2)
		{
			return new Vector2D(vector1._X - vector2._X, vector1._Y - vector2._Y);
		}
		public static Vector2D operator *(Vector2D vector, double scale)
		{
			return new Vector2D(vector._X * scale, vector._Y * scale);
		}
		public static Vector2D operator *(double scale, Vector2D vector)
		{
			return vector * scale;
		}
		public static Vector2D operator /(Vector2D vector, double divisor)
		{
			return new Vector2D(vector._X / divisor, vector._Y / divisor);
		}
		/// <summary>
		/// Get the unit vector; a zero vector is returned unchanged.
		/// </summary>
		public Vector2D UnitVector()
		{
			Vector2D result = this;
			double length = this.Length;
			if (length > 0)
				result /= length;
			return result;
		}
		/// <summary>
		/// Dot product.
		/// </summary>
		public double Dot(Vector2D other)
		{
			return other._X * _X + other._Y * _Y;
		}
		/// <summary>
		/// Z component of the 3d cross product of the two vectors; positive when other lies
		/// counter-clockwise of this vector.
		/// </summary>
		public double Cross(Vector2D other)
		{
			return _X * other._Y - _Y * other._X;
		}
		/// <summary>
		/// Get length of the vector instance.
		/// </summary>
		public double Length
		{
			get { return Math.Sqrt(LengthSquared); }
		}
		/// <summary>
		/// Get squared length of the vector instance.
		/// </summary>
		public double LengthSquared
		{
			get { return _X * _X + _Y * _Y; }
		}
		/// <summary>
		/// Exact test for the zero vector.
		/// </summary>
		public bool IsZeroLength
		{
			get { return _X == 0 && _Y == 0; }
		}
	}
}
