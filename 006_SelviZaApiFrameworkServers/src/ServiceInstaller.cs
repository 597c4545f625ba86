namespace SelviZa.ApiFramework.Servers
{
   using System;
   using System.Collections;
   using System.ComponentModel;
   using System.Configuration.Install;
   using System.ServiceProcess;

   using Microsoft.Win32;

   /// <summary>
   ///    <para>
   ///       This class provides a base for an installer for AlrinorServices services which
   ///       allows the installation context to specified by command line arguments. Then,
   ///       someone runnning <code>InstallUtil assemblyname</code>, for example, can
   ///       install a service from a non-location safe context.
   ///    </para>
   ///    <para>
   ///       This class provides arguments that will be passed to the service when it is run
   ///       and installs the appropriate services.
   ///    </para>
   ///    <para>
   ///       When subclassed, the subclasses must <code>Include</code> files
   ///       that would normally be used in the default installer for a service, normally
   ///       <code>ProjectInstaller.cs</code> and
   ///       <code>ProjectInstaller.Designer.cs</code>.
   ///    </para>
   ///    <para>
   ///       The default constructor of the subclass must be an empty constructor and call
   ///       the basic constructor with an arguemnt that defines the name of your
   ///       service. This name is used for installation and uninstallation of the service.
   ///    </para>
   ///    <para>
   ///       If an alternative way to specify the command line arguments is desired, the
   ///       <coode>Context/Parameters</coode>
   ///       can be placed into the <code>assemblypath</code> keyname.</para>
   /// </summary>
   [RunInstaller(false)]
   public class ServiceInstaller : Installer
   {
      /// <summary>Central installer to be used by all of our services.</summary>
      private readonly System.ServiceProcess.ServiceInstaller _ServiceInstaller;

      /// <summary>PCE process installer to be used by all of our services.</summary>
      private readonly ServiceProcessInstaller _ProcessInstaller;

      #region Properties

      /// <summary>
      ///    The service installer
      /// </summary>
      protected System.ServiceProcess.ServiceInstaller SInstaller
      {
         // Subclasses reach the installer through this property so they can adjust the service,
         // for example its display name or description, before the install runs.
         get { return _ServiceInstaller; }
      }

      /// <summary>
      ///    The process installer
      /// </summary>
      protected ServiceProcessInstaller PInstaller
      {
         get { return _ProcessInstaller; }
      }

      #endregion Properties

      #region Constructors

      /// <summary>
      ///    <para>
      ///       This is the basic constructor for the InstallUtil.exe to use when installing
      ///       and uninstalling.
      ///    </para>
      ///    <para>
      ///       This constructor must be called from the default constructor of any subclass.
      ///    </para>
      ///    <para>
      ///       <code>
      ///          public class TestInstaller : PCEServiceIntaller
      ///          {
      ///          public TestInstaller() : base("TestInstaller Service") {}
      ///          }
      ///       </code>
      ///       <p>Shows the installer inheritance with <code>PCEInstaller</code>.</p>
      ///    </para>
      ///    <para>
      ///       This constructor is specifically designed for the TestInstaller to use
      ///       alternative processes.
      ///    </para>
      /// </summary>
      /// <param name="serviceName">The name of the service that will be installed.</param>
      protected ServiceInstaller(String serviceName)
         : this(serviceName, new PCEServiceInstaller(), new ServiceProcessInstaller())
      {
      }

      /// <summary>
      ///    <para>
      ///       This is the basic constructor for the InstallUtil.exe to use when installing
      ///       and uninstalling.
      ///    </para>
      ///    <para>
      ///       This constructor must be called from the default constructor of any subclass.
      ///    </para>
      ///    <para>
      ///       <code>
      ///          public class TestInstaller : PCEServiceIntaller
      ///          {
      ///          public TestInstaller() : base("TestInstaller Service") {}
      ///          }
      ///       </code>
      ///       <p>Shows the installer inheritance with <code>PCEInstaller</code>.</p>
      ///    </para>
      ///    <para>
      ///       This constructor is specifically designed for the TestInstaller to use
      ///       alternative processes.
      ///    </para>
      /// </summary>
      /// <param name="serviceName">The name of the service that will be installed.</param>
      /// <param name="serviceInstaller">service installer to be used by all of our services</param>
      /// <param name="processInstaller">Process Installer to be used by all of our services</param>
      protected ServiceInstaller(String serviceName,
                                 System.ServiceProcess.ServiceInstaller serviceInstaller,
                                 ServiceProcessInstaller processInstaller)
      {
         // Central installer to be used by all of our services.
         _ServiceInstaller = serviceInstaller;
         // The service name given here is also the registry key name that SetCommandWithArgs opens
         // later, so install and uninstall must both use the same name.
         SInstaller.ServiceName = serviceName;
         // Services are registered for manual start; a subclass has to change StartType through
         // SInstaller if it needs automatic start.
         SInstaller.StartType = ServiceStartMode.Manual;
         // PCE process installer to be used by all of our services.
         _ProcessInstaller = processInstaller;
         // The service runs as LocalSystem, and that account needs no credentials, so username and
         // password are cleared.
         PInstaller.Account = ServiceAccount.LocalSystem;
         PInstaller.Password = null;
         PInstaller.Username = null;

         // The process installer is added before the service installer, matching the usual order
         // for service installs.
         Installers.AddRange(new Installer[] {PInstaller, SInstaller});
      }

      #endregion constructors

      #region Helper Classes and Property Accessors

      /// <summary>
      ///    This class overwrite the SInstal<code>ServiceInstaller</code>.Install() method.
      ///    With the override, registry is updated with the required command line switches.
      /// </summary>
      protected class PCEServiceInstaller : System.ServiceProcess.ServiceInstaller
      {
         /// <summary>
         ///    This method install the services as specified in the <code>Context.Parameters
         /// </code>
         /// </summary>
         /// <param name="stateSaver">Dictionary containing the service state.</param>
         public override void Install(IDictionary stateSaver)
         {
            // Install the main part of the service.
            base.Install(stateSaver);

            // Set the working path into any command line for later invokation by the service manager.
            String args = "";
            // The "cd" parameter is the same text as KnownCommandLineOptions.ChangeDirectory. Its
            // value is quoted so that paths with spaces survive, for example /cd "C:\My Dir".
            if (Context.Parameters.ContainsKey("cd"))
            {
               args += " /cd \"" + Context.Parameters["cd"] + "\"";
            }

            // The switch only needs to be present; any value passed with it is ignored.
            if (Context.Parameters.ContainsKey(KnownCommandLineOptions.NoRemotableIdSuffix))
            {
               args += " /" + KnownCommandLineOptions.NoRemotableIdSuffix;
            }

            // The registry is rewritten only when there is at least one switch to add, so a plain
            // install keeps the ImagePath that the base installer wrote.
            if (args.Length > 0) // set args for any changes only
            {
               SetCommandWithArgs(args);
            }
         }

         /// <summary>
         ///    Re-assembles the full command line for a process started from the service manager.
         /// </summary>
         /// <param name="args">Arguments supplied from <code>InstallUtil.exe</code></param>
         protected void SetCommandWithArgs(String args)
         {
            // This must run after base.Install, because the service key under
            // SYSTEM\CurrentControlSet\Services only exists once the service has been registered,
            // and it is opened writable by name.
            using (RegistryKey LocalMachine = Registry.LocalMachine)
            using (RegistryKey System = LocalMachine.OpenSubKey("SYSTEM"))
            using (RegistryKey CurrentControlSet = System.OpenSubKey("CurrentControlSet"))
            using (RegistryKey Services = CurrentControlSet.OpenSubKey("Services"))
            using (RegistryKey PCEService = Services.OpenSubKey(ServiceName, true))
            {
               // The executable path is quoted and the switches are appended, for example
               // "C:\svc\host.exe" /cd "D:\data" /nosuffix.
               String cmd = '"' + Context.Parameters["assemblypath"] + '"' + args;
               // ExpandString lets the service manager expand environment variables that appear in
               // the path.
               PCEService.SetValue("ImagePath", cmd, RegistryValueKind.ExpandString);
            }
         }
      }

      #endregion Helper Classes and Property Accessors
   }
}
