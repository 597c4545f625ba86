using System;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds.Utilities
{

	/// <summary>
	/// A utility class for coordinate transformations in a right handed spherical coordinate system.
	/// </summary>
	public class ScannerPolarTransform
	{

		private readonly NVDouble3D _XAxis;
		private readonly NVDouble3D _YAxis;
		private readonly NVDouble3D _ZAxis;

		/// <summary>
		/// Initializes a new instance of the
        /// <see cref="ScannerPolarTransform"/> class.
		/// </summary>
		/// <param name="polarAxis">The polar(Z) axis.</param>
		/// <param name="azimuthAxis">The azimuth(Y) axis.</param>
		public
            ScannerPolarTransform(NVDouble3D polarAxis, NVDouble3D azimuthAxis)
			: this(polarAxis, azimuthAxis, UnitVector(Cross(azimuthAxis, polarAxis)))
		{
		}

		/// <summary>
		/// Initializes a new instance of the
        /// <see cref="ScannerPolarTransform"/> class with the standard axes: the polar axis is
        /// +Z and the azimuth axis is +Y, so the X axis is +X.
		/// </summary>
		public
            ScannerPolarTransform()
			: this(0.0, 0.0, 1.0, 0.0, 1.0, 0.0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the
        /// <see cref="ScannerPolarTransform"/> class from the components of its axes.
		/// </summary>
		public
            ScannerPolarTransform(double polarX, double polarY, double polarZ, double azimuthX, double azimuthY, double azimuthZ)
			: this(new NVDouble3D { X = polarX, Y = polarY, Z = polarZ }, new NVDouble3D { X = azimuthX, Y = azimuthY, Z = azimuthZ })
		{
		}

		/// <summary>
		/// Initializes a new instance of the
        /// <see cref="ScannerPolarTransform"/> class.
		/// </summary>
		/// <param name="polarAxis">The polar axis.</param>
		/// <param name="azimuthAxis">The azimuth axis.</param>
		/// <param name="xAxis">The X axis.</param>
        private
            //
            // Der Konstruktor ist private, da dieses Konstruktor-Signatur 
            // nur intern von anderen Konstruktoren verwendet wird um
            // die X-Achse _einmalig_ zu berechnen.
            //
            ScannerPolarTransform(NVDouble3D polarAxis, NVDouble3D azimuthAxis, NVDouble3D xAxis)
		{
			// Z and Y are stored exactly as passed, without normalizing or checking orthogonality,
			// so only X is guaranteed to be unit length.
			_ZAxis = polarAxis;
			_YAxis = azimuthAxis;
			_XAxis = xAxis;
		}

		/// <summary>
		/// Gets the X-axis (i.e. azimuth x0).
		/// </summary>
		/// <value>The X-axis.</value>
		public NVDouble3D XAxis
		{
			// Each getter returns a clone, so callers cannot change the stored axes through the
			// returned vector.
			get { return (NVDouble3D)_XAxis.Clone(); }
		}

		/// <summary>
		/// Gets the Y-axis (i.e. azimuth x90).
		/// </summary>
		/// <value>The Y-axis.</value>
		public NVDouble3D YAxis
		{
			get { return (NVDouble3D)_YAxis.Clone(); }
		}

		/// <summary>
		/// Gets the Z-axis (i.e. polar).
		/// </summary>
		/// <value>The Z-axis.</value>
		public NVDouble3D ZAxis
		{
			get { return (NVDouble3D)_ZAxis.Clone(); }
		}

		/// <summary>
		/// Gets the polar-axis (i.e. Z-axis)
		/// </summary>
		/// <value>The polar-axis .</value>
		public NVDouble3D PolarAxis
		{
			// Goes through ZAxis, so this also returns a fresh clone on every call.
			get { return ZAxis; }
		}

		/// <summary>
		/// Gets the azimuth-axis (i.e. Y-Axis).
		/// </summary>
		/// <value>The azimuth-axis.</value>
		public NVDouble3D AzimuthAxis
		{
			get { return YAxis; }
		}


		#region Helper Methods
		/// <summary>
		/// A zero-length input divides by zero and yields NaN components rather than throwing,
		/// which happens when the polar and azimuth axes are parallel.
		/// </summary>
		private static NVDouble3D UnitVector(NVDouble3D v)
		{
			double len = Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
			return new NVDouble3D
			{
				X = v.X / len,
				Y = v.Y / len,
				Z = v.Z / len
			};
		}

		/// <summary>
		/// Returns a × b. Argument order sets the sign: the public constructor passes (azimuth,
		/// polar), so Y × Z gives +X for a right-handed frame; swapping the arguments flips X.
		/// </summary>
		private static NVDouble3D Cross(NVDouble3D a, NVDouble3D b)
		{
			return new NVDouble3D
            {
                X = a.Y * b.Z - b.Y * a.Z,
                Y = b.X * a.Z - a.X * b.Z,
                Z = a.X * b.Y - b.X * a.Y
            };
		}
		#endregion

	}

}
