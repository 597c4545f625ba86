/*
 * Gives an algorithm typed access to per-stream center lists, looking each one up by stream type
 * and casting it to that stream's array type.
 */
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  public class CenterListProvider
  {
    private readonly Dictionary<StreamType, ICenterListTag> _ColumnProviders;

    internal CenterListProvider(Dictionary<StreamType, ICenterListTag> columnProviders)
    {
      _ColumnProviders = columnProviders;
    }

    public ICenterList<Point3D[]> GetLocation3D()
    {
      // Throws KeyNotFoundException if the dictionary has no Point entry, and InvalidCastException
      // if the stored tag is not an ICenterList of Point3D arrays.
      var provider = (ICenterList<Point3D[]>) _ColumnProviders[StreamType.Point];
      return provider;
    }

    public ICenterList<short[]> GetIntensity()
    {
      var provider = (ICenterList<short[]>) _ColumnProviders[StreamType.Intensity];
      return provider;
    }
  }
}
