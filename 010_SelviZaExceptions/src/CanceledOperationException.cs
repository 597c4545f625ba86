using System.Reflection;
using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// An exception that can be thrown when a method encounters circumstances that can be reasonably
    /// considered to be a cancelled operation.  This is not intended for conditions that happen due
    /// to errors or other bad circumstances.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CanceledOperationException : IllegalStateException
    {
        /// <inheritdoc />
        public CanceledOperationException()
        {
        }

        /// <inheritdoc />
        public CanceledOperationException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public CanceledOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected CanceledOperationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
