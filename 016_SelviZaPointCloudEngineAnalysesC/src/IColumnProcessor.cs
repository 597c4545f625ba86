/*
 * Internal contract for supplying a column's data by index, or for marking that index as having
 * none.
 */
namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal interface IColumnProcessor
  {
    void Add(int index, byte[] data);
    void AddMissing(int index);
  }
}
