/*
 * Renders loaded point cloud blocks, with loading driven by the camera. A camera change makes
 * CookieLoader compute the visible block list in the background. When the list arrives, ReloadData
 * asks the Loader to load and color those blocks for the current version, and the Loader's
 * DataLoaded event requests a redraw. Render then turns activation records of the current version
 * into renderable buffers in RenderableBufferCache, evicts stale buffers and draws. Every settings
 * change goes through VersionUpdatingCall, which bumps _Version and replays the last camera. Lock
 * guards settings, version and the clear flag; CameraLock guards the last camera.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.ThreadingUtilities;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.Buffers;
using SelviZa.Toolkits.Rendering.ReferenceRenderer;

namespace SelviZa.Toolkits.Rendering {

/** A pull-model that renders the loaded point cloud data.
 * 
 * Usage: 
 * 1. Call IPointCloudRenderer.OnChangeCamera with the current camera and with constraints, if any,
 *    whenever the camera changes.
 * 
 * 2. Then call other settings to setup the render (other than calling Render over and over)
 * 
 * 3. Finally, call IPointCloudRenderer.Render. When PointCloudRendererFrameType.Static is specified,
 * the camera passed to Render is applied before drawing.
 * 
 * Newly loaded blocks are picked up on every frame when IRendererConstraints.UseDynamicLevelOfDetailRendering
 * is set; otherwise they are only picked up on static frames.
 */
internal class PointCloudRenderer : PointCloudRendererCommon, IPointCloudRenderer {
    /// <summary>
    /// Milliseconds passed to GetRecentBuffers. A buffer drawn within the last 500 ms is drawn
    /// again in the second pass, even when its block is no longer in the cookie list.
    /// </summary>
    private const int HysteresisFactor = 500;
    private readonly SelviZa.Toolkits.Rendering.ReferenceRenderer.RenderableBufferCache _ShaderCache;
    private readonly SelviZa.Toolkits.Rendering.ReferenceRenderer.ActivationRecordCache _ActivationRecordCache;
    /// <summary>
    /// Clones of the last camera and constraints, written under CameraLock; VersionUpdatingCall
    /// replays them after a setting changes.
    /// </summary>
    private ICamera _LastCamera;
    private IVisualizationConstraints _LastConstraints;
    private SelviZa.Toolkits.Rendering.ReferenceRenderer.CookieLoader _CookieThread;
    private readonly SelviZa.Toolkits.Rendering.ReferenceRenderer.Loader _Loader;
    private RedrawCallbackThread _RedrawCallback;
    private IColorGenerator _Colorer;
    /// <summary>
    /// Incremented only by VersionUpdatingCall when an update reports a change. Loads are tagged
    /// with it, and only records and buffers with the current value are drawn.
    /// </summary>
    private int _Version;
    private TypeInfo _ColorerRequestedProperties;
    private IShaderFactory _ShaderFactory;
    private readonly SelviZa.Toolkits.Rendering.ReferenceRenderer.RenderableBuffersFactory _RenderableBuffersFactory;
    /// <summary>
    /// Set by ReloadGraphics and consumed by the next Render, which clears the Loader and reloads.
    /// ReloadData does nothing while it is set.
    /// </summary>
    private bool _ClearPending;
    /// <summary>
    /// While set, Render returns 0 without drawing; the finally block in Render resets it.
    /// </summary>
    private bool _IsRendering;

    private void DoReloadCallback(object sender, EventArgs args) {
      ReloadData();
    }

    /// <summary>
    /// Snapshots the cookies, colorer, version and requested types together under Lock, so the load
    /// request is built from one consistent state. NewLoad is then called outside the lock. It
    /// returns without loading after disposal or while a clear is pending, since Render reloads
    /// after clearing.
    /// </summary>
    private void ReloadData() {
      List<NVBlockDescriptionEx> cookies;
      IColorGenerator colorer;
      TypeInfo colorerTypes;
      int version;
      lock (Lock) {
        if (IsDisposed || _ClearPending) {
          return;
        }

        cookies = _CookieThread.GetCookies();
        colorer = _Colorer;
        version = _Version;
        colorerTypes = _ColorerRequestedProperties;            
      }
      try {
        _Loader.NewLoad(ConvertToBlockId(cookies), colorer, colorerTypes, version);
      } catch (ObjectDisposedException) {
        // we get this when we close the form down
      }
    }

