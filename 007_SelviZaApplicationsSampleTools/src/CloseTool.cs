using System;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.Exceptions;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Tool that closes the point cloud shown in the scene.
    /// </summary>
    public class CloseTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.CloseTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.CloseToolGuid; }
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
        /// Closes the point cloud source of the scene controller: its renderables, view model and
        /// data model let go of the cloud, and the status bar is cleared.
        /// </summary>
        public bool Execute(IController controller)
        {
            IScene3DController scene3DController = controller as IScene3DController;
            if (scene3DController == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            scene3DController.ClosePointCloudSource();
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
