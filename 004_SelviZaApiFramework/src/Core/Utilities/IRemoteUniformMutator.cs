using System.Collections.Generic;

namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Remoted API to a uniform record mutator, which allows records to be read and written back.
    /// </summary>
    public interface IRemoteUniformMutator : IRemoteCloseable
    {
        /// <summary>
        /// True if there are more records available for processing/writing by this mutator.
        /// </summary>
        bool HasNext { get; }

        /// <summary>
        /// Read the next batch of records as serialized bytes.
        /// </summary>
        /// <param name="numberOfRecords">Max count of records to return.</param>
        NVCookieSerializedBytes GetNextRecordsAsBytes(int numberOfRecords);

        /// <summary>
        /// Write a number of (modified) records back into this mutator.
        /// </summary>
        /// <param name="buffer">Serialized (modified) records.</param>
        /// <param name="writeCookie">Cookie giving details on the records expected.</param>
        void WriteRecords(byte[] buffer, NVCookieCount writeCookie);

        /// <summary>
        /// Discard a cookie without applying it.
        /// </summary>
        /// <param name="cookie">Cookie returned by a previous call to GetNextRecordsAsBytes.</param>
        void DiscardCookie(IList<byte> cookie);

        /// <summary>
        /// Process all pending writes.
        /// </summary>
        void Flush();
    }

}
