using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// An argument passed to a method is not valid.
    /// </summary>
    [Serializable]
    public class IllegalArgumentException : LGException
    {
        /// <inheritdoc />
        public IllegalArgumentException()
        {
        }

        /// <inheritdoc />
        public IllegalArgumentException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public IllegalArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected IllegalArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
