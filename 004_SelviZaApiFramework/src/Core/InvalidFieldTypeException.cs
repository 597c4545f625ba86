/*
 * Exception for an invalid field type that adds no members of its own and forwards each
 * constructor to LGException.
 */
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>The exception that is thrown when given field type is invalid.</summary>
    [Serializable, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class InvalidFieldTypeException : SelviZa.Exceptions.LGException
    {
        #region Public Interface
        public InvalidFieldTypeException()
        {
        }

        public InvalidFieldTypeException(String message)
            : base(message)
        {
        }

        public InvalidFieldTypeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that runtime serialization calls to rebuild the exception,
        /// kept protected so derived types can chain to it.
        /// </summary>
        protected InvalidFieldTypeException(
            SerializationInfo info,
            StreamingContext context) : base (info, context)
        {
        }
        #endregion
    }
}
