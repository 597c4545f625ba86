using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// An argument passed to a method is null where a value is required.
    /// </summary>
    [Serializable]
    public class NullArgumentException : IllegalArgumentException
    {
        /// <inheritdoc />
        public NullArgumentException()
        {
        }

        /// <inheritdoc />
        public NullArgumentException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public NullArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected NullArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
