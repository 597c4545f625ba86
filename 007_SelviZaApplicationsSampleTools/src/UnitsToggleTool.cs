using System;
using System.IO;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Switches the working units of the shown point cloud between meters and feet.
    /// </summary>
    public class UnitsToggleTool : ITool
    {
        /// <summary>
        /// A new location in the temporary folder for a container that wraps the point cloud, in
        /// the first format that can hold it.
        /// </summary>
        internal static string TempLocation(IRProperties3D pointCloud)
        {
            string filter = PointCloudUtility.SupportedGroupFileFormatsFilter(new IRProperties3D[] { pointCloud });
            return Path.ChangeExtension(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), FirstExtension(filter));
        }

        /// <summary>
        /// The extension, e.g. ".ext", of the first file pattern of a file dialog filter; its first
        /// entry lists the patterns of all formats.
        /// </summary>
        internal static string FirstExtension(string fileDialogFilter)
        {
            return fileDialogFilter.Split('|')[1].Split(';')[0].TrimStart('*');
        }

        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.UnitsToggleTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.UnitsToggleToolGuid; }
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
        /// Shows the point cloud in feet when it is in meters, else in meters. Without a cloud
        /// nothing is done and false is returned.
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

            IRProperties3D pointCloud = dataModel.PointCloudStore;
            if (pointCloud == null)
            {
                return false;
            }

            // The scene closes the shown cloud when it takes the converted one, so the converted
            // one reads its own handle of it.
            IRProperties3D source = (IRProperties3D)pointCloud.Clone();
            IRProperties3D converted = CoordinateSystemsAndUnits.ChangeWorkingUnits(TempLocation(source), source);
            SamplePointCloudUtility.UpdatePointCloud(scene3DController, converted);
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
