using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.Toolkits.Rendering.Splatting
{
    /// <summary>
    /// Adding use of splat drawing.
    /// </summary>
    public class RendererConstraintsEx : RendererConstraints, IRendererConstraintsEx
    {
        #region Constants

        /// <summary>
        /// RestoreDefaults sets the field to false directly instead of using this constant.
        /// </summary>
        const bool _DefaultDrawSplats = false;
        #endregion

        #region Attributes
        bool _DrawSplats;
        #endregion

        #region Public Functions


        #region Public Properties

        /// <summary>
        /// When set to true, we will use the rendering splats expanded geometry vs point rendering
        /// </summary>
        public bool DrawSplats
        {
            get { return _DrawSplats; }
            set { _DrawSplats = value; }
        }

        public override void RestoreDefaults()
        {
            base.RestoreDefaults();

            _DrawSplats = false;
        }

        #endregion
        #endregion 

        public RendererConstraintsEx() : base()
        {}

        /// <param name="maxRenderError">maximum render error in pixels</param>
        /// <param name="maxDisplayPointCount">max number of points to render</param>
        /// <param name="maxLoadPointCount">max allowed to be resident in memory</param>
        /// <param name="useDynamicLevelOfDetailRendering">whether to use dynamic LOD or not</param>
        /// <param name="desiredFrameRate">desired frame rate in FPS</param>
        /// <param name="fastRender">whether to use dynamic point increases to keep up with desired frame rate</param>
        public RendererConstraintsEx(double maxRenderError, int maxDisplayPointCount, int maxLoadPointCount,
            bool useDynamicLevelOfDetailRendering, double desiredFrameRate, bool fastRender, bool drawSplats)
            : base(maxRenderError, maxDisplayPointCount, maxLoadPointCount, 
            useDynamicLevelOfDetailRendering, desiredFrameRate, fastRender)
        {
            _DrawSplats = drawSplats;
        }

        /// <summary>
        /// Uses the cast so that the renderer fields are also copied, then adds the splat flag.
        /// </summary>
        public RendererConstraintsEx ( IRendererConstraintsEx constraints ) : base ((IRendererConstraints)constraints)
        {
            _DrawSplats = constraints.DrawSplats;
        }

        /// <summary>
        /// Splat drawing stays false when the source has no splat setting.
        /// </summary>
        public RendererConstraintsEx ( IRendererConstraints constraints ) : base (constraints)
        {}

        public RendererConstraintsEx ( IVisualizationConstraints constraints ) : base (constraints)
        {}

    }
}
