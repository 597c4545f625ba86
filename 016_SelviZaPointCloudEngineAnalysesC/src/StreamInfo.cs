/*
 * Describes the byte layout of an interleaved record: the stride between records, the start offset
 * of each stream type present, and the byte size of each type.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class StreamInfo
  {
    /// <summary>
    /// Only the types present in the record have an entry, and HasType and GetStart rely on this.
    /// </summary>
    private readonly IDictionary<StreamType, int> _StartIndexes;
    private readonly IDictionary<StreamType, int> _Sizes;

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
      Justification = "Constructor is internal, so can't be used by third parties where this is important.")]
    public StreamInfo(int stride, IDictionary<StreamType, int> typeStartIndexes)
    {
      _StartIndexes = typeStartIndexes;
      _Sizes = new Dictionary<StreamType, int>();
      foreach (StreamType type in typeStartIndexes.Keys)
      {
        // Sizes are computed up front from the static table, so an unsupported type in the offsets
        // throws here at construction.
        _Sizes.Add(type, GetSize(type));
      }

      _StartIndexes = typeStartIndexes;
      Stride = stride;
    }

    public int Stride { get; private set; }

    public bool HasType(StreamType type)
    {
      return _StartIndexes.Keys.Contains(type);
    }

    public static int GetSize(StreamType type)
    {
      switch (type)
      {
        case StreamType.Point:
          return CopyUtilities<Point3D>.Sizeof();
        case StreamType.Intensity:
          return sizeof(short);
        case StreamType.GridIndex2D:
          // GridIndex2D is stored as two ints, which is 8 bytes.
          return sizeof(int) + sizeof(int);
        default:
          throw new System.Exception("type not found");
      }
    }

    public int GetStart(StreamType type)
    {
      // Asking for a type that is not in the record throws KeyNotFoundException, so callers check
      // with HasType first.
      return _StartIndexes[type];
    }
  }
}
