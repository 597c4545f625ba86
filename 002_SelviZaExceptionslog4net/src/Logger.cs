/*
 * Adapts a log4net ILog to the ILogger interface, with the logger looked up by this type, looked
 * up by name, or passed in. A previously unhandled exception that comes with a stack trace is
 * logged as its formatted text plus a stack built from it and that trace. Other exceptions and
 * plain messages go straight to the wrapped logger.
 */
using static SelviZa.Exceptions.LanmeRel;
using log4net;

namespace SelviZa.Exceptions.log4net
{
    public class Logger : ILogger
    {
        private readonly ILog mLogger;

        public Logger()
        {
            mLogger = global::log4net.LogManager.GetLogger(typeof(Logger));
        }

        public Logger(string logger)
        {
            mLogger = global::log4net.LogManager.GetLogger(logger);
        }
        public Logger(ILog logger)
        {
            mLogger = logger;
        }

        public void LogException(System.Exception exception, LogReason reason, string stackTrace)
        {

            // Both checks must pass; a null stackTrace or any other reason falls back to logging
            // the exception object at Info level.
            if ((stackTrace != null) && (reason == LogReason.PreviouslyUnhandledException))
            {
                var ex = ExceptionFormatter.FullToString(exception);

                string loggedStackTrace = ExceptionFormatter.FullStack(exception, stackTrace);
                mLogger.InfoFormat("{0}{1}{2}", ex, System.Environment.NewLine, loggedStackTrace);

            }
            else
            {
                mLogger.Info(exception);
            }
        }

        public void Info(string message)
        {
            mLogger.Info(message);
        }

        public void Error(string message)
        {
            mLogger.Error(message);
        }

    }
}
