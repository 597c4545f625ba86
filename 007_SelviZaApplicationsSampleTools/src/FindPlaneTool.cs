using System;
using System.Windows.Forms;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.RenderingSample;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Finds the plane through the picked points and shows it.
    /// </summary>
    public class FindPlaneTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.FindPlaneTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.FindPlaneToolGuid; }
        }

        public void Initialize(BaseUICommand command)
        {
            // Not needed
        }

        /// <summary>
        /// This overload does nothing and reports success whatever the subset.
        /// </summary>
        public bool Execute(IController controller, int subset)
        {
            return true;
        }

        /// <summary>
        /// Fits a plane to the visible points around the first three picked points and adds it to
        /// the scene. With fewer than three picked points the user is told so and false is
        /// returned.
        /// </summary>
        public bool Execute(IController controller)
        {
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            IScene3DDataModel dataModel = controller.DataModel as IScene3DDataModel;
            if (dataModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidDataModel);
            }

            IScene3DView view = controller.View as IScene3DView;
            if (view == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);
            }

            IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
            if (viewModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }

            if (dataModel.PointCloudStore == null)
            {
                return false;
            }

            IPickPointToolState pickState = viewModel.GetInterface(typeof(IPickPointToolState)) as IPickPointToolState;
            if (pickState.PickPoints.Count < 3)
            {
                MessageBox.Show(StringTable.FindPlaneNeeds3PointsFormat());
                return false;
            }

            // Hidden points take no part in the fit.
            IFilterBuilder filter = viewModel.VisualizationManager.HidePointsOutsideFilter ? viewModel.VisualizationManager.Filter : null;
            // FindPlane takes a 6 mm point deviation and a point limit of 10000 points a query, which
            // it does not use.
            FitPlaneToPoints.TutorialFitPlaneResult result =
                FindPlaneFromPoints.FindPlane(dataModel.PointCloudStore, filter, pickState.PickPoints, 0.006, 10000);

            IRenderable planeRenderable = FitPlaneTool.CreatePlaneRenderable(result);
            view.Renderer.AddRenderable(planeRenderable);
            view.Draw();

            return true;
        }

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
