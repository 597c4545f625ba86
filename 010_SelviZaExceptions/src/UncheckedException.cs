using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// An exception for failures the caller is not expected to handle.
    /// </summary>
    [Serializable]
    public class UncheckedException : LGException
    {
        /// <inheritdoc />
        public UncheckedException()
        {
        }

        /// <inheritdoc />
        public UncheckedException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public UncheckedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected UncheckedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
