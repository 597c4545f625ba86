/*
 * Reads typed values out of packed byte records. A point is three consecutive doubles at a given
 * offset, and the flag swaps the second and third into z and y. A grid index is two consecutive
 * 32-bit integers, row then column.
 */
using SelviZa.LinearAlgebra;
using SelviZa.Grids;

namespace CsUtility {
  internal class RecordParser {
    public Point3D PointFromRecord(int pointOffset, byte[] record, bool flipYandZ) {
      double x = System.BitConverter.ToDouble(record, pointOffset);
      double y, z;
      if (flipYandZ) {
        z = System.BitConverter.ToDouble(record, pointOffset + 8);
        y = System.BitConverter.ToDouble(record, pointOffset + 16);
      } else {
        y = System.BitConverter.ToDouble(record, pointOffset + 8);
        z = System.BitConverter.ToDouble(record, pointOffset + 16);
      }
      Point3D p = new Point3D(x, y, z);
      return p;
    }
    public GridIndex GridIndexFromRecord(int gridIndexOffset, byte[] record) {
      int row = System.BitConverter.ToInt32(record, gridIndexOffset);
      int col = System.BitConverter.ToInt32(record, gridIndexOffset + 4);
      GridIndex gi = new GridIndex(row, col);
      return gi;
    }
  }
}
