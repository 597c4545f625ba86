using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// This exception indicates a failure to evaluate the products license or an invalid query about it's contents
    /// </summary>
    [Serializable]
    public class LicensingException : LGException
    {
        /// <inheritdoc />
        public LicensingException()
        {
        }

        /// <inheritdoc />
        public LicensingException(string message)
            :
                base(message)
        {
        }

        /// <inheritdoc />
        public LicensingException(string message, Exception innerException)
            :
                base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected LicensingException(SerializationInfo info, StreamingContext context)
            :
                base(info, context)
        {
        }
    }
}
