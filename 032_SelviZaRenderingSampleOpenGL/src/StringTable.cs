namespace SelviZa.RenderingSample.OpenGL {
    using System;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using SelviZa.Exceptions;

    /// <summary>
    /// The texts of this assembly, read from the resource SelviZa.RenderingSample.OpenGL.StringTable.
    /// </summary>
    internal class StringTable {

        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    Interlocked.CompareExchange(ref _resourceManager, new ResourceManager("SelviZa.RenderingSample.OpenGL.StringTable", typeof(StringTable).Assembly), null);
                }
                return _resourceManager;
            }
        }

        internal static ResourceInfoTuple InvalidRenderable {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "InvalidRenderable"); }
        }

        internal static ResourceInfoTuple NullCamera {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NullCamera"); }
        }

        internal static ResourceInfoTuple NullContext {
            get { return new ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", "NullContext"); }
        }

        internal static string RendererOpenGLFormat(object arg0, object arg1) {
            return string.Format(CultureInfo.CurrentUICulture, ResourceManager.GetString("RendererOpenGL", CultureInfo.CurrentUICulture), arg0, arg1);
        }
    }
}
