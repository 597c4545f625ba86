/*
 * Converts Cartesian points into polar coordinates about a scanner frame. The frame is an origin
 * plus polar and azimuth axes, which are given directly, defaulted, or read from a point cloud's
 * intrinsic metadata. The frame is baked once into a 3x4 transform, and ToPolarPoint applies that
 * transform and then converts the result to polar form.
 */
using System;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.LinearAlgebra;

namespace CsUtility
{
  public class PolarConverter
  {
    readonly Matrix3x4 _Transform;

    public PolarConverter(Matrix3x4 transform)
    {
      _Transform = transform;
    }

    public PolarConverter(Point3D orig, Vector3D polarAxis, Vector3D azimAxis)
      : this(MakeTransform(orig, polarAxis, azimAxis))
    { }

    /// <summary>
    /// Default frame: origin at zero, polar axis +Z and azimuth axis +Y, the same values the
    /// metadata constructor falls back on.
    /// </summary>
    public PolarConverter()
      : this(new Point3D(0.0), new Vector3D(0.0, 0.0, 1.0), new Vector3D(0.0, 1.0, 0.0))
    { }

    /// <summary>
    /// Each metadata lookup is passed the default listed above as its fallback argument, so the
    /// result matches the parameterless constructor's frame when those defaults are returned.
    /// </summary>
    public PolarConverter(NVElementaryNamedValues intrinsicMeta)
    {
      //PointCloudEngine.Metadata.PolarOrigin (POINTCLOUDENGINE_METADATA_POLARORIGIN): Type "PointCloudEngine.Type.double3D"; {0,0,0}
      //PointCloudEngine.Metadata.PolarAxis (POINTCLOUDENGINE_METADATA_POLARAXIS): Type "PointCloudEngine.Type.double3D"; {0,0,1}
      //PointCloudEngine.Metadata.AzimuthAxis (POINTCLOUDENGINE_METADATA_AZIMUTHAXIS): Type "PointCloudEngine.Type.double3D"; {0,1,0}
      NVDouble3D origin = new NVDouble3D() { X = 0.0, Y = 0.0, Z = 0.0 };
      origin = (NVDouble3D)intrinsicMeta.GetValueByName("PointCloudEngine.Metadata.PolarOrigin", origin);
      NVDouble3D polarAxis = new NVDouble3D() { X = 0.0, Y = 0.0, Z = 1.0 };
      polarAxis = (NVDouble3D)intrinsicMeta.GetValueByName("PointCloudEngine.Metadata.PolarAxis", polarAxis);
      NVDouble3D azimAxis = new NVDouble3D() { X = 0.0, Y = 1.0, Z = 0.0 };
      azimAxis = (NVDouble3D)intrinsicMeta.GetValueByName("PointCloudEngine.Metadata.AzimuthAxis", azimAxis);
      _Transform = MakeTransform(origin.NVDouble3DToPoint3D(), polarAxis.NVDouble3DToVector3D(), azimAxis.NVDouble3DToVector3D());
    }

    public Matrix3x4 Transform
    {
      get { return _Transform; }
    }

    /// <summary>
    /// The 3x3 part is built from the X, Y and Z axes that ScannerPolarTransform derives from the
    /// two given axes. The translation is that matrix applied to the negated origin, so a point p
    /// maps to m*(p - orig). Example: with origin (1,2,3), the point (1,2,3) maps to (0,0,0).
    /// </summary>
    static Matrix3x4 MakeTransform(Point3D orig, Vector3D polarAxis, Vector3D azimAxis)
    {
      ScannerPolarTransform pt = new ScannerPolarTransform(polarAxis.Vector3DToNVDouble3D(), azimAxis.Vector3DToNVDouble3D());

      Matrix3x3 m = new Matrix3x3(pt.XAxis.NVDouble3DToVector3D(), pt.YAxis.NVDouble3DToVector3D(), pt.ZAxis.NVDouble3DToVector3D());
      
      Vector3D t = m * new Vector3D(-orig.X, -orig.Y, -orig.Z);

      return new Matrix3x4(m, t);
    }

    public PolarPoint ToPolarPoint(Point3D pt)
    {
      Point3D t = _Transform * pt;
      
      return t.ToPolar();
    }

    public PolarPoint ToPolarPoint(double x, double y, double z)
    {
      return ToPolarPoint(new Point3D(x, y, z));
    }
  }
}
