using System;
using System.Globalization;
using System.Windows.Forms;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Shows the statistics of the visible points of the cloud in the points info box.
    /// </summary>
    public class PointCloudInfoTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.PointCloudInfoTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.PointCloudInfoToolGuid; }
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
        /// Computes the statistics of every visible point and lists them, in the cloud's units, in
        /// the points info box of the main frame. Without a cloud nothing is done and false is
        /// returned.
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

            if (dataModel.PointCloudStore == null)
            {
                return false;
            }

            // No point limit: every visible point counts.
            ComputePointCloudStatistics.TutorialPointCloudStatistics statistics =
                ComputePointCloudStatistics.ComputeStatistics(viewModel.VisualizationManager, dataModel.PointCloudStore, 0);

            IScene3DMainFrameView mainFrameView = controller.Parent.View as IScene3DMainFrameView;
            UnitsInfo unitsInfo = UnitsInfoFactory.UnitsInfo(dataModel.PointCloudStore);

            RichTextBox infoBox = mainFrameView.PointsInfoBox;
            infoBox.ReadOnly = true;
            infoBox.Clear();
            infoBox.AppendText(StringTable.PointCloudStatisticsFormat(CultureInfo.CurrentUICulture));
            infoBox.AppendText("\n");
            infoBox.AppendText(StringTable.PointCountFormat(CultureInfo.CurrentUICulture, statistics.PointCount, statistics.TotalPointCount));
            infoBox.AppendText("\n");
            infoBox.AppendText(StringTable.PointCloudCentroidFormat(CultureInfo.CurrentUICulture,
                statistics.Centroid.X, statistics.Centroid.Y, statistics.Centroid.Z, unitsInfo.Abbreviation));
            infoBox.AppendText("\n");
            infoBox.AppendText(StringTable.PointCloudStandardDeviationFormat(CultureInfo.CurrentUICulture,
                statistics.StandardDeviation.X, statistics.StandardDeviation.Y, statistics.StandardDeviation.Z, unitsInfo.Abbreviation));
            infoBox.AppendText("\n");
            infoBox.AppendText(StringTable.QueryPointsPerSecondFormat(CultureInfo.CurrentUICulture, statistics.PointsPerSecond));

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
