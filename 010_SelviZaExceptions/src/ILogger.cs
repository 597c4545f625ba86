namespace SelviZa.Exceptions
{
    /// <summary>
    /// A log that <see cref="LanmeRel"/> passes exceptions and messages to.
    /// </summary>
    public interface ILogger
    {
        /// <summary>Logs an exception; stackTrace is the stack where it was constructed, or null.</summary>
        void LogException(System.Exception exception, LanmeRel.LogReason reason, string stackTrace);

        /// <summary>Logs an informational message.</summary>
        void Info(string message);

        /// <summary>Logs an error message.</summary>
        void Error(string message);
    }
}
