namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Defines a 3d vector of single precision floating point data type
	/// in the right handed Cartesian coordinate system.
	/// </summary>
	public struct Vector3DFloat
	{
		private float _X;
		private float _Y;
		private float _Z;
		/// <summary>
		/// Constructor using three float values.
		/// </summary>
		public Vector3DFloat(float x, float y, float z)
		{
			this._X = x;
			this._Y = y;
			this._Z = z;
		}
		/// <summary>
		/// Explict operator to cast a Vector3DFloat to a double precision Vector3D.
		/// </summary>
		public static explicit operator Vector3D(Vector3DFloat vector)
		{
			return new Vector3D(vector._X, vector._Y, vector._Z);
		}
	}
}
