using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace PceSampleApp
{
    /// <summary>
    /// Functionality for editing rendering constraints.
    /// </summary>
    public static class EditRenderingConstraints
    {
        /// <summary>
        /// Set rendering constraints.
        /// </summary>
        /// <param name="visualizationConstraints">The constraints</param>
        /// <param name="maxRenderError">The maximum error between the actual points and what the renderer approximates.</param>
        /// <param name="maxDisplayPointCount">The maximum number of points to display.</param>
        /// <param name="maxLoadPointCount">The maximum number of points to load into memory.</param>
        public static void SetVisualizationConstraints(
            IVisualizationConstraints visualizationConstraints, 
            double maxRenderError, 
            int maxDisplayPointCount, 
            int maxLoadPointCount)
        {
            // The values are passed on without checks; Restore brings back the defaults.
            visualizationConstraints.MaxRenderError = maxRenderError;
            visualizationConstraints.MaxDisplayPointCount = maxDisplayPointCount;
            visualizationConstraints.MaxLoadPointCount = maxLoadPointCount;
        }

        /// <summary>
        /// Restores default constraints.
        /// </summary>
        /// <param name="visualizationConstraints">The constraints to be restored.</param>
        public static void Restore(IVisualizationConstraints visualizationConstraints)
        {
            // All three limits go back to the engine defaults, including any set through
            // SetVisualizationConstraints.
            visualizationConstraints.RestoreDefaults();
        }
    }
}
