using System;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// A matrix that must be inverted or solved is singular.
    /// </summary>
    [Serializable]
    public class SingularityException : LGException
    {
        /// <inheritdoc />
        public SingularityException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public SingularityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
