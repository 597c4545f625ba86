using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// An index lies outside the bounds of a collection.
    /// </summary>
    [Serializable]
    public class IndexOutOfBoundsException : IllegalArgumentException
    {
        /// <inheritdoc />
        public IndexOutOfBoundsException()
        {
        }

        /// <inheritdoc />
        public IndexOutOfBoundsException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public IndexOutOfBoundsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected IndexOutOfBoundsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
