/*
 * Routes column data to one item cache per stream type and serialises access with a single lock.
 * Add waits until every cache named in refCounts can take an item, then stores the column in each
 * cache with its reference count. Dereference drops references for released columns and wakes a
 * waiting adder. GetCenterListProvider collects a centre list around a column for each requested
 * type.
 */
using System.Collections.Generic;
using System.Threading;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class DataStore : IDataStore
  {
    public DataStore(Dictionary<StreamType, IItemCache> caches)
    {
      _Lock = new object();
      _Caches = caches;
    }

    private bool CanAdd(IEnumerable<StreamType> types)
    {
      foreach (var type in types)
      {
        // A type with no cache makes the dictionary indexer throw KeyNotFoundException.
        if (!_Caches[type].CanAdd())
          return false;
      }
      return true;
    }

    private void Dereference(int column, IEnumerable<StreamType> types)
    {
      foreach (var type in types)
      {
        var cache = _Caches[type];
        cache.Dereference(column);
      }
    }

    public void Add(int index, byte[] data, IDictionary<StreamType, int> refCounts)
    {
      lock (_Lock)
      {
        // Back-pressure: the producer waits while any cache has no free item, and within this
        // class only Dereference pulses it awake.
        while (!(CanAdd(refCounts.Keys)))
        {
          Monitor.Wait(_Lock);
        }
        foreach (var kvp in refCounts)
        {
          var cache = _Caches[kvp.Key];
          var refCount = kvp.Value;
          cache.Add(index, data, refCount);
        }
      }
    }

    public ICollection<StreamType> Types
    {
      get { return _Caches.Keys; }
    }

    public void AddMissing(int index)
    {
      lock (_Lock)
      {
        foreach (var cache in _Caches.Values)
        {
          // Marks the column missing in every cache, whatever types are in use.
          cache.AddMissing(index);
        }
      }
    }

    public CenterListProvider GetCenterListProvider(int centerIndex, int maxWidth, GridInfo gridInfo,
      ICollection<StreamType> types)
    {
      var answer = new Dictionary<StreamType, ICenterListTag>();
      lock (_Lock)
      {
        foreach (StreamType type in types)
        {
          var cache = _Caches[type];
          answer.Add(type, cache.GetCenterList(centerIndex, maxWidth, gridInfo));
        }
      }
      return new CenterListProvider(answer);
    }

    public void Dereference(IEnumerable<int> indexes,ICollection<StreamType> types)
    {
      lock (_Lock)
      {
        foreach (int releasable in indexes)
        {
          Dereference(releasable, types);
        }
        // Pulse wakes one waiter, which rechecks CanAdd in its loop.
        Monitor.Pulse(_Lock);
      }
    }

    private readonly Dictionary<StreamType, IItemCache> _Caches;
    private readonly object _Lock;
  }
}
