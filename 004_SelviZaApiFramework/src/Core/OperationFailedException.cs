using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// %Exception thrown on errors for tests on any operation throwing an exception as failure.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    public class OperationFailedException : LGException
    {
        /// <summary>
        /// Default constructor, has no parameters.
        /// </summary>
        public OperationFailedException()
        {}

        /// <summary>
        /// Constructor with one parameter: message writing by the user.
        /// </summary>
        /// <param name="message">
        /// A detailed message describing the exception for the developer to be thrown.
        /// </param>
        public OperationFailedException(string message)
            : base(message)
        {}

        /// <param name="message">
        /// A detailed message describing the exception for the developer to be thrown.
        /// </param>
        /// <param name="innerException">
        /// An exception to be thrown during operation.
        /// </param>
        /// <remarks>
        /// @kdocOptionalParameter;
        /// </remarks>
        public OperationFailedException(string message, Exception innerException)
            : base(message, innerException)
        {}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">Serialization information for serialization.</param>
        /// <param name="context">%Streaming context for serialization.</param>
        protected OperationFailedException(
            SerializationInfo info,
            StreamingContext context
        )
            : base(info, context)
        {}
    }
}
