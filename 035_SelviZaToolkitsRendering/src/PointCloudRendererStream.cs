/*
 * Streams the visible points of one point cloud through a visualization manager into a single
 * replaceable buffer set and draws them, returning how many points were drawn. Render clones the
 * caller's constraints, optionally narrows the point limit to a learned budget, loads and draws
 * under _BufferLock, then updates that budget from the elapsed time. ReloadGraphics and SetColorer
 * swap the buffer set under the same lock, so loading and drawing never see a half-replaced
 * buffer. The constructor must create the buffers before any Render call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.PrivateUtilities;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.Buffers;

namespace SelviZa.Toolkits.Rendering
{
    internal class PointCloudRendererStream : PointCloudRendererCommon, IPointCloudRenderer
    {
        #region Fields

        /// <summary>
        /// Damping factor for dynamic rendering ([0, 1])
        /// </summary>
        const double _DampingFactor = 0.9;

        /// <summary>
        /// Guards every replacement of _PointBuffers and every load or draw through it.
        /// </summary>
        readonly object _BufferLock = new object();

        /// <summary>
        /// Clone of the camera from the last reload; compared against the incoming camera in
        /// Render.
        /// </summary>
        ICamera _LastCamera;
        /// <summary>
        /// Learned per-frame point budget; 0 means no budget has been computed yet.
        /// </summary>
        int _TargetedPointCount;

        PointRenderableBuffersStream _PointBuffers;

        private readonly BufferColoringHelperFactory _BufferColoringHelperFactory;

        IColorGenerator _Colorer;
        IShaderFactory _ShaderFactory;

        readonly IRProperties3D _PointCloud;
        bool _IsDisposed;

        #endregion

        #region Construction

        public PointCloudRendererStream(IRProperties3D pointCloud, EventHandler redrawCallback, IColorGenerator colorGenerator, IShaderFactory shaderFactory,
                                        IVisualizationManager visualizationManager, NVElementaryNamedValuesEx options,
                                        BufferColoringHelperFactory bufferColoringHelperFactory)
            : base(visualizationManager)
        {
            #region check for valid arguments

            // Only pointCloud is checked; the other arguments are stored as given.
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("pointCloud");
            }

            #endregion

            _PointCloud = pointCloud;
            _Colorer = colorGenerator;
            _ShaderFactory = shaderFactory;

            // Must be assigned before ReloadGraphics below, because InnerReloadGraphics builds the
            // buffer set from this factory.
            _BufferColoringHelperFactory = bufferColoringHelperFactory;

            // This must run before any Render call, because Render dereferences
            // _PointBuffers without a null check.
            ReloadGraphics();

            // Set redraw callback:
            var visualizationManager2 = visualizationManager as IVisualizationManager2;
            // Managers that support the RedrawEvent get the callback as an event subscriber;
            // others take it through their single RedrawCallback property.
            if (visualizationManager2 != null)
            {
                visualizationManager2.RedrawEvent += redrawCallback;
            }
            else
            {
                _VisualizationManager.RedrawCallback = redrawCallback;
            }

            SetOptions(options);
        }

        #endregion

        #region Data Accessors

        /// <summary>
        /// This PointCloud is currently selected for rendering.
        /// </summary>
        public IRProperties3D PointCloud
        {
            get { return _PointCloud; }
        }

        /// <summary>
        /// The IColorGenerator currently chosen.
        /// </summary>
        public IColorGenerator Colorer
        {
            get
            {
                return _Colorer;
            }
        }

        public IShaderFactory ShaderFactory
        {
            get
            {
                return _ShaderFactory;
            }
        }

        #endregion

        #region implementing IPointCloudRenderer

        public void OnChangeCamera(ICamera camera, IVisualizationConstraints constraints)
        {
            // Camera changes are passed straight to the visualization manager; no local state
            // changes here.
            _VisualizationManager.OnChangeCamera(camera, constraints);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated against throw new SelviZa.Exceptions.IllegalParameterException")]
        public int Render(PointCloudRendererFrameType frameType, Point3D eyePoint, ICamera clippedCamera, IRendererConstraints constraints)
        {
            // Same as the full overload with a null shader argument.
            return Render(frameType, eyePoint, clippedCamera, constraints, null);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated against throw new SelviZa.Exceptions.IllegalParameterException")]
        public int Render(PointCloudRendererFrameType frameType, Point3D eyePoint, ICamera clippedCamera, IRendererConstraints constraints, object shaderArg)
        {
            // The viewport is derived once and used for both the reload draw and the plain redraw.
            var tempViewport = ConversionUtilities.ViewportFromICamera(clippedCamera);

            // Keep a local version of the rendererConstraints (used internally to account for dynamic constraints):
            IRendererConstraints rendererConstraints;
            if (constraints != null)
            {
                // Working on a clone lets MaxDisplayPointCount be overridden below without
                // changing the caller's constraints object.
                rendererConstraints = (IRendererConstraints)constraints.Clone();
            }
            else
            {
                rendererConstraints = new RendererConstraints();
            }

            var cameraHasntMoved = clippedCamera.Equals(_LastCamera);
            const bool isFirstFrame = true;
            var reloadDynamic = isFirstFrame || !cameraHasntMoved;
            var isStaticFrame = frameType == PointCloudRendererFrameType.Static;

            // Static frames and frames with dynamic level of detail take this path, which streams
            // fresh points, redraws and updates the budget; other frames fall through to redrawing
            // the buffers as they were last loaded.
            if (reloadDynamic && (rendererConstraints.UseDynamicLevelOfDetailRendering || isStaticFrame))
            {
                var timeStart = Timer.SystemTimeSeconds;
                // Captured before the override below so the budget is still capped by the caller's
                // own limit.
                var callerMaxPointCount = rendererConstraints.MaxDisplayPointCount;

                // Account for the first frame:
                if (!isStaticFrame && _TargetedPointCount > 0)
                {
                    // For interactive frames, the learned budget replaces the caller's limit once
                    // one exists; static frames always use the caller's limit so every point is
                    // requested.
                    rendererConstraints.MaxDisplayPointCount = _TargetedPointCount;
                }

                int pointsDrawnCount;
                // The data source is disposed as soon as loading and drawing finish; its buffer
                // capacity comes from the same factory that built _PointBuffers.
                using (var propertyDataSource = _VisualizationManager.GetPropertyDataSource(clippedCamera, rendererConstraints, _BufferColoringHelperFactory.BufferCapacity))
                {
                    lock (_BufferLock)
                    {
                        // Colorer and ShaderFactory are read inside the lock, so a concurrent
                        // SetColorer takes effect either fully before or fully after this load.
                        _PointBuffers.Load(Colorer, ShaderFactory, propertyDataSource, new ProcessedBlockHeaderInfo(propertyDataSource.StreamedType));
                        
                        pointsDrawnCount = _PointBuffers.Draw(tempViewport, eyePoint, shaderArg);
                    }
                }

                // Update sampling budget used by dynamic rendering:
                var timeDelta = Timer.SystemTimeSeconds - timeStart;
                // The elapsed time covers fetching, loading and drawing, so the budget reflects
                // the whole reload cost and not only the draw.
                ComputeTargetBudget(timeDelta, pointsDrawnCount, rendererConstraints.DesiredFrameRate, callerMaxPointCount);

                // Update current stuff:
                _LastCamera = (ICamera)clippedCamera.Clone();
                return pointsDrawnCount;
            }

            int result;
            lock (_BufferLock)
            {
                // Draws whatever the current buffer set holds; after a reload or SetColorer this
                // may be an empty, freshly created set.
                result = _PointBuffers.Draw(tempViewport, eyePoint, shaderArg);
            }

            return result;
        }

        /// <summary>
        /// Estimates how many points fit in one frame: points per second divided by the frame rate,
        /// smoothed with the previous budget and capped by defaultMaxPointCount. Example: 100000
        /// points in 0.05 s at 10 fps gives 200000; on the first frame the budget becomes 200000. A
        /// later estimate of 300000 gives roughly 0.9*200000 + 0.1*300000 = 210000, then a cap of
        /// 150000 leaves 150000. When nothing was drawn only the cap is applied.
        /// </summary>
        protected void ComputeTargetBudget(double renderTime, int pointsDrawnCount, double desiredFrameRate, int defaultMaxPointCount)
        {
            const double dampingFactorSubtracted = 1.0 - _DampingFactor;

            // Assume that current point budget can render all points:
            if (pointsDrawnCount > 0)
            {
                // adapt number of target points:
                var targetCount = (int)(pointsDrawnCount / renderTime / desiredFrameRate);

                // apply damping if not the first frame:
                if (_TargetedPointCount == 0)
                {
                    _TargetedPointCount = targetCount;
                }
                else
                {
                    _TargetedPointCount = (int)(_DampingFactor*_TargetedPointCount + dampingFactorSubtracted*targetCount);
                }
            }
            _TargetedPointCount = Math.Min(_TargetedPointCount, defaultMaxPointCount);
        }

        #endregion

        #region implementing IDisposable

        protected override void Dispose(bool isDisposing)
        {
            // The flag makes a second Dispose call do nothing, including one from the finalizer
            // after an explicit Dispose.
            if (!_IsDisposed)
            {
                if (_PointBuffers != null)
                {
                    _PointBuffers.Dispose();
                }
                _PointBuffers = null;
                base.Dispose(isDisposing);
                _IsDisposed = true;
            }
        }

        ~PointCloudRendererStream()
        {
            // The finalizer path still disposes _PointBuffers, because Dispose(bool) does not
            // distinguish the two cases for the buffer set.
            Dispose(false);
        }

        #endregion

        #region Graphics context switchover

        public override void ReloadGraphics()
        {
            // Taking _BufferLock here keeps the swap from overlapping a load or draw in Render.
            lock (_BufferLock)
            {
                InnerReloadGraphics();
            }
        }

        /// <summary>
        /// Callers must already hold _BufferLock. The old buffer set is disposed before its
        /// replacement is created, so all loaded points are discarded and the next reload must
        /// stream them again.
        /// </summary>
        private void InnerReloadGraphics()
        {
            if (_PointBuffers != null)
            {
                _PointBuffers.Dispose();
                _PointBuffers = null;
            }

            _PointBuffers = new PointRenderableBuffersStream(_BufferColoringHelperFactory);
        }

        #endregion

        #region transactions

        public void SetRenderingMode(IShaderFactory shaderFactory, NVElementaryNamedValuesEx options)
        {
            // Unlike SetColorer, this locks the base class's Lock, not _BufferLock, and does not
            // rebuild buffers.
            lock (Lock)
            {
                _ShaderFactory = shaderFactory;
                SetOptions(options);
            }
        }

        public void SetColorer(IColorGenerator colorer, IShaderFactory shaderFactory, TypeInfo requestedPropertyTypes, NVElementaryNamedValuesEx options)
        {
            lock (_BufferLock)
            {
                // Buffers are rebuilt because their colours were computed with the previous
                // colorer; the next reload recolours every point.
                InnerReloadGraphics();

                // customize Renderer
                _Colorer = colorer;
                // A clone is stored so later changes to the caller's TypeInfo do not reach the
                // manager.
                _VisualizationManager.RequestedPropertyTypes = (TypeInfo)requestedPropertyTypes.Clone();
                _ShaderFactory = shaderFactory;
            }
        }

        public void SetOptions(NVElementaryNamedValuesEx options)
        {
            // do nothing as stream renderer is not setup yet
        }

        public NVElementaryNamedValuesEx GetOptions()
        {
            // Returns a new, empty option set on every call.
            return new NVElementaryNamedValuesEx();
        }

        #endregion
    }
}
