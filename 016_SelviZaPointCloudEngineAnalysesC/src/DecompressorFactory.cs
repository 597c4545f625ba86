/*
 * Reads the packed record layout from a type description and builds a Decompressor. The layout
 * gives it the record stride and the byte offsets of the 3D location and the 2D grid index.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
    Justification = "Not as complex as it looks.")]
  public class DecompressorFactory
  {
    public Decompressor Build(int rowCount, int columnCount, TypeInfo typeInfo)
    {
      // Both fields are required. A type without either one fails here, before any offsets are
      // looked up.
      if (!typeInfo.Fields.Contains(WellKnownFields.Location3DProperty))
      {
        throw new Exception("point field needed");
      }
      if (!typeInfo.Fields.Contains(WellKnownFields.GridIndex2DProperty))
      {
        throw new Exception("grid index field needed");
      }

      // The offsets are looked up by property name, so they must match the names of the fields
      // checked above.
      int pointOffset = typeInfo.GetBytePackingOffsetByName((Identifier)"PointCloudEngine.Property.Location3D");
      int gridIndexOffset = typeInfo.GetBytePackingOffsetByName((Identifier)"PointCloudEngine.Property.GridIndex2D");
      // The stride is the size of one whole packed record, which is the step between consecutive
      // rows.
      int stride = typeInfo.GetBytePackingSize();

      var decompressor = new Decompressor(rowCount, stride, gridIndexOffset, pointOffset);
      return decompressor;
    }
  }
}