    /// <summary>
    /// Keeps input order and wraps each description's id; an empty input gives an empty list.
    /// </summary>
    private ICollection<BlockId> ConvertToBlockId(ICollection<NVBlockDescriptionEx> inputs) {
      IList<BlockId> result = new List<BlockId>(inputs.Count);
      foreach (NVBlockDescriptionEx description in inputs) {
        result.Add(new BlockId(description.BlockId));
      }
      return result;
    }

    /// <summary>
    /// Wires three event paths: a finished cookie list and a visualization manager redraw both lead
    /// to ReloadData, and Loader progress leads to the redraw callback thread.
    /// </summary>
    public PointCloudRenderer(IVisualizationConstraints visConstraints, IVisualizationManagerCacheable visualizationManager, EventHandler redrawRequestCallback, 
                              SelviZa.Toolkits.Rendering.ReferenceRenderer.RenderableBuffersFactory renderableBuffersFactory, 
                              BufferColoringHelperFactory bufferColoringHelperFactory)
      :
      base(visualizationManager) {
      if (visualizationManager == null) {
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.VisualizationManagerRequired);
      }
      
      _RedrawCallback = new RedrawCallbackThread(redrawRequestCallback);
      _CookieThread = new SelviZa.Toolkits.Rendering.ReferenceRenderer.CookieLoader((IVisualizationManagerCacheable)_VisualizationManager);
      _CookieThread.CookiesLoaded += DoReloadCallback;
      // A manager implementing IVisualizationManager2 gets an event subscription; any other
      // manager has its single RedrawCallback property overwritten.
      if (visualizationManager is IVisualizationManager2) {
        ((IVisualizationManager2)visualizationManager).RedrawEvent += DoReloadCallback;
      } else {
        _VisualizationManager.RedrawCallback = DoReloadCallback;
      }
      
      // Without constraints the cache holds at most 4000000 points. InnerOnChangeCamera later
      // replaces this limit with MaxLoadPointCount whenever constraints are supplied.
      long capacity = visConstraints == null ? 4000000 : visConstraints.MaxDisplayPointCount;
      _ShaderCache = new SelviZa.Toolkits.Rendering.ReferenceRenderer.RenderableBufferCache(capacity);
      _ActivationRecordCache = new SelviZa.Toolkits.Rendering.ReferenceRenderer.ActivationRecordCache();
      _Loader = new SelviZa.Toolkits.Rendering.ReferenceRenderer.Loader((IVisualizationManagerCacheable)_VisualizationManager, _ShaderCache, bufferColoringHelperFactory, _ActivationRecordCache);
      
