/*
 * Chooses the byte-to-array converter for a stream type.
 */
using System;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class DataConverterFactory
  {
    public static IDataConverter BuildDataConverter(StreamType type, int rowCount)
    {
      IDataConverter dataConverter;
      if (type == StreamType.Point)
      {
        dataConverter = new ConverterPoint3D(rowCount);
      }
      else if (type == StreamType.Intensity)
      {
        dataConverter = new ConverterShort(rowCount);
      }
      else
      {
        // Only Point and Intensity have converters, so GridIndex2D and any other type throw.
        throw new Exception("unknown type");
      }

      return dataConverter;
    }
  }
}
