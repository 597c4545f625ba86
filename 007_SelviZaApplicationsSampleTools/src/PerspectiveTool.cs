using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using System;
using SelviZa.Exceptions;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Sets the camera state into perspective.
    /// </summary>
    public class PerspectiveTool : ITool
    {
        /// <summary>
        /// Display name taken from the string constants.
        /// </summary>
        public string Name
        {
            get
            {
                return StringConstants.PerspectiveTool;
            }
        }

        /// <summary>
        /// Identifier of the tool, taken from the string constants.
        /// </summary>
        public string Guid
        {
            get
            {
                return StringConstants.PerspectiveToolGuid;
            }
        }

        public void Initialize(BaseUICommand command)
        {
        }

        /// <summary>
        /// This overload ignores both the controller and the subset and always reports success.
        /// </summary>
        public bool Execute(IController controller, int subset)
        {
            return true;
        }

        /// <summary>
        /// Checks the controller, its view and the view model in that order, and throws an
        /// illegal-argument error at the first one that is missing. It then sets the camera to
        /// perspective.
        /// </summary>
        public bool Execute(IController controller)
        {
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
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

            viewModel.Camera.IsOrthographic = false;
            viewModel.Render(true);
            return true;
        }

        /// <summary>
        /// Matches only the exact interface type IScene3DView.
        /// </summary>
        public bool SupportsViewType(Type viewType)
        {
            if (viewType == typeof(IScene3DView))
            {
                return true;
            }

            return false;
        }
    }
}
