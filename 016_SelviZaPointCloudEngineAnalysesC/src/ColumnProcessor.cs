/*
 * Feeds each column, whether present or missing, into the shared data store and then lets every
 * algorithm runner react to that column index.
 */
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ColumnProcessor : IColumnProcessor
  {
    private readonly ICollection<IAlgorithmRunner> _Algorithms;
    private readonly IDataStore _DataStore;
    private readonly IDictionary<StreamType, int> _RefCounts;

    public ColumnProcessor(ICollection<IAlgorithmRunner> algorithms, IDataStore dataStore)
    {
      _Algorithms = algorithms;
      _DataStore = dataStore;
      _RefCounts = new Dictionary<StreamType, int>();
      // The reference count for a stream type is the number of runners that list it as an input.
      // For example, two runners needing Point and one needing Intensity give Point 2 and
      // Intensity 1.
      foreach (StreamType type in _DataStore.Types)
      {
        int refCount = 0;
        foreach (IAlgorithmRunner algorithm in _Algorithms)
        {
          if (algorithm.InputFields.Contains(type))
          {
            refCount++;
          }
        }
        _RefCounts.Add(type, refCount);
      }
    }

    public void Add(int index, byte[] data)
    {
      // The data is stored with these counts before any runner runs, because the runners read
      // their center lists from this store.
      _DataStore.Add(index, data, _RefCounts);
      foreach (IAlgorithmRunner algorithm in _Algorithms)
      {
        algorithm.Run(index);
      }
    }

    public void AddMissing(int index)
    {
      // A missing column still goes to every runner, so neighbourhood counting in the start
      // managers can complete around gaps.
      _DataStore.AddMissing(index);
      foreach (IAlgorithmRunner algorithm in _Algorithms)
      {
        algorithm.Run(index);
      }
    }
  }
}
