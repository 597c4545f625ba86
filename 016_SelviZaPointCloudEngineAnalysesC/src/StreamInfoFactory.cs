/*
 * Maps type-description fields to stream types in both directions. It builds a StreamInfo holding
 * the record stride and the byte offset of each supported field present in a type.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

  internal class StreamInfoFactory
  {
    /// <summary>
    /// Only these three fields are known, and any other field of a type is ignored by Build.
    /// </summary>
    private static readonly Dictionary<FieldDescription, StreamType> _StreamTypeFromField =
      new Dictionary<FieldDescription, StreamType>();

    private static readonly Dictionary<StreamType, FieldDescription> _FieldFromStreamType =
      new Dictionary<StreamType, FieldDescription>();

    static StreamInfoFactory()
    {
      _StreamTypeFromField.Add(WellKnownFields.Location3DProperty, StreamType.Point);
      _StreamTypeFromField.Add(WellKnownFields.IntensityProperty, StreamType.Intensity);
      _StreamTypeFromField.Add(WellKnownFields.GridIndex2DProperty, StreamType.GridIndex2D);

      // The reverse map is filled from the forward one, so the two maps always hold the same
      // pairs.
      foreach (KeyValuePair<FieldDescription, StreamType> keyValuePair in _StreamTypeFromField)
      {
        _FieldFromStreamType.Add(keyValuePair.Value, keyValuePair.Key);
      }
    }

    public static FieldDescription FieldFromStreamType(StreamType streamType)
    {
      // Both lookups throw KeyNotFoundException for a field or type outside the three registered
      // pairs.
      return _FieldFromStreamType[streamType];
    }

    public static StreamType StreamTypeFromField(FieldDescription fieldDescription)
    {
      return _StreamTypeFromField[fieldDescription];
    }

    public StreamInfo Build(TypeInfo type)
    {
      int stride = type.GetBytePackingSize();
      var indexes = new Dictionary<StreamType, int>();
      // For example, a type with location and intensity but no grid index gives a StreamInfo with
      // only Point and Intensity offsets.
      foreach (KeyValuePair<FieldDescription, StreamType> keyValuePair in _StreamTypeFromField)
      {
        if (type.Fields.Contains(keyValuePair.Key))
        {
          // The offset is looked up by the field's name within the packed record.
          int index = type.GetBytePackingOffsetByName(keyValuePair.Key.Name);
          indexes.Add(keyValuePair.Value, index);
        }
      }

      var streamInfo = new StreamInfo(stride, indexes);
      return streamInfo;
    }
  }
}
