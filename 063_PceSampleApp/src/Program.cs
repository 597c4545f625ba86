/*
 * Starts the sample as a WinForms application on an STA thread. It initializes services, then
 * builds the main view, and enters the message loop only when a view was produced. Any startup
 * exception is shown in a message box and Main returns without running the UI.
 */
namespace PceSampleApp
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    using SelviZa.ApiFramework.Servers;
    using SelviZa.Exceptions;
    using SelviZa.UISample.Framework;
    using PceSampleApp.SampleCode;

    internal static class Program
    {
        public static class StringConstants
        {
            public static string UIThreadName { get { return "PCE UI Thread"; } }
        }

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            Form applicationMainView = null;
            try
            {
                // A LicensingException from initialization or view setup gets the license-error
                // caption. Every other exception gets a plain message box.
                AlrinorServices.Initialize();

                applicationMainView = UIApplicationConfigurer.OpenAndConfigureApplicationMainView();
            }
            catch (LicensingException licExcep)
            {
                MessageBox.Show(licExcep.Message, string.Format(StringTable.Culture, StringTable.LicenseCheckError));
                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
            
            // A missing or unusable main view section has already been reported to the user.
            if (applicationMainView == null)
            {
                return;
            }

            Thread.CurrentThread.Name = StringConstants.UIThreadName;
            // Blocks until the main view closes.
            Application.Run(applicationMainView);
        }
    }
}
