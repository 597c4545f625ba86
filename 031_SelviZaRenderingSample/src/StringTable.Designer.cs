namespace SelviZa.RenderingSample {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using System.Reflection;
    using SelviZa.Exceptions;
    using System.Text;
    using System.CodeDom.Compiler;
    
    
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [DebuggerNonUserCode()]
    internal class StringTable {
        
        internal class ResourceNames {

            internal const string LevelOfDetailInfo = "LevelOfDetailInfo";

            internal const string RenderableProperties = "RenderableProperties";

            internal const string Rgb = "Rgb";

            internal const string Rgba = "Rgba";

            internal const string WrongType = "WrongType";
        }

        private static object _internalSyncObject;
        private static System.Resources.ResourceManager _resourceManager;
        private static CultureInfo _resourceCulture;
        
        internal StringTable() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    lock (InternalSyncObject) {
                        if (object.ReferenceEquals(_resourceManager, null)) { // double checking fast but thread safe
                            Interlocked.Exchange(ref _resourceManager, new System.Resources.ResourceManager("SelviZa.RenderingSample.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                }
                return _resourceManager;
            }
        }

        internal static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        private static CultureInfo _debugCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo CultureForDebug
        {
            get
            {
                if (object.ReferenceEquals(_debugCulture, null))
                {
                    CultureInfo retVal = new CultureInfo("");
                    return retVal;
                }
                else
                {
                    return _debugCulture;
                }
            }
            set
            {
                _debugCulture = value;
            }
        }
        

        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                if (object.ReferenceEquals(_resourceCulture, null)) {
                    return System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        
        internal static ResourceInfoTuple LevelOfDetailInfo 
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "LevelOfDetailInfo");
            }
        }

        
        internal static ResourceInfoTuple RenderableProperties 
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "RenderableProperties");
            }
        }

        
        internal static ResourceInfoTuple Rgb 
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "Rgb");
            }
        }

        
        internal static ResourceInfoTuple Rgba 
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "Rgba");
            }
        }

        
        internal static ResourceInfoTuple WrongType 
        {
            get
            {
                return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "WrongType");
            }
        }

        internal static string Format(string resourceId, params Object[] args) {
            string resourceFormat = ResourceManager.GetString(resourceId, Culture);
            return string.Format(Culture, resourceFormat, args);
        }

        internal static string FormatDebug(string resourceId, params Object[] args)
        {
            string resourceFormat = ResourceManager.GetString(resourceId, CultureForDebug);
            return string.Format(CultureForDebug, resourceFormat, args);
        }
    
        internal static string LevelOfDetailInfoFormat(object arg0, object arg1)
        {
            return string.Format(Culture, ResourceManager.GetString(LevelOfDetailInfo.ResourceId, Culture), arg0, arg1);
        }

        internal static string LevelOfDetailInfoFormat(CultureInfo overrideCulture, object arg0, object arg1)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(LevelOfDetailInfo.ResourceId, overrideCulture), arg0, arg1);
        }

        internal static string LevelOfDetailInfoFormatDebug(object arg0, object arg1)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(LevelOfDetailInfo.ResourceId, CultureForDebug), arg0, arg1);
        }


        internal static string RenderablePropertiesFormat(object arg0, object arg1, object arg2, object arg3, object arg4, object arg5)
        {
            return string.Format(Culture, ResourceManager.GetString(RenderableProperties.ResourceId, Culture), arg0, arg1, arg2, arg3, arg4, arg5);
        }

        internal static string RenderablePropertiesFormat(CultureInfo overrideCulture, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(RenderableProperties.ResourceId, overrideCulture), arg0, arg1, arg2, arg3, arg4, arg5);
        }

        internal static string RenderablePropertiesFormatDebug(object arg0, object arg1, object arg2, object arg3, object arg4, object arg5)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(RenderableProperties.ResourceId, CultureForDebug), arg0, arg1, arg2, arg3, arg4, arg5);
        }


        internal static string RgbFormat(object arg0, object arg1, object arg2)
        {
            return string.Format(Culture, ResourceManager.GetString(Rgb.ResourceId, Culture), arg0, arg1, arg2);
        }

        internal static string RgbFormat(CultureInfo overrideCulture, object arg0, object arg1, object arg2)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(Rgb.ResourceId, overrideCulture), arg0, arg1, arg2);
        }

        internal static string RgbFormatDebug(object arg0, object arg1, object arg2)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(Rgb.ResourceId, CultureForDebug), arg0, arg1, arg2);
        }


        internal static string RgbaFormat(object arg0, object arg1, object arg2, object arg3)
        {
            return string.Format(Culture, ResourceManager.GetString(Rgba.ResourceId, Culture), arg0, arg1, arg2, arg3);
        }

        internal static string RgbaFormat(CultureInfo overrideCulture, object arg0, object arg1, object arg2, object arg3)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(Rgba.ResourceId, overrideCulture), arg0, arg1, arg2, arg3);
        }

        internal static string RgbaFormatDebug(object arg0, object arg1, object arg2, object arg3)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(Rgba.ResourceId, CultureForDebug), arg0, arg1, arg2, arg3);
        }


        internal static string WrongTypeFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(WrongType.ResourceId, Culture));
        }

        internal static string WrongTypeFormat(CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(WrongType.ResourceId, overrideCulture));
        }

        internal static string WrongTypeFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(WrongType.ResourceId, CultureForDebug));
        }
    }
}
