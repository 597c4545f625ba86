using System.Data;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The data model of a 3D scene: the point cloud store and its metadata.
  /// </summary>
  public interface IScene3DDataModel
  {
    /// <summary>
    /// Gets or sets the point cloud store.
    /// </summary>
    IRProperties3D PointCloudStore { get; set; }

    /// <summary>
    /// Gets or sets the metadata table of the store.
    /// </summary>
    DataTable MetaDataTable { get; set; }

    /// <summary>
    /// Gets the number of points of the store.
    /// </summary>
    long PointCount { get; }

    /// <summary>
    /// Disposes of the store and clears the model.
    /// </summary>
    void CloseDataSource();
  }
}
