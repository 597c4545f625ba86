using System.Collections.Generic;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
    /// <summary>
    /// Data container for column based point cloud
    /// </summary>
    interface IDataStore
    {
        /// <summary>
        /// All data types stored in this store
        /// </summary>
        ICollection<StreamType> Types { get; }

        /// <summary>
        /// Add (or replace) data
        /// </summary>
        /// <param name="index">index of the center (column) to which the data belongs</param>
        /// <param name="data">data formatted as &lt;center count&gt;&lt;center list&gt;&lt;point data&gt;</param>
        /// <param name="refCounts">how many times each stream is used in analysis</param>
        void Add(int index, byte[] data, IDictionary<StreamType, int> refCounts);

        /// <summary>
        /// Record the fact that there are no data items in a given column
        /// </summary>
        /// <param name="index">index of the center (column) which does not have data</param>
        void AddMissing(int index);

        /// <summary>
        /// Return a <see cref="CenterListProvider"/> object to access data in <paramref name="centerIndex"/>
        /// </summary>
        /// <param name="centerIndex">index of the center of a column</param>
        /// <param name="maxWidth">maximum possible width of a column</param>
        /// <param name="gridInfo">grid information</param>
        /// <param name="types">data types required to be compatible with</param>
        /// <returns>cnter list provider</returns>
        CenterListProvider GetCenterListProvider(int centerIndex, int maxWidth, GridInfo gridInfo, ICollection<StreamType> types);

        /// <summary>
        /// Decrement reference counts of indexes
        /// </summary>
        /// <param name="indexes">list of indexes whose reference counts are to be decremented</param>
        /// <param name="types">type of data streams whose references are to be decremented</param>
        void Dereference(IEnumerable<int> indexes, ICollection<StreamType> types);
    }
}
