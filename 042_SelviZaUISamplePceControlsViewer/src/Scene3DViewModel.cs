using System;
using System.Windows.Forms;
using System.Xml;

using SelviZa.Geometry;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PrivateUtilities;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.Splatting;
using SelviZa.ApiFramework.Core;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace SelviZa.UISample.PceControls.Viewer
{
    /// <summary>
    /// This class realizes an interactive scene control for displaying ASCII, PTX and UVX point cloud files.
    /// </summary>
    public class Scene3DViewModel : MvcViewModel, IScene3DViewModel
    {
        #region " Types "
        /// <summary>
        /// This enumeration is used for defining different rendering modes for visualization of ASCII, PTX and UVX point cloud files.
        /// SingleColor: In this mode a constant color is used for rendering all points.
        /// RgbChannel: In this mode the rgb values of the input points are used for rendering.
        /// IntensityMap: In this mode the intensity is mapped to a gray scale color.
        /// ElevationMap: In this mode the elevation is mapped to a color.
        /// TextureMap: In this mode map an image texture is mapped to the points.
        /// </summary>
        public enum RenderingModes { SingleColor, RgbChannel, IntensityMap, ElevationMap, TextureMap, CategoryMap };
        #endregion " Types "

        #region " Protected members "
        private bool _UseDynamicRendering;
        private IRProperties3D _PointCloud;
        private Box3D _BoundingBox;
        private IVisualizationManager _VisualizationManager;
        #endregion " Protected members "

        #region " Constructor(s) "
        /// <summary>
        /// Initializes a new instance of the <see cref="Scene3DViewModel"/> class.
        /// </summary>
        public Scene3DViewModel()
        {
            this.Clear();
            // The box starts empty and is only filled as renderables are added.
            this.BoundingBox = new Box3D();
        }
        #endregion " Constructor(s) "

        #region " Private properties and methods "
        /// <summary>
        /// Sets the default values for the view fields.
        /// </summary>
        private void Clear()
        {
            this._UseDynamicRendering = false;

            this._PointCloud = null;
        }

        /// <summary>
        /// Configures the view with several settings.
        /// </summary>
        /// <param name="configDoc"></param>
        private void Configure(XmlDocument configDoc)
        {
            // Not needed.
        }
        #endregion " Private methods and properties "

        #region " IScene3DViewModel members "
        /// <summary>
        /// Render all point clouds.
        /// </summary>
        /// <param name="isCameraChanged">Set true if the camera is changed.</param>
        public void Render(bool isCameraChanged)
        {
            IScene3DView scene3DView = this.Controller.View as IScene3DView;

            // With dynamic level-of-detail rendering, the renderer is only told about the camera
            // when it actually moved, so plain redraws do no extra work.
            if (scene3DView.Renderer.RendererConstraints.UseDynamicLevelOfDetailRendering)
            {
                if (isCameraChanged)
                {
                    scene3DView.Renderer.OnChangeCamera();
                }
            }
            else
            {
                // Without level-of-detail rendering, the camera update runs on every render unless
                // UseDynamicRendering is set, and then it is skipped even if isCameraChanged is
                // true.
                if (!this.UseDynamicRendering)
                {
                    scene3DView.Renderer.OnChangeCamera();
                }

            }
            
            // Drawing happens on every call, whether or not the camera update ran.
            scene3DView.Draw();
        }
        #endregion " ISceneViewModel3 members "

        #region " Public properties "

        /// <summary>
        /// Get or set the usage of dynamic rendering.
        /// </summary>
        public bool UseDynamicRendering
        {
            get
            {
                return this._UseDynamicRendering;
            }
            set
            {
                this._UseDynamicRendering = value;
            }
        }

        /// <summary>
        /// Set or get the actual camera to watch the scene
        /// </summary>
        public Camera Camera
        {
            get
            {
                return this.Renderer.Camera;
            }
            set
            {
                this.Renderer.Camera = value;
            }
        }

        /// <summary>
        /// Set or get the point cloud.
        /// </summary>
        public IRProperties3D PointCloud
        {
            get
            {
                // An explicitly assigned cloud wins; while it is null, as after Clear, the data
                // model's PointCloudStore is used, so the DataModel must be an IScene3DDataModel
                // by then.
                return this._PointCloud != null ? this._PointCloud : (this.DataModel as IScene3DDataModel).PointCloudStore;
            }
            set
            {
                this._PointCloud = value;
            }
        }

        /// <summary>
        /// Gets the visualization manager.
        /// </summary>
        public IVisualizationManager VisualizationManager
        {
            get
            {
                return this._VisualizationManager;
            }
        }

        /// <summary>
        ///  Moves and scales the camera field of view so that it exactly covers the current point cloud data model.
        /// </summary>
        /// <param name="paddingFraction">The fraction of padding to apply to the view box.</param>
        public void FitSceneIntoCamera(double paddingFraction)
        {
            // paddingFraction widens the fitted view relative to the box; 0 fits it tightly.
            this.Renderer.Camera.ViewBox(this.BoundingBox, paddingFraction);
        }

        /// <summary>
        /// Uploads a data model to the 3D scene, inits the data model and creates new renderables.
        /// </summary>
        /// <param name="dataModel">The data model to set.</param>
        public void InitDataSource(IScene3DDataModel dataModel)
        {
            // Statistics from the previous data source are reset before anything new is loaded.
            StatisticsBroker.Clear();

            // This empties the bounding box before the new source is added; otherwise the new box
            // would grow to include the old scene's extent.
            RemoveRenderables();

            // The data model is set before AddDataSource because PointCloud and InitializeCache
            // read it from the base class.
            base.DataModel = (dataModel as IDataModel);

            this.AddDataSource(dataModel);
        }

        /// <summary>
        /// Uploads a data model to the 3D scene, but do not reinit the data model and create new renderables.
        /// </summary>
        /// <param name="dataModel">The data model to set.</param>
        public void AddDataSource(IScene3DDataModel dataModel)
        {
            IRenderer renderer = this.Renderer;
           
            IRProperties3D pointCloud = dataModel.PointCloudStore;
            if (pointCloud != null)
            {
                this.PointCloud = pointCloud;
                this.InitializeCache();
                // The bounding box is filled by OnRenderableAdded while InitializeCache adds the
                // renderable, so fitting must come after it. Zero padding makes the view box match
                // the bounding box exactly.
                this.FitSceneIntoCamera(0);
                // The camera was just moved by the fit, so the renderer is told about it before
                // the next draw.
                renderer.OnChangeCamera(); 
            }
        }

        /// <summary>
        /// Remove point cloud data from scene.
        /// </summary>
        public void CloseDataSource()
        {
            // Renderables are removed before the fields are reset, and the stored cloud falls back
            // to the data model's store afterwards.
            this.Renderer.RemoveRenderables();

            // Clear field values
            Clear();

            StatisticsBroker.Clear();
        }
        #endregion " Public properties and methods "

        #region " Singleton pattern support "
        /// <summary>
        /// Replaces the renderables of the scene with a new renderable for the current point cloud.
        /// </summary>
        public void InitializeCache()
        {
            // Without a data model the existing renderables stay untouched and nothing is created.
            if (this.DataModel != null)
            {
                this.Renderer.RemoveRenderables();

                // to calculate a new bounding box, subscribe IRenderable added event
                this.Renderer.OnRenderableAdded += new EventHandler<RenderableEventArgs>(this.OnRenderableAdded);

                this.CreatePointCloudRenderable(this.PointCloud, this.Renderer);
            }
        }
        #endregion L" Singleton pattern support "

        #region " Private methods"
        private void OnRenderableAdded(object sender, RenderableEventArgs e)
        {
            IRenderable renderable = e.Renderable;

            if (renderable != null)
            {
                // Boxes are combined, so the scene box grows to cover every renderable added since
                // it was last emptied. Null renderables are ignored.
                this.BoundingBox.Add(renderable.BoundingBox);
            }
        }

        /// <summary>
        /// Maps the rendering modes to color generator
        /// </summary>
        /// <param name="renderingMode"></param>
        /// <param name="renderer"></param>
        /// <returns></returns>
        public static IColorGenerator ColorGeneratorFor(RenderingModes renderingMode, IRenderer renderer)
        {
            Rgb[] colorTable = null;
            int intensityIndexOffset = 0;

            // Without a colorer the generators get a null colour table and an offset of 0.
            if (renderer.Colorer != null)
            {
                colorTable = renderer.Colorer.GetColorTable();

                // The intensity offset is only available from lookup-table colorers; other
                // colorers keep 0.
                if (renderer.Colorer is IColorerLookupTable)
                {
                   intensityIndexOffset = (renderer.Colorer as IColorerLookupTable).IntensityIndexOffset;
                }
            }

            switch( renderingMode )
            {
                case RenderingModes.RgbChannel:
                    return new RgbColorGenerator();
                case RenderingModes.IntensityMap:
                    return new IntensityColorGenerator(colorTable, intensityIndexOffset);
                case RenderingModes.CategoryMap:
                    return new IntMapColorGenerator(colorTable, intensityIndexOffset, 1);
                default:
                    return new IntensityColorGenerator(colorTable, intensityIndexOffset);
            }
        }

        protected void CreatePointCloudRenderable(IRProperties3D pointCloud, IRenderer renderer)
        {
            // A null cloud creates no renderable and leaves the visualization manager and colorer
            // as they were.
            if (pointCloud == null)
            {
                return;
            }

            // Determine point attributes and rendering mode
            bool hasColor = pointCloud.PropertyType.Fields.Contains(WellKnownFields.ColorProperty);
            bool hasIntensity = pointCloud.PropertyType.Fields.Contains(WellKnownFields.IntensityProperty);
            // Colour takes priority over intensity. A cloud with neither stays in SingleColor,
            // which ColorGeneratorFor serves through its default intensity generator.
            RenderingModes renderingMode = RenderingModes.SingleColor;
            if (hasColor)
            {
                renderingMode = RenderingModes.RgbChannel;
            }
            else if (hasIntensity)
            {
                renderingMode = RenderingModes.IntensityMap;
            }

            // A new visualization manager is built for each renderable. It requests only the one
            // attribute chosen below, colour or else intensity.
            this._VisualizationManager = PointCloudUtility.CreateVisualizationManager(this.PointCloud);

            if (pointCloud.PropertyType.Fields.Contains(WellKnownFields.ColorProperty))
            {
                this._VisualizationManager.RequestedPropertyTypes.Fields.Add(WellKnownFields.ColorProperty);
            }
            else if (pointCloud.PropertyType.Fields.Contains(WellKnownFields.IntensityProperty))
            {
                this._VisualizationManager.RequestedPropertyTypes.Fields.Add(WellKnownFields.IntensityProperty);

                short minIntensity, maxIntensity;
                NVElementaryNamedValues intrinsicMetadata = pointCloud.IntrinsicMetadata;
                if (intrinsicMetadata != null && intrinsicMetadata.HasNamedField("PointCloudEngine.Metadata.IntensityBounds"))
                {
                    NVBounds bounds = (NVBounds)intrinsicMetadata.GetValueByName(WellKnownFields.IntensityBoundsMetadata.Name);
                    minIntensity = bounds.GetShortByIndex(0);
                    maxIntensity = bounds.GetShortByIndex(1);

                }
                else
                {
                    // With no intensity bounds in the metadata, the full short range of -32768 to
                    // 32767 is used, so values from a narrower scanner range use only part of the
                    // hue scale.
                    minIntensity = short.MinValue;
                    maxIntensity = short.MaxValue;
                }
                // The colorer is replaced before ColorGeneratorFor runs, so the intensity
                // generator reads this colorer's table and offset.
                renderer.Colorer = new ColorerIntensityHue(minIntensity, maxIntensity);
            }

            bool fastRender = renderer.RendererConstraints.FastRender;
            bool drawSplats = false;
            // Splatting is only turned on when the constraints implement the extended interface;
            // otherwise it stays off.
            if (renderer.RendererConstraints is IRendererConstraintsEx)
            {
                drawSplats = (renderer.RendererConstraints as IRendererConstraintsEx).DrawSplats;
            }

            // Configure renderer
            // Set rendering mode
            IColorGenerator colorGenerator = ColorGeneratorFor(renderingMode, renderer);

            // Set rendering options
            NVElementaryNamedValuesEx options = new NVElementaryNamedValuesEx();
            options.AddField(PointCloudRendererOptions.UseHardwareAccelerationOption, fastRender);
            options.AddField(Toolkits.Rendering.Splatting.PointCloudRendererOptionsEx.DrawSplatsOption, drawSplats);

            IPointCloudRenderable pointCloudRenderable = new PointCloudRenderable(pointCloud, renderer, colorGenerator, this.VisualizationManager, options);
            renderer.AddRenderable(pointCloudRenderable);
        }
        #endregion " Private methods"

        #region " Properties "
        /// <summary>
        /// Gets the point cloud renderer.
        /// </summary>
        protected IRenderer Renderer
        {
            get
            {
                IScene3DView scene3DView;
                if (this.Controller.View.Children.Count > 0)
                {
                    scene3DView = this.Controller.View as IScene3DView;
                }
                else
                {
                    scene3DView = this.Controller.View as IScene3DView;
                }
                IRenderer renderer = scene3DView.Renderer;
                return renderer;
            }
        }

        /// <summary>
        /// Gets or sets the bounding box of point cloud.
        /// </summary>
        public Box3D BoundingBox
        {
            get
            {
                return this._BoundingBox;
            }
            set
            {
                this._BoundingBox = value;
            }
        }
        #endregion " Properties "

        #region " Public methods used for testing "
        /// <summary>
        /// Removes the renderables from the 3D scene.
        /// </summary>
        private void RemoveRenderables()
        {
            this.Renderer.RemoveRenderables();

            // Delete old bounding box
            this.BoundingBox.SetEmpty();
        }
        #endregion " Public methods used for testing "
    }
}
