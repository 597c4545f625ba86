using System.Globalization;
using System.Resources;
using System.Security.Permissions;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// Static class defining some SelviZa.Exceptions namespace setting.
    /// If any serious change is required - it must be done before any other library method
    /// using any of it's tools to enforce the switch globally.
    /// </summary>
    public static class LGExceptionSettings
    {
        /// <summary>
        /// This property defines the default label put into the "Data" dictionary of an exception
        /// the addition of an extended error detail
        /// </summary>
        public static string DebugDetailTag
        {
            get { return mDebugDetailTag; }
        }

        /// <summary>
        /// This property defines the default label put into the "Data" dictionary of an exception
        /// the addition of an extended error detail
        /// </summary>
        public static string MachineLocalDetailTag
        {
            get { return mMachineLocalDetailTag; }
        }

        /// <summary>
        /// This property allows adjustment of the global debug culture information for construction of exceptions
        /// </summary>
        public static System.Globalization.CultureInfo DebugCulture
        {
            get { return mDebugCulture; }
            set
            {
                mDebugCulture = value;
            }
        }

        /// <summary>
        /// This property allows adjustment of the global machine culture information for construction of exceptions
        /// </summary>
        public static System.Globalization.CultureInfo MachineCulture
        {
            get { return mMachineCulture; }
            set
            {
                mMachineCulture = value;
            }
        }

        /// <summary>
        /// The invariant culture makes debug texts come from the neutral resources, whatever the
        /// machine's or the user's language.
        /// </summary>
        private static CultureInfo mDebugCulture = new CultureInfo("");
        /// <summary>
        /// InstalledUICulture is the operating system's install language, not the thread's UI
        /// culture, so the two can differ on the same machine.
        /// </summary>
        private static CultureInfo mMachineCulture = CultureInfo.InstalledUICulture;
        /// <summary>
        /// This key is used in Exception.Data, so readers must look it up with exactly this string.
        /// </summary>
        private const string mDebugDetailTag = "DebugDetail";
        private static readonly string mMachineLocalDetailTag = "MachineLocalDetail";
    }
}
