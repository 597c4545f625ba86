using System.Collections;

namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Basic serial access iterator.
    /// </summary>
    public interface IRemoteIterator : IRemoteCloseable
    {
        /// <summary>
        /// True if the iterator has more elements to serve.
        /// </summary>
        bool HasNext { get; }

        /// <summary>
        /// Get the next element in sequence.
        /// </summary>
        object GetNext();

        /// <summary>
        /// Get the next few elements in sequence.
        /// </summary>
        /// <param name="count">Max count to return.</param>
        IEnumerable GetMultiNext(int count);
    }
}
