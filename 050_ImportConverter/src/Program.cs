/*
 * Starts the converter. It sets the thread culture to en-US, reads the command line, and
 * initializes logging and services. It then either opens the converter window or, when /auto is
 * present, converts the file named by /input without any window. The process exit code stays 0
 * unless the batch engine returns another value.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SelviZa.ApiFramework.Servers;

namespace ImportConverter
{
    /// <summary>
    /// Type that gathers all main entry functions.
    /// </summary>    
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    static class Program
    {
        /// <summary>
        /// Held in a static field because the parser is built and parsed once in Main and then
        /// queried by parameter name.
        /// </summary>
        private static CLAParser.CLAParser CmdLine;

        /// <summary>
        /// Application Entry - static Main function.
        /// </summary>
        /// <remarks>
        /// The main entry point to this converter.
        /// </remarks>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Both the formatting culture and the UI culture are fixed to en-US, so number and
            // text handling does not follow the machine's regional settings.
            var cultureInfo = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;

            CmdLine = new CLAParser.CLAParser("ImportConverter");
            CmdLine.ParameterPrefix = "/";
            CmdLine.Parameter(CLAParser.CLAParser.ParamAllowType.Optional, "input", 
                              CLAParser.CLAParser.ValueType.String, 
                              "auto process the input file silently");
            CmdLine.Parameter(CLAParser.CLAParser.ParamAllowType.Optional, "auto", 
                              CLAParser.CLAParser.ValueType.Bool, 
                              "auto process the input file silently");
            CmdLine.AllowAdditionalParameters = true;
            CmdLine.Parse();
            // Batch mode depends only on whether the auto parameter was found, not on its value.
            bool isBatched = CmdLine["auto"] != null;
            int ret = 0;

            // Nothing runs when initialization returns anything other than 1, and Main then
            // returns 0.
            if (InitPce() == 1)
            {
                if (!isBatched)
                {
                    Application.Run(new FormConverter());
                }
                else
                {
                    string file = CmdLine["input"];
                    // In batch mode without an input file, no conversion is started and the exit
                    // code stays 0.
                    if (!String.IsNullOrEmpty(file))
                    {
                        ret = ImportConverter.Source.BatchConverterEngine.Start(file, false);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns 1 once log4net is configured and the services are initialized; any exception
        /// returns 0, and an Exception additionally shows its message.
        /// </summary>
        private static int InitPce()
        {
            try
            {
                log4net.Config.XmlConfigurator.Configure();
                AlrinorServices.Initialize();
            }
            catch (Exception ae)
            {
                MessageBox.Show(ae.Message);
                return 0;
            }
            catch
            {
                return 0;
            }
            return 1;
        }
    }
}
