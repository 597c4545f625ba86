/*
 * Renders OpenGL into an off-screen bitmap instead of a window. The constructor passes the size to
 * the base renderer, then builds a bitmap-backed context at the viewport size. It wraps that
 * context's native rendering context and device context in OpenTK objects and stores the result as
 * the renderer's rendering context. The drawn image is read back through GetBitmap, and disposal
 * releases the bitmap context after the base renderer.
 */
using System.Drawing;
using System.Drawing.Imaging;
using SelviZa.Toolkits.OpenGL;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;

using PixelFormat = System.Drawing.Imaging.PixelFormat;
using ResourcesRenderingSampleOpenGL = SelviZa.RenderingSample.OpenGL.Properties.Resources;
using StringTable = SelviZa.RenderingSample.OpenGL.Properties.StringTable;

namespace SelviZa.RenderingSample.OpenGL
{
    public class RendererOpenGLOffScreen : RendererOpenGL
    {
        /// <summary>
        /// Owns the bitmap-backed native context; it is created in InitializeGraphics and disposed
        /// in Dispose.
        /// </summary>
        private OpenGLBitmapContext _OffScreenRenderingContext;

        public RendererOpenGLOffScreen(int width, int height, PixelFormat pixelFormat, IWindowInfo windowInfo)
            : base(width, height, windowInfo)
        {
            // create an OpenGL context

            InitializeGraphics(pixelFormat);
        }

        public override string ToString()
        {
            return StringTable.RendererOpenGLOffScreenFormat(Camera.HorizontalResolution, Camera.VerticalResolution);
        }

        public IOpenGLContext OffScreenRenderingContext { get { return _OffScreenRenderingContext; } }

        protected void InitializeGraphics(PixelFormat pixelFormat)
        {
            // create an OpenGL context
            _OffScreenRenderingContext = new OpenGLBitmapContext(ViewportWidth, ViewportHeight, pixelFormat);

            // create the window info and the renderer context
            _WindowInfo = Utilities.CreateWindowsWindowInfo(_OffScreenRenderingContext.DeviceContext);
            // Wraps the already created native rendering context so OpenTK uses it rather than
            // making its own.
            var contextHandle = new ContextHandle(_OffScreenRenderingContext.RenderingContext);
            var renderingContext = new GraphicsContext(contextHandle, _WindowInfo);

            // store context info
            RenderingContext = renderingContext;

            // initialize stuff
            GL.ClearColor(BackgroundColor.RedFloat, BackgroundColor.GreenFloat, BackgroundColor.BlueFloat, 1.0f);
            GL.ShadeModel(ShadingModel.Smooth);
        }

        public Bitmap GetBitmap()
        {
            Bitmap bitmap = null;
            // Returns null when no off-screen context has been created.
            if (_OffScreenRenderingContext != null)
            {
                bitmap = _OffScreenRenderingContext.ContextBitmap;
            }
            return bitmap;
        }

        protected override void Dispose(bool disposing)
        {
            // Base resources are released before the bitmap context they render into.
            base.Dispose(disposing);
            _OffScreenRenderingContext.Dispose();
        }
    }
}