      _Loader.DataLoaded += RequestRegenerateScene;
      _RenderableBuffersFactory = renderableBuffersFactory;
    }

    /** Experimental feature: this is how we implement threaded rendering when the camera changes.
     *
     */
    public void OnChangeCamera(ICamera camera, IVisualizationConstraints constraints) {
      ICamera lastCamera;
      IVisualizationConstraints lastConstraints;
      lock(CameraLock) {
        if (IsDisposed) {
          return;
        }

        // The previous values are kept so that a call repeating the same camera and constraints
        // can be skipped.
        lastCamera = _LastCamera;
        lastConstraints = _LastConstraints;
        // only one camera change request per frame (in case we get a bunch of camera change requests
        // coherent with their corresponding frames). e.g. constVis on the render thread, then change
        // camera ("1") on all threads soon after, then camera ("2")
        // If the render thread (and consVis) and one other thread run before the camera ("1") is created,
        // and the render thread runs last as well (when it always runs first) then it will pick up
        // camera ("2"), and camera ("1") will never be set.
        _LastCamera = (ICamera)camera.Clone();
        _LastConstraints = constraints == null ? null : (IVisualizationConstraints)constraints.Clone();
        // Skips the work when nothing changed: either both constraint values are null, or they are
        // equal, and the camera equals the last one. The stored clones are updated even when the
        // work is skipped.
        if (constraints == null && lastConstraints == null && camera.Equals(lastCamera)) {
          return;
        }
        if (constraints != null && constraints.Equals(lastConstraints) && camera.Equals(lastCamera)) {
          return;
        }
        InnerOnChangeCamera(_LastCamera, _LastConstraints);        
      }
    }
    /// <summary>
    /// Forwards the camera to the visualization manager, then queues an asynchronous block list
    /// rebuild, then sets the cache limit. Null constraints leave the limit unchanged.
    /// </summary>
    private void InnerOnChangeCamera(ICamera camera, IVisualizationConstraints constraints) {
      _VisualizationManager.OnChangeCamera(camera, constraints);
      _CookieThread.Regenerate(camera, constraints);
      if (constraints != null) {
        _ShaderCache.SetCapacity(constraints.MaxLoadPointCount);
      }
    }

    public int Render(PointCloudRendererFrameType frameType, Point3D eyePoint, ICamera clippedCamera, IRendererConstraints constraints) {
      return Render(frameType, eyePoint, clippedCamera, constraints, null);
    }

    public int Render(PointCloudRendererFrameType frameType, Point3D eyePoint, ICamera clippedCamera, IRendererConstraints constraints, object shaderArg) {
      CheckDisposed();
      if (_IsRendering) {
        return 0;
      }
      _IsRendering = true;
      try {

      // A static frame applies its camera first, so the cookie list and the cache limit follow the
      // camera being drawn.
      if (frameType == PointCloudRendererFrameType.Static) {
        OnChangeCamera(clippedCamera, constraints);
      }
      bool clear;
      int version;
      IShaderFactory shaderFactory;
      // The clear flag is read and reset in the same lock, so each ReloadGraphics causes at most
      // one clear.
      lock (Lock) {
        clear = _ClearPending;
        _ClearPending = false;
        version = _Version;
        shaderFactory = _ShaderFactory;
      }
      if (clear) {
        _Loader.Clear();
        ReloadData();
      }

      List<NVBlockDescriptionEx> cookies = _CookieThread.GetCookies();
      // Buffers for blocks that are not in the current list and come from an older version are
      // freed before new ones are added, which leaves room under the capacity.
      bool ejectStaleBlocks = _ShaderCache.EjectStaleBlocks(cookies, version);

      IRendererConstraints realConstraints =
        constraints != null ? (IRendererConstraints) constraints.Clone() : new RendererConstraints();

      // With dynamic level of detail, new records are taken on every frame; otherwise only on
      // Static frames. For example, a Dynamic frame without dynamic LOD draws only what is already
      // cached.
      bool quickDrawLod0;
      if (realConstraints.UseDynamicLevelOfDetailRendering) {
        quickDrawLod0 = true;
      } else {
        quickDrawLod0 = frameType == PointCloudRendererFrameType.Static;
      }
      
      bool didPush = false;
      if (quickDrawLod0) {
        IList<ActivationRecord> activationRecords = _ActivationRecordCache.GetActivationRecords();
        foreach (ActivationRecord record in activationRecords) {
          // A record of the current version becomes a renderable buffer. AddOrSet refuses it when
          // the point limit would be exceeded, and the block is then not drawn from the cache.
          if (record.LoadVersion == version) {
            PointRenderableBuffers buffers = _RenderableBuffersFactory.CreateRenderableBuffers();
            buffers.Load(shaderFactory, record.HeaderInfo, record.ColoredBuffers, record.LoadVersion);

            _ShaderCache.AddOrSet(record.BlockId, buffers, buffers.PointCount);
          } else {
            // A record from an older version is dropped, and a reload is requested after drawing
            // so the block is fetched again at the current version.
            didPush = true;
          }
          // Every record is marked consumed, whichever branch it took.
          _ActivationRecordCache.SetConsumed(record);
        }
      }

      int result = Draw(eyePoint, clippedCamera, cookies, shaderArg);

      // Reloads after drawing when old records were dropped or blocks were evicted, so the Loader
      // requests what is now missing.
      if (didPush || ejectStaleBlocks) {
        ReloadData();
      }
      return result;
      } finally {
        _IsRendering = false;
      }
    }

    /// <summary>
    /// Forwards Loader progress to the redraw thread, which calls the host's redraw handler.
    /// </summary>
    private void RequestRegenerateScene(object sender, DataLoadedEventArgs e) {
      _RedrawCallback.Invoke(this, e);
    }

    /// <summary>
    /// The first pass draws cached buffers for the cookie list and stamps each with the same
    /// LastDrawn time, which the second pass relies on.
    /// </summary>
    protected virtual int Draw(Point3D eyePoint,
      ICamera /* clipped */ rendererDotClippedCamera,
      IList<NVBlockDescriptionEx> blocks,
      object shaderArg) {
      double metersToPixels;
      // A camera without an eye point is treated as orthographic. Meters to pixels is then
      // 1/RadiusOfPixel; in perspective it is EyeToImagePlaneDistance/RadiusOfPixel, for example
      // 2/0.001 = 2000.
      bool isOrtho = rendererDotClippedCamera.EyePoint == null;
      Viewport v = ConversionUtilities.ViewportFromICamera(rendererDotClippedCamera);
      if (isOrtho) {
        metersToPixels = 1/v.RadiusOfPixel;
      } else {
        PerspectiveViewport vp = (PerspectiveViewport) v;
        metersToPixels = vp.EyeToImagePlaneDistance/v.RadiusOfPixel;
      }

      int pointsDrawn = 0;
      DateTime now = DateTime.Now;
      HashSet<PointRenderableBuffers> drawnBuffers = new HashSet<PointRenderableBuffers>();
      foreach (NVBlockDescriptionEx block in blocks) {
        BlockId blockId = new BlockId(block.BlockId);

        PointRenderableBuffers buffers;
        if (_ShaderCache.TryGetValue(blockId, out buffers)) {
          buffers.LastDrawn = now;
          drawnBuffers.Add(buffers);
          pointsDrawn += DrawBlock(v, eyePoint, block, buffers, metersToPixels, isOrtho, shaderArg);
        }
      }

      // Second pass draws recently drawn buffers of the current version; a block already drawn
      // above is skipped.
      IEnumerable<PointRenderableBuffers> recentBuffers = _ShaderCache.GetRecentBuffers(now, HysteresisFactor);
      foreach (PointRenderableBuffers buffers in recentBuffers) {
        if (buffers.LoadVersion == _Version && !drawnBuffers.Contains(buffers)) {
          pointsDrawn += buffers.Draw(v, eyePoint, shaderArg);
        }
      }
      
      return pointsDrawn;
    }

    /// <summary>
    /// Override point for per-block drawing. The base version ignores the block, metersToPixels and
    /// isOrtho.
    /// </summary>
    protected virtual int DrawBlock(Viewport viewport, Point3D eyePoint, SelviZa.PointCloudEngine.PointClouds.NVBlockDescriptionEx block, PointRenderableBuffers buffers, 
                                    double metersToPixels, bool isOrtho, object shaderArg) {
      return buffers.Draw(viewport, eyePoint, shaderArg);
    }

    /// <summary>
    /// Stops the Loader, the redraw thread and the cookie thread before the base class disposes.
    /// </summary>
    protected override void Dispose(bool disposing) {
      _Loader.Dispose();
      _RedrawCallback.Dispose();
      _RedrawCallback = null;
      _CookieThread.Dispose();
      _CookieThread = null;

      base.Dispose(disposing);
    }

    /// <summary>
    /// Marks a clear, ends the current load, then requests a redraw with fraction 0, so the next
    /// Render clears the Loader and reloads.
    /// </summary>
    public override void ReloadGraphics() {
      CheckDisposed();
      lock(Lock) {
        _ClearPending = true;
      }
      _Loader.EndLoad();
      _RedrawCallback.Invoke(this, new DataLoadedEventArgs(0));
    }

    /// <summary>
    /// The version is bumped when the shader factory reference changes or the options update
    /// reports a change.
    /// </summary>
    public void SetRenderingMode(IShaderFactory shaderFactory, NVElementaryNamedValuesEx options) {
      VersionUpdatingCall(
        delegate {
          bool factoryChanged = _ShaderFactory != shaderFactory;
          _ShaderFactory = shaderFactory;
          return InnerSetOptions(CloneOptions(options)) || factoryChanged;
        }
      );
    }
    
    /// <summary>
    /// Null stays null; otherwise a clone is stored, so later edits by the caller have no effect.
    /// </summary>
    private NVElementaryNamedValuesEx CloneOptions(NVElementaryNamedValuesEx options) {
      return (NVElementaryNamedValuesEx)(options != null ? options.Clone() : null);
    }

    protected virtual bool InnerSetFilter(IFilterBuilder filter) {
      return base.InnerSetFilter(filter);
    }

    public override void SetFilter(IFilterBuilder filter) {
      VersionUpdatingCall(delegate { return InnerSetFilter(filter);});
    }

    /// <summary>
    /// The base version reports no change, so SetOptions alone never bumps the version here.
    /// </summary>
    protected virtual bool InnerSetOptions(NVElementaryNamedValuesEx options) {
      return false;
    }

    public void SetOptions(NVElementaryNamedValuesEx options) {
      VersionUpdatingCall(
        delegate {
          return InnerSetOptions(CloneOptions(options));
        }
      );
    }

    /// <summary>
    /// The base version returns an empty option set.
    /// </summary>
    protected virtual NVElementaryNamedValuesEx InnerGetOptions() {
      NVElementaryNamedValuesEx result = new NVElementaryNamedValuesEx();
      return result;
    }

    public virtual NVElementaryNamedValuesEx GetOptions() {
      CheckDisposed();
      return InnerGetOptions();
    }

    /// <summary>
    /// Always returns true, so every SetColorer call bumps the version and drops pending activation
    /// records.
    /// </summary>
    private bool InnerSetColorer(IColorGenerator colorer, IShaderFactory shaderFactory, TypeInfo requestedPropertyTypes, NVElementaryNamedValuesEx options) {
      _Colorer = colorer;
      _ShaderFactory = shaderFactory;
      _ColorerRequestedProperties = requestedPropertyTypes;
      _VisualizationManager.RequestedPropertyTypes = requestedPropertyTypes;
      return true;
    }

    public void SetColorer(IColorGenerator colorer, IShaderFactory shaderFactory, TypeInfo requestedPropertyTypes, NVElementaryNamedValuesEx options) {
      VersionUpdatingCall(
        delegate {
          return InnerSetColorer(colorer, shaderFactory, (TypeInfo)requestedPropertyTypes.Clone(), CloneOptions(options));
        }
      );
    }

    private delegate bool UpdatingDelagate();

    /// <summary>
    /// Requests to the Loader are disabled while the update runs. On a reported change, pending
    /// records are cleared and the version is incremented. Lock is released before CameraLock is
    /// taken. Replaying the last camera then rebuilds the cookie list, which leads to loads at the
    /// new version. Nothing is replayed if no camera has been set yet.
    /// </summary>
    private void VersionUpdatingCall(UpdatingDelagate update) {
      lock (Lock) {
        CheckDisposed();
        _Loader.DisableRequests();
        if (update()) {
          _ActivationRecordCache.Clear();
          _Version++;
        }
        _Loader.EnableRequests();
      }
      lock(CameraLock) {
        if (_LastCamera != null) {
          InnerOnChangeCamera(_LastCamera, _LastConstraints);
        }
      }
    }

  }
}
