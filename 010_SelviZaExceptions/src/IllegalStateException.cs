using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// A method was called while the object is in a state that does not allow it.
    /// </summary>
    [Serializable]
    public class IllegalStateException : LGException
    {
        /// <inheritdoc />
        public IllegalStateException()
        {
        }

        /// <inheritdoc />
        public IllegalStateException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public IllegalStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected IllegalStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
