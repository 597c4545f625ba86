using System;

#pragma warning disable 1573
using SelviZa.UISample.PceControls.Interfaces;
using PceSampleApp;
using SelviZa.UISample.Framework;
using SelviZa.Exceptions;
using SelviZa.RenderingSample.Renderables;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample;
#pragma warning restore 1573

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Tool that fits a plane.
    /// </summary>
    public class FitPlaneTool : ITool
    {
        #region Creation

        /// <summary>
        /// Initializes a new instance of the <see cref="FitPlaneTool"/> class.
        /// </summary>
        public FitPlaneTool()
        {
            /* Nothing to do */
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the plane renderable.
        /// </summary>
        /// <param name="tutorialFitPlaneResult">The tutorial fit plane result.</param>
        /// <returns>PlaneRenderable</returns>
        public static IRenderable CreatePlaneRenderable(FitPlaneToPoints.TutorialFitPlaneResult tutorialFitPlaneResult)
        {
            if (tutorialFitPlaneResult is null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.FitPlaneResult);
            }

            // The plane's 2D box is in the plane's own basis, so its corners lie on the plane.
            PlaneWithBasis plane = tutorialFitPlaneResult.Plane;
            Box2D from = tutorialFitPlaneResult.BoundingBox;

            Point2D[] coordinatesForRectangle;
            {
                // Corners go counter-clockwise, min-min, max-min, max-max, min-max, so the
                // rectangle edges do not cross.
                Point2D[] corners = { new Point2D(from.Min.X, from.Min.Y), new Point2D(from.Max.X, from.Min.Y),
                      new Point2D(from.Max.X, from.Max.Y),
                      new Point2D(from.Min.X, from.Max.Y) };
                coordinatesForRectangle = corners;
            }

            PlaneRenderable planeRenderable = new PlaneRenderable(plane, coordinatesForRectangle);
            return planeRenderable;
        }

        #endregion

        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return StringConstants.FitPlaneTool;
            }
        }
        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        /// <value>The GUID.</value>
        public string Guid
        {
            get
            {
                return StringConstants.FitPlaneToolGuid;
            }
        }

        /// <summary>
        /// Initializes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        public void Initialize(BaseUICommand command)
        {
            /* Nothing to do */
        }

        /// <summary>
        /// Executes for a subset.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="subset">The subset.</param>
        /// <returns></returns>
        public bool Execute(IController controller, int subset)
        {
            return true;
        }

        /// <summary>
        /// Executes the specified controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        public bool Execute(IController controller)
        {
            if (controller is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            // The data model comes from the controller here, while the view model comes from the
            // view.
            IScene3DDataModel dataModel = controller.DataModel as IScene3DDataModel;
            if (dataModel is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidDataModel);
            }

            IScene3DView view = controller.View as IScene3DView;
            if (view is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);
            }

            // In case there is no pointcloud we return false
            if (dataModel.PointCloudStore == null)
            {
                // Returning false without throwing reports that nothing was done when no cloud is
                // loaded.
                return false;
            }

            // The cursor is set before the view model is checked, so it stays changed if that
            // check throws.
            view.SetCursorOnAction(ViewManipulationMode.EditFence);

            IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
            if (viewModel is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }

            IFenceToolState fenceState = viewModel.GetInterface(typeof(IFenceToolState)) as IFenceToolState;
            // Number of points per sample passed to the fitting routine.
            const int pointsPerSample = 10000;
            FitPlaneToPoints.TutorialFitPlaneResult tutorialFitPlaneResult;

            // When a fence filter exists, only points inside the fence frustum are fitted;
            // otherwise the whole cloud is used.
            if (fenceState != null && fenceState.HasFilter)
            {
                // The fence planes depend on the current camera, so they must be taken before
                // anything moves the view.
                Plane[] fenceFrustum = fenceState.GetPlanes(viewModel.Camera);
                tutorialFitPlaneResult = FitPlaneToPoints.FitFenced(viewModel.VisualizationManager, dataModel.PointCloudStore, fenceFrustum, pointsPerSample);
                // The fence is cleared after it has been used for the fit, so the next run fits
                // all points unless a new fence is drawn.
                fenceState.Clear();
            }
            else
            {
                tutorialFitPlaneResult = FitPlaneToPoints.FitAll(viewModel.VisualizationManager, dataModel.PointCloudStore, pointsPerSample);
            }

            // A null result adds nothing, yet the method still returns true.
            if (tutorialFitPlaneResult != null)
            {
                IRenderable planeRenderable = CreatePlaneRenderable(tutorialFitPlaneResult);
                if (planeRenderable != null)
                {
                    view.Renderer.AddRenderable(planeRenderable);
                    view.Draw();
                }
            }

            return true;
        }

        /// <summary>
        /// Called when [supports view type].
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        /// <returns></returns>
        public bool SupportsViewType(Type viewType)
        {
            if (viewType == typeof(IScene3DView))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
