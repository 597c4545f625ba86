using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SelviZa.RenderingSample;
using SelviZa.Toolkits.Rendering.Splatting;
using SelviZa.UISample.Controls.OpenGL;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;

namespace SelviZa.UISample.PceControls.Viewer
{
  /// <summary>
  /// The 3D scene view: an OpenGL control, which receives the user input, and its renderer.
  /// </summary>
  public class Scene3DView : MvcControlView, IScene3DView
  {
    #region Construction

    public Scene3DView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Creates the rendering control and sets up its renderer.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this._RenderControl = new OpenGLControl(_InitialWidth, _InitialHeight, 32, 24, 8);
      this._RenderControl.Dock = DockStyle.Fill;
      this._RenderControl.Renderer.RendererConstraints = new RendererConstraintsEx();
      // The renderables call back from their loader threads when new data is ready to show; the
      // redraw itself must run on the thread that owns the control and its context.
      this._RenderControl.Renderer.RedrawCallback = new EventHandler(this.OnRedrawRequested);

      this.Controls.Add(this._RenderControl);
      this.Name = "Scene3DView";
      this.Size = new System.Drawing.Size(_InitialWidth, _InitialHeight);
      this.ResumeLayout(false);
    }

    #endregion

    #region IScene3DView Members

    /// <summary>
    /// see <see cref="IScene3DView.Renderer"/>
    /// </summary>
    public IRenderer Renderer
    {
      get { return this._RenderControl.Renderer; }
    }

    /// <summary>
    /// see <see cref="IScene3DView.CancelRender"/>
    /// </summary>
    public void CancelRender()
    {
      this.Renderer.Cancel();
    }

    /// <summary>
    /// see <see cref="IScene3DView.SetCursorOnAction"/>
    /// </summary>
    public void SetCursorOnAction(ViewManipulationMode mode)
    {
      Cursor cursor;
      switch (mode)
      {
        case ViewManipulationMode.RotateTarget:
        case ViewManipulationMode.RotateEye:
          cursor = Cursors.Hand;
          break;
        case ViewManipulationMode.ZoomTarget:
        case ViewManipulationMode.ZoomEye:
          cursor = Cursors.SizeNS;
          break;
        case ViewManipulationMode.PanTarget:
          cursor = Cursors.SizeAll;
          break;
        case ViewManipulationMode.Viewpoint:
        case ViewManipulationMode.EditFence:
          cursor = Cursors.Cross;
          break;
        default:
          cursor = Cursors.Default;
          break;
      }
      this._RenderControl.Cursor = cursor;
    }

    #endregion

    #region IView Members

    /// <summary>
    /// The rendering control receives the mouse and keyboard input of the view.
    /// </summary>
    public override Control UserInputTargetControl
    {
      get { return this._RenderControl; }
    }

    /// <summary>
    /// Draws the scene now, on the thread that owns the control.
    /// </summary>
    public override void Draw()
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(this.Draw));
        return;
      }
      if (!this.Renderer.IsInitialized)
      {
        return;
      }

      IScene3DViewModel viewModel = this.ViewModel as IScene3DViewModel;
      bool dynamicRendering = viewModel != null && viewModel.UseDynamicRendering;

      this.Renderer.PrepareToRender();
      this.Renderer.Render(dynamicRendering);
      this.Renderer.EndRender();
    }

    /// <summary>
    /// Shows the point cloud of a new data model.
    /// </summary>
    public override void OnNewDataModel()
    {
      this.Draw();
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Gets or sets whether the view shows rendering statistics of the loaded point cloud.
    /// </summary>
    public bool DisplayStatistics
    {
      get { return this._DisplayStatistics; }
      set { this._DisplayStatistics = value; }
    }

    /// <summary>
    /// Connects the view to the main window that hosts it: when the window is closed, the
    /// renderables left in the scene are disposed, which ends their loader threads.
    /// </summary>
    /// <param name="form">The main window.</param>
    public void AddToolButtonHandlers(Form form)
    {
      form.FormClosed += new FormClosedEventHandler(this.OnHostFormClosed);
    }

    #endregion

    #region Private Members

    private void OnRedrawRequested(object sender, EventArgs e)
    {
      if (this.IsDisposed || !this.IsHandleCreated)
      {
        return;
      }
      this.Draw();
    }

    private void OnHostFormClosed(object sender, FormClosedEventArgs e)
    {
      this.CancelRender();
      List<IRenderable> renderables = new List<IRenderable>(this.Renderer.Renderables);
      this.Renderer.RemoveRenderables();
      foreach (IRenderable renderable in renderables)
      {
        IDisposable disposable = renderable as IDisposable;
        if (disposable != null)
        {
          disposable.Dispose();
        }
      }
    }

    private const int _InitialWidth = 800;
    private const int _InitialHeight = 600;

    private OpenGLControl _RenderControl;
    private bool _DisplayStatistics;

    #endregion
  }
}
