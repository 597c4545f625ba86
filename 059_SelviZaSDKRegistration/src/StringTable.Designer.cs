namespace SelviZa.SDK.Registration {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    internal class StringTable {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        private static global::System.Globalization.CultureInfo _debugCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringTable() {
        }
        
        internal static object InternalSyncObject {
            get {
                if ((object.ReferenceEquals(_internalSyncObject, null))) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null))) {
                    global::System.Threading.Monitor.Enter(StringTable.InternalSyncObject);
                    try {
                        if ((object.ReferenceEquals(_resourceManager, null))) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.SDK.Registration.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(StringTable.InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Gets or sets the <see cref="System.Globalization.CultureInfo"/> used for debugging.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug {
            get {
                return ((global::System.Globalization.CultureInfo)(_debugCulture)) ?? new global::System.Globalization.CultureInfo(string.Empty);
            }
            set {
                _debugCulture = value;
            }
        }
        
        /// <summary>
        ///   Gets or sets the <see cref="System.Globalization.CultureInfo"/> culture used for the lookup.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return ((global::System.Globalization.CultureInfo)(_resourceCulture)) ?? global::System.Globalization.CultureInfo.CurrentUICulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        internal static global::SelviZa.Exceptions.ResourceInfoTuple IllegalArgument {
            get {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IllegalArgument");
            }
        }

        internal static string Format(string resourceId, params object[] args) {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }
        
        internal static string FormatDebug(string resourceId, params object[] args) {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }
        
        internal static string IllegalArgumentFormat() {
            return string.Format(Culture, ResourceManager.GetString(IllegalArgument.ResourceId, Culture));
        }
        
        internal static string IllegalArgumentFormat(global::System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalArgument.ResourceId, overrideCulture));
        }
        
        internal static string IllegalArgumentFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalArgument.ResourceId, CultureForDebug));
        }

        /// <summary>
        /// Represents a strongly typed static readonly reference to the 
        /// Resources.StringTable.resx resource names.
        /// </summary>
        internal class ResourceNames {
            
            internal const string IllegalArgument = "IllegalArgument";
        }
    }
}
