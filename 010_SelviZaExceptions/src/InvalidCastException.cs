using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// An object is not of the type that an operation requires.
    /// </summary>
    [Serializable]
    public class InvalidCastException : LGException
    {
        /// <inheritdoc />
        public InvalidCastException()
        {
        }

        /// <inheritdoc />
        public InvalidCastException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public InvalidCastException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected InvalidCastException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
