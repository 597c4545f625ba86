/*
 * Hosts an OpenTK GL control that owns an OpenGL renderer and drives it from Windows Forms paint,
 * resize and dispose events. The constructor creates the renderer from the control's window info,
 * sets the size, gives the renderer a new default-mode graphics context, and then applies layout.
 * Paint and resize run the same prepare, render and end sequence, but only once the renderer
 * reports it is initialized. Before drawing, resize copies the client size into the renderer's
 * camera. Dispose releases the components, the rendering context and the renderer, and a flag
 * stops a second pass.
 */
namespace SelviZa.UISample.Controls.OpenGL
{
    using System.Windows.Forms;
    using System.Security.Permissions;
    using OpenTK.Graphics;
    using RenderingSample;
    using RenderingSample.OpenGL;

    public class OpenGLControl : OpenTK.GLControl, IRendererContainerOpenGL
    {
        private System.ComponentModel.IContainer components;

        private IRendererOpenGL _Renderer = null;
        public IRendererOpenGL Renderer
        {
            get { return _Renderer; }
            set { _Renderer = value; }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OpenGLControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = StringConstants.OpenGLControl;
            this.ResumeLayout(false);
        }

        /// <summary> Code constants. </summary>
        private class StringConstants
        {
            public static string OpenGLControl
            {
                get { return "OpenGLControl"; }
            }
        }

        public OpenGLControl(int width, int height, byte colorBits, byte depthBits, byte stencilBits)
        {   
            // The renderer must exist before InitializeGraphics runs, because that method assigns
            // Renderer.RenderingContext and would hit a null renderer if the order were reversed.
            Renderer = new RendererOpenGL(width, height, WindowInfo); // Unique context to each instance
            Width = width;
            Height = height;
            InitializeGraphics(colorBits, depthBits, stencilBits);
            InitializeComponent();
        }

        protected void InitializeGraphics(byte colorBits, byte depthBits, byte stencilBits)
        {
            // Design
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            // Together with the empty OnPaintBackground, this keeps Windows Forms from filling the
            // area before OpenGL draws over it.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            Renderer.RenderingContext = new GraphicsContext(GraphicsMode.Default, WindowInfo);
        }


        protected override System.Windows.Forms.CreateParams CreateParams
        {
            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                const int cs_vredraw = 0x0001;
                const int cs_hredraw = 0x0002;
                const int cs_owndc = 0x0020;

                CreateParams cp = base.CreateParams;
                // These class styles redraw the window after a horizontal or vertical size change
                // and give the window its own device context, which the OpenGL context stays bound
                // to.
                cp.ClassStyle |= cs_vredraw | cs_hredraw | cs_owndc;

                return cp;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (Renderer.IsInitialized)
            {
                Renderer.PrepareToRender();
                Renderer.Render(true);
                Renderer.EndRender();
            }
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Do not paint the invalid area with the background color
        }

        protected override void OnResize(System.EventArgs e)
        {
            // In the designer, the camera is left alone and nothing is rendered.
            if (!this.DesignMode)
            {
                // A minimized window has a zero-height client area, so the camera keeps its last
                // resolution instead of getting a zero vertical size.
                if (this.ClientRectangle.Height != 0)
                {
                    Renderer.Camera.HorizontalResolution = ClientRectangle.Width;
                    Renderer.Camera.VerticalResolution = ClientRectangle.Height;

                    // Update
                    if (Renderer.IsInitialized)
                    {
                        Renderer.PrepareToRender();
                        Renderer.Render(true);
                        Renderer.EndRender();
                    }
                }
            }
            base.OnResize(e);
        }

        #region Dispose stuff

        private bool _IsDisposed = false;
        protected override void Dispose(bool disposing)
        {
            // Once the flag is set, a later call from the finalizer or a repeated explicit Dispose
            // returns here.
            if (_IsDisposed) return;

            // Dispose allocated resources.
            if (disposing)
            {
                 if (components != null)
                    components.Dispose();

                 if (Renderer.RenderingContext != null)
                    Renderer.RenderingContext.Dispose();
            }
            // Unlike the context, the renderer is disposed on both paths, including the finalizer
            // path where disposing is false.
            Renderer.Dispose();

            // Dispose base class AFTER managed resources are disposed.
            base.Dispose(disposing);

            _IsDisposed = true;
        }

        ~OpenGLControl()
        {
            Dispose(false);
        }

        #endregion
    }
}
