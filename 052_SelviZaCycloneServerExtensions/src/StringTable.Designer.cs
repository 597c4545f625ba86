namespace SelviZa.CycloneServerExtensions {
    using SelviZa.Exceptions;
    using System.Reflection;
    using System.ComponentModel;
    using System.Globalization;
    using System.Diagnostics;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using System.Threading;
    
    
    /// <summary>
    ///   A resource table that provides strongly typed access to the underlying resources for this assembly.
    /// </summary>
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [DebuggerNonUserCode()]
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    internal class StringTable {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        private static global::System.Globalization.CultureInfo _debugCulture;

        /// <summary>
        ///   Constructor
        /// </summary>
        internal StringTable() {
        }
        
        /// <summary>
        ///   Gets a synchronization object.
        /// </summary>
        internal static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)){
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }

                return _internalSyncObject; 
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null) == true))
                {
                    global::System.Threading.Monitor.Enter(StringTable.InternalSyncObject);          // lock L1
                    try
                    {
                        if ((object.ReferenceEquals(_resourceManager, null) == true))
                        {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.CycloneServerExtensions.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally
                    {
                        global::System.Threading.Monitor.Exit(StringTable.InternalSyncObject);       // unlock L1
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for the debug lookups
        ///   using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug {
            
            get {
                if (object.ReferenceEquals(_debugCulture, null))
                {
                    return new CultureInfo("");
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
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                if (object.ReferenceEquals(_resourceCulture, null))
                {
                    return global::System.Globalization.CultureInfo.CurrentUICulture;
                }

                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        internal static ResourceInfoTuple FailedToAllocateAlias {
            get {
                    return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "FailedToAllocateAlias");
            }
        }
        
        internal static ResourceInfoTuple FailedToFindLocalMgr {
            get {
                    return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "FailedToFindLocalMgr");
            }
        }

        /// <summary>
        ///   Formats the localized string with the given resource id.
        /// </summary>
        internal static string Format(string resourceId, params object[] args)
        {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }

        /// <summary>
        ///   Look up a localized string in the debug CultureInfo.
        /// </summary>
        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }

        /// <summary>
        ///   Look up a localized string similar to Failed to allocate synthetic alias&apos;.
        /// </summary>
        internal static string FailedToAllocateAliasFormat() {
            return string.Format(Culture, ResourceManager.GetString(FailedToAllocateAlias.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Look up a localized string similar to Failed to allocate synthetic alias&apos;.
        /// </summary>
        internal static string FailedToAllocateAliasFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(FailedToAllocateAlias.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Look up a localized string with the debug CultureInfo similar to 'Failed to allocate synthetic alias'.
        /// </summary>
        internal static string FailedToAllocateAliasFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(FailedToAllocateAlias.ResourceId, CultureForDebug));
        }
        
        /// <summary>
        ///   Look up a localized string similar to Failed to find local PTC&apos;.
        /// </summary>
        internal static string FailedToFindLocalMgrFormat() {
            return string.Format(Culture, ResourceManager.GetString(FailedToFindLocalMgr.ResourceId, Culture));
        }
        
        /// <summary>
        ///   Look up a localized string similar to Failed to find local PTC&apos;.
        /// </summary>
        internal static string FailedToFindLocalMgrFormat(CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(FailedToFindLocalMgr.ResourceId, overrideCulture));
        }
        
        /// <summary>
        ///   Look up a localized string with the debug CultureInfo similar to 'Failed to find local PTC'.
        /// </summary>
        internal static string FailedToFindLocalMgrFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(FailedToFindLocalMgr.ResourceId, CultureForDebug));
        }

        /// <summary>
        ///   A Typed class of all Resources for the CycloneServerExtensions assembly
        /// </summary>
        internal class ResourceNames {

            public ResourceNames()
                : base() {
            }

            // StringTable resources

            /// <summary>
            ///   Look up a localized string similar to Failed to allocate synthetic alias
            /// </summary>
            internal const string FailedToAllocateAlias = "FailedToAllocateAlias";
            
            /// <summary>
            ///   Look up a localized string similar to Failed to find local PTC
            /// </summary>
            internal const string FailedToFindLocalMgr = "FailedToFindLocalMgr";
        }
        
    }
}
