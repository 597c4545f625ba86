namespace SelviZa.ApiFramework.Servers
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Configuration;
   using System.Threading;

   using log4net;
   using SelviZa.Licensing;

   /// <summary>
   ///    Class <c>AlrinorServicesMainline</c> provides Alrinor Services mainline
   /// </summary>
   public class AlrinorServicesMainline : RemotingLoggingSetup
   {
      /// <summary> Name of our logger </summary>
      private const string mLoggerName = "SelviZa.ApiFramework.Servers.AlrinorServicesMainline";

      /// <summary>
      ///    Constructor
      /// </summary>
      public AlrinorServicesMainline(string loggerName)
         : base(loggerName)
      {
         // The license is checked during construction, so an unlicensed host fails before Mainline
         // is ever called; the using block disposes the returned license straight away.
         LicenseManager.CurrentContext = LicenseUtilities.License;

         // ReSharper disable once UnusedVariable
         using (LicenseManager.Validate(GetType(), this))
         {
         }
      }

      public AlrinorServicesMainline()
         : this(mLoggerName)
      {
      }

      /// <summary>
      ///    This is the main entry point for the alrinor services server.
      /// </summary>
      /// <param name="args">The arguments passed in</param>
      public virtual void Mainline(string[] args)
      {
         // Logging is set up before the try, and SetUpLogging never throws, so logging failures
         // cannot stop the server from starting.
         SetUpLogging();
         try
         {
            // Run the sttings through any license related checking
            LicenseManager.CurrentContext = LicenseUtilities.License;
            // ReSharper disable once UnusedVariable
            using (LicenseManager.Validate(GetType(), this))
            {
            }

            // Before anything else in this process, load the configuration.
            Configuration localConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AlrinorServices.Initialize(localConfig);

            // Check if we are running with a console. Check configuration file first,
            // if not explicitly set-up there, then check passed arguments.
            ConfigurationSection settingsSection = localConfig.GetSection("SelviZa.Services/settings");
            // The setting is parsed with Boolean.Parse, so a value other than "true" or "false"
            // throws and is logged as a server failure. A missing section simply means false.
            bool useConsole = (settingsSection != null) && Boolean.Parse(((ServersConfigurationSection) settingsSection).MainUseConsole);

            if (!useConsole)
            {
               // The command-line switch can only turn console mode on; it can never turn off a
               // console mode that the configuration file has enabled.
               useConsole = (args != null) && ((IList<string>) args).Contains("/useConsole");
            }

            // Setup remoting after AlrinorServices and logging have been initialized as GCAL
            // create services at this point.
            SetupRemoting();
            // Wait for Ctrl+C if in console mode.
            if (useConsole)
            {
               // Console mode blocks on ENTER, and then the finally block flushes the log as the
               // method returns.
               Console.WriteLine("Press ENTER to quit the server.");
               Console.ReadLine();
            }
            else
            {
               // Sleep until a CTRL-C / kill is sent.
               Thread.Sleep(Timeout.Infinite);
            }
         }
         catch (ThreadInterruptedException)
         {
         }
            // swallow this as it's not an error and Thread.Sleep(Timeout.Infinite) is not useful.
         catch (Exception ex)
         {
            // Any failure in licensing, configuration or remoting setup is logged here and not
            // rethrown, so Mainline returns normally.
            Logger.Error(StringTable.ServerFailureFormat(LogCulture), ex);
         }
         finally
         {
            // The shutdown runs on every exit path, including an interrupted sleep, so buffered
            // log entries are written out.
            LogManager.Shutdown(); // Flush the log before completing
         }
      }


      /// <summary>
      ///    Sets up logging
      /// </summary>
      public override void SetUpLogging()
      {
         try
         {
            base.SetUpLogging();
         }
         catch (Exception e)
         {
            // The logging system itself failed, so the error goes to stderr because no logger can
            // be trusted to record it.
            Console.Error.WriteLine(StringTable.LoggerFailureFormat(LogCulture));
            Console.Error.WriteLine(e.StackTrace);
         }
      }
   }
}
