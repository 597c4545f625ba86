using SelviZa.PrivateUtilities;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.UISample.Controls.Progress;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Exceptions;
using Timer = SelviZa.PrivateUtilities.Timer;
using System.Collections.Generic;
using SelviZa.RenderingSample;


namespace SelviZa.UISample.PceControls.Viewer
{
  /// <summary>
  /// Controller to handle the scene3D
  /// </summary>
  public class Scene3DController : MvcController, IScene3DController
  {
    #region IScene3DController Members

    /// <summary>
    /// Closes the current PointCloudStore.
    /// </summary>
    public void ClosePointCloudSource()
    {
      IScene3DView theView = View as IScene3DView;
      if (theView != null)
      {
        // Rendering is cancelled before the point cloud renderables are disposed, so a render in
        // progress stops before its next renderable instead of drawing disposed point clouds. The
        // cancel does not wait for the renderable being drawn.
        theView.CancelRender();
        //AutoDispose all point cloud renderables
        List<IPointCloudRenderable> pointCloudRenderables = new List<IPointCloudRenderable>(10);
        // The renderables are copied to a list before disposal, so the renderer's collection is
        // not changed while it is being enumerated.
        foreach (IRenderable renderable in theView.Renderer.Renderables)
        {
          IPointCloudRenderable pcr = renderable as IPointCloudRenderable;
          if (pcr != null) pointCloudRenderables.Add(pcr);
        }
        foreach (IPointCloudRenderable pcr in pointCloudRenderables)
        {
          pcr.Dispose();
        }

        theView.Renderer.ClearDrawingArea();
        theView.Renderer.RemoveRenderables();
        // The view model is closed before the data model, which disposes of the point cloud store.
        IScene3DViewModel viewModel = theView.ViewModel as IScene3DViewModel;
        if (viewModel != null)
          viewModel.CloseDataSource();

        IScene3DDataModel dataModel = DataModel as IScene3DDataModel;
        if (dataModel != null)
          dataModel.CloseDataSource();

        IScene3DMainFrameView mainFrame = Parent.View as IScene3DMainFrameView;
        if (mainFrame != null)
        {
          // The grid and status text are cleared so they no longer show metadata from the closed
          // cloud.
          mainFrame.Grid.DataSource = null;
          mainFrame.StatusbarMessage.Text = "";
        }

        // A collection is forced after the references are dropped, to free the large point cloud
        // buffers at once.
        GCUtilities.ForceGC(true);

      }
      // Child controllers are closed as well, whether or not this controller's view is a scene
      // view.
      if (Children != null)
      {
        foreach (MvcController controller in Children)
        {
          IScene3DController scene3DController = controller as IScene3DController;
          if (scene3DController != null)
          {
            scene3DController.ClosePointCloudSource();
          }
        }
      }
    }

    /// <summary>
    /// Sets the PointCloudStore to visualize.
    /// </summary>
    /// <param name="pointCloud">The PointCloudStore to visualize.</param>
    public void SetPointCloudSource(IRProperties3D pointCloud)
    {
      if (pointCloud == null)
      {
        // A null point cloud is rejected before any of the existing models are touched.
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.PointCloud);
      }
      Timer.ResetTimer();
      // Set Statistics

      Scene3DView theView = View as Scene3DView;
      // The view must be a Scene3DView; any other view makes theView null and this line throws.
      theView.DisplayStatistics = true;

      //Cleanup
      DataModel = null;
      // The old models are detached before the new ones are assigned; the old store is not
      // disposed here, so ClosePointCloudSource must be called first to release it.
      ViewModel.DataModel = null;

      //Create new DataModelobject
      IScene3DDataModel dataModel = new Scene3DDataModel();
      dataModel.PointCloudStore = pointCloud;
   
      //Assign DataModel
      DataModel = (IDataModel)dataModel;
      // The model was just created without a metadata table, so the grid below is only filled if
      // the table is set in between.
      Scene3DDataModel d = DataModel as Scene3DDataModel;

      if (d.MetaDataTable != null)
      {
        // Here the controller's own view is tested as the main frame, not Parent.View as when
        // closing.
        Scene3DMainFrame mf = View as Scene3DMainFrame;
        if(mf != null)
          mf.Grid.DataSource = d.MetaDataTable;
      }


      //Create new ViewModel
      IScene3DViewModel viewmodel = new Scene3DViewModel();
      ((IViewModel)viewmodel).Initialize(this);
      // The new view model is initialized with this controller before it is assigned and given the
      // data model.
      ViewModel = (IViewModel)viewmodel;
      ViewModel.DataModel = (IDataModel)dataModel;

      // The data source is initialized before the view, so the view finds a ready view model.
      viewmodel.InitDataSource(dataModel);

      //View: Init
      Initialize(theView, (IDataModel)dataModel);

      
      //Setting name should be done via OnNewDataModel
      theView.OnNewDataModel();
    }





    #endregion //IScene3DController Members


    /// <summary>
    /// See <see cref="IController.UpdateUIElementsState" />
    /// </summary>
    public override void UpdateUIElementsState()
    {
      // The checks below return early when the view is not a main frame or there is no scene data
      // model.
      base.UpdateUIElementsState();

      //Do all views support this action?
      if (!(View is IScene3DMainFrameView))
        return;

      //Dos the DataModel support this action?
      //Is the DataModel present?
      IScene3DDataModel u3DDataModel = DataModel as IScene3DDataModel;
      if (u3DDataModel == null)
        return;

      //Does the ViewModel support this action?
      //Is the ViewModel present?
      IScene3DViewModel u3DViewModel = View.ViewModel as IScene3DViewModel;
    }
  }
}
