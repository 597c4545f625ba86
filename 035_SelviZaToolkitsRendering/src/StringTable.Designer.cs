#pragma warning disable 1591

namespace SelviZa.Toolkits.Rendering {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    internal class StringTable {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        private static global::System.Globalization.CultureInfo _debugCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringTable() {
        }

        internal static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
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
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.Toolkits.Rendering.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Gets or sets the debug culture for this instance.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug {
            get {
                if (object.ReferenceEquals(_debugCulture, null)) {
                    return new global::System.Globalization.CultureInfo(string.Empty);
                }
                return _debugCulture;
            }
            set {
                _debugCulture = value;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                if (object.ReferenceEquals(_resourceCulture, null)) {
                    return global::System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        /// <summary>
        ///   Resource tuple for Call must be on Render thread
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple CallMustbeOnRenderThread {
            get {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "CallMustbeOnRenderThread");
            }
        }

        /// <summary>
        ///   Resource tuple for Load command has invalid parameter
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple IllegalLoadCommand {
            get {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "IllegalLoadCommand");
            }
        }

        /// <summary>
        ///   Resource tuple for The specified cache capacity {0} is invalid. The capacity must be positive.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidCapacity {
            get {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InvalidCapacity");
            }
        }

        /// <summary>
        ///   Resource tuple for Constraints required for PointCloudRenderer
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple RendererConstraintsRequired {
            get {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "RendererConstraintsRequired");
            }
        }

        /// <summary>
        ///   Resource tuple for Constraints required for visualization
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple VisualizationConstraintsRequired {
            get {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "VisualizationConstraintsRequired");
            }
        }

        /// <summary>
        ///   Resource tuple for Visualization manager required
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple VisualizationManagerRequired {
            get {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "VisualizationManagerRequired");
            }
        }

        internal static string Format(string resourceId, params object[] args) {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }

        internal static string FormatDebug(string resourceId, params object[] args) {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }

        /// <summary>
        ///   Looks up a localized string similar to Call must be on Render thread.
        /// </summary>
        internal static string CallMustbeOnRenderThreadFormat() {
            return string.Format(Culture, ResourceManager.GetString(CallMustbeOnRenderThread.ResourceId, Culture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Call must be on Render thread.
        /// </summary>
        internal static string CallMustbeOnRenderThreadFormat(global::System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(CallMustbeOnRenderThread.ResourceId, overrideCulture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Call must be on Render thread.
        /// </summary>
        internal static string CallMustbeOnRenderThreadFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(CallMustbeOnRenderThread.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///   Looks up a localized string similar to Load command has invalid parameter.
        /// </summary>
        internal static string IllegalLoadCommandFormat() {
            return string.Format(Culture, ResourceManager.GetString(IllegalLoadCommand.ResourceId, Culture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Load command has invalid parameter.
        /// </summary>
        internal static string IllegalLoadCommandFormat(global::System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalLoadCommand.ResourceId, overrideCulture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Load command has invalid parameter.
        /// </summary>
        internal static string IllegalLoadCommandFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalLoadCommand.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///   Looks up a localized string similar to The specified cache capacity {0} is invalid. The capacity must be positive.
        /// </summary>
        internal static string InvalidCapacityFormat() {
            return string.Format(Culture, ResourceManager.GetString(InvalidCapacity.ResourceId, Culture));
        }

        /// <summary>
        ///   Looks up a localized string similar to The specified cache capacity {0} is invalid. The capacity must be positive.
        /// </summary>
        internal static string InvalidCapacityFormat(global::System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidCapacity.ResourceId, overrideCulture));
        }

        /// <summary>
        ///   Looks up a localized string similar to The specified cache capacity {0} is invalid. The capacity must be positive.
        /// </summary>
        internal static string InvalidCapacityFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidCapacity.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///   Looks up a localized string similar to Constraints required for PointCloudRenderer.
        /// </summary>
        internal static string RendererConstraintsRequiredFormat() {
            return string.Format(Culture, ResourceManager.GetString(RendererConstraintsRequired.ResourceId, Culture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Constraints required for PointCloudRenderer.
        /// </summary>
        internal static string RendererConstraintsRequiredFormat(global::System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(RendererConstraintsRequired.ResourceId, overrideCulture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Constraints required for PointCloudRenderer.
        /// </summary>
        internal static string RendererConstraintsRequiredFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(RendererConstraintsRequired.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///   Looks up a localized string similar to Constraints required for visualization.
        /// </summary>
        internal static string VisualizationConstraintsRequiredFormat() {
            return string.Format(Culture, ResourceManager.GetString(VisualizationConstraintsRequired.ResourceId, Culture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Constraints required for visualization.
        /// </summary>
        internal static string VisualizationConstraintsRequiredFormat(global::System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(VisualizationConstraintsRequired.ResourceId, overrideCulture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Constraints required for visualization.
        /// </summary>
        internal static string VisualizationConstraintsRequiredFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(VisualizationConstraintsRequired.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///   Looks up a localized string similar to Visualization manager required.
        /// </summary>
        internal static string VisualizationManagerRequiredFormat() {
            return string.Format(Culture, ResourceManager.GetString(VisualizationManagerRequired.ResourceId, Culture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Visualization manager required.
        /// </summary>
        internal static string VisualizationManagerRequiredFormat(global::System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(VisualizationManagerRequired.ResourceId, overrideCulture));
        }

        /// <summary>
        ///   Looks up a localized string similar to Visualization manager required.
        /// </summary>
        internal static string VisualizationManagerRequiredFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(VisualizationManagerRequired.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///   Names of resources represented by resource tuples defined in the containing class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal class ResourceNames {

            /// <summary>
            ///   Looks up a localized string similar to Call must be on Render thread.
            /// </summary>
            internal const string CallMustbeOnRenderThread = "CallMustbeOnRenderThread";

            /// <summary>
            ///   Looks up a localized string similar to Load command has invalid parameter.
            /// </summary>
            internal const string IllegalLoadCommand = "IllegalLoadCommand";

            /// <summary>
            ///   Looks up a localized string similar to The specified cache capacity {0} is invalid. The capacity must be positive.
            /// </summary>
            internal const string InvalidCapacity = "InvalidCapacity";

            /// <summary>
            ///   Looks up a localized string similar to Constraints required for PointCloudRenderer.
            /// </summary>
            internal const string RendererConstraintsRequired = "RendererConstraintsRequired";

            /// <summary>
            ///   Looks up a localized string similar to Constraints required for visualization.
            /// </summary>
            internal const string VisualizationConstraintsRequired = "VisualizationConstraintsRequired";

            /// <summary>
            ///   Looks up a localized string similar to Visualization manager required.
            /// </summary>
            internal const string VisualizationManagerRequired = "VisualizationManagerRequired";

            public ResourceNames() {
            }
        }
    }
}
#pragma warning restore 1591
