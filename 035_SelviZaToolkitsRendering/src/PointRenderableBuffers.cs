using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;
using SelviZa.Toolkits.Rendering.Buffers;

namespace SelviZa.Toolkits.Rendering
{
  /// <summary>
  /// Class for handling a set of shader buffers to render a system of points.
  /// The points are organized into "buffers" that are to be rendered together.
  /// </summary>
  public class PointRenderableBuffers : IDisposable
  {
    /// <summary>
    /// The number of points in this pointset
    /// </summary>
    private int _PointCount;


    /// <summary>
    /// The number of points
    /// </summary>
    public int PointCount
    {
      get { return _PointCount; }
    }


    /// <summary>
    /// The thread that created this object. Only this thread can use it afterwards.
    /// </summary>
    private readonly Thread _OwnerThread;

    /// <summary>
    /// The list of shaders to be rendered
    /// </summary>
    private readonly List<IShader> _ShaderList = new List<IShader>();

    /// <summary>
    /// Synchronization object
    /// </summary>
    private readonly object _Lock = new object();

    /// <summary>
    /// Gets the version of the last load
    /// </summary>
    public int LoadVersion
    {
      get
      {
        lock (_Lock)
        {
          return _LoadVersion;
        }
      }
    }

    /// <summary>
    /// Gets or sets the last drawn to the given time
    /// </summary>
    public DateTime LastDrawn
    {
      get
      {
        lock (_Lock)
        {
          return _LastDrawn;
        }
      }
      set
      {
        lock (_Lock)
        {
          _LastDrawn = value;
        }
      }
    }

    /// <summary>
    /// Constructs the buffer
    /// </summary>
    public PointRenderableBuffers()
    {
      // CheckOwnerThread compares against this thread, so every later Draw or Load must run on the
      // thread that constructed the object.
      _OwnerThread = Thread.CurrentThread;
    }
    /// <summary>
    /// The loadversion
    /// </summary>
    private int _LoadVersion;
    /// <summary>
    /// The last time this pointset was rendered
    /// </summary>
    private DateTime _LastDrawn;

    /// <summary>
    /// Whether this obj is disposed of or not
    /// </summary>
    private bool _IsDisposed = false;
    /// <summary>
    /// Draws the buffers, using the given viewport and eyepoint for culling, coloring etc.
    /// </summary>
    /// <param name="currentViewport">The view onto the point cloud.</param>
    /// <param name="eyePoint">The position of the static eyepoint (for those shaders who need it).</param>
    /// <param name="shaderArg">An additional arg for the draw, for shaders who need it.</param>
    /// <returns>The number of points geometrically drawn on this call.</returns>
    public int Draw(Viewport currentViewport, Point3D eyePoint,
      object shaderArg)
    {
      // Shader calls need the drawing thread, so a call from any other thread throws before any
      // shader is touched.
      CheckOwnerThread();

      int drawnPoints = 0;
      TimerAccumulator timer = Timers.Start(StringConstants.PointCloudRenderable_DrawPoint_GLFastCall);

      // Shaders draw in the order Load created them, one per coloring helper. The result is the
      // sum of the counts each shader reports.
      foreach (IShader shader in _ShaderList)
      {
        drawnPoints += InnerDraw(currentViewport, eyePoint, shader, shaderArg);
      }

      if (Timers.Enabled)
      {
        timer.Stop();
        // This weights the timing by the point count of the last load, not by the points drawn.
        // With 500 loaded points it adds 499.
        timer.CallCount += _PointCount - 1;
      }

      return drawnPoints;
    }

    /// <summary>
    /// A function supporting the draw routine. 
    /// </summary>
    /// <param name="currentViewport">The view onto the point cloud.</param>
    /// <param name="eyePoint">The position of the static eyepoint (for those shaders who need it).</param>
    /// <param name="shader">The shader to process. </param>
    /// <param name="shaderArg">An additional arg for the draw, for shaders who need it.</param>
    /// <returns>The number of points geometrically drawn on this call.</returns>
    protected virtual int InnerDraw(Viewport currentViewport, Point3D eyePoint, 
      IShader shader, object shaderArg)
    {
      shader.Draw(currentViewport, eyePoint, shaderArg);
      return shader.PointCount;
    }

    /// <summary>
    /// Loads the point scidcument to be rendered. 
    /// </summary>
    /// <remarks>
    /// The buffers must be bound into the active OpenGL context first.
    /// </remarks>
    /// <param name="shaderFactory">Constructs shaders from the points and shading data passed in.</param>
    /// <param name="ptype">Information on the scidcument just loaded.</param>
    /// <param name="helpers">The helpers for the point rendering.</param>
    /// <param name="version">The version of this loading.</param>
    /// <returns>How many raw points made it.</returns>
    public int Load(
      IShaderFactory shaderFactory, ProcessedBlockHeaderInfo ptype,
      IList<BufferColoringHelper> helpers, int version)
    {
      CheckOwnerThread();

      int i;
      // Old shaders are disposed before new ones are built. If the factory throws midway, the list
      // holds only the shaders created so far, and PointCount and LoadVersion keep their previous
      // values.
      for (i = 0; i < _ShaderList.Count; ++i)
      {
        _ShaderList[i].Dispose();
      }
      _ShaderList.Clear();

      int pointCount = 0;
      for (i = 0; i < helpers.Count; ++i)
      {
        var helper = helpers[i];
        IShader shader = shaderFactory.CreateShader(
              helper.Points, helper.ShadingData, ptype, helper.PointCount);
        _ShaderList.Add(shader);
        // An empty helper list leaves no shaders and a point count of zero.
        pointCount += helper.PointCount;
      }

      _PointCount = pointCount;
      // Only the version and LastDrawn are locked, because their getters skip the owner-thread
      // check and may be read from other threads.
      lock (_Lock)
      {
        _LoadVersion = version;
      }
      return pointCount;
    }

    #region IDisposable Members

    /// <summary>
    /// Releases the resources used by an instance of the PointRenderableBuffers class.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Disposes of this object
    /// </summary>
    /// <param name="disposing">Whether this is called from Dispose.</param>
    protected virtual void Dispose(Boolean disposing)
    {
      // Repeated calls find the flag set and dispose nothing further.
      if (!_IsDisposed)
      {
        foreach (var shader in _ShaderList)
        {
          shader.Dispose();
        }
        _ShaderList.Clear();
      }
      _IsDisposed = true;
    }

    #endregion

    #region Private Methods

    private void CheckOwnerThread()
    {
      if (Thread.CurrentThread != _OwnerThread)
        throw SyroNo<InvalidOperationException>.ConstructFromResource(
          StringTable.CallMustbeOnRenderThread);
    }

    #endregion
  }
}
