/*
 * Adds frame rate, dynamic level-of-detail and fast-render settings to the base visualization
 * constraints. The constructors either take all values, copy them from another
 * IRendererConstraints, or leave them at their defaults. RestoreDefaults and Equals cover the base
 * fields and these fields together.
 */
using System;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.Toolkits.Rendering
{
    public class RendererConstraints : VisualizationConstraints, IRendererConstraints
    {
        #region Constants
        /// <summary>
        /// Defaults are 60 frames per second, with dynamic level of detail and fast render both on;
        /// the fields start from these values and RestoreDefaults returns to them.
        /// </summary>
        const double _DefaultDesiredFrameRate = 60.0;
        const bool _DefaultLevelOfDetailRenderingSetting = true;
        const bool _DefaultFastRender = true;
        #endregion

        #region Attributes
        double _DesiredFrameRate = _DefaultDesiredFrameRate;
        bool _UseDynamicLevelOfDetailRendering = _DefaultLevelOfDetailRenderingSetting;
        bool _FastRender = _DefaultFastRender;
        #endregion

        public RendererConstraints()
        {}

        // copy-ctor
        public RendererConstraints(IRendererConstraints rendererConstraints)
            : base((IVisualizationConstraints)rendererConstraints)
        {
            // The base constructor has already run with the argument by the time this check
            // executes, because a constructor initializer runs before the body.
            if (null == rendererConstraints)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.RendererConstraints);
            }

            SetRendererConstraints ( rendererConstraints ) ;
        }

        public RendererConstraints(double maxRenderError, int maxDisplayPointCount, int maxLoadPointCount,
            bool useDynamicLevelOfDetailRendering, double desiredFrameRate, bool fastRender)
            : base(maxDisplayPointCount, maxLoadPointCount, maxRenderError)
        {
            _UseDynamicLevelOfDetailRendering = useDynamicLevelOfDetailRendering;
            _DesiredFrameRate = desiredFrameRate;
            _FastRender = fastRender;
        }

        /// <summary>
        /// Copies only the base constraints; the three renderer fields keep their defaults.
        /// </summary>
        public RendererConstraints(IVisualizationConstraints visualizationConstraints)
            :base(visualizationConstraints)
        {
        }

        #region Public Properties

        public double DesiredFrameRate
        {
            get { return _DesiredFrameRate; }
            set { _DesiredFrameRate = value; }
        }

        public bool UseDynamicLevelOfDetailRendering
        {
            get { return _UseDynamicLevelOfDetailRendering; }
            set { _UseDynamicLevelOfDetailRendering = value; }
        }

        public bool FastRender
        {
            get { return _FastRender; }
            set { _FastRender = value; }
        }
        #endregion

        /// <summary>
        /// Protected so that derived constructors can copy the renderer fields without going
        /// through a constructor; the argument must not be null.
        /// </summary>
        protected void SetRendererConstraints(IRendererConstraints rendererConstraints)
        {
            _DesiredFrameRate = rendererConstraints.DesiredFrameRate;
            _UseDynamicLevelOfDetailRendering = rendererConstraints.UseDynamicLevelOfDetailRendering;
            _FastRender = rendererConstraints.FastRender;
        }

        public override void RestoreDefaults()
        {
            base.RestoreDefaults();

            _DesiredFrameRate = _DefaultDesiredFrameRate;
            _UseDynamicLevelOfDetailRendering = _DefaultLevelOfDetailRenderingSetting;
            _FastRender = _DefaultFastRender;
        }

        /// <summary>
        /// Reference equality returns early. Otherwise base.Equals must succeed before the cast, so
        /// the cast relies on the base rejecting other types. Frame rates compare with ==, so two
        /// NaN rates are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            // base cares about our type
            if (!base.Equals(obj))
            {
                return false;
            }

            RendererConstraints other = (RendererConstraints) obj;

            return other._DesiredFrameRate == _DesiredFrameRate 
                && other._FastRender == _FastRender
                && other._UseDynamicLevelOfDetailRendering == _UseDynamicLevelOfDetailRendering;
        }
    }
}
