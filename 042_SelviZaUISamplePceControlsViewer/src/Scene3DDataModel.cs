/*
 * Holds the point cloud being shown and its metadata table, and derives a point count from the
 * cloud's intrinsic metadata. Closing disposes the cloud, clears both fields and then raises the
 * changed event so that listeners see the emptied state.
 */
using System.Data;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;


namespace SelviZa.UISample.PceControls.Viewer
{
  public class Scene3DDataModel : MvcDataModel, IScene3DDataModel
  {
    /// <summary>
    /// see <see cref="IScene3DDataModel.PointCloudStore"/>
    /// </summary>
    public IRProperties3D PointCloudStore
    {
      get { return _PointCloudStore; }
      set { _PointCloudStore = value; }
    }

    /// <summary>
    /// see <see cref="IScene3DDataModel.MetaDataTable"/>
    /// </summary>
    public DataTable MetaDataTable
    {
      get { return _MetaDataTable; }
      set { _MetaDataTable = value; }
    }


    /// <summary>
    /// see <see cref="IScene3DDataModel.PointCount"/>
    /// </summary>
    public long PointCount
    {
      get 
      {
        if (_PointCloudStore == null) return 0L;
        // Returns zero when the metadata has no record-count field; otherwise it returns the
        // stored count.
        return ((NVNamedValues)(_PointCloudStore.IntrinsicMetadata)).HasNamedField((Identifier)"Standard.Metadata.RecordCount")
          ? ((NVNamedValues)(_PointCloudStore.IntrinsicMetadata)).GetLongByName((Identifier)"Standard.Metadata.RecordCount") : 0L;
      }
    }

    /// <summary>
    /// see <see cref="IScene3DDataModel.CloseDataSource"/>
    /// </summary>
    public void CloseDataSource()
    {
      if (_PointCloudStore != null)
        _PointCloudStore.Dispose();

      // The fields are cleared even when there was no cloud, so after closing PointCount is zero
      // and both getters return null.
      _PointCloudStore = null;
      _MetaDataTable = null;

      // Raised after the fields are cleared.
      FireChangedEvent();
    }



    private IRProperties3D _PointCloudStore = null;
    private DataTable _MetaDataTable = null;
  }
}
