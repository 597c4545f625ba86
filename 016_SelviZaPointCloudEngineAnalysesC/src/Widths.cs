using System.Collections.Generic;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  /// <summary>
  /// Tracks a neighbourhood width for each column. Widths only ever shrink, and all start at
  /// maxWidth.
  /// </summary>
  internal class Widths
  {
    private readonly int[] _Widths;
    private readonly int _MaxWidth;
    private readonly GridInfo _GridInfo;
    private IList<KeyValuePair<int, int>> _ChangedWidths;

    public Widths(GridInfo gridInfo, int maxWidth)
    {
      _MaxWidth = maxWidth;
      _GridInfo = gridInfo;
      _Widths = new int[_GridInfo.ExclusiveEnd];
      for (int index0 = 0; index0 < _Widths.Length; index0++)
      {
        _Widths[index0] = maxWidth;
      }
      _ChangedWidths = new List<KeyValuePair<int, int>>();
    }

    public int GetStartWidth(int index)
    {
      return _Widths[index];
    }

    public int GetMaxWidth(int index)
    {
      return _Widths[index];
    }

    /// <summary>
    /// Shrinking a column also caps its neighbours, 2 wider for each step away. For example, with
    /// width 1 and max 9, the columns at distance 1 are capped at 3, at distance 2 at 5, and at
    /// distance 3 at 7.
    /// </summary>
    public void SetWidth(int index, int width)
    {
      if (_Widths[index] < width)
      {
        throw new System.Exception("width can't increase");
      }

      // The change list is cleared here, so it only holds the changes made by the latest call.
      _ChangedWidths.Clear();
      SetIfSmaller(index, width);
      var offset = 1;
      for (int neighborWidth = width + 2; neighborWidth < _MaxWidth; neighborWidth += 2)
      {
        // start with the columns having distance offset to the center column
        // and then widen by two per offset, starting at width+2, below the max width
        int neighborIndex;
        if (_GridInfo.TryGetOffsetIndex(index, offset, out neighborIndex))
        {
          SetIfSmaller(neighborIndex, neighborWidth);
        }
        if (_GridInfo.TryGetOffsetIndex(index, -offset, out neighborIndex))
        {
          SetIfSmaller(neighborIndex, neighborWidth);
        }
        offset++;
      }
    }

    public IList<KeyValuePair<int, int>> GetChangedStartWidths()
    {
      return _ChangedWidths;
    }

    public IList<KeyValuePair<int, int>> GetChangedMaxWidths()
    {
      return _ChangedWidths;
    }

    /// <summary>
    /// Sets the column to the width or leaves it to the smaller value if already smaller
    /// </summary>
    /// <param name="index">The column index to set the width for.</param>
    /// <param name="width">The width.</param>
    private void SetIfSmaller(int index, int width)
    {
      if (_Widths[index] <= width)
      {
        return;
      }
      _ChangedWidths.Add(new KeyValuePair<int, int>(index, width));
      _Widths[index] = width;
    }
  }
}
