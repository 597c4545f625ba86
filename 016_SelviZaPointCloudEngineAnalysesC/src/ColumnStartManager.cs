/*
 * Decides when a column can be processed. Arriving columns are recorded as available, and each
 * arrival increments an availability count for every column in its centered range. A column
 * becomes startable once that count equals the size of its own centered range. SetStarted then
 * removes it so it is returned only once.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ColumnStartManager
  {
    private readonly GridInfo _GridInfo;
    /// <summary>
    /// A SortedList keeps the available indexes ordered, so GetStartable returns columns in
    /// ascending order.
    /// </summary>
    private readonly IDictionary<int, int> _Available;
    private readonly bool[] _Started;
    private readonly int[] _NeighborsAvailable;
    private readonly int[] _NeighborsNeeded;
    private readonly int _StartWidth;

    public ColumnStartManager(GridInfo gridInfo, int startWidth)
    {
      _GridInfo = gridInfo;
      _Available = new SortedList<int, int>();
      _StartWidth = startWidth;
      _Started = new bool[_GridInfo.ExclusiveEnd];
      _NeighborsAvailable = new int[_GridInfo.ExclusiveEnd];
      _NeighborsNeeded = new int[_GridInfo.ExclusiveEnd];
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
      Justification = "gridInfo doesn't refer to big memory")]
    public void SetAvailable(int index)
    {
      // Announcing the same column twice throws, whether it is still waiting or already started.
      // This keeps the neighbour counts from being incremented twice.
      if (_Started[index])
      {
        throw new System.Exception(string.Format("{0} already started", index));
      }
      if (_Available.ContainsKey(index))
      {
        throw new System.Exception(string.Format("{0} already available", index));
      }
      _Available.Add(index, index);
      foreach (int neighborColumn in _GridInfo.CenteredRange(index, _StartWidth))
      {
        // The arriving column adds one to the count of every column within startWidth around it,
        // which can include itself.
        _NeighborsAvailable[neighborColumn]++;
      }
      // This holds the count the column itself must reach. It is set when the column arrives, so a
      // column that has not arrived never becomes startable.
      _NeighborsNeeded[index] = _GridInfo.CenteredRangeCount(index, _StartWidth);
    }

    public IList<int> GetStartable()
    {
      var result = new List<int>();
      foreach (int index in _Available.Keys)
      {
        if (!_Started[index])
        {
          // A column is ready when the number of arrived columns that counted it equals the size
          // of its own centered range.
          if (_NeighborsAvailable[index] == _NeighborsNeeded[index])
          {
            result.Add(index);
          }
        }
      }
      return result;
    }

    public void SetStarted(int index)
    {
      _Started[index] = true;
      _Available.Remove(index);
    }
  }
}
