/*
 * SetUpLogging loads the log4net settings from the application configuration file, then adds a new
 * Logger to LanmeRel.Loggers, one more on every call.
 */
using SelviZa.ApiFramework;
using log4net.Config;
using SelviZa.Exceptions.log4net;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Servers
{
  public class LoggingSetup :
    LoggingObject
  {
    #region Constructors

    public LoggingSetup(
      string loggerName) :
      base(loggerName)
    {
    }

    #endregion Constructors
    #region Public Methods

    public virtual void SetUpLogging()
    {
      XmlConfigurator.Configure();
      LanmeRel.Loggers.Add(new Logger());
    }

    #endregion Public Methods
  }
}
