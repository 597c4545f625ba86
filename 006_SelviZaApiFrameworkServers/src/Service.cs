namespace SelviZa.ApiFramework.Servers
{
    using System;


    using System.ServiceProcess;

    using System.Diagnostics;

    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;

    using SelviZa.Exceptions.log4net;
    using SelviZa.ApiFramework.Core;
    using System.Globalization;
    using SelviZa.Licensing;
    using System.Configuration;
    using SelviZa.PrivateUtilities;

    /// <summary>
    /// Class that allows you to run a service.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class Service : ServiceBase
    {

        /// <summary>
        /// Service that sets up the logging.
        /// </summary>
        protected class Worker : RemotingLoggingSetup
        {
            /// <summary>
            /// Remoting setup for a service. Specializes services for the different remoting roles.
            /// </summary>
            protected class ServiceRemotingSetup : RemotingSetup, IServiceRemotingSetup
            {
                // seconds registration is only done once for all remoting channel usages, therefore
                // once we have the channels which have been regsitered, we only need to register
                // them again if the service needs to be restarted. And at that point we don't need to
                // instantiate them again. Unregistration does not forget the channels, it's only
                // to make clear that we need a registration if we'd like restart the service.
                private IChannel[] _ConfguredChannels = null;
                /// <summary>
                /// This is kept separate from the channel array, so only the first call runs the
                /// base setup.
                /// </summary>
                private bool _FirstTime = true;

                /// <summary>
                /// See <see cref="IServiceRemotingSetup"/>.
                /// </summary>
                public void SetupRemoting()
                {
                    if (_FirstTime)
                    {
                        base.SetupRemoting();
                        _FirstTime = false;
                        // The snapshot holds every channel registered in the AppDomain at this
                        // point, not only those the base call added, and later restarts
                        // re-register all of them.
                        _ConfguredChannels = ChannelServices.RegisteredChannels;
                    }
                    else
                    {
                        foreach (IChannel channel in _ConfguredChannels)
                        {
                            // On a restart the same channel instances are registered again, with
                            // security enabled. This relies on TeardownRemoting having
                            // unregistered them, because registering a channel name that is
                            // already registered throws RemotingException.
                            ChannelServices.RegisterChannel(channel, true);
                        }
                    }
                }

                /// <summary>
                /// See <see cref="IServiceRemotingSetup"/>.
                /// </summary>
                public void TeardownRemoting()
                {
                    // This is still null when teardown runs before the first successful setup, for
                    // example when OnStart fails in SetupPlugins and calls OnStop.
                    if (_ConfguredChannels != null)
                    {
                        foreach (IChannel channel in _ConfguredChannels)
                        {
                            ChannelServices.UnregisterChannel(channel);
                        }
                    }
                }
            }

            private readonly string _ServiceName;
            private readonly EventLog _EventLog;
            private readonly bool _UseSuffix;
            private readonly IServiceRemotingSetup _RemotingSetup;

            /// <summary>
            /// Double dispatching construction.
            /// </summary>
            /// <param name="serviceName"> Name of the service to dispatch to the receivers. </param>
            /// <param name="loggerName"> Logger name to use within the application. </param>
            /// <param name="eventLog"> The event log to use for errors. </param>
            /// <param name="useSuffix"> Determines whether a suffix shall be used for the XML file directory. </param>
            public Worker(string serviceName, string loggerName, EventLog eventLog, bool useSuffix) : this(serviceName, loggerName, eventLog, useSuffix, new ServiceRemotingSetup())
            {}


            /// <summary>
            /// Actual construction.
            /// </summary>
            /// <param name="serviceName"> Name of the service to dispatch to the receivers. </param>
            /// <param name="loggerName"> Logger name to use within the application. </param>
            /// <param name="eventLog"> The event log to use for errors. </param>
            /// <param name="useSuffix"> Determines whether a suffix shall be used for the XML file directory. </param>
            /// <param name="remotingSetup"> Remoting aspect of the service. </param>
            protected Worker(string serviceName, string loggerName, EventLog eventLog, bool useSuffix, IServiceRemotingSetup remotingSetup) : base(loggerName, remotingSetup)
            {
                _ServiceName = serviceName;
                _EventLog = eventLog;
                _UseSuffix = useSuffix;
                // This is the same instance passed to the base, so teardown unregisters the
                // channels that this instance registered.
                _RemotingSetup = remotingSetup;
            }


            /// <summary>
            /// Gets the culture that shall be used for the service.
            /// </summary>
            public virtual CultureInfo Culture
            {
                get
                {
                    // Culture always equals LogCulture. The service uses it for event log messages
                    // written before logging is set up.
                    return LogCulture;
                }
            }


            /// <summary>
            /// The URL where to locate the service.
            /// </summary>
            private Identifier RemotableServiceLocation
            {
                get
                {
                    // Shall be like file://server/name or file://name otherwise.
                    string result = UrlFileName.LocalUrlToUrlWithHost("file:///a.b");
                    // Cut off "file://" and "/a.b"
                    string host = result.Substring("file://".Length, result.Length - "file://".Length - "a.b".Length - 1);
                    return host + "/" + _ServiceName;
                }
            }


            /// <summary>
            /// Determines the shared service information to use for all plugins.
            /// </summary>
            protected virtual SharedServiceConfiguration SharedConfiguration
            {
                get
                {
                    // The location is computed once and used for both arguments. Without the
                    // suffix flag, the first argument is null.
                    Identifier location = RemotableServiceLocation;
                    // Shall we add a unique suffix to avoid conflicts with API
                    // functionality on non-server side?
                    return new SharedServiceConfiguration(_UseSuffix ? location : null, location);
                }
            }


            /// <summary>
            /// <see cref="RemotingLoggingSetup.SetUpLogging"/> Report issues on the <see cref="_EventLog"/>.
            /// </summary>
            /// <exception cref="Exception"> Configuration failures. </exception>
            public override void SetUpLogging()
            {
                try
                {
                    base.SetUpLogging();
                }
                catch (Exception x)
                {
                    // The event log is used because logging itself failed. Rethrowing makes the
                    // service start fail.
                    _EventLog.WriteEntry(StringTable.LogFailureMessageFormat(LogCulture, _ServiceName, x.StackTrace), EventLogEntryType.Error);
                    throw;
                }
            }


            /// <summary>
            /// Responsible for teardown of the logging.
            /// </summary>
            protected virtual void TeardownLogging()
            {
                log4net.Core.LoggerManager.Shutdown();
            }


            /// <summary>
            /// Teardown of the remoting.
            /// </summary>
            protected void TeardownRemoting()
            {
                _RemotingSetup.TeardownRemoting();
            }


            /// <summary>
            /// Setup the plugin infrastructure to enable the use of plugins.
            /// </summary>
            protected virtual void SetupPlugins()
            {
                // set the current license context to the license supporting this process.
                LicenseManager.CurrentContext = LicenseUtilities.License;
                // allow the current license context to be verified.
                using (var applicationLicense = LicenseManager.Validate(this.GetType(), this))
                { }

                // Validate throws if the licence is not valid, so plugins are never initialized
                // without one. The returned licence is only checked and disposed at once.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                AlrinorServices.Initialize(config, SharedConfiguration);
            }


            /// <summary>
            /// Teardown for plugin infrastructure.
            /// </summary>
            protected virtual void TeardownPlugins()
            {
                AlrinorServices.Terminate();
            }


            /// <summary>
            /// Invoked when this service is started.
            /// </summary>
            /// <remarks>
            /// The base class logs the start.
            /// </remarks>
            public virtual void OnStart()
            {
                // This is outside the try because nothing else has been set up yet. A failure here
                // is reported to the event log by SetUpLogging and fails the start without calling
                // OnStop.
                SetUpLogging();

                try
                {
                    SetupPlugins();
                    SetupRemoting();

                    Logger.Info(StringTable.StartedInDirectoryFormat(Environment.CurrentDirectory));
                }
                catch (Exception x)
                {
                    Logger.Error(StringTable.ServerStartupFailureFormat(LogCulture), x);
                    try
                    {
                        // This undoes whatever part of the start succeeded. Its own errors are
                        // swallowed so that the original start exception is rethrown with its
                        // stack trace.
                        OnStop();
                    }
                    catch
                    {
                    }
                    throw;
                }
            }

            /// <summary>
            /// Invoked when this service is stopped.
            /// </summary>
            /// <remarks>
            /// The base class logs the stop.
            /// </remarks>
            public virtual void OnStop()
            {
                // Teardown runs in reverse order of setup. Each step has its own try so that one
                // failure never skips the later steps.
                try
                {
                    TeardownRemoting();
                }
                catch (Exception x)
                {
                    Logger.Error(StringTable.ServerShutdownFailureFormat(LogCulture), x);
                }

                // in exotic cases if the startup of this service hasn't been properly finished,
                // there might not be services.
                try
                {
                    TeardownPlugins();
                }
                catch (Exception x)
                {
                    Logger.Error(StringTable.ServerShutdownFailureFormat(LogCulture), x);
                }

                try
                {
                    // Logging is shut down last so that failures in the earlier teardown steps can
                    // still be logged.
                    TeardownLogging();
                }
                catch (Exception x)
                {
                    Logger.Error(StringTable.ServerShutdownFailureFormat(LogCulture), x);
                }
            }
        }


        private readonly Worker _Worker;
        private readonly EventLog _EventLog;


        /// <summary>
        /// Create an event log for sending information to and operator.
        /// </summary>
        /// <returns> The created instance. </returns>
        protected static EventLog CreateEventLog(string serviceName)
        {
            var eventLog = new EventLog();
            eventLog.BeginInit();
            // The source name is the service name, so entries are written under it.
            eventLog.Source = serviceName;
            eventLog.EndInit();
            return eventLog;
        }


        /// <summary>
        /// Just redirect. The logger will be written by using the service name as the logger name.
        /// </summary>
        /// <param name="serviceName"> Name of the service to dispatch to the receivers. </param>
        public Service(string serviceName) : this(serviceName, false)
        { }

        /// <summary>
        /// Just redirect. The logger will be written by using the service name as the logger name.
        /// </summary>
        /// <param name="serviceName"> Name of the service to dispatch to the receivers. </param>
        /// <param name="useSuffix"> Determines whether a suffix shall be used for the XML file directory. </param>
        public Service(string serviceName, bool useSuffix) : this(serviceName, serviceName, useSuffix)
        { }


        /// <summary>
        /// Just redirect.
        /// </summary>
        /// <param name="serviceName"> Name of the service to dispatch to the receivers. </param>
        /// <param name="loggerName"> Logger name to use within the application. </param>
        /// <param name="useSuffix"> Determines whether a suffix shall be used for the XML file directory. </param>
        public Service(string serviceName, string loggerName, bool useSuffix) : this(serviceName, CreateEventLog(serviceName), loggerName, useSuffix)
        { }


        /// <summary>
        /// Just redirect.
        /// </summary>
        /// <param name="serviceName"> Name of the service to dispatch to the receivers. </param>
        /// <param name="eventLog"> Provides log to the NT system. </param>
        /// <param name="loggerName"> Logger name to use within the application. </param>
        /// <param name="useSuffix"> Determines whether a suffix shall be added for the XML file directory. </param>
        protected Service(string serviceName, EventLog eventLog, string loggerName, bool useSuffix) : this(serviceName, eventLog, new Worker(serviceName, loggerName, eventLog, useSuffix))
        { }


        /// <summary>
        /// Constructor which does the real work.
        /// </summary>
        /// <param name="serviceName"> Name of the service to dispatch. </param>
        /// <param name="eventLog"> The event log to use for errors. </param>
        /// <param name="worker"> For controlling the logging configuration. </param>
        protected Service(string serviceName, EventLog eventLog, Worker worker)
        {
            // ServiceName must be set before the service is handed to ServiceBase.Run.
            this.ServiceName = serviceName;
            _EventLog = eventLog;
            _Worker = worker;
        }


        /// <summary>
        /// Execute when the Service is started.
        /// </summary>
        /// <param name="args"> Not used. </param>
        protected override void OnStart(string[] args)
        {
            // This goes to the event log because application logging only starts inside
            // _Worker.OnStart. An exception from the worker propagates and fails the start.
            _EventLog.WriteEntry(StringTable.OnStartMessageFormat(_Worker.Culture, this.ServiceName));
            base.OnStart(args);
            _Worker.OnStart();
        }


        /// <summary>
        /// Execute when the Service is stopped.
        /// </summary>
        protected override void OnStop()
        {
            // The stop entry is written before teardown, while the worker is still fully set up.
            _EventLog.WriteEntry(StringTable.OnStopMessageFormat(_Worker.Culture, this.ServiceName));
            _Worker.OnStop();
            base.OnStop();
        }


        /// <summary>
        /// Gracefully clean things up before.
        /// </summary>
        /// <param name="disposing"> Used to take control of things. </param>
        protected override void Dispose(bool disposing)
        {
            // The event log can be null when a derived class passes null to the protected
            // constructor.
            if (_EventLog != null)
            {
                _EventLog.Dispose();
            }
        }
    }
}
