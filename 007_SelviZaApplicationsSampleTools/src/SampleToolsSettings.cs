using System.Configuration;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// The user settings of the sample tools, kept between runs.
    /// </summary>
    internal sealed class SampleToolsSettings : ApplicationSettingsBase
    {
        private static readonly SampleToolsSettings _Default = (SampleToolsSettings)Synchronized(new SampleToolsSettings());

        /// <summary>The settings of this user.</summary>
        public static SampleToolsSettings Default
        {
            get { return _Default; }
        }

        /// <summary>The folder a point cloud was last saved to.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedFileSaveFolder
        {
            get { return (string)this["LastUsedFileSaveFolder"]; }
            set { this["LastUsedFileSaveFolder"] = value; }
        }
    }
}
