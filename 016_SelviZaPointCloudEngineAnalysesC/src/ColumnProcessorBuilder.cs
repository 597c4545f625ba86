/*
 * Collects column-based algorithms and assembles them into a column processor. It builds the union
 * of all their input stream types, creates one data store for those types, wraps each algorithm in
 * a runner, and hands the runners and the store to a ColumnProcessor. Build should be called after
 * every AddAlgorithm call, because it reads the algorithm list only at that point.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ColumnProcessorBuilder
  {
    private readonly IList<IColumnBasedAlgorithmInternal> _Algorithms;
    private readonly StreamInfo _StreamInfo;
    private readonly int _RowCount;
    private readonly int _ColumnCount;
    private readonly int _ThreadCount;

    /// <summary>
    /// Without a thread count, the builder uses 1, which selects the sequential AlgorithmRunner.
    /// </summary>
    public ColumnProcessorBuilder(int rowCount, int columnCount, StreamInfo streamInfo)
      : this(rowCount, columnCount, streamInfo, 1)
    {
    }

    public ColumnProcessorBuilder(int rowCount, int columnCount, StreamInfo streamInfo, int threadCount)
    {
      _RowCount = rowCount;
      _ColumnCount = columnCount;
      _StreamInfo = streamInfo;
      _ThreadCount = threadCount;
      _Algorithms = new List<IColumnBasedAlgorithmInternal>();
    }

    public void AddAlgorithm(IColumnBasedAlgorithmInternal algorithm)
    {
      _Algorithms.Add(algorithm);
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
      Justification = "Created object is returned")]
    public IAlgorithmRunner BuildAlgorithmRunner(IColumnBasedAlgorithmInternal algorithm,
      GridInfo gridInfo, IDataStore dataStore)
    {
      // The start manager gets the algorithm's MaxWidth, so a column is startable only when its
      // neighbourhood of that width is available.
      var startManager = new ColumnStartManager(gridInfo, algorithm.MaxWidth);
      var releaseManager = new ColumnReleaseManager(gridInfo);

      IAlgorithmRunner algorithmRunner;
      // A thread count of exactly 1 uses AlgorithmRunner. Any other value, including 0 or
      // negative, goes to AlgorithmRunnerParallel with that count.
      if (_ThreadCount == 1)
      {
        algorithmRunner = new AlgorithmRunner(algorithm, gridInfo, dataStore, startManager, releaseManager);
      }
      else
      {
        algorithmRunner = new AlgorithmRunnerParallel(algorithm, gridInfo, dataStore, startManager, releaseManager,
          _ThreadCount);
      }
      return algorithmRunner;
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
      Justification = "Created object is returned")]
    public IColumnProcessor Build(int cacheCapacity)
    {
      // The field list deduplicates input types while keeping first-seen order. For example,
      // inputs {Point} and {Point, Intensity} give [Point, Intensity].
      var fieldList = new List<StreamType>();
      foreach (IColumnBasedAlgorithmInternal algorithm in _Algorithms)
      {
        foreach (StreamType inputField in algorithm.InputFields)
        {
          if (!fieldList.Contains(inputField))
          {
            fieldList.Add(inputField);
          }
        }
      }

      // A single data store is shared by all runners, and its caches are sized by cacheCapacity.
      IDataStore dataStore = new DataStoreFactory().Build(_RowCount, _ColumnCount, fieldList, _StreamInfo,
        cacheCapacity);
      var algorithmRunners = new List<IAlgorithmRunner>(_Algorithms.Count);

      // One GridInfo built from the column count is shared by every start manager and release
      // manager.
      var gridInfo = new GridInfo(_ColumnCount);
      foreach (IColumnBasedAlgorithmInternal algorithm in _Algorithms)
      {
        IAlgorithmRunner algorithmRunner = BuildAlgorithmRunner(algorithm, gridInfo, dataStore);
        algorithmRunners.Add(algorithmRunner);
      }

      var columnProcessor = new ColumnProcessor(algorithmRunners, dataStore);

      return columnProcessor;
    }
  }
}
