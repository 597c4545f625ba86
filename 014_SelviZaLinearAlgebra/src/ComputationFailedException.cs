using System;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// A numeric computation could not be carried out on the given input.
    /// </summary>
    [Serializable]
    public class ComputationFailedException : LGException
    {
        /// <inheritdoc />
        public ComputationFailedException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public ComputationFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
