using System;
using System.Xml;
using System.Windows.Forms;
using System.Configuration;
using System.Reflection;
using System.Collections.Generic;

using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;

using SelviZa.Exceptions;

using SelviZa.UISample.Framework.Interfaces;
using SelviZa.ApiFramework;

namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// This class provides static methods to configure the
    /// Application main view and the connection to the back end.
    /// </summary>
    public static class UIApplicationConfigurer
    {
        /// <summary>
        /// Opens and configures the application main IView.
        /// </summary>
        /// <returns>The application main IView.</returns>
        /// <exception cref="ConfigurationErrorsException">Thrown if the App.config file does not
        /// contain a valid ApplicationMainViewSection</exception>
        /// <exception cref="Exception">Thrown if the main IView could not be successfully configured.</exception> 
        public static Form OpenAndConfigureApplicationMainView()
        {
            //This method is only valid in a Windows Forms specialization.
            ApplicationMainViewSection section
                = _Config.GetSection("ApplicationMainViewSection")
                    as ApplicationMainViewSection;
            //Missing or invalid ApplicationMainViewSection so need to display an error and exit.
            if (section == null)
            {
                // A missing or wrongly typed section reaches here; the user is told and null is
                // returned instead of throwing, so callers must handle a null Form.
                MessageBox.Show(StringTable.MainViewSectionMissingFormat(System.Globalization.CultureInfo.InstalledUICulture)
                    , StringTable.ConfigErrorFormat(System.Globalization.CultureInfo.InstalledUICulture)
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1
                    , MessageBoxOptions.DefaultDesktopOnly);
                return null;
            }

            //Load the ComponentAssemblyElement
            Assembly asm = null;
            try
            {
                // ComponentsAssembly is not required in the section, so when it is absent this
                // line throws NullReferenceException, which the catch below turns into the
                // IllegalArgumentException.
                asm = Assembly.Load((section.ComponentsAssembly).FileName);
            }
            catch (Exception ex)
            {
                // Argument, IO and BadImage Exceptions are reported to the user.
                if (ex is ArgumentNullException
                    || ex is ArgumentException
                    || ex is System.IO.FileNotFoundException
                    || ex is System.IO.FileLoadException
                    || ex is BadImageFormatException)
                {
                    // Only these argument, IO and image-format failures are shown to the user; any
                    // other exception type skips the message box but still reaches the throw
                    // below.
                    MessageBox.Show(ex.Message,
                        StringTable.AssemblyLoadFailedFormat(System.Globalization.CultureInfo.CurrentUICulture),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.DefaultDesktopOnly);

                }
                // The assembly could not be loaded, so an exception is thrown.
                if (asm == null)
                {
                    // asm is always null inside this catch, so every load failure ends here after
                    // any message box above.
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.AssemblyLoadFailed);
                }
            }



            // The cast assumes the returned service implements IViewFactory;
            // GetUIObjectFactoryService only checks for IUIObjectFactory, so a mismatch raises
            // InvalidCastException here.
            IViewFactory viewFactory
                    = (IViewFactory)GetUIObjectFactoryService(typeof(IViewFactory)
                                    , section.MainView.Interface);

            IView mainView = viewFactory.Create();

            if (mainView == null)
            {
                // A failed creation is only reported; execution continues, configuration is
                // skipped by the null check below, and the method returns null.
                System.Windows.Forms.MessageBox.Show(StringTable.MainViewCreationFailedFormat(System.Globalization.CultureInfo.InstalledUICulture)
                    , StringTable.ConfigErrorFormat(System.Globalization.CultureInfo.InstalledUICulture)
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1
                    , MessageBoxOptions.DefaultDesktopOnly);
            }
            //Load and configure the main view and pass the load result back
            //Create the configuration document
            string configFilePath = section.MainView.ConfigFile;
            // A missing, empty or nonexistent config path is not an error: the view is then used
            // without Configure being called.
            if (mainView != null && IsValidConfig(configFilePath))
            {
                XmlDocument configDoc = new XmlDocument();
                // With the resolver cleared, external DTDs and entities referenced by the file are
                // not fetched.
                configDoc.XmlResolver = null;
                configDoc.Load(configFilePath);

                //The path before the file name in the configuratoin file is also required to
                //using the FileNameList option of the ConfigurationFormFileDialog in the construction
                //of IViews that use the ConfigurationFormFileDialog
                string filePath = "";
                // Only backslash separators are recognised, so a path written with forward slashes
                // yields an empty directory.
                int lastSlash = configFilePath.LastIndexOf("\\");

                // A slash at index 0 is also ignored. Example: "C:\\cfg\\main.xml" gives lastSlash
                // 6 and filePath "C:\\cfg\\", keeping the trailing separator.
                if (lastSlash > 0)
                {
                    filePath = configFilePath.Substring(0, lastSlash + 1);
                }

                //configure the main IView with the configuration document
                mainView.Configure(configDoc, filePath);
            }

            //build the menus and toolstripstrips using the button commands
            MvcFormView fv = mainView as MvcFormView;

            // These steps need the Windows Forms view type; other IView implementations are
            // returned without menus or toolstrips.
            if (fv != null)
            {
                // Child view controls are added before the toolstrip panel and menu strip are
                // added to Controls.
                fv.AddChildViewControls();
                // Both builders throw when the controller is not an MvcController, because the as
                // cast then passes null.
                fv.BuildToolStripsCollection(mainView.Controller as MvcController);
                fv.BuildMenuStrip(mainView.Controller as MvcController);
            }


            //return if the main IView was created
            return mainView as Form;
        }

        /// <summary>
        /// Opens and configures the application main IView and provides
        /// for specification of the Configuration.
        /// </summary>
        /// <param name="config">The Configuration to use to configure the
        /// application main IView.</param>
        /// <returns>The application main IView.</returns>
        public static Form OpenAndConfigureApplicationMainView(Configuration config)
        {
            // This replaces the static configuration for every later call, including later calls
            // of the parameterless overload.
            _Config = config;
            return OpenAndConfigureApplicationMainView();
        }

        /// <summary>
        /// Provides methods to retrieve the appropriate factory
        /// that provides UIObjects that meet certain specifics.
        /// </summary>
        /// <param name="factoryServiceType">UI factory service type to search for.</param>
        /// <param name="specificInterface">Interface of the
        /// UI object to be provided.</param>
        /// <returns>A service to use to create the requested UIObject.</returns>
        public static ILocalService GetUIObjectFactoryService(Type factoryServiceType
            , string specificInterface)
        {
            // Every available service description is inspected below; the first one whose service
            // reports it can create the interface is returned.
            ILocalServiceFactory factory
                = AlrinorServices.GetLocalServiceManager().GetLocalServiceFactory(factoryServiceType);

            ICollection<ILocalServiceDescription> descList
                = factory.AvailableLocalServices;

            List<ILocalServiceDescription> matchList
                = new List<ILocalServiceDescription>();

            //if there is only one available service use it
            if (matchList.Count == 1)
            {
                // matchList is never filled, so its Count is always 0 and this early return is
                // never taken.
                return factory.GetLocalServiceById(matchList[0].UniqueId);
            }

            //otherwise search to see if any match the requested capability
            foreach (ILocalServiceDescription serviceDesc in descList)
            {
                ILocalService factoryService
                    = factory.GetLocalServiceById(serviceDesc.UniqueId);

                // Any registered service that is not an IUIObjectFactory stops the whole search
                // with an exception, even when a later service would match.
                if (!(factoryService is IUIObjectFactory))
                {
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidUIObjectFactory, specificInterface);
                }

                if (((IUIObjectFactory)factoryService).CanCreateUIObject(specificInterface))
                {
                    //Return the service because the name is compatible.
                    return factoryService;
                }
            }

            //if there is no match throw an exception
            throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.InvalidUIObjectFactory, specificInterface);
        }


        /// <summary>
        /// Validates a configuration file.
        /// </summary>
        /// <param name="configFilePath">The path to the configuration file.</param>
        /// <returns>true if the file is (most likely) a valid configuration file. 
        /// Otherwise returns false.</returns>
        public static bool IsValidConfig(string configFilePath)
        {
            //If the file does not exist, return false.
            if (configFilePath == null)
            {
                return false;
            }
            if (configFilePath.Length == 0)
            {
                return false;
            }
            // Existence is the only check; the file's XML content is validated only when it is
            // loaded.
            return System.IO.File.Exists(configFilePath);
        }

        #region Private Fields
        /// <summary>
        /// Initialised once per process from the per-user roaming and local configuration of the
        /// executable, unless the overload taking a Configuration replaces it.
        /// </summary>
        private static System.Configuration.Configuration _Config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        #endregion
    }
}
