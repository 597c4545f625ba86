using SelviZa.Geometry;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.UISample.Framework;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The view model of a 3D scene view: the camera, the point cloud shown and its visualization.
  /// </summary>
  public interface IScene3DViewModel : IViewModel
  {
    /// <summary>
    /// Renders the scene.
    /// </summary>
    /// <param name="isCameraChanged">Set true if the camera is changed.</param>
    void Render(bool isCameraChanged);

    /// <summary>
    /// Gets or sets whether rendering uses the dynamic (interactive) quality settings.
    /// </summary>
    bool UseDynamicRendering { get; set; }

    /// <summary>
    /// Gets or sets the camera that watches the scene.
    /// </summary>
    Camera Camera { get; set; }

    /// <summary>
    /// Gets or sets the point cloud shown; null means the data model's point cloud store.
    /// </summary>
    IRProperties3D PointCloud { get; set; }

    /// <summary>
    /// Gets the visualization manager of the point cloud shown.
    /// </summary>
    IVisualizationManager VisualizationManager { get; }

    /// <summary>
    /// Gets or sets the bounding box of the scene.
    /// </summary>
    Box3D BoundingBox { get; set; }

    /// <summary>
    /// Moves and scales the camera so that it covers the scene.
    /// </summary>
    /// <param name="paddingFraction">The fraction of padding to apply to the view box.</param>
    void FitSceneIntoCamera(double paddingFraction = 0);

    /// <summary>
    /// Sets the data model of the scene and creates its renderables.
    /// </summary>
    void InitDataSource(IScene3DDataModel dataModel);

    /// <summary>
    /// Adds the point cloud of a data model to the scene.
    /// </summary>
    void AddDataSource(IScene3DDataModel dataModel);

    /// <summary>
    /// Removes the point cloud data from the scene.
    /// </summary>
    void CloseDataSource();

    /// <summary>
    /// Replaces the renderables of the scene with a new renderable for the current point cloud.
    /// </summary>
    void InitializeCache();
  }
}
