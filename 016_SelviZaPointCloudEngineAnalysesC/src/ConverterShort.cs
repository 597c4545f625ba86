/*
 * Extracts one short value per row from an interleaved byte record buffer into a short array sized
 * to the row count.
 */
using System.Diagnostics.CodeAnalysis;
using SelviZa.PrivateUtilities;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ConverterShort : IDataConverter<short[]>
  {
    private readonly int _RowCount;

    [SuppressMessage("Microsoft.Security", "CA2105:ArrayFieldsShouldNotBeReadOnly")]
    public ConverterShort(int rowCount)
    {
      _RowCount = rowCount;
    }

    public short[] ConstructItem()
    {
      return new short[_RowCount];
    }

    public void Convert(byte[] src, int start, int stride, short[] dst)
    {
      // For example, with start 12 and stride 20, rows 0, 1 and 2 are read from bytes 12, 32 and
      // 52, one short each, for _RowCount rows.
      int srcIndex = start;
      for (int dstIndex = 0; dstIndex < _RowCount; dstIndex++)
      {
        CopyUtilities<short>.CopyTo(src, srcIndex, dst, dstIndex, 1);
        srcIndex += stride;
      }
    }
  }
}
