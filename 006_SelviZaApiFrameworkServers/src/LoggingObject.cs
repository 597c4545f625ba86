using System.Globalization;

using log4net;
using log4net.Core;

namespace SelviZa.ApiFramework.Servers
{
    /// <summary>
    /// An object that has per-class logging support.
    /// </summary>
    public class LoggingObject
    {
        /// <summary>
        /// Only a name is kept; the log4net logger is looked up by this name each time it is used.
        /// </summary>
        private string mLoggerName;

        /// <summary>
        /// Constructs this LoggingObject with the given logger name, which is immutable.
        /// </summary>
        /// <param name="loggerName">The logger name.</param>
        public LoggingObject(string loggerName)
        {
            mLoggerName = loggerName;
        }

        /// <summary>
        /// Gets the logger name.
        /// </summary>
        /// <value>The logger name.</value>
        protected string LoggerName
        {
            get { return mLoggerName; }
        }

        /// <summary>
        /// Gets the log used for this class.
        /// </summary>
        /// <value>The logger.</value>
        protected virtual ILog Logger
        {
            get
            {
                // Resolves the logger on every access; log4net returns the same logger for the
                // same name.
                return LogManager.GetLogger(LoggerName);
            }
        }

        /// <summary>
        /// Gets the culture used for message logging. 
        /// </summary>
        /// <value>The log culture.</value>
        protected virtual CultureInfo LogCulture
        {
            get
            {
                // Uses the operating system's installed UI culture, not the current thread's
                // culture.
                return CultureInfo.InstalledUICulture;
            }
        }
    }
}
