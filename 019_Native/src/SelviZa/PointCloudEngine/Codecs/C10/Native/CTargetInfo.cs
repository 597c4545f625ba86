/*
 * Public-field record for one target: Id, TargetFname and Type strings, then azimuth, elevation,
 * range, height and ideal and real X, Y, Z floats.
 */
namespace SelviZa.PointCloudEngine.Codecs.C10.Native
{
	public class CTargetInfo
	{
		public string Id;

		public string TargetFname;

		public string Type;

		public float Azimuth;

		public float Elevation;

		public float TargetRange;

		public float Height;

		public float IdealX;

		public float IdealY;

		public float IdealZ;

		public float RealX;

		public float RealY;

		public float RealZ;

		public CTargetInfo()
		{
		}
	}
}
