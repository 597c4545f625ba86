using System;
using System.Windows.Forms;

#pragma warning disable 1573

using SelviZa.UISample.PceControls.Interfaces;
using PceSampleApp;
using SelviZa.UISample.Framework;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Exceptions;
#pragma warning restore 1573

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Sample Tool used to create random points.
    /// </summary>
    public class CreatePointsTool : ITool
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
                return StringConstants.CreatePointsTool;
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
                return StringConstants.CreatePointsToolGuid;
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

            IScene3DDataModel dataModel = controller.DataModel as IScene3DDataModel;
            if (dataModel is null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidDataModel);
            }

            // The dialog is not disposed after use.
            SaveFileDialog dlgPointcloudFile = new SaveFileDialog();
            {
                // Save Dialog properties
                dlgPointcloudFile.Title = StringTable.SaveNewPointCloudFormat();
                // The initial directory and filter come from the string table for the current UI
                // culture.
                dlgPointcloudFile.InitialDirectory = StringTable.DotFormat(System.Globalization.CultureInfo.CurrentUICulture);
                dlgPointcloudFile.Filter = StringTable.PtsFileDescriptorFormat(System.Globalization.CultureInfo.CurrentUICulture);
                dlgPointcloudFile.FilterIndex = 1;
                // RestoreDirectory puts the process working directory back after the dialog
                // closes.
                dlgPointcloudFile.RestoreDirectory = true;
            }

            if (dlgPointcloudFile.ShowDialog() == DialogResult.OK)
            {
                string fileName = dlgPointcloudFile.FileName;

                {
                    // Create a random point cloud from 0,0,0 to 100,100,100
                    Box3D domain = new Box3D(new Point3D(0), new Point3D(100));
                    // Points are written straight to the file; the data model is checked but not
                    // changed.
                    int pointCount = 100000;

                    // Create a new file and fill it with random points
                    using (IVProgressMonitor progressMonitor = ReadWritePointCloud.CreateRandomPointCloudFile(pointCount, domain, fileName))
                    using ((IRProperties3D)progressMonitor.GetResult())
                    { }
                }

                return true;
            }
            else
            {
                // Cancelling the dialog returns false and writes no file.
                return false;
            }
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
