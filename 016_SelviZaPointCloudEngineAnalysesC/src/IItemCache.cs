namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
    /// <summary>
    /// Cache for compressed and uncompressed data
    /// </summary>
    internal interface IItemCache
    {
        /// <summary>
        /// Add new data to cache
        /// </summary>
        /// <param name="index">index of the data</param>
        /// <param name="src">columnar data including point cloud, intensit and grid index</param>
        /// <param name="refCount">number of references to be held</param>
        void Add(int index, byte[] src, int refCount);

        /// <summary>
        /// Whether we can add more data to this cache
        /// </summary>
        /// <returns>true if this cache can hold more data </returns>
        bool CanAdd();

        /// <summary>
        /// no point cloud data for the special index
        /// </summary>
        /// <param name="index">index of the center that no data is available</param>
        void AddMissing(int index);

        /// <summary>
        /// Get the list object associated with the index
        /// </summary>
        /// <param name="index">index of the list</param>
        /// <param name="width">width of the window</param>
        /// <param name="gridInfo">grid meta</param>
        /// <returns>list object for the index or null, if the list has not been cached</returns>
        PrivateUtilities.Collections.ICenterListTag GetCenterList(int index, int width, PrivateUtilities.Collections.GridInfo gridInfo);

        /// <summary>
        /// Decrese reference count of <paramref name="index"/>
        /// </summary>
        /// <param name="index">index to be dereferenced</param>
        void Dereference(int index);
    }
}
