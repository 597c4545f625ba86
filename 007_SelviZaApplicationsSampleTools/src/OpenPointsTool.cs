using System;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Opens a point cloud file the user picks and shows it in the scene.
    /// </summary>
    public class OpenPointsTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.OpenPointsTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.OpenPointsToolGuid; }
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
        /// Asks for the file, closes the shown cloud once the user has chosen one, and shows the
        /// opened cloud. Cancelling the dialog, or a file that does not open, returns false.
        /// </summary>
        public bool Execute(IController controller)
        {
            IScene3DController scene3DController = controller as IScene3DController;
            if (scene3DController == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            // The shown cloud is closed before the new one opens, so its memory is free first.
            IRProperties3D pointCloud = ReadWritePointCloud.OpenPointCloudDialog(scene3DController.ClosePointCloudSource,
                SampleToolsSettings.Default.LastUsedFileSaveFolder);
            if (pointCloud == null)
            {
                return false;
            }

            SamplePointCloudUtility.UpdatePointCloud(scene3DController, pointCloud);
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
