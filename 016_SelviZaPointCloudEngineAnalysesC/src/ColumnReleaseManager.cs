/*
 * Counts, per column, how many centre columns still need it, so that a finished column can be
 * released once nothing references it. SetMaxWidth reserves a centred range for a centre, and
 * SetDone drops it. GetReleasable lists done columns with a zero count, and Release retires one
 * for good. No lock is taken here, so callers serialise access.
 */
using System;
using System.Collections.Generic;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ColumnReleaseManager
  {
    public ColumnReleaseManager(GridInfo gridInfo)
    {
      _GridInfo = gridInfo;
      _Done = new SortedList<int, int>();
      // All arrays are indexed by absolute column number below the grid's exclusive end.
      _Widths = new int[gridInfo.ExclusiveEnd];
      _RefCounts = new int[_GridInfo.ExclusiveEnd];
      _Released = new bool[_GridInfo.ExclusiveEnd];
    }

    public void SetDone(int index)
    {
      if (_Released[index])
        return;
      // SortedList.Add throws on a duplicate key, so marking a column done twice fails unless it
      // was released in between.
      _Done.Add(index, index);
      Deref(index, _Widths[index]);
    }


    private void Deref(int index, int width)
    {
      foreach (int i in _GridInfo.CenteredRange(index, width))
      {
        // A count can never go below zero; underflow throws instead.
        if (_RefCounts[i] == 0)
          throw new Exception(string.Format("can't deref {0}", i));
        _RefCounts[i]--;
      }
    }

    private void Ref(int index, int width)
    {
      foreach (int i in _GridInfo.CenteredRange(index, width))
      {
        _RefCounts[i]++;
      }
    }

    public void SetMaxWidth(int index, int maxWidth)
    {
      if (_Done.ContainsKey(index))
        return;
      if (_Released[index])
        return;
      // Dropping the old footprint before adding the new one keeps the counts right when a
      // column's width is set again.
      Deref(index, _Widths[index]);
      _Widths[index] = maxWidth;
      Ref(index, _Widths[index]);
    }

    public ICollection<int> GetReleasable()
    {
      List<int> answer = new List<int>();
      foreach (int i in _Done.Keys)
      {
        if (_RefCounts[i] == 0)
          answer.Add(i);
      }
      return answer;
    }

    public void Release(int i)
    {
      // Only a done, unreleased column with zero references may be released; anything else throws.
      if ((_RefCounts[i] != 0) || _Released[i] || !_Done.ContainsKey(i))
        throw new Exception(string.Format("can't release {0}", i));
      _Released[i] = true;
      _Done.Remove(i);
    }

    private readonly GridInfo _GridInfo;
    private readonly int[] _Widths;
    private readonly bool[] _Released;
    private readonly int[] _RefCounts;
    private readonly IDictionary<int, int> _Done;
  }
}
