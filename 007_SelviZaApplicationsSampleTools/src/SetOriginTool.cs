using System;
using System.Windows.Forms;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Moves the shown point cloud so that the picked point becomes its origin.
    /// </summary>
    public class SetOriginTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.SetOriginTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.SetOriginToolGuid; }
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
        /// Shows the point cloud moved so that the first picked point lies at the origin. Without
        /// a picked point the user is told so and false is returned.
        /// </summary>
        public bool Execute(IController controller)
        {
            IScene3DController scene3DController = controller as IScene3DController;
            if (scene3DController == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            IScene3DDataModel dataModel = controller.DataModel as IScene3DDataModel;
            if (dataModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidDataModel);
            }

            IScene3DViewModel viewModel = controller.ViewModel as IScene3DViewModel;
            if (viewModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }

            IRProperties3D pointCloud = dataModel.PointCloudStore;
            if (pointCloud == null)
            {
                return false;
            }

            IPickPointToolState pickState = viewModel.GetInterface(typeof(IPickPointToolState)) as IPickPointToolState;
            if (pickState.PickPoints.Count == 0)
            {
                MessageBox.Show(StringTable.SetOriginNeedsPickPointFormat());
                return false;
            }

            // The scene closes the shown cloud when it takes the moved one, so the moved one
            // reads its own handle of it.
            IRProperties3D source = (IRProperties3D)pointCloud.Clone();
            IRProperties3D moved = CoordinateSystemsAndUnits.ChangeOrigin(UnitsToggleTool.TempLocation(source), source, pickState.PickPoints);
            SamplePointCloudUtility.UpdatePointCloud(scene3DController, moved);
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
