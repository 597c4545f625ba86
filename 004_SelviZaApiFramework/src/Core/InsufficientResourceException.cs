using System;
using System.Reflection;
using System.Runtime.Serialization;

using SelviZa.Exceptions;


namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Exception that is thrown when the resource (e.g. memory) available to the process is not sufficient enough to
    /// perform an action.
    /// 
    /// Normally is is not recommended to base program flow on exceptions, but here we have chosen to do so, to support
    /// different recovery paths (e.g. catching the exception and loading a different set of data). 
    /// </summary>
    [Serializable]
    [Obfuscation( Exclude=true, ApplyToMembers=true)]
    public class InsufficientResourceException : UncheckedException
    {
        #region constructor

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        public InsufficientResourceException()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class with the given message.
        /// </summary>
        public InsufficientResourceException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a new instance of this class with the given message and innerException.
        /// </summary>
        public InsufficientResourceException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructs a new instance of this class with the given serialization info and context. This ensures proper
        /// serialization and deserialization of this class.
        /// </summary>
        protected InsufficientResourceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
