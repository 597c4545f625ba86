namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Abstract definition of a transformation between two Cartesian coordinate systems.
	/// </summary>
	public interface ITransform
	{
		/// <summary>
		/// Apply the inverse transform to from new coordinate system back to original coordinate system.
		/// </summary>
		/// <param name="point">Point in new coordinate system.</param>
		/// <returns>Point in original coordinate system.</returns>
		Point3D ApplyInverseTo(Point3D point);
		/// <summary>
		/// Apply the transform to a point.
		/// </summary>
		/// <param name="point">Point in original coordinate system.</param>
		/// <returns>Point in new coordinate system.</returns>
		Point3D ApplyTo(Point3D point);
		/// <summary>
		/// Apply the transform to a vector.
		/// </summary>
		/// <param name="vector">Vector in original coordinate system.</param>
		/// <returns>Vector in new coordinate system.</returns>
		Vector3D ApplyTo(Vector3D vector);
		/// <summary>
		/// Apply the transform to a scalar.
		/// </summary>
		/// <param name="scalar">Scalar in original coordinate system.</param>
		/// <returns>Scalar in new coordinate system.</returns>
		double ApplyTo(double scalar);
		/// <summary>
		/// These methods take raw byte buffers with separate source and destination offsets. The
		/// interface states neither the unit of the offsets and count nor the byte layout, so
		/// callers must match the implementation they use.
		/// </summary>
		void ScaleDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		void ScaleFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		void TransformDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		void TransformFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		void RotateDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		void RotateFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		void RotateAndScaleDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		void RotateAndScaleFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount);
		/// <summary>
		/// Apply only the rotation part of the transform to a vector.
		/// </summary>
		/// <param name="vector">Vector in original coordinate system.</param>
		/// <returns>Vector in new coordinate system.</returns>
		Vector3D Rotate(Vector3D vector);
		/// <summary>
		/// Apply only the rotation part of the transform to a Vector3DFloat.
		/// </summary>
		/// <param name="vector">Vector3DFloat in original coordinate system.</param>
		/// <returns>Vector3DFloat in new coordinate system.</returns>
		Vector3DFloat Rotate(Vector3DFloat vector);
		/// <summary>
		/// Access to the scalar part of the transform, defined by a single number.
		/// </summary>
		double Scale
		{
			get;
		}
		/// <summary>
		/// Access to the rotation part of the transform, defined by a unit quaternion.
		/// </summary>
		Quaternion Quaternion
		{
			// Quaternion and Rotation both describe the rotation part, in two forms, and an
			// implementation has to keep them consistent.
			get;
		}
		/// <summary>
		/// Access to the matrix form of the complete transformation, defined by a 3x4 matrix.
		/// </summary>
		Matrix3x4 Matrix
		{
			get;
		}
		/// <summary>
		/// Access to the matrix form of the rotation part of the transform, defined by a 3x3 matrix.
		/// </summary>
		Matrix3x3 Rotation
		{
			get;
		}
		/// <summary>
		/// Access to the translation part of the transform, defined by a 3D vector.
		/// </summary>
		Vector3D Translation
		{
			// TransformBuilder's translation is the one added after the rotation, and GetTransform
			// passes that value in.
			get;
		}
		/// <summary>
		/// Check whether it is an identity transform.
		/// </summary>
		bool IsIdentity
		{
			get;
		}
	}
}
