namespace SelviZa.ApiFramework.DataManagement
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception that occurs, if a reference in a data object could not be resolved.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class BrokenReferenceException : DataManagementException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BrokenReferenceException"/> class.
        /// </summary>
        public BrokenReferenceException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrokenReferenceException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public BrokenReferenceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrokenReferenceException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Inner exception.</param>
        public BrokenReferenceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrokenReferenceException"/> class.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Exception streaming context.</param>
        protected BrokenReferenceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
