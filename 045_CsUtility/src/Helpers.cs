using System;
using System.Collections.Generic;

using SelviZa.Exceptions;

using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;

using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.Toolkits.Rendering;

using OpenTK.Graphics;
using GL = OpenTK.Graphics.OpenGL.GL;

using SelviZa.Exceptions;
#pragma warning restore 1591
namespace CsUtility
{
    #region RendererCoordinator

    /// <summary>
    /// This class manages the correct setup of renderer and shader factories necessary for dynamic
    /// PointCloud visualization. It manages the creation and synchronization of all of the parameters
    /// necessary to create a renderer. The class has settings that control the length of normals and 
    /// whether or not to support multi-texturing. The class also has properties that return the
    /// main PointCloudRenderer instance used in block rendering. Additionally, a streaming renderer
    /// can be set up.
    /// </summary>
    public class CycloneAdvancedRenderingCoordinator : IDisposable
    {
        #region Private Members

        /// <summary>
        /// Vertex buffers count as supported only if this extension is reported and the GenBuffers
        /// function is also available.
        /// </summary>
        private const String vertexBufferExtensionName = "GL_ARB_vertex_buffer_object";
        private float _NormalLength;
        /// <summary>
        /// Guards the renderer references and the shader parameters. Every setter takes it; because
        /// Monitor locks are re-entrant, the update helpers can take it again while it is already
        /// held.
        /// </summary>
        private readonly Object _ParamsLock = new Object();
        private Boolean _ForceGl11;
        private Boolean _IsDisposed;
        /// <summary>
        /// Set once SupportsVertexBuffers has queried GL, so the GL query runs only on first use.
        /// </summary>
        private Boolean _IsTested;
        private Boolean _SupportsVertexBuffers;

        private IPointCloudRenderer _BlockRenderer;
        private IPointCloudRenderer _StreamRenderer;

