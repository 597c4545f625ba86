using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;
using SelviZa.Toolkits.Rendering.Buffers;

namespace SelviZa.Toolkits.Rendering
{
  /// <summary>
  /// This is basically a list of PointRenderableBufferShaders
  /// </summary>
  internal class PointRenderableBuffersStream : IDisposable
  {
    /// <summary>
    /// Total points in the set
    /// </summary>
    private int _PointCount = 0;
    /// <summary>
    /// Total points in the set
    /// </summary>
    public int PointCount
    {
      get { return _PointCount; }
    }

    /// <summary>
    /// The list of point buffers
    /// </summary>
    private readonly List<IPointLoadableBuffer> _BufferList = new List<IPointLoadableBuffer>();
    /// <summary>
    /// Whether this obj is disposed of, or not
    /// </summary>
    private bool _IsDisposed;
    /// <summary>
    /// Helper factory class
    /// </summary>
    private readonly BufferColoringHelperFactory _BufferColoringHelperFactory;

    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="bufferColoringHelperFactory">Builds the coloring helpers for new buffers.</param>
    public PointRenderableBuffersStream(BufferColoringHelperFactory bufferColoringHelperFactory)
    {
      _BufferColoringHelperFactory = bufferColoringHelperFactory;
    }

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
      int drawnPoints = 0;

      // Every entry comes from AddNewBuffer as a PointRenderableBufferShader, and the foreach
      // casts each one to IPointRenderableBuffer.
      foreach (IPointRenderableBuffer shader in _BufferList)
      {
        drawnPoints += InnerDraw(shader, currentViewport, eyePoint, shaderArg);        
      }

      return (drawnPoints);
    }

    /// <summary>
    /// A function supporting the draw routine. 
    /// </summary>
    /// <param name="pointBuffer">The pontbuffer to use</param>
    /// <param name="currentViewport">The view onto the point cloud.</param>
    /// <param name="eyePoint">The position of the static eyepoint (for those shaders who need it).</param>
    /// <param name="shaderArg">An additional arg for the draw, for shaders who need it.</param>
    /// <returns>The number of points geometrically drawn on this call.</returns>
    protected virtual int InnerDraw(IPointRenderableBuffer pointBuffer, Viewport currentViewport, Point3D eyePoint, object shaderArg)
    {
      return pointBuffer.Draw(currentViewport, eyePoint, shaderArg);
    }

    /// <summary>
    /// Loads the point scidcument to be rendered. 
    /// </summary>
    /// <remarks>
    /// The buffers must be bound into the active OpenGL context first.
    /// </remarks>
    /// <param name="colorGen">Filling helper class when we need to generate colors on the fly to shade a point</param>
    /// <param name="shaderFactory">Constructs shaders from the points and shading data passed in.</param>
    /// <param name="dataSource">The point scidcument to render.</param>
    /// <param name="ptype">Information on the scidcument just loaded.</param>
    /// <returns>How many raw points made it.</returns>
    public int Load(IColorGenerator colorGen, IShaderFactory shaderFactory,
      PropertyStream dataSource, ProcessedBlockHeaderInfo ptype)
    {
      // Only dataSource is checked here. shaderFactory is used only when a buffer has to be added.
      if (dataSource == null)
      {
        throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.DataSource);
      }
      int i = 0;
      int pointCount = 0;
      // Existing buffers are refilled in order, and new ones are appended until a buffer loads
      // zero points, so the loop ends only once dataSource yields no more points.
      while (true)
      {
        IPointLoadableBuffer pointBuffer;

        //  If we're done with our pre-allocated buffers, then allocate another one :-) 
        if (_BufferList.Count <= i)
        {
          pointBuffer = AddNewBuffer(shaderFactory);
        }
        else
        {
          pointBuffer = _BufferList[i];
        }

        // A count of zero marks the end of the data. That buffer holds nothing and is freed below
        // along with any later ones.
        int count = pointBuffer.Load(dataSource, colorGen, ptype);
        if (count == 0)
        {
          break;
        }
        pointCount += count;

        i++;
      }

      //The end part of the list is unused, so we can free the buffers up
      for (int k = i; k < _BufferList.Count; k++)
      {
        _BufferList[k].Dispose();
      }
      _BufferList.RemoveRange(i, _BufferList.Count - i);

      // This is set only after the loop completes, so if a buffer load throws, the previous total
      // stays.
      _PointCount = pointCount;
      return pointCount;
    }

    private IPointLoadableBuffer AddNewBuffer(IShaderFactory shaderFactory)
    {
      // Each new buffer gets its own coloring helper from the factory.
      BufferColoringHelper bufferColoringHelper = _BufferColoringHelperFactory.BuildHelper();
      var pointBuffer = new PointRenderableBufferShader(bufferColoringHelper, shaderFactory);
      _BufferList.Add(pointBuffer);
      return pointBuffer;
    }

    #region IDisposable Members

    /// <summary>
    /// Releases the resources used by an instance of the PointRenderableBuffersStream class.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Object destructor to ensure that this object gets disposed of.
    /// </summary>
    ~PointRenderableBuffersStream()
    {
      Dispose(false);
    }
    /// <summary>
    /// Disposes of this object
    /// </summary>
    /// <param name="disposing">Whether this is called from Dispose.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Later calls find the flag set and dispose nothing further.
      if (!_IsDisposed)
      {
        foreach (var pointBuffer in _BufferList)
        {
          pointBuffer.Dispose();
        }
        _BufferList.Clear();
      }
      _IsDisposed = true;
    }
    #endregion
  }
}
