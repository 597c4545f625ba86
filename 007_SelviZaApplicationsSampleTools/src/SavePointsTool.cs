/*
 * Saves the loaded point cloud to a file the user picks. It writes the whole store, or only the
 * points passing the current filter when points outside it are hidden. The save call returns a
 * progress monitor, which is handed to the main frame's progress control. A null monitor means the
 * save did not start, and Execute then returns false.
 */
using System;
using System.Windows.Forms;

using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.Toolkits.Rendering;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.UISample.Controls.Progress;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.PrivateUtilities;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    public class SavePointsTool : ITool
    {
        #region ITool Members

        public string Name
        {
            get { return StringConstants.SavePointsTool; }
        }

        public string Guid
        {
            get { return StringConstants.SavePointsToolGuid; }
        }

        public void Initialize(BaseUICommand command)
        {
            // Not needed
        }

        /// <summary>
        /// Ignores the subset, saves nothing and reports success.
        /// </summary>
        public bool Execute(IController controller, int subset)
        {
            return true;
        }

        /// <summary>
        /// Each precondition failure throws IllegalArgumentException built from a string resource.
        /// The controller must provide a scene data model and a scene view model.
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

            IScene3DViewModel viewModel = controller.ViewModel as IScene3DViewModel;
            if (viewModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = SampleToolsSettings.Default.LastUsedFileSaveFolder;
            saveDialog.Filter = PointCloudUtility.SupportedWriteFileFormatsFilter(viewModel.PointCloud);
            // FilterIndex counts from 1, so this selects the first format in the list.
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveDialog.FileName;
                
                // The chosen path is converted to the same absolute URL form as the cloud's
                // location Id before comparing. An exact match refuses to save over the open
                // source and returns false.
                if (UrlFileName.FileNameToAbsoluteUrl(fileName).CompareTo(viewModel.PointCloud.Location.Id) == 0)
                {
                    MessageBox.Show(StringTable.SaveAsSameNameFormat(), StringTable.SaveFileErrorFormat());
                    return false;
                }

                // store in app config
                SampleToolsSettings.Default.LastUsedFileSaveFolder = System.IO.Path.GetDirectoryName(fileName);
                // The folder is saved before the write begins, so it is kept even if the save then
                // fails.
                SampleToolsSettings.Default.Save();

                IScene3DMainFrameView mainFormView = controller.Parent.View as IScene3DMainFrameView;
                IDisplayProgress progressControl = mainFormView.ProgressControlHost.Control as IDisplayProgress;

                // info text for progress bar
                progressControl.TrackedTask = StringTable.SavePointsMessageFormat(fileName);
                progressControl.ShowProgressBar();

                IVProgressMonitor pm = null;

                if (viewModel.VisualizationManager.HidePointsOutsideFilter) // just save what is currently visible instead all if filter is active
                {
                    // The query applies the visualization filter and requests every property field
                    // of the cloud, so the saved points keep all their attributes.
                    PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
                    constraint.AddFilter(viewModel.VisualizationManager.Filter);
                    IRQuery query = PointCloudUtility.CreateQuery(viewModel.PointCloud, constraint);
                    query.SetResultPropertyFields(viewModel.PointCloud.PropertyType.Fields);
                    try
                    {
                        pm = ReadWritePointCloud.SaveQueryAs(query, UrlFileName.FileNameToAbsoluteUrl(fileName));
                    }
                    catch (DataManagementException cde)
                    {
                        // A DataManagementException is shown to the user and leaves pm null, which
                        // the check below turns into false.
                        MessageBox.Show(cde.Message, StringTable.SaveFileErrorFormat());
                    }
                }
                else
                {
                    try
                    {
                        pm = ReadWritePointCloud.SaveAs(dataModel.PointCloudStore, UrlFileName.FileNameToAbsoluteUrl(fileName));
                    }
                    catch (DataManagementException cde)
                    {
                        MessageBox.Show(cde.Message, StringTable.SaveFileErrorFormat());
                    }
                }

                // no monitor means the save could not be started
                if (pm == null)
                {
                    return false;
                }

                // otherwise start progress control thread
                progressControl.ProgressMonitor = pm;

                return true;
            }

            // Cancelling the dialog returns false without touching settings or progress.
            return false;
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
