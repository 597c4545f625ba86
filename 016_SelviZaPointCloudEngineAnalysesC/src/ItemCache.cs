/*
 * Holds one converted item per column index for a single stream type, and lets readers wait until
 * a column is added or marked missing. Add converts raw bytes into an item taken from a recycler
 * and stores how many readers will use it. Each Dereference lowers that count, and at zero the
 * column is marked deleted and its item goes back to the recycler. TryGetValue waits while a
 * column is pending, returns false for missing or out-of-range columns, and throws for deleted
 * ones. One lock guards status, data and counts.
 */
using System.Threading;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ItemCache<T> : IIndexValueStore<T>, IItemCache
  {
    /// <summary>
    /// A column stays Pending until Add or AddMissing, and becomes Deleted once its last reference
    /// is dropped.
    /// </summary>
    private enum ItemStatus
    {
      Pending,
      Available,
      Missing,
      Deleted
    }

    public ItemCache(int size, int start, int stride, IDataConverter<T> dataConverter, IRecycler<T> recycler)
    {
      _Lock = new object();
      _RefCounts = new int[size];
      _Data = new T[size];
      _Stride = stride;
      _Start = start;
      _ItemCount = 0;
      _Converter = dataConverter;
      _Items = recycler;
      _ItemStatus = new ItemStatus[size];
      for (int i = 0; i < _ItemStatus.Length; i++)
        _ItemStatus[i] = ItemStatus.Pending;
    }

    public bool TryGetValue(int index, out T value)
    {
      lock (_Lock)
      {
        if ((index < 0) || _ItemStatus.Length <= index)
        {
          value = default(T);
          return false;
        }
        // The wait ends only when Add or AddMissing pulses; a column never supplied keeps the
        // reader blocked.
        while (_ItemStatus[index] == ItemStatus.Pending)
          Monitor.Wait(_Lock);
        if (_ItemStatus[index] == ItemStatus.Deleted)
          throw new System.Exception(string.Format("column {0} already deleted", index));
        if (_ItemStatus[index] == ItemStatus.Missing)
        {
          value = default(T);
          return false;
        }
        value = _Data[index];
        return true;
      }
    }

    public bool CanAdd()
    {
      bool answer;
      lock (_Lock)
      {
        answer = _Items.CanGet();
      }
      return answer;
    }

    public void Add(int index, byte[] src, int refCount)
    {
      // A zero count stores nothing and leaves the column Pending.
      if (refCount == 0)
        return;
      // Taking and converting the item happen outside the lock; only publishing it is locked,
      // followed by a PulseAll to wake readers.
      T item = _Items.Get();
      _Converter.Convert(src, _Start, _Stride, item);
      lock (_Lock)
      {
        _ItemStatus[index] = ItemStatus.Available;
        _Data[index] = item;
        _RefCounts[index] = refCount;
        _ItemCount++;
        Monitor.PulseAll(_Lock);
      }
    }

    public void AddMissing(int index)
    {
      lock (_Lock)
      {
        // Unlike Add, which overwrites, AddMissing throws if the column already has any status
        // besides Pending.
        if (_ItemStatus[index] != ItemStatus.Pending)
          throw new System.Exception(string.Format("item {0} already set", index));
        _ItemStatus[index] = ItemStatus.Missing;
        _ItemCount++;
        Monitor.PulseAll(_Lock);
      }
    }

    private void DeleteItem(int index)
    {
            if (_ItemStatus[index] == ItemStatus.Available)
            {
                _ItemStatus[index] = ItemStatus.Deleted;
                _ItemCount--;
                _Items.Recycle(_Data[index]);
            }
    }


    private void InnerDereference(int index)
    {
            // Missing columns hold no item and no count, so dereferencing them does nothing.
            if (_ItemStatus[index] == ItemStatus.Missing)
                return;
            // Example: after Add with count 2, two dereferences reach 0 and recycle the item; a
            // third gives -1 and throws.
            _RefCounts[index]--;
      if (_RefCounts[index] == 0)
        DeleteItem(index);
      else if (_RefCounts[index] < 0)
        throw new System.Exception(string.Format("{0} already dereferenced!", index));
    }

    public void Dereference(int index)
    {
      lock (_Lock)
      {
        InnerDereference(index);
      }
    }


    public ICenterListTag GetCenterList(int index, int width, GridInfo gridInfo)
    {
      CenterList<T> answer;
      lock (_Lock)
      {
        // The centre list is built under the lock, with this cache as its value store.
        answer = new CenterList<T>(index, this, gridInfo, width);
      }
      return answer;
    }

    private readonly IRecycler<T> _Items;
    private readonly T[] _Data;
    private readonly ItemStatus[] _ItemStatus;
    private readonly int[] _RefCounts;
    private readonly int _Start;
    private readonly int _Stride;
    private int _ItemCount;

    private readonly IDataConverter<T> _Converter;
    private object _Lock;
  }
}
