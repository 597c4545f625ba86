namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Remote access to a 'fixed-width record' iterator.
    /// </summary>
    public interface IRemoteUniformIterator : IRemoteIterator
    {
        /// <summary>
        /// Request the next buffer of raw bytes.
        /// </summary>
        /// <param name="count">Max record count to return.</param>
        /// <returns>Serialized records, up to the requested number.</returns>
        byte[] GetNextBytes(int count);

        /// <summary>
        /// Fills the elements of a specified <see cref="IUniformValuesListBase"/> with the next available records.
        /// </summary>
        /// <param name="blanksToFill">Output records to fill.</param>
        /// <returns>Server-side cookie needed to commit this request to the iterator.</returns>
        int FillNext(IUniformValuesListBase blanksToFill);
    }
}
