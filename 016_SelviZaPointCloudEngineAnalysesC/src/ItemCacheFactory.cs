/*
 * Builds the item cache for one stream type. Point streams cache Point3D arrays and intensity
 * streams cache short arrays, each recycler capped at capacity items. The start offset and stride
 * come from the stream info, and any other type throws.
 */
using System;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ItemCacheFactory
  {
    public IItemCache BuildItemCache(StreamType type, StreamInfo streamInfo, int rowCount , int columnCount, int capacity)
    {
      IItemCache answer;
      int start = streamInfo.GetStart(type);
      int stride = streamInfo.Stride;
      if (type == StreamType.Point)
      {
        // The cast relies on the converter factory returning this concrete type for points;
        // anything else throws InvalidCastException.
        var converter = (ConverterPoint3D) DataConverterFactory.BuildDataConverter(type, rowCount);
        var recycler = new RecyclerWithLimit<Point3D[]>(capacity, new Builder<Point3D[]>(converter.ConstructItem));
        // The cache holds one slot per column, while the recycler limits how many items exist at
        // once, which is what DataStore.Add waits on.
        answer = new ItemCache<Point3D[]>(columnCount, start, stride, converter, recycler);
      }
      else if (type == StreamType.Intensity)
      {
        var converter = (ConverterShort)DataConverterFactory.BuildDataConverter(type, rowCount);
        var recycler = new RecyclerWithLimit<short[]>(capacity, new Builder<short[]>(converter.ConstructItem));
        answer = new ItemCache<short[]>(columnCount, start, stride, converter, recycler);
      }
      else
      {
        throw new Exception("unknown type");
      }
      return answer;
    }
  }
}
