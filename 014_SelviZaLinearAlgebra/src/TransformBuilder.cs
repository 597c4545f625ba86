using SelviZa.Exceptions;
namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Builds transformation by stepwise application of translations and rotations.
	/// </summary>
	public class TransformBuilder
	{
		/// <summary>
		/// Starts as the identity: no rotation, zero translation and scale 1.
		/// </summary>
		private Quaternion _Quaternion = new Quaternion(Matrix3x3.IdentityMatrix);
		private Vector3D _Translation = new Vector3D(0);
		private double _Scale = 1;
		/// <summary>
		/// Constructor.
		/// </summary>
		public TransformBuilder()
		{ }
		/// <summary>
		/// Get accumulative rotation of the transform.
		/// </summary>
		public Quaternion Quaternion
		{
			get { return this._Quaternion; }
		}
		/// <summary>
		/// Get accumulative translation vector of the transform (valid after rotation is applied to position vector).
		/// </summary>
		public Vector3D Translation
		{
			get { return this._Translation; }
		}
		/// <summary>
		/// Get accumulative uniform scale of the transform.
		/// </summary>
		public double Scale
		{
			get { return this._Scale; }
		}
		/// <summary>
		/// Apply rotation to previously defined transform.
		/// </summary>
		/// <param name="quaternion">Unit quaternion defining the rotation.</param>
		public void Apply(Quaternion quaternion)
		{
			// The new rotation multiplies on the left, so it acts after those already applied. The
			// accumulated translation is rotated as well, so it stays expressed after the rotation
			// as Translation documents. Scale is untouched because a uniform scale commutes with a
			// rotation.
			this._Quaternion = quaternion * this._Quaternion;
			this._Translation = quaternion * this._Translation;
		}
		/// <summary>
		/// Apply a translation to previously defined transform.
		/// </summary>
		/// <param name="translation">3d vector defining the translation.</param>
		public void Apply(Vector3D translation)
		{
			// Dividing by the scale so far stores the translation in unscaled units. After a scale
			// of 2, applying (4, 0, 0) adds (2, 0, 0). Apply(double) rejects zero factors.
			this._Translation += translation / this._Scale;
		}
		/// <summary>
		/// Apply a uniform scale to previously defined transform.
		/// </summary>
		/// <param name="scale">Uniform scale factor defining the scaling.</param>
		/// <exception cref="IllegalArgumentException">If the uniform scale factor is zero.</exception>
		public void Apply(double scale)
		{
			// Negative factors pass this check and are multiplied in.
			if (scale == 0) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalArgument);
			this._Scale *= scale;
		}
		/// <summary>
		/// Apply a generic transform object to previously defined transform.
		/// </summary>
		/// <param name="transform">Transform object.</param>
		public void Apply(ITransform transform)
		{
			// Order matters here, because the translation is divided by the scale accumulated
			// before this transform's own scale.
			this.Apply(transform.Quaternion);
			this.Apply(transform.Translation);
			this.Apply(transform.Scale);
		}
		/// <summary>
		/// Inversely apply a rotation to previously defined transform.
		/// </summary>
		/// <param name="quaternion">Inverse of quaternion defining the rotation.</param>
		public void ApplyInverse(Quaternion quaternion)
		{
			this.Apply(-quaternion);
		}
		/// <summary>
		/// Inversely apply a translation to previously defined transform.
		/// </summary>
		/// <param name="translation">Negated 3d vector defining the negation of the translation.</param>
		public void ApplyInverse(Vector3D translation)
		{
			this.Apply(-translation);
		}
		/// <summary>
		/// Inversely apply a uniform scale to previously defined transform.
		/// </summary>
		/// <param name="scale">Uniform scale factor defining the scaling.</param>
		/// <exception cref="IllegalArgumentException">If the uniform scale factor is zero.</exception>
		public void ApplyInverse(double scale)
		{
			// Checked here because 1 / 0 would give infinity and get past the zero check in Apply.
			// Example: a scale of 4 applies 0.25.
			if (scale == 0) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalArgument);
			this.Apply(1 / scale);
		}
		/// <summary>
		/// Get the resulted Transform when all transforms are applied in given order.
		/// </summary>
		public ITransform GetTransform()
		{
			return new Transform(this._Quaternion, this._Translation, this._Scale);
		}
	}
}
