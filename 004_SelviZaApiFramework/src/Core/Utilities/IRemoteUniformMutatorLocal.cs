using System.Collections.Generic;

namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Special remotable interface supporting passing in-place output buffers across the remote threshold.
    /// </summary>
    public interface IRemoteUniformMutatorLocal : IRemoteUniformMutator
    {
        /// <summary>
        /// Fills the elements of a specified <see cref="IUniformValuesListBase"/> with the next available records.
        /// </summary>
        /// <param name="blanksToFill">Output records to fill.</param>
        /// <returns>Cookie needed to commit this request.</returns>
        NVCookieCount FillNext(IUniformValuesListBase blanksToFill);
        
        /// <summary>
        /// Read records from the mutator into an external buffer.
        /// </summary>
        /// <param name="buffer">Buffer to receive records.</param>
        /// <param name="offset">Where in the buffer to start filling.</param>
        /// <param name="numRecords">Max records to put into the buffer.
        /// If there aren't that many records available, fewer, possibly none, are read.</param>
        NVCookieCount Read(byte[] buffer, int offset, int numRecords);

        /// <summary>
        /// Put the next batch of records to process into the supplied list of buffers.
        /// </summary>
        /// <param name="buffers">Buffers to write to.</param>
        /// <param name="requestCount">Max records to retrieve. Fewer records may be returned.</param>
        /// <returns>Count cookie containing the number of records read.</returns>
        NVCookieCount Read(IList<FieldBuffer> buffers, int requestCount);
        
        /// <summary>
        /// Write a number of (modified) records back into this mutator, taking the records from an external buffer.
        /// </summary>
        /// <param name="buffer">Buffer that contains the modified records.</param>
        /// <param name="offset">Which bytes of the buffer to start writing records from.</param>
        /// <param name="recordCount">Count cookie giving details on the records expected.</param>
        void Write(byte[] buffer, int offset, NVCookieCount recordCount);
        
        /// <summary>
        /// Write a number of (modified) records back into this mutator from a list of buffers.
        /// </summary>
        /// <param name="buffers">Buffers containing modified records.</param>
        /// <param name="recordCount">Count cookie giving details on the records expected.</param>
        void Write(IList<FieldBuffer> buffers, NVCookieCount recordCount);
    }
}
