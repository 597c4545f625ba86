using System.Collections.Generic;
using System;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// Static class for loggin exceptions as they are constructed or otherwise based on a traigger
    /// </summary>
    
    public static class LanmeRel
    {
        /// <summary>
        /// This property gets the static collection of ILoggers used for for logging exceptions.
        /// LoggerClasses should get added to this collection when they are loaded
        /// </summary>
        public static ICollection<ILogger> Loggers
        {
            // This returns the live list, not a copy. A logger added here is used from the next
            // Log call on.
            get { return mLoggers; }
        }

        /// <summary>
        /// The reason that an exception is beign logged.
        /// </summary>
        public enum LogReason
        {
            /// <summary>
            /// The reason is that the exception was constructed and the LogOnConstruct custom attribute was set
            /// </summary>
            OnConstruct,

            /// <summary>
            /// The reason is that some code decided to log this specific exception
            /// </summary>
            OnLog,

            /// <summary>
            /// The reason is that the exception reached the top of a thread without being handled
            /// </summary>
            PreviouslyUnhandledException
        }

        internal static void Log(Exception e, LogReason reason)
        {
            string constructionStackTrace = null;
            if (reason == LogReason.OnConstruct)
            {
                // A newly built exception has no StackTrace until it is thrown, so the current
                // stack is captured for construction logging.
                constructionStackTrace = Environment.StackTrace;
            }
            // Adding or removing a logger while this loop runs throws InvalidOperationException.
            // An exception from any logger escapes to the caller, and later loggers are skipped.
            foreach (var logger in mLoggers)
            {
                logger.LogException(e, reason, constructionStackTrace);
            }
        }

        /// <summary>Log an exception</summary>
        /// <param name="exceptionToLog">The <see cref="Exception"/> exceptionToLog</param>
        public static void Log(Exception exceptionToLog)
        {
            // OnLog passes a null construction stack to every logger.
            Log(exceptionToLog, LogReason.OnLog);
        }

        private static List<ILogger> mLoggers = new List<ILogger>();
    }
}
