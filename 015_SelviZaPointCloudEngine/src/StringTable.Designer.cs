namespace SelviZa.PointCloudEngine
{
    using System.Reflection;
    using DMK = SelviZa.Exceptions;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0"),
    System.Diagnostics.DebuggerNonUserCodeAttribute(),
    System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    internal class StringTable
    {
        private static System.Resources.ResourceManager _resourceManager = null;
        private static object _internalSyncObject = null;
        private static System.Globalization.CultureInfo _resourceCulture = null;
        private static System.Globalization.CultureInfo _debugCulture = null;
    
        internal StringTable()
        {
        }
    
        internal static object InternalSyncObject
        {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            System.Resources.ResourceManager temp = new System.Resources.ResourceManager("SelviZa.PointCloudEngine.StringTable", typeof(StringTable).Assembly);
                            System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo CultureForDebug
        {
            get {
                if (object.ReferenceEquals(_debugCulture, null))
                {
                    return new System.Globalization.CultureInfo("");
                }
                return _debugCulture;
            }
            set {
                _debugCulture = value;
            }
        }
    
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get {
                if (object.ReferenceEquals(_resourceCulture, null))
                {
                    return System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
    
        internal static DMK::ResourceInfoTuple AmbiguousComponents
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"AmbiguousComponents");
            }
        }
    
        internal static DMK::ResourceInfoTuple ExtensionNotFound
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"ExtensionNotFound");
            }
        }
    
        internal static DMK::ResourceInfoTuple FileReadError
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"FileReadError");
            }
        }
    
        internal static DMK::ResourceInfoTuple NoProperties3D
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"NoProperties3D");
            }
        }
    
        internal static DMK::ResourceInfoTuple NoVizManager
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"NoVizManager");
            }
        }
    
        internal static DMK::ResourceInfoTuple NoVizManagerFactories
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"NoVizManagerFactories");
            }
        }
    
        internal static DMK::ResourceInfoTuple ReaderNotFound
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"ReaderNotFound");
            }
        }
    
        internal static DMK::ResourceInfoTuple WriterNotFound
        {
            get
            {
                return new DMK::ResourceInfoTuple(typeof(StringTable).Assembly, @"StringTable", @"WriterNotFound");
            }
        }
    
        internal static string Format(string resourceId, params object[] args)
        {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }
    
        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }
    
        internal static string AmbiguousComponentsFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(AmbiguousComponents.ResourceId, Culture));
        }
    
        internal static string AmbiguousComponentsFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(AmbiguousComponents.ResourceId, overrideCulture));
        }
    
        internal static string AmbiguousComponentsFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(AmbiguousComponents.ResourceId, CultureForDebug));
        }
    
        internal static string ExtensionNotFoundFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(ExtensionNotFound.ResourceId, Culture), arg0);
        }
    
        internal static string ExtensionNotFoundFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ExtensionNotFound.ResourceId, overrideCulture), arg0);
        }
    
        internal static string ExtensionNotFoundFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ExtensionNotFound.ResourceId, CultureForDebug), arg0);
        }
    
        internal static string FileReadErrorFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(FileReadError.ResourceId, Culture), arg0);
        }
    
        internal static string FileReadErrorFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(FileReadError.ResourceId, overrideCulture), arg0);
        }
    
        internal static string FileReadErrorFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(FileReadError.ResourceId, CultureForDebug), arg0);
        }
    
        internal static string NoProperties3DFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoProperties3D.ResourceId, Culture));
        }
    
        internal static string NoProperties3DFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoProperties3D.ResourceId, overrideCulture));
        }
    
        internal static string NoProperties3DFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoProperties3D.ResourceId, CultureForDebug));
        }
    
        internal static string NoVizManagerFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoVizManager.ResourceId, Culture));
        }
    
        internal static string NoVizManagerFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoVizManager.ResourceId, overrideCulture));
        }
    
        internal static string NoVizManagerFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoVizManager.ResourceId, CultureForDebug));
        }
    
        internal static string NoVizManagerFactoriesFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NoVizManagerFactories.ResourceId, Culture));
        }
    
        internal static string NoVizManagerFactoriesFormat(System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoVizManagerFactories.ResourceId, overrideCulture));
        }
    
        internal static string NoVizManagerFactoriesFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoVizManagerFactories.ResourceId, CultureForDebug));
        }
    
        internal static string ReaderNotFoundFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(ReaderNotFound.ResourceId, Culture), arg0);
        }
    
        internal static string ReaderNotFoundFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ReaderNotFound.ResourceId, overrideCulture), arg0);
        }
    
        internal static string ReaderNotFoundFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ReaderNotFound.ResourceId, CultureForDebug), arg0);
        }
    
        internal static string WriterNotFoundFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(WriterNotFound.ResourceId, Culture), arg0);
        }
    
        internal static string WriterNotFoundFormat(System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(WriterNotFound.ResourceId, overrideCulture), arg0);
        }
    
        internal static string WriterNotFoundFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(WriterNotFound.ResourceId, CultureForDebug), arg0);
        }
    
        internal class ResourceNames
        {
            internal const string AmbiguousComponents = @"AmbiguousComponents";

            internal const string ExtensionNotFound = @"ExtensionNotFound";

            internal const string FileReadError = @"FileReadError";

            internal const string NoProperties3D = @"NoProperties3D";

            internal const string NoVizManager = @"NoVizManager";

            internal const string NoVizManagerFactories = @"NoVizManagerFactories";

            internal const string ReaderNotFound = @"ReaderNotFound";

            internal const string WriterNotFound = @"WriterNotFound";
        }
    }
}
