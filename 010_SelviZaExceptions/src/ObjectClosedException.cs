using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// An operation was called on an object that has been closed or disposed.
    /// </summary>
    [Serializable]
    public class ObjectClosedException : ObjectDisposedException
    {
        /// <inheritdoc />
        public ObjectClosedException(string message)
            : base(null, message)
        {
        }

        /// <inheritdoc />
        public ObjectClosedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected ObjectClosedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
