using System;
using System.Windows.Forms;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.Geometry;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Hides the points outside the fence drawn with the fence tool.
    /// </summary>
    public class HideOutsideFenceTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.HideOutsideFenceTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.HideOutsideFenceToolGuid; }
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
        /// Turns the fence into the visualization filter, so only the points inside it stay
        /// shown, and clears the fence. Without a fence the user is told so and false is
        /// returned.
        /// </summary>
        public bool Execute(IController controller)
        {
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            IScene3DViewModel viewModel = controller.ViewModel as IScene3DViewModel;
            if (viewModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }

            IFenceToolState fenceState = viewModel.GetInterface(typeof(IFenceToolState)) as IFenceToolState;
            if (!fenceState.HasFilter)
            {
                MessageBox.Show(StringTable.NoPointsFencedFormat());
                return false;
            }

            // The planes depend on the camera the fence was drawn in, so they are taken before
            // anything moves the view.
            Plane[] planes = fenceState.GetPlanes(viewModel.Camera);
            fenceState.Clear();
            HidePointsOutsideFence.HideOutsideBounds(viewModel.VisualizationManager, planes);
            viewModel.Render(true);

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
