namespace ImportConverter.Properties {
    
    
    /// <summary>
    /// The user settings of the converter: the ZFS noise filter of each scanner model, in the form
    /// ZfsFilter.ToString() writes, and whether ZFS filter settings go into the XML.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FilterSetting {
            get {
                return ((string)(this["FilterSetting"]));
            }
            set {
                this["FilterSetting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FilterSetting2 {
            get {
                return ((string)(this["FilterSetting2"]));
            }
            set {
                this["FilterSetting2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FilterSetting3 {
            get {
                return ((string)(this["FilterSetting3"]));
            }
            set {
                this["FilterSetting3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FilterSetting4 {
            get {
                return ((string)(this["FilterSetting4"]));
            }
            set {
                this["FilterSetting4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FilterSetting5 {
            get {
                return ((string)(this["FilterSetting5"]));
            }
            set {
                this["FilterSetting5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string IncludeZfsSetting {
            get {
                return ((string)(this["IncludeZfsSetting"]));
            }
            set {
                this["IncludeZfsSetting"] = value;
            }
        }
    }
}
