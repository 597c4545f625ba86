/*
 * Runs one column algorithm over columns as they arrive, using the thread pool, with at most
 * maxConcurrent runs in flight. Run marks the column available and reserves its footprint in the
 * release manager. For each startable column, it waits for a free slot, takes a center-list view
 * from the data store and queues the work. When a run ends, it marks its column done, releases
 * columns no longer referenced, frees its slot and dereferences the released columns in the data
 * store. One lock guards the running count and the release manager across caller and pool threads.
 */
using System.Collections.Generic;
using System.Threading;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class AlgorithmRunnerParallel : IAlgorithmRunner
  {
    public AlgorithmRunnerParallel(IColumnBasedAlgorithmInternal algorithm, GridInfo gridInfo,
      IDataStore dataStore, ColumnStartManager columnStartManager
      , ColumnReleaseManager columnReleaseManager
      , int maxConcurrent)
    {
      _Lock = new object();
      _GridInfo = gridInfo;
      _DataStore = dataStore;
      _InnerAlgorithm = algorithm;
      _StartManager = columnStartManager;
      _ReleaseManager = columnReleaseManager;
      // The width is read once here, so every column is reserved and viewed with the algorithm's
      // MaxWidth.
      _Width = algorithm.MaxWidth;
      _MaxConcurrent = maxConcurrent;
      _Running = 0;
    }

    public void Run(int columnArrived)
    {
      _StartManager.SetAvailable(columnArrived);
      IList<int> columnsToStart = _StartManager.GetStartable();
      lock (_Lock)
      {
        // Widens the arrived column's reference footprint to MaxWidth columns centred on it, under
        // the lock shared with finishing runs.
        _ReleaseManager.SetMaxWidth(columnArrived, _Width);
      }
      foreach (int i in columnsToStart)
      {
        lock (_Lock)
        {
          // Blocks the caller while every slot is busy; the PulseAll from a finishing run wakes it
          // to recheck.
          while (_Running == _MaxConcurrent)
          {
            Monitor.Wait(_Lock);
          }
          _Running++;
        }
        _StartManager.SetStarted(i);
        CenterListProvider centerListProvider = _DataStore.GetCenterListProvider(i, _Width, _GridInfo, InputFields);
        // Each queued lambda captures its own copy of the column index.
        int index = i;
        ThreadPool.QueueUserWorkItem(o =>
        {
          _InnerAlgorithm.Run(index, centerListProvider);
          ICollection<int> releasable;
          lock (_Lock)
          {
            _ReleaseManager.SetDone(index);
            releasable = _ReleaseManager.GetReleasable();
            foreach (int i1 in releasable)
            {
              _ReleaseManager.Release(i1);
            }
            _Running--;
            Monitor.PulseAll(_Lock);
          }
          // Runs outside the lock, on the columns released while it was held.
          _DataStore.Dereference(releasable, _InnerAlgorithm.InputFields);
        });
      }
    }

    public ICollection<StreamType> InputFields
    {
      get
      {
        return _InnerAlgorithm.InputFields;
      }
    }


    private readonly IColumnBasedAlgorithmInternal _InnerAlgorithm;

    private readonly IDataStore _DataStore;
    private readonly GridInfo _GridInfo;
    private readonly ColumnStartManager _StartManager;
    private readonly ColumnReleaseManager _ReleaseManager;
    private readonly int _MaxConcurrent;
    private int _Running;
    private int _Width;
    private readonly object _Lock;
  }
}
