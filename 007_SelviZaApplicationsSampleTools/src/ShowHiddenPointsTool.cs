using System;
#pragma warning disable 1573
using PceSampleApp;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.Exceptions;
using SelviZa.RenderingSample.Renderables.PointCloud;
#pragma warning restore 1573

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Tool that shows hidden points.
    /// </summary>
    public class ShowHiddenPointsTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return StringConstants.ShowHiddenPointsTool;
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
                return StringConstants.ShowHiddenPointsToolGuid;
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

            // Graphics are reloaded only when a filter is set, since only then were points hidden.
            if (viewModel.VisualizationManager.Filter != null)
            {
                // The view is cast again from the controller rather than reusing the checked view;
                // both refer to the same object.
                foreach (var renderable in ((IScene3DView)controller.View).Renderer.Renderables)
                {
                    if (renderable is PointCloudRenderable)
                    {
                        (renderable as PointCloudRenderable).ReloadGraphics();
                    }
                }
            }

            // The filter is cleared after the reload is requested and before rendering, so the
            // next frame shows every point.
            HidePointsOutsideFence.ClearFilter(viewModel.VisualizationManager);
            // Rendering is forced so the newly shown points appear at once.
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
