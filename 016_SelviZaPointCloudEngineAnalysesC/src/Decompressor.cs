/*
 * Expands a packed buffer of fixed-stride records into a dense buffer with one record slot per
 * row. Each packed record holds its target row as an Int32 at gridIndexStartIndex. Rows that get
 * no record stay zeroed, except for an invalid Point3D at pointStartIndex.
 */
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  public class Decompressor
  {
    public Decompressor(int rowCount, int stride, int gridIndexStartIndex, int pointStartIndex)
    {
      _Stride = stride;
      _ItemCount = rowCount;
      _GridIndexStartIndex = gridIndexStartIndex;
      _PointStartIndex = pointStartIndex;
      _LocalBuffer = new byte[_Stride*_ItemCount];
    }

    public byte[] DecompressedBuffer
    {
      get { return _LocalBuffer; }
    }

    public void Decompress(byte[] src, int lengthInBytes)
    {
      // Trailing bytes short of a full record are ignored; 50 bytes at stride 24 give 2 records.
      int totalCount = lengthInBytes/_Stride;
      System.Array.Clear(DecompressedBuffer, 0, DecompressedBuffer.Length);
      Point3D p = Point3D.InvalidPoint;
      // Pre-fills every row with an invalid point so that absent rows read as invalid rather than
      // as the origin.
      for (int i = 0; i < _ItemCount; i++)
      {
        CopyUtilities<Point3D>.CopyFrom(ref p, DecompressedBuffer, i*_Stride + _PointStartIndex);
      }

      for (int j = 0; j < totalCount; j++)
      {
        int index = j*_Stride + _GridIndexStartIndex;
        int k = System.BitConverter.ToInt32(src, index);
        // A row index outside 0 to rowCount-1 makes BlockCopy throw; a repeated index keeps the
        // last record copied.
        System.Buffer.BlockCopy(src, j*_Stride, DecompressedBuffer, k*_Stride, _Stride);
      }
    }

    private readonly byte[] _LocalBuffer;
    private readonly int _Stride;
    private readonly int _ItemCount;
    private readonly int _GridIndexStartIndex;
    private readonly int _PointStartIndex;
  }
}
