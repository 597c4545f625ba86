/*
 * Declares a disposable manager that supplies point-cloud property data to a renderer for a given
 * camera and visualization constraints. It reports redraws through a callback, can be cancelled,
 * exposes pinning progress and lets callers choose the requested property types. An optional
 * filter can be added, cleared and used to hide points outside it. IVisualizationManager2 adds a
 * filter setter, a redraw event and a render query run for a camera.
 */
using System;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
    public interface IVisualizationManager : IDisposable
    {
        #region Properties

        EventHandler RedrawCallback { get; set; }

        #endregion

        #region Methods

        void Cancel();

        IVProgressMonitor PinningProgressMonitor { get; }

        TypeInfo RequestedPropertyTypes { get; set; }

        /// <summary>
        /// Typed counterpart of GetPropertyDataSource; the struct constraint limits T to value
        /// types.
        /// </summary>
        ValueTypePropertyDataSource<T> GetTypedPropertyDataSource<T>(ICamera camera, IVisualizationConstraints visualizationConstraints, int bufferSize) where T: struct;

        PropertyDataSource GetPropertyDataSource(ICamera camera, IVisualizationConstraints visualizationConstraints, int bufferSize);

        void OnChangeCamera(ICamera camera, IVisualizationConstraints visualizationConstraints);

        #endregion

        #region Filter

        IFilterBuilder Filter { get; }

        void AddFilter(IFilterBuilder filter);

        void ClearFilter();

        bool HasFilter { get; }

        #endregion

        #region HidePointsOutsideFilter

        bool HidePointsOutsideFilter { get; set; }

        #endregion
    }

    public interface IVisualizationManager2 : IVisualizationManager
    {
        new void SetFilter ( IFilterBuilder filter );
        new event EventHandler RedrawEvent;
        NVRunningQuery ExecuteRenderQuery ( ICamera camera, IVisualizationConstraints visualizationConstraints );
    }
}
