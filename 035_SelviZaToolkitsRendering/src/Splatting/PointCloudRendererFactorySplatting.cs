/*
 * Makes the splatting renderer for cacheable visualization managers; the constructors only forward
 * to the base factory.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.Toolkits.Rendering.Splatting
{
    public class PointCloudRendererFactorySplatting : PointCloudRendererFactory
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PointCloudRendererFactorySplatting()
        { }

        /// <summary>
        /// Constructs a preconfigured factory
        /// </summary>
        public PointCloudRendererFactorySplatting(NVElementaryNamedValuesEx options)
            : base(options)
        { }

        protected override IPointCloudRenderer CreateCacheableRenderer(IVisualizationManagerCacheable vmc, IVisualizationConstraints constraints, System.EventHandler redrawCallback)
        {
            // Hands the factory's buffer coloring helper factory to each renderer it makes.
            return new PointCloudRendererSplatting(constraints, vmc, redrawCallback, _BufferColoringHelperFactory);
        }
    }
}
