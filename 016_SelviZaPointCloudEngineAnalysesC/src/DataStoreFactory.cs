/*
 * Creates one item cache per requested stream type and combines them into a DataStore.
 */
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class DataStoreFactory
  {
    public IDataStore Build(int rowCount, int columnCount, ICollection<StreamType> types, StreamInfo streamInfo,
      int cacheCapacity)
    {
      var dictionary = new Dictionary<StreamType, IItemCache>();

      var cacheFactory = new ItemCacheFactory();

      foreach (StreamType type in types)
      {
        // Each cache is built from the stream layout, the grid size and the same capacity.
        IItemCache cache = cacheFactory.BuildItemCache(type, streamInfo, rowCount, columnCount, cacheCapacity);
        // Dictionary.Add throws on a duplicate type, so the types passed in must be distinct.
        dictionary.Add(type, cache);
      }

      var dataStore = new DataStore(dictionary);
      return dataStore;
    }
  }
}
