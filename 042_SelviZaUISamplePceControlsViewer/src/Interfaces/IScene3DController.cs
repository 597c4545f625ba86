using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.UISample.Framework;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The controller of a 3D scene view.
  /// </summary>
  public interface IScene3DController : IController
  {
    /// <summary>
    /// Closes the current point cloud store.
    /// </summary>
    void ClosePointCloudSource();

    /// <summary>
    /// Sets the point cloud store to visualize.
    /// </summary>
    /// <param name="pointCloud">The point cloud store to visualize.</param>
    void SetPointCloudSource(IRProperties3D pointCloud);
  }
}
