/*
 * Wraps a scanner polar transform and exposes its three axes read-only. The six-value and
 * parameterless constructors build the wrapped transform, and ToScannerPolarTransform hands back
 * that same instance rather than a copy.
 */
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds.Utilities
{
	public class StandardPolarTransform
	{
		private readonly ScannerPolarTransform _Transform;

		public StandardPolarTransform(double polarX, double polarY, double polarZ, double azimuthX, double azimuthY, double azimuthZ) :
			this(new ScannerPolarTransform(polarX, polarY, polarZ, azimuthX, azimuthY, azimuthZ))
		{
		}

		public StandardPolarTransform() :
			this(new ScannerPolarTransform())
		{
		}

		/// <summary>
		/// The given transform is stored as is.
		/// </summary>
		public StandardPolarTransform(ScannerPolarTransform transform)
		{
			_Transform = transform;
		}

		#region Properties
		public NVDouble3D XAxis
		{
			get
			{
				return _Transform.XAxis;
			}
		}

		public NVDouble3D YAxis
		{
			get
			{
				return _Transform.YAxis;
			}
		}

		public NVDouble3D ZAxis
		{
			get
			{
				return _Transform.ZAxis;
			}
		}
		#endregion

		public ScannerPolarTransform ToScannerPolarTransform()
		{
			return _Transform;
		}
	}
}
