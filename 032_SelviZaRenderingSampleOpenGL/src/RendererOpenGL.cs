using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Toolkits.Rendering;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace SelviZa.RenderingSample.OpenGL
{
    /// <summary>
    /// Renders the content of a ModelDescriptor to a WindowInfo.
    /// To control the visualization within this function use the RendererConstrains.
    /// </summary>
    public class RendererOpenGL : IRendererOpenGL
    {
        //--------------------------------
        // Construction
        //--------------------------------

        public RendererOpenGL(Int32 width, Int32 height, IWindowInfo windowInfo)
        {
            _Renderables = new List<IRenderable>();
            _BackgroundColor = RgbaUtilities.Black;
            _NextRenderableId = 0;
            _RendererConstraints = null;
            _RenderingContext = null;
            _Colorer = null;
            // The default camera sits 2.75 units along +Z, looks at the origin with +Y up, and
            // starts orthographic.
            _Camera = new Camera(new Point3D(0.0, 0.0, 2.75), new Point3D(0.0, 0.0, 0.0), new Vector3D(0.0, 1.0, 0.0), width, height);
            _Camera.IsOrthographic = true;
            
            _WindowInfo = windowInfo;
        }

        //--------------------------------
        // Viewport Properties
        //--------------------------------

        public Int32 ViewportWidth
        {
            // The viewport size always follows the current Camera, so replacing Camera also
            // changes these values.
            get { return _Camera.HorizontalResolution; }
        }

        public Int32 ViewportHeight
        {
            get { return _Camera.VerticalResolution; }
        }

        public override string ToString()
        {
            return StringTable.RendererOpenGLFormat(Camera.HorizontalResolution, Camera.VerticalResolution);
        }
        #region Viewport Management

        /// <summary>
        /// Get and set the Rendering Context. The Rendering Context belongs to a Window.
        /// </summary>
        public IGraphicsContext RenderingContext
        {
            get { return _RenderingContext; }
            set { _RenderingContext = value; }
        }

        /// <summary>
        /// Returns true if the Rendering Context was already set
        /// </summary>
        public bool IsInitialized
        {
            // This only checks that a context was assigned. It does not check that the context can
            // be made current.
            get { return (RenderingContext != null); }
        }
        #endregion

        //--------------------------------
        // Viewport Management
        //--------------------------------

        #region Render and Cancel

        /// <summary>
        /// Needs to be called before any Rendering Commands, and after adding all renderables
        /// </summary>
        public void PrepareToRender()
        {
            lock (_ProgressLock)
            {
                _RenderInProgress = true;
                // Clearing the flag under the same lock as Cancel keeps a request left over from
                // an earlier render from stopping this one.
                _Cancelled = false;
            }
            
            if (_OnBeginRender != null)
            {
                _OnBeginRender(this, null);
            }

            BeginDrawScene();
        }

        /// <summary>
        /// Needs to be called after finishing rendering
        /// </summary>
        public void EndRender()
        {
            // Flushing and swapping happen before the flags are cleared, so a Cancel issued during
            // the swap is still accepted and then reset.
            EndDrawScene();

            lock (_ProgressLock)
            {
                _RenderInProgress = false;
                // The flag is reset so a request made near the end of this render does not stay
                // visible through IsCancelled afterwards.
                _Cancelled = false;
            }

            if (_OnEndRender != null)
            {
                _OnEndRender(this, null);
            }
        }

        #endregion

        //--------------------------------
        // Rendering
        //--------------------------------

        #region Renderable Management

        /// <summary>
        /// set a rendable and will get a new renderableId
        /// </summary>
        public Int32 AddRenderable(IRenderable renderable)
        {
            if (renderable == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Renderable);
            }

            // assign a new id and add the renderable
            renderable.RenderableId = (_NextRenderableId++);
            _Renderables.Add(renderable);

            // event handler when renderable added
            if (_OnRenderableAdded != null)
            {
                RenderableEventArgs eventArgs = new RenderableEventArgs(renderable);
                // Handlers are raised after the renderable is in the list and has its id, so they
                // can look it up by that id.
                _OnRenderableAdded(this, eventArgs);
            }
            
            return renderable.RenderableId;
        }

        /// <summary>
        /// Remove one renderable with the given RenderableId
        /// </summary>
        public void RemoveRenderable(Int32 renderableId)
        {
            foreach (IRenderable currentRenderable in _Renderables) 
            {
                if (renderableId != currentRenderable.RenderableId) 
                {
                    continue;
                }
            
                currentRenderable.Dispose();
                // Returning right after Remove is required, since continuing the foreach over a
                // list that has just changed would throw InvalidOperationException.
                _Renderables.Remove(currentRenderable);
                
                return;
            }
        }

        /// <summary>
        /// Remove all renderables
        /// </summary>
        public void RemoveRenderables()
        {
            // Ids restart at 0 for the renderables added after this call.
            _NextRenderableId = 0;

            if (_Renderables != null)
            {
                _Renderables.Clear();
            }

            _Renderables = new List<IRenderable>();
        }

        /// <summary>
        /// Returns the list of Renderables.
        /// </summary>
        public IList<IRenderable> Renderables
        {
            get
            {
                return this._Renderables;
            }
        }
        #endregion

        /// <summary>
        /// Renders the rendererable list.
        /// </summary>
        public void Render(bool dynamicRendering)
        {
            // Cancellation is checked before each renderable, so a renderable that has already
            // started is drawn to its end. A cancelled render returns here without calling
            // EndRender.
            foreach (IRenderable currentRenderable in _Renderables)
            {
                if (IsCancelled)
                {
                    return;
                }

                Render(currentRenderable, dynamicRendering);
            }
        }

        /// <summary>
        /// Renders a single IRenderable e.g imageProvider or vectorRenderable
        /// </summary>
        protected void Render(IRenderable renderable, bool dynamicRendering)
        {
            // render imageProvider
            for (; ; )
            {
                // The loop runs at most once: it either hands the renderable to DirectRender or
                // throws for any renderable that is not an IRenderableOpenGL.
                IRenderableOpenGL renderableOpenGL = renderable as IRenderableOpenGL;

                if (renderableOpenGL != null)
                {
                    renderableOpenGL.DirectRender(this, dynamicRendering);
                    break;
                }

                throw SyroNo<Exception>.ConstructFromResource(StringTable.InvalidRenderable, renderable);
            }
        }

        public void ClearDrawingArea()
        {
            BeginDrawScene();
            EndDrawScene();
        }

        //--------------------------------
        // Camera
        //--------------------------------

        /// <summary>
        /// Set or gets the Camera. From here cam also get the viewport Height and Width.
        /// </summary>
        public Camera Camera
        {
            get { return _Camera; }
            set { _Camera = value; }
        }

        /// <summary>
        /// ClippedCamera has the clipping range
        /// </summary>
        public Camera ClippedCamera
        {
            get { return _ClippedCamera; }
        }

        /// <summary>
        /// Informs all GeoElements that camera or viewport changes. 
        /// Call this method before progress starts.
        /// </summary>
        public void OnChangeCamera()
        {
            foreach (IRenderable renderable in _Renderables)
            {
                // Handlers receive the unclipped Camera and the constraints, which stay null until
                // RendererConstraints is set.
                renderable.OnChangeCamera(_Camera, _RendererConstraints);
            }
        }

        /// <summary>
        /// Gets or sets the Background Color, backdrop.
        /// </summary>
        public Rgba BackgroundColor
        {
            get { return _BackgroundColor; }
            set { _BackgroundColor = value; }
        }

        //--------------------------------
        // Layers and Visualization Constraints
        //--------------------------------
        #region Layers and Visualization Constraints

        public IColorer Colorer
        {
            get { return _Colorer; }
            set { _Colorer = value; }
        }

        /// <summary>
        /// Settings from parent to draw the pointcloud.
        /// </summary>
        public IRendererConstraints RendererConstraints
        {
            get { return _RendererConstraints; }
            set { _RendererConstraints = value; }
        }
        #endregion

        //--------------------------------
        // Events
        //--------------------------------
        #region Events

        /// <summary>
        /// Occurs when a new GeoElement has been added.
        /// </summary>
        public event EventHandler
        <RenderableEventArgs> OnRenderableAdded
        {
            add { _OnRenderableAdded += value; }
            remove { _OnRenderableAdded -= value; }
        }

        /// <summary>
        /// Callback function for that the Viewport should be redrawn. Needed for exammple for the asynchronous tiling solution. 
        /// </summary>
        public EventHandler RedrawCallback
        {
            get { return _RedrawCallback; }
            set { _RedrawCallback = value; }
        }

        /// <summary>
        /// Occurs when the rendering is about to start.
        /// </summary>
        public event EventHandler OnBeginRender
        {
            add { _OnBeginRender += value; }
            remove { _OnBeginRender -= value; }
        }

        /// <summary>
        /// Event when rendering has finished
        /// </summary>
        public event EventHandler OnEndRender
        {
            add { _OnEndRender += value; }
            remove { _OnEndRender -= value; }
        }

        /// <summary>
        /// Cancels the current rendering process. (only if it is running)
        /// </summary>
        public void Cancel()
        {
            lock (_ProgressLock)
            {
                // A cancel request is only recorded while a render is in progress, so calling
                // Cancel outside PrepareToRender and EndRender has no effect.
                _Cancelled = _RenderInProgress;
            }
        }

        /// <summary>
        /// Gets if a cancel request has already been made.
        /// </summary>
        public Boolean IsCancelled
        {
            get { return _Cancelled; }
        }

        /// <summary>
        /// Occurs when the rendering process wants to check for a cancel request.
        /// </summary>
        public event EventHandler OnCheckForCancel
        {
            add { _OnCheckForCancel += value; }
            remove { _OnCheckForCancel -= value; }
        }

        /// <summary>
        /// Forward OnRenderingStatisticsUpdate to clients
        /// </summary>
        public void RenderingStatisticsUpdate(RenderingStatisticsEventArgs eventArgs)
        {
            if (_OnRenderingStatisticsUpdate != null)
            {
                _OnRenderingStatisticsUpdate(this, eventArgs);
            }
        }

        /// <summary>
        /// Rendering statistics are updated. Is called for every within tiled rendering.
        /// </summary>
        public event EventHandler<RenderingStatisticsEventArgs> OnRenderingStatisticsUpdate
        {
            add { _OnRenderingStatisticsUpdate += value; }
            remove { _OnRenderingStatisticsUpdate -= value; }
        }

        #endregion

        //--------------------------------
        // OpenGL
        //--------------------------------

        #region OpenGL
        protected void BeginDrawScene()
        {
            CheckContext();

            // GL calls go to the context that is current on the calling thread, so the context is
            // bound to the window before any state is set.
            if (!RenderingContext.IsCurrent)
            {
                RenderingContext.MakeCurrent(_WindowInfo);
            }

            OpenTK.Graphics.OpenGL.GL.ClearColor(BackgroundColor.RedFloat, BackgroundColor.GreenFloat, BackgroundColor.BlueFloat, 1.0f);
            OpenTK.Graphics.OpenGL.GL.ShadeModel(OpenTK.Graphics.OpenGL.ShadingModel.Flat);
            OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.DepthTest);
            // Clearing depth to 1.0, the far end of the depth range, lets the first fragment at
            // any depth pass the depth test.
            OpenTK.Graphics.OpenGL.GL.ClearDepth(1.0);
            OpenTK.Graphics.OpenGL.GL.Clear(OpenTK.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | OpenTK.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);
            OpenTK.Graphics.OpenGL.GL.PointSize(1);

            // The camera is applied after the clear because the projection and modelview matrices
            // are set up fresh for every scene.
            ApplyCamera();
        }

        /// <summary>
        /// Flush GL
        /// </summary>
        protected void EndDrawScene()
        {
            OpenTK.Graphics.OpenGL.GL.Flush();
            
            // Only the swap makes the drawn back buffer visible. ClearDrawingArea relies on this
            // to show a frame holding just the background colour.
            RenderingContext.SwapBuffers();
        }

        /// <summary>
        /// ApplyCamera
        /// Set ClippedCamera.
        /// The ClippedCamera is only parameter to render function
        /// </summary>
        protected void ApplyCamera()
        {
            if (Camera == null)
            {
                // Camera has a public setter, so a null camera is caught here before any GL call
                // uses its resolution.
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullCamera);
            }

            // Set Viewport
            OpenTK.Graphics.OpenGL.GL.Viewport(0, 0, Camera.HorizontalResolution, Camera.VerticalResolution);

            // Near and far planes are fitted to the combined bounds of all renderables, so
            // renderables must be added before PrepareToRender to be inside the clip range.
            Vector2D clip = Camera.GetBestClipForBox(BoundingBox());
            // A perspective projection needs a strictly positive near plane, so a zero or negative
            // fitted near clip is replaced by the default 0.05. An orthographic projection accepts
            // it as it stands.
            if (clip.X <= 0 && !Camera.IsOrthographic)
            {
                clip.X = _DefaultPerspectiveNearClip;
            }

            // A clone is clipped so the fitted near and far values never overwrite the caller's
            // Camera. It is rebuilt on every ApplyCamera and is null before the first one.
            _ClippedCamera = (Camera)Camera.Clone();
            _ClippedCamera.NearClip = clip.X;
            _ClippedCamera.FarClip = clip.Y;

            Camera camera = _ClippedCamera;
            // Matrix Projection
            OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Projection);
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();

            if (camera.IsOrthographic)
            {
                Vector2D imageSize = camera.ImageSize;
                // The volume is centred on the view axis: an image size of 4 by 3 gives left -2,
                // right 2, bottom -1.5 and top 1.5.
                OpenTK.Graphics.OpenGL.GL.Ortho(-imageSize.X / 2.0, 
                                                imageSize.X / 2.0, 
                                                -imageSize.Y / 2.0, 
                                                imageSize.Y / 2.0,
                                                clip[0],
                                                clip[1]);
            }
            else
            {
                // The frustum gluPerspective makes: FieldOfView is the vertical angle in degrees.
                double top = clip[0] * Math.Tan(camera.FieldOfView * Math.PI / 360.0);
                OpenTK.Graphics.OpenGL.GL.Frustum(-top * camera.AspectRatio, top * camera.AspectRatio, -top, top,
                                                  clip[0],                    // NearClip
                                                  clip[1]);                   // FarClip
            }

            OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);

            // Matrix Modelview
            OpenTK.Graphics.OpenGL.GL.LoadIdentity();

            // transformation along the camera position
            Point3D  eyePoint           = camera.EyePoint;
            Vector3D rotationAxis       = camera.CameraRotation.Axis;
            double   rotationAngleRad   = camera.CameraRotation.Angle;
            double   rotationAngleDeg   = MathUtilities.RadiansToDegrees(rotationAngleRad);

            // The camera's rotation is applied negated, because the modelview matrix has to turn
            // the scene the opposite way to the camera. GL.Rotate takes degrees, hence the
            // conversion above.
            OpenTK.Graphics.OpenGL.GL.Rotate( -rotationAngleDeg, rotationAxis.X, rotationAxis.Y, rotationAxis.Z);
        }

        /// <summary>
        /// CheckContext
        /// </summary>
        protected void CheckContext()
        {
            if (RenderingContext == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullContext);
            }
        }

        protected Box3D BoundingBox()
        {
            // With no renderables, the box is returned exactly as the Box3D constructor leaves it.
            Box3D box3d = new Box3D();

            foreach (IRenderable renderable in _Renderables)
            {
                box3d.Add(renderable.BoundingBox);
            }

            return box3d;
        }

        #endregion

        //--------------------------------
        // Disposal
        //--------------------------------
        public void Dispose()
        {
            // Dispose(true) - Dispose is being called by the user
            Dispose(true);

            // Take this object off the finalization queue
            //  and prevent finalization code from running
            //  a second time.
            // This has to be the last statement
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose resources
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            // Repeated calls do nothing, so Dispose and the finalizer can both run without
            // releasing anything twice.
            if(_IsDisposed)
            {
                return;
            }

            // Dispose managed resources
            if(disposing)
            {
                foreach (IRenderable renderable in _Renderables)
                {
                    renderable.Dispose();
                }

                if (_RenderingContext != null)
                {
                    _RenderingContext.Dispose();
                }
                _WindowInfo.Dispose();
            }

            // Dispose unmanaged resources
            _IsDisposed = true;  
        }

        //--------------------------------
        // Finalizer
        //--------------------------------
        /// <summary>
        /// Finalizer is called when none uses this method.
        /// </summary>
        ~RendererOpenGL()
        {
            // Call dispose so resources will be freed nevertheless
            Dispose(false);
        }

        //--------------------------------
        // Members
        //--------------------------------

        // Rendering Context from OpenGL (win32 window doesn't have one)
        IGraphicsContext _RenderingContext;

        // Common
        Camera _Camera;
        Camera _ClippedCamera;
        Rgba _BackgroundColor;              // BackgroundColor

        // Layer and Visualization Constrains
        IColorer _Colorer;

        // Draw List
        List<IRenderable> _Renderables;
        Int32 _NextRenderableId;

        // Settings
        IRendererConstraints _RendererConstraints;

        // OpenGL
        // _WindowInfo is a win32 readable object with all necessary information of a window, internal use only
        protected IWindowInfo _WindowInfo;

        // Cancel
        Object _ProgressLock = new Object();
        bool _RenderInProgress = false;
        bool _Cancelled = false;

        // Event Handler
        EventHandler<RenderableEventArgs> _OnRenderableAdded;
        EventHandler _OnBeginRender;
        EventHandler _OnEndRender;
        EventHandler _OnCheckForCancel;
        EventHandler _RedrawCallback;
        EventHandler<RenderingStatisticsEventArgs> _OnRenderingStatisticsUpdate;
        double _DefaultPerspectiveNearClip = 0.05;

        // Disposal
        bool _IsDisposed = false;              // to detect redundant calls for resource freeing
    }
}
