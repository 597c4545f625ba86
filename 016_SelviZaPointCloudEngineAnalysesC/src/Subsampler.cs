/*
 * Copies a chosen subset of rows from an interleaved record buffer into a compact local buffer,
 * one stride-sized record per kept row. It also maps row indexes and counts into the subsampled
 * space. The set of rows is fixed at construction from a SubsampleInt1D starting at 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelviZa.Grids;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  public class Subsampler
  {
    private readonly int _Stride;
    private readonly SubsampleInt1D _Subsample;
    private readonly IList<int> _SubsampledIndexes;
    private readonly byte[] _LocalBuffer;

    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
      Justification = "SubsampleInt1D doesn't have a Dispose method.")]
    public Subsampler(int rowCount, int stride, int subsample)
    {
      _Stride = stride;
      _Subsample = new SubsampleInt1D(0, subsample);
      _SubsampledIndexes = _Subsample.GetIndexes(0, rowCount);
      // The buffer holds rowCount/subsample + 1 records. For example, 10 rows with subsample 3
      // give room for 4 records.
      _LocalBuffer = new byte[(rowCount/subsample + 1)*_Stride];
    }

    public byte[] SubsampledBuffer
    {
      // The same array is returned every time and is overwritten by each Subsample call.
      get { return _LocalBuffer; }
    }

    public bool Contains(int index)
    {
      return _Subsample.Contains(index);
    }

    public void Subsample(byte[] src)
    {
      // copy only if index is in the subsampling
      for (int i = 0; i < _SubsampledIndexes.Count; i++)
      {
        // The i-th kept row is copied whole, at its full stride, into slot i. Kept rows therefore
        // sit densely packed in their original order.
        int sourceIndex = _SubsampledIndexes[i]*_Stride;
        int targetIndex = i*_Stride;
        Buffer.BlockCopy(src, sourceIndex, SubsampledBuffer, targetIndex, _Stride);
      }
    }

    public int GetSubsampledIndex(int index)
    {
      // Integer division maps a row to its slot. For example, row 7 with subsample 3 gives slot 2.
      int subsampledIndex = index/_Subsample.Subsample;
      return subsampledIndex;
    }

    public int GetSubsampledCount(int count)
    {
      int remainder;
      // This rounds up. For example, count 10 with subsample 3 gives 3 with remainder 1, so 4 is
      // returned, while count 9 gives exactly 3.
      int full = Math.DivRem(count, _Subsample.Subsample, out remainder);
      if (remainder == 0)
      {
        return full;
      }
      return full + 1;
    }
  }
}
