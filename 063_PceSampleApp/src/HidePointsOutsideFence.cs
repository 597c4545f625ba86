namespace PceSampleApp
{
    using SelviZa.Exceptions;
    using SelviZa.Geometry;
    using SelviZa.PointCloudEngine;
    using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
    using SelviZa.PointCloudEngine.PointClouds.Visualization;
    using SelviZa.ApiFramework.Properties.Queries.Utilities;

    public static class HidePointsOutsideFence
    {
        /// <summary>Helper property to get all string constants</summary>
        public static class StringConstants
        {
            public static string VisualizationManager
            {
                get { return "visualizationManager"; }
            }
            public static string PointCloud
            {
                get { return "pointCloud"; }
            }
            public static string FencePlanes
            {
                get { return "fencePlanes"; }
            }
        }

        /// <summary>Set the visualization to only show points inside the array of planes provided</summary>
        /// <param name="visualizationManager">visualization manager</param>
        /// <param name="boundaryPlanes">array of planes defining the fence</param>
        public static void HideOutsideBounds(IVisualizationManager visualizationManager, Plane[] boundaryPlanes)
        {
            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.VisualizationManager);
            }

            // A null array is rejected here, while an empty array produces a filter with no
            // planes.
            if (boundaryPlanes == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.FencePlanes);
            }

            var filter = new FilterHalfspaces();
            // Each plane becomes one halfspace of the fence.
            foreach (var plane in boundaryPlanes)
            {
                filter.Add(NamedValuesConverter.PlaneToNVPlane(plane));
            }

            HideOutsideBounds(visualizationManager, filter);
        }

        /// <summary>Set the visualization to only show points inside the halfspaces built by the filter provided</summary>
        /// <param name="visualizationManager">visualization manager</param>
        /// <param name="filter">filter used by visualization manager</param>
        public static void HideOutsideBounds(IVisualizationManager visualizationManager, IFilterBuilder filter)
        {
            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.VisualizationManager);
            }
            visualizationManager.AddFilter(filter);
            // The filter is added first, and only then is hiding turned on.
            visualizationManager.HidePointsOutsideFilter = true;
        }

        /// <summary>Set the visualization to only hide points that are outside the fence</summary>
        /// <param name="visualizationManager">visualization manager</param>
        /// <param name="hide">true to hide points, false to show points</param>
        public static void HidePointsOutsideBounds(IVisualizationManager visualizationManager, bool hide)
        {
            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.VisualizationManager);
            }
            
            // Only toggles hiding. Filters already added stay in place, so passing false shows the
            // hidden points again without rebuilding the fence.
            visualizationManager.HidePointsOutsideFilter = hide;
        }

        /// <summary> Clear the filter </summary>
        /// <param name="visualizationManager">visualization manager</param>
        public static void ClearFilter(IVisualizationManager visualizationManager)
        {
            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.VisualizationManager);
            }

            // Removes the filters from the visualization manager.
            visualizationManager.ClearFilter();
        }
    }
}