        private IColorGenerator _BlockRendererColorer;
        private TypeInfo _TypesForColorer;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of this class, recieving a default normal length used to initialize the 
        /// NormalLength property.
        /// </summary>
        /// <param name="normalLength">The initial normal length</param>
        public CycloneAdvancedRenderingCoordinator(float normalLength)
        {
            // Goes through the property setter; no block renderer exists yet, so it stores the
            // value without updating anything.
            NormalLength = normalLength;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// This property holds a value that is the length of normals when normal rendering 
        /// is in use. Changing this property updates the block renderer.
        /// </summary>
        public float NormalLength
        {
            get
            {
                return _NormalLength;
            }

            set
            {
                Boolean changed;
                lock (_ParamsLock)
                {
                    CheckDisposed();
                    // The renderer is rebuilt only when the value actually changes, so setting the
                    // same length again costs nothing.
                    changed = (_NormalLength != value);
                    _NormalLength = value;
                    if (changed && _BlockRenderer != null)
                    {
                        UpdateBlockRenderer();
                    }
                }
            }
        }

        /// <summary>
        /// This property stores a boolean for whether or not to support multi-texturing (GL2.0).
        /// Changing this property updates the block renderer.
        /// </summary>
        public Boolean ForceGl11
        {
            get
            {
                Boolean ret;
                lock (_ParamsLock)
                {
                    ret = _ForceGl11;
                }
                return ret;
            }
            set
            {
                Boolean changed;
                lock (_ParamsLock)
                {
                    CheckDisposed();

                    // Without vertex buffer support, the GL 1.1 path is forced: requesting false
                    // stores true instead.
                    if (!SupportsVertexBuffers && !value)
                    {
                        value = true;
                    }

                    changed = (_ForceGl11 != value);
                    _ForceGl11 = value;
                    if (changed)
                    {
                        // Unlike NormalLength, this calls the update even when there is no block
                        // renderer; UpdateBlockRenderer checks for that itself.
                        UpdateBlockRenderer();
                    }
                }
            }
        }

        /// <summary>
        /// This property ensures we can get the current block renderer.
        /// </summary>
        public IPointCloudRenderer BlockRenderer
        {
            get
            {
                IPointCloudRenderer ret;
                lock (_ParamsLock)
                {
                    ret = _BlockRenderer;
                }
                return ret;
            }
        }

        /// <summary>
        /// This property ensures we can get the stream renderer.
        /// </summary>
        public IPointCloudRenderer StreamRenderer
        {
            get
            {
                IPointCloudRenderer ret;
                lock (_ParamsLock)
                {
                    ret = _StreamRenderer;
                }
                return ret;
            }
        }

        /// <summary>
        /// Queries GL on first use, which needs a current GL context on the calling thread; the
        /// result is cached for the lifetime of the instance.
        /// </summary>
        private Boolean SupportsVertexBuffers
        {
            get
            {
                if (!_IsTested)
                {
                    _SupportsVertexBuffers = GL.GetString(OpenTK.Graphics.OpenGL.StringName.Extensions).Contains(vertexBufferExtensionName);
                    if (((IGraphicsContextInternal)GraphicsContext.CurrentContext).GetAddress("glGenBuffers") == IntPtr.Zero)
                    {
                        _SupportsVertexBuffers = false;
                    }
                    _IsTested = true;
                }
                return _SupportsVertexBuffers;
            }
        }
        #endregion

        #region Private Methods

        // must already have _ParamsLock when called, lest changes be lost
        private void UpdateBlockRenderer()
        {
            // Callers hold _ParamsLock, so the BlockRenderer getter and the lock below re-enter it
            // rather than block.
            if (BlockRenderer != null)
            {
                IColorGenerator colorer;
                TypeInfo requestedTypes;
                float normalLength;
                bool forceGl;

                // Takes one consistent snapshot of colorer, types, length and GL mode, so
                // SetColorer never mixes old and new settings.
                lock (_ParamsLock)
                {
                    colorer = _BlockRendererColorer;
                    requestedTypes = _TypesForColorer;
                    normalLength = _NormalLength;
                    forceGl = _ForceGl11;
                }

                // A new shader factory is built from each snapshot, because the factory takes the
                // normal length and GL mode only when it is constructed.
                BlockRenderer.SetColorer(colorer, new CycloneSmartShaderFactory(normalLength, forceGl), requestedTypes, null);
            }
        }

        private void UpdateBlockRenderer(IColorGenerator colorGenerator, TypeInfo requestedTypes)
        {
            if (BlockRenderer != null)
            {
                float normalLength;
                bool forceGl;

                lock (_ParamsLock)
                {
                    normalLength = _NormalLength;
                    forceGl = _ForceGl11;
                }

                // The renderer gets its own clone of the types, so it never shares the instance
                // kept in _TypesForColorer.
                BlockRenderer.SetColorer(colorGenerator, new CycloneSmartShaderFactory(normalLength, forceGl), (TypeInfo)requestedTypes.Clone(), null);
            }
        }

        /// <summary>
        /// sets NormalLength and Colorer simultaneously, for only a single update of the renderers's shader
        /// </summary>
        /// <param name="normalLength"></param>
        /// <param name="colorer"></param>
        public void SetNormalLengthAndColorer(float normalLength, IColorGenerator colorer, TypeInfo requestedTypes)
        {
            lock (_ParamsLock)
            {
                CheckDisposed();
                // Sets the field directly rather than through NormalLength, so the renderer is
                // updated once below instead of twice.
                _NormalLength = normalLength;
                _BlockRendererColorer = colorer;
                // A clone is kept so that later changes to the caller's TypeInfo do not affect
                // stored state.
                _TypesForColorer = (TypeInfo)requestedTypes.Clone();
                UpdateBlockRenderer(colorer, _TypesForColorer);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method sets up the block renderer. It can only be called once. It chooses the best renderer to use
        /// for a set of property containers.
        /// </summary>
        /// <param name="visualizationManager">The visualization manager to use for the block renderer.</param>
        /// <param name="pointCloud">The point container to render</param>
        /// <param name="constraints">Rednering constraints on view, such as maximum resulting point size</param>
        /// <param name="colorGenerator">The color generator to set</param>
        /// <param name="requestedTypes">The types requested for the renderer's colorer to use</param>
        /// <param name="redrawCallback">The redraw callback to set</param>
        /// <param name="options">The options for this block renderer</param>
        public void SetupBlockRenderer(
            IVisualizationManager visualizationManager,
            IRProperties3D pointCloud,
            IVisualizationConstraints constraints,
            IColorGenerator colorGenerator,
            TypeInfo requestedTypes,
            EventHandler redrawCallback,
            NVElementaryNamedValuesEx options)
        {
            lock (_ParamsLock)
            {
                CheckDisposed();
                // Later calls do nothing once a block renderer exists; the new arguments are
                // ignored.
                if (_BlockRenderer == null)
                {
                    // The stored clone is passed to the renderer and kept for later updates, so
                    // both use the same requested types.
                    _TypesForColorer = (TypeInfo)requestedTypes.Clone();
                    PointCloudRendererFactory prender = new PointCloudRendererFactory();
                    IShaderFactory sfactory = new CycloneSmartShaderFactory(_NormalLength, _ForceGl11);
                    _BlockRenderer = prender.CreateOptimalRenderer(visualizationManager, pointCloud, constraints, colorGenerator, _TypesForColorer, sfactory, redrawCallback, options);
                    _BlockRendererColorer = colorGenerator;
                }
            }
        }

        /// <summary>
        /// This method sets up the stream renderer. It can only be called once. It chooses the best renderer to use
        /// for a set of property containers.
        /// </summary>
        /// <param name="visualizationManager">The visualization manager to use for the block renderer.</param>
        /// <param name="pointCloud">The point container to render</param>
        /// <param name="constraints">Rednering constraints on view, such as maximum resulting point size</param>
        /// <param name="colorGenerator">The color generator to use</param>
        /// <param name="requestedTypes">The types requested for the renderer's colorer to use</param>
        /// <param name="redrawCallback">The redraw callback to use, causing the displayed surface to update
        /// when block rendering is done</param>
        /// <param name="options">The options for this block renderer</param>
        /// <param name="camera">The inital camera view for the visualization manager</param>
        public void SetupStreamRenderer(
            IVisualizationManager visualizationManager,
            IRProperties3D pointCloud,
            IVisualizationConstraints constraints,
            IColorGenerator colorGenerator,
            TypeInfo requestedTypes,
            EventHandler redrawCallback,
            NVElementaryNamedValuesEx options,
            ICamera camera)
        {
            // This method runs without taking _ParamsLock.
            CheckDisposed();

            if (_StreamRenderer == null)
            {
                NVElementaryNamedValuesEx dialistOptions = new NVElementaryNamedValuesEx();
                // Forces the factory to produce a streaming renderer instead of choosing one.
                dialistOptions.AddField(PointCloudRendererOptions.ForceStreamRendererOption, true);
                PointCloudRendererFactory prender = new PointCloudRendererFactory(dialistOptions);
                // The stream renderer always uses the GL 1.1 shader path, whatever ForceGl11 is
                // set to.
                IShaderFactory sfactory = new CycloneSmartShaderFactory(_NormalLength, true);
                _StreamRenderer = prender.CreateOptimalRenderer(visualizationManager, pointCloud, constraints, colorGenerator, requestedTypes, sfactory, redrawCallback, options);

                // cause the stream renderer to be set up before returning, no frame rate impact is noted.
                IVProgressMonitor old = visualizationManager.PinningProgressMonitor;
                // The camera change makes the manager publish a new pinning monitor. The old one
                // was captured first, so the loop below can tell when the new one appears.
                visualizationManager.OnChangeCamera(camera, constraints);
                IVProgressMonitor current = visualizationManager.PinningProgressMonitor;
                // Polls every millisecond until the monitor reference changes. If the manager
                // never replaces it, this loop does not end.
                while (old == current)
                {
                    System.Threading.Thread.Sleep(1);
                    current = visualizationManager.PinningProgressMonitor;
                }
                // Blocks until the first streaming pass finishes. Any state other than Success
                // throws, but _StreamRenderer stays assigned.
                current.AsyncWaitHandle.WaitOne();
                if (current.GetState() != ProgressState.Success)
                {
                    throw new IllegalStateException("progess monitor in bad state");
                }

            }
        }

        /// <summary>This method passes the changed camera view to the block renderer.</summary>
        /// <param name="camera">The ICamera with the new view</param>
        /// <param name="constraints">Rendering constraints</param>
        public void OnChangeCamera(ICamera camera, IVisualizationConstraints constraints)
        {
            CheckDisposed();
            // Only the block renderer is told about the camera change; the stream renderer is not.
            BlockRenderer.OnChangeCamera(camera, constraints);
        }

        /// <summary>
        /// This method sets the filter for the block renderer.
        /// </summary>
        public void SetFilter(IFilterBuilder filter)
        {
            lock (_ParamsLock)
            {
                CheckDisposed();
                BlockRenderer.SetFilter(filter);
            }
        }

        /// <summary>
        /// This method disposes the current stream renderer and clears the location in the
        /// manager. It will be recreated when it is time to draw again.
        /// </summary>
        public void DisposeStreamRenderer()
        {
            CheckDisposed();
            if (StreamRenderer != null)
            {
                StreamRenderer.Dispose();
                // Clearing the field lets a later SetupStreamRenderer call create a new stream
                // renderer.
                _StreamRenderer = null;
            }
        }
        #endregion

        // mechanics of implementing IDisposable
        #region IDisposable Members

        /// <summary>
        /// Public dispose -- always returns.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The protected class implementing the IDisposable contract.
        /// </summary>
        /// <param name="disposing"> whether or not to dispose other objects.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_IsDisposed)
            {
                // The flag is set before the renderers are disposed, so repeated calls, or the
                // finalizer after an explicit Dispose, do nothing.
                _IsDisposed = true;
                if (disposing && BlockRenderer != null)
                {
                    BlockRenderer.Dispose();
                }
                if (disposing && StreamRenderer != null)
                {
                    StreamRenderer.Dispose();
                }
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CycloneAdvancedRenderingCoordinator()
        {
            // The finalizer passes false, so this path does not dispose the managed renderers.
            Dispose(false);
        }
        #endregion
        #region Private Helpers

        /// <summary>
        /// check to ensure instance state valid for non-const methods
        /// </summary>
        private void CheckDisposed()
        {
            // Once disposed, every mutating member throws; the getters still return the last
            // references.
            if (_IsDisposed)
            {
                throw SelviZa.Exceptions.ObjectClosedExceptionFactory.ConstructFromClassName("CycloneAdvancedRenderingCoordinator");
            }
        }
        #endregion
    }
    #endregion

    #region PhasedCache

    /// <summary>
    /// This class helps C# facilities pull on References to cloud properties that, once
    /// exhausted from the perspective of a query, are not to be reused. One must call
    /// BeginQueryPass before calling GetOrMakeElement, and after each query pass call
    /// the EndQueryPass to have the cache remove unused elements.
    /// </summary>
    public class QueryPhasedCache<CachedType> : IDisposable
        where CachedType : class, IDisposable, ICloneable
    {
        private PropertyContainerCache<CachedType> _Cache;
        /// <summary>
        /// Non-null only between BeginQueryPass and EndQueryPass. It holds the keys not yet
        /// requested in the current pass, which are the ones to evict.
        /// </summary>
        private Dictionary<Identifier, Identifier> _QueryRemoveKeys;

        /// <summary>
        /// Constructs a QueryPhasedCache object. This object should be in scope as long
        /// as a streaming rendering surface is available.
        /// </summary>
        /// <param name="loader">The file loader delegate to use with the PropertyContainerCache.</param>
        public QueryPhasedCache(PropertyContainerCache<CachedType>.LoaderDelegate loader)
        {
            _Cache = new PropertyContainerCache<CachedType>(loader);
        }

        /// <summary>
        /// This function calls the cache method, but detects previously visited points for the sake
        /// of the current query pass and avoids resetting the paging count to zero.
        /// </summary>
        /// <param name="key">The block file URL to load.</param>
        /// <returns>A loaded PointCloudProperties3D.</returns>
        public CachedType GetOrMakeElement(Identifier key)
        {
            // The element is always fetched from the cache; a key that was requested is dropped
            // from the pending set, so it survives EndQueryPass.
            CachedType value = _Cache.GetOrMakeElement(key);
            if (_QueryRemoveKeys != null && _QueryRemoveKeys.ContainsKey(key))
            {
                // Keys loaded for the first time during the pass were never in the set, so they
                // are kept as well.
                _QueryRemoveKeys.Remove(key);
            }
            return value;
        }

        /// <summary>
        /// Clears the object for a new streaming query pass to take place.
        /// </summary>
        public void BeginQueryPass()
        {
            if (_QueryRemoveKeys != null)
            {
                // Calling BeginQueryPass twice without EndQueryPass throws instead of discarding
                // the pending set.
                throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.QueryPassBegun, new object[0]);
            }
            // Takes a snapshot of the keys active at the start of the pass; each one is a
            // candidate for removal.
            _QueryRemoveKeys = new Dictionary<Identifier, Identifier>();
            foreach (Identifier key in _Cache.ActiveKeys)
            {
                _QueryRemoveKeys.Add(key, key);
            }
        }

        /// <summary>
        /// Iterates all remaining keys that haven't been found by block file loaders during a query pass and calls the remove
        /// operation on these keys in the cache. Must be called after GetOrMakeElement is called.
        /// </summary>
        public void EndQueryPass()
        {
            // Without an open pass this does nothing, so an extra EndQueryPass is harmless.
            if (_QueryRemoveKeys != null)
            {
                foreach (Identifier key in _QueryRemoveKeys.Keys)
                {
                    _Cache.Remove(key);
                }
                // Resetting to null closes the pass, so the next BeginQueryPass is allowed.
                _QueryRemoveKeys = null;
            }
        }

        /// <summary>
        /// This method disposes the member _Cache.
        /// </summary>
        public void Dispose()
        {
            // Setting the cache to null makes a second Dispose do nothing. Any other use after
            // disposal fails, because _Cache is gone.
            if (_Cache != null)
            {
                _Cache.Dispose();
                _Cache = null;
            }
        }
    }
    #endregion

    #region Grid Angle Helpers

    /// <summary>
    /// This class joins two natural concepts. It is associated with an azimuthal angle and a
    /// position greater than or equal to zero, but only nominally in the range [0, \pi]. Angles
    /// are assumed to be in radians.
    /// </summary>
    public class IndexAngle
    {
        /// <summary>
        /// Neither value is checked; the index and angle are stored as given.
        /// </summary>
        public IndexAngle(int index, double angle)
        {
            Index = index;
            Angle = angle;
        }

        public int Index { get; private set; }

        public double Angle { get; private set; }
    }

    /// <summary>
    /// This class is useful to standardize the relationship of what azimuthal angle is contributed
    /// by each view axis, X and Y, and what level of the (potentially recursive) file hierarchy
    /// each end of the axis is located at. Angles are always considered in the range [0, \pi] and
    /// only nominal correspondence between the ends of a view axis might be a certain required relation.
    /// </summary>
    public class GridAngle
    {
        public GridAngle(IndexAngle rowMin, IndexAngle columnMin, IndexAngle rowMax, IndexAngle columnMax)
        {
            RowMin = rowMin;
            ColumnMin = columnMin;
            RowMax = rowMax;
            ColumnMax = columnMax;
        }

        /// <summary>
        /// the nominally min row angle
        /// </summary>
        public IndexAngle RowMin { get; private set; }

        /// <summary>
        /// the nominally min column angle
        /// </summary>
        public IndexAngle ColumnMin { get; private set; }

        /// <summary>
        /// the nominally max row angle
        /// </summary>
        public IndexAngle RowMax { get; private set; }

        /// <summary>
        /// the nominally max column angle
        /// </summary>
        public IndexAngle ColumnMax { get; private set; }


        /// <summary>
        /// the definitely least-valued row angle
        /// </summary>
        public IndexAngle PhiMin
        {
            get
            {
                // On equal angles RowMax is returned here and by PhiMax too. For example, rows at
                // 0.5 and 0.2 give PhiMin 0.2 (RowMax) and PhiMax 0.5 (RowMin).
                return RowMin.Angle < RowMax.Angle ? RowMin : RowMax;
            }
        }

        /// <summary>
        /// the definitely least-valued column angle
        /// </summary>
        public IndexAngle ThetaMin
        {
            get
            {
                // Same rule for columns: the smaller angle wins, and a tie returns ColumnMax.
                return ColumnMin.Angle < ColumnMax.Angle ? ColumnMin : ColumnMax;
            }
        }

        /// <summary>
        /// the definitely greatest-valued row angle
        /// </summary>
        public IndexAngle PhiMax
        {
            get
            {
                return RowMin.Angle > RowMax.Angle ? RowMin : RowMax;
            }
        }

        /// <summary>
        /// the definitely greatest-valued column angle
        /// </summary>
        public IndexAngle ThetaMax
        {
            get
            {
                return ColumnMin.Angle > ColumnMax.Angle ? ColumnMin : ColumnMax;
            }
        }
    }
    #endregion


}
