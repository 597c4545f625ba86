/*
 * Cloneable limits for rendering a point cloud: how many points may be displayed and how many
 * loaded, and the largest accepted render error. RestoreDefaults resets them.
 */
#region Using Directives

using System;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;

#endregion

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
    public interface IVisualizationConstraints : ICloneable
    {
        #region Properties

        int MaxDisplayPointCount { get; set; }
        int MaxLoadPointCount { get; set; }
        double MaxRenderError { get; set; }

        #endregion
        #region Methods

        void RestoreDefaults();

        #endregion
    }
}
