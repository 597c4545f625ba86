/*
 * Turns a possibly gappy sequence of column indexes into a complete one for the processor. Before
 * each arriving column, the indexes the skip tracker reports as missing are passed on. EndAdd
 * passes on any indexes still missing after the last column.
 */
using System.Collections.Generic;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ColumnStreamProcessor : IColumnStreamProcessor
  {
    private readonly IColumnProcessor _Processor;
    private readonly SkippedIndexes _SkippedIndexes;

    public ColumnStreamProcessor(int columnCount, IColumnProcessor processor)
    {
      _Processor = processor;
      _SkippedIndexes = new SkippedIndexes(columnCount);
    }

    public void Add(int index, byte[] data)
    {
      // Recording the index first lets the tracker report the gaps it reveals, and these are sent
      // as missing before the column's own data.
      _SkippedIndexes.SetIndex(index);
      IList<int> skippedIndexes = _SkippedIndexes.GetSkippedIndexes();
      foreach (int skipped in skippedIndexes)
      {
        _Processor.AddMissing(skipped);
      }
      _Processor.Add(index, data);
    }

    public void EndAdd()
    {
      // After SetDone, the tracker reports the remaining indexes that never arrived, so every
      // column reaches the processor.
      _SkippedIndexes.SetDone();
      IList<int> skippedIndexes = _SkippedIndexes.GetSkippedIndexes();
      foreach (int skipped in skippedIndexes)
      {
        _Processor.AddMissing(skipped);
      }
    }
  }
}
