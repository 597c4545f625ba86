/*
 * Runs one column-based algorithm on the calling thread as columns arrive. Each arriving column is
 * registered with the start manager and the release manager. Every column whose centered
 * neighbourhood is now fully available is then run, in ascending index order. After each run, the
 * columns the release manager reports as no longer needed are dereferenced in the shared data
 * store for this algorithm's input fields.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class AlgorithmRunner : IAlgorithmRunner
  {
    private readonly IColumnBasedAlgorithmInternal _InnerAlgorithm;
    private readonly IDataStore _DataStore;
    private readonly GridInfo _GridInfo;
    private readonly ColumnStartManager _StartManager;
    private readonly ColumnReleaseManager _ReleaseManager;
    private readonly int _Width;

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
      Justification = "Constructor is not that complex.")]
    public AlgorithmRunner(IColumnBasedAlgorithmInternal algorithm, GridInfo gridInfo, IDataStore dataStore,
      ColumnStartManager columnStartManager, ColumnReleaseManager columnReleaseManager)
    {
      _GridInfo = gridInfo;
      _DataStore = dataStore;
      _InnerAlgorithm = algorithm;
      _StartManager = columnStartManager;
      _ReleaseManager = columnReleaseManager;
      // The algorithm's MaxWidth is both the neighbourhood width used to build each center list
      // and the width given to the release manager for every arriving column.
      _Width = algorithm.MaxWidth;
    }

    public void Run(int columnArrived)
    {
      _StartManager.SetAvailable(columnArrived);
      _ReleaseManager.SetMaxWidth(columnArrived, _Width);
      // The startable list is taken once per call, so a column that becomes startable during this
      // loop is picked up only on a later Run call.
      IList<int> startable = _StartManager.GetStartable();
      foreach (int start in startable)
      {
        // Marking the column as started before running it removes it from the available set, so it
        // is never returned as startable again.
        _StartManager.SetStarted(start);
        CenterListProvider centerListProvider = _DataStore.GetCenterListProvider(start, _Width, _GridInfo,
          InputFields);
        _InnerAlgorithm.Run(start, centerListProvider);
        _ReleaseManager.SetDone(start);
        ICollection<int> releasable = _ReleaseManager.GetReleasable();
        // The data store is dereferenced before the release manager forgets the columns, and only
        // for this algorithm's input fields.
        _DataStore.Dereference(releasable, _InnerAlgorithm.InputFields);
        foreach (int release in releasable)
        {
          _ReleaseManager.Release(release);
        }
      }
    }

    public ICollection<StreamType> InputFields
    {
      get { return _InnerAlgorithm.InputFields; }
    }
  }
}
