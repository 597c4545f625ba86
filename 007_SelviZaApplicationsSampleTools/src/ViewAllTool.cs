using System;
using SelviZa.Exceptions;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Used to view all of the point cloud.
    /// </summary>
    public class ViewAllTool : ITool
    {
        #region ITool Members
        /// <summary>
        /// gets the name of the tool.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return StringConstants.ViewAllTool;
            }
        }
        /// <summary>
        /// Gets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        public string Guid
        {
            get
            {
                return StringConstants.ViewAllToolGuid;
            }
        }
        /// <summary>
        /// Initializes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        public void Initialize(BaseUICommand command)
        {
            // do nothing.
        }
        /// <summary>
        /// Executes for a subset. Not used.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="subset">The subset.</param>
        /// <returns></returns>
        public bool Execute(IController controller, int subset)
        {
            return true;
        }
        /// <summary>
        /// Executes for whole point cloud.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns></returns>
        public bool Execute(IController controller)
        {
            if (controller is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            IScene3DView view = controller.View as IScene3DView;
            if (view is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);
            }

            IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
            if (viewModel is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }

            IScene3DDataModel dataModel = viewModel.DataModel as IScene3DDataModel;
            if (dataModel is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidDataModel);
            }

            // Clearing the point cloud on the view model comes before fitting, so the fit covers
            // the whole scene rather than one selected cloud.
            viewModel.PointCloud = null;
            // The data model is only checked, not used; the fit works from the view model.
            viewModel.FitSceneIntoCamera();
            // Static rendering is forced so the full-quality frame is drawn after the camera jump.
            viewModel.UseDynamicRendering = false;
            // Rendering is requested after the camera and mode changes, so the frame reflects
            // both.
            viewModel.Render(true);
            return true;
        }
        /// <summary>
        /// Determines whether the specified view type is supported.
        /// </summary>
        /// <param name="viewType">Type of the view.</param>
        /// <returns>
        /// 	<c>true</c> if the specified view type is supported; otherwise, <c>false</c>.
        /// </returns>
        public bool SupportsViewType(System.Type viewType)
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
