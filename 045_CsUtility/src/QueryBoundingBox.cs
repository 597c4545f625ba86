/*
 * Computes the axis-aligned bounding box of the cloud points that pass optional filters. The
 * camera overload turns the view frustum's boundary planes into a half-space filter. The next
 * overload combines that with the caller's filter. The last runs a query that returns only each
 * point's 3D location, limited to cached data when cacheOnly is set. GetBox reads the result
 * stream in chunks and widens the box point by point.
 */
using SelviZa.PointCloudEngine.Codecs.Pcs.Client;
using SelviZa.PointCloudEngine.Codecs.Categorization.Client;
using SelviZa.ApiFramework.Servers;
using SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.Splatting;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using SelviZa.LinearAlgebra;
using SelviZa.Grids;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using System.Threading;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.ComponentParts;
using SelviZa.ApiFramework.ComponentParts.Iterators;
using System.IO.Pipes;
using SelviZa.Geometry;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using IO = System.IO;

namespace CsUtility {
  public class QueryBoundingBox {

    public static NVBox3D GetBounds(IRProperties3D cloud, ICamera camera, IFilterBuilder filter, bool cacheOnly) {
      IFilterBuilder cameraFilter = null;
      if (camera != null) {
        // The planes are copied into an array in enumeration order; a null camera means no frustum
        // filter.
        NVPlane[] frustumFilter = new NVPlane[camera.FrustumBoundaryPlanes.Count];
        int i = 0;
        foreach (var item in camera.FrustumBoundaryPlanes) {
          frustumFilter[i] = item;
          i++;
        }
        cameraFilter = new FilterHalfspaces(frustumFilter);
      }
      return QueryBoundingBox.GetBounds(cloud, cameraFilter, filter, cacheOnly);
    }

    public static NVBox3D GetBounds(IRProperties3D cloud, IFilterBuilder frustumFilter, IFilterBuilder filter, bool cacheOnly) {
      IFilterBuilder finalFilter = null;
      // When both filters are present they are intersected; with only one it is used alone, and
      // with none the query runs unfiltered.
      if (frustumFilter == null) {
        finalFilter = filter;
      } else if (filter == null) {
        finalFilter = frustumFilter;
      } else {
        finalFilter = new FilterBooleanIntersection(new IFilterBuilder[] { frustumFilter, filter });
      }
      return QueryBoundingBox.GetBounds(cloud, finalFilter != null ? finalFilter.ToNVFilter() : null, cacheOnly);
    }

    public static NVBox3D GetBounds(IRProperties3D cloud, NVFilter filter, bool cacheOnly) {
      // The query and the iterator are both disposed by using blocks. GetBox returns before either
      // is released, so the stream is fully read first.
      using (IRQuery query = PointCloudUtility.CreateQuery(cloud, (PointCloudQueryConstraint)null)) {
        if (filter != null) {
          query.SetFilter(filter);
        }
        // Only the location field is requested, and GetBox takes the record layout from the
        // stream's own type.
        query.SetResultPropertyFields(new FieldDescription[] { SelviZa.PointCloudEngine.WellKnownFields.Location3DProperty });
        NVElementaryNamedValuesEx cnsts = new NVElementaryNamedValuesEx();
        cnsts.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.CacheLimitedQueryConstraint, cacheOnly);
        query.SetConstraints(cnsts);


        NVRunningQuery queryResult = query.Execute();

        using (IVUniformIterator<NVPrimitiveNamedValuesEx> it = queryResult.Iterator) {
          queryResult.Monitor.Dispose();
          PropertyStream stream = it.GetStream();
          return GetBox(stream);
        }
      }
    }

    public static NVBox3D GetBox(PropertyStream s) {
      int sz = s.StreamedType.GetBytePackingSize();
      // The buffer size is rounded down to a whole number of records, so chunk boundaries fall
      // between records.
      int toReadPts = 84936 / sz;
      byte[] packedPts = new byte[sz * toReadPts];
      int byteOffset = s.StreamedType.GetBytePackingOffsetByName((Identifier)"PointCloudEngine.Property.Location3D");
      // Min starts at the largest double and Max at the smallest, so the first point sets both. If
      // the stream yields nothing, the box is returned in this inverted state.
      NVBox3D box = new NVBox3D() {
        Min = new NVDouble3D() {
          X = double.MaxValue,
          Y = double.MaxValue,
          Z = double.MaxValue
        },
        Max = new NVDouble3D() {
          X = double.MinValue,
          Y = double.MinValue,
          Z = double.MinValue
        }
      };
      int readBytes = s.Read(packedPts, 0, packedPts.Length);
      while (readBytes != 0) {
        // Starting at the location offset and stepping by the record size visits each record's
        // location in the chunk. x, y and z are consecutive doubles.
        for (int pos = byteOffset; pos < readBytes; pos += sz) {
          AddToBox(
            System.BitConverter.ToDouble(packedPts, pos),
            System.BitConverter.ToDouble(packedPts, pos + 8),
            System.BitConverter.ToDouble(packedPts, pos + 16),
            box);
        }
        // A read of zero bytes ends the loop.
        readBytes = s.Read(packedPts, 0, packedPts.Length);
      }
      return box;
    }

    private static void AddToBox(double x, double y, double z, NVBox3D box) {
      box.Min.X = System.Math.Min(x, box.Min.X);
      box.Min.Y = System.Math.Min(y, box.Min.Y);
      box.Min.Z = System.Math.Min(z, box.Min.Z);
      box.Max.X = System.Math.Max(x, box.Max.X);
      box.Max.Y = System.Math.Max(y, box.Max.Y);
      box.Max.Z = System.Math.Max(z, box.Max.Z);
    }

  }
}
