namespace PceSampleApp
{
    using System.Collections.Generic;

    using SelviZa.PointCloudEngine.PointClouds.Visualization;
    using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
    using SelviZa.Exceptions;

    using SelviZa.PointCloudEngine;

    public static class HidePointsByIntensity
    {
        public static class StringConstants
        {
            public static string VisualizationManager
            {
                get { return "visualizationManager"; }
            }
        }

        /// <summary>Set the visualization to only show points with intesities less than the value provided</summary>
        /// <param name="visualizationManager">visualization manager</param>
        /// <param name="intensities">intensities; the first one is the upper bound of the shown intensities</param>
        public static void HideByIntensity(IVisualizationManager visualizationManager, IList<short> intensities)
        {
            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.VisualizationManager);
            }

	        // A null or empty list is a no-op and leaves the visualization unchanged.
	        if (intensities == null || intensities.Count <= 0)
	        {
		        return;
	        }

            // Only the first element is used, and the shown range runs from the smallest short
            // value up to that bound.
            var filter = new FilterByRange<short>(WellKnownFields.IntensityProperty, short.MinValue, intensities[0]);

            visualizationManager.AddFilter(filter);
            // Adding the filter alone does not hide anything; hiding has to be switched on as
            // well.
            visualizationManager.HidePointsOutsideFilter = true;
        }
    }
}
