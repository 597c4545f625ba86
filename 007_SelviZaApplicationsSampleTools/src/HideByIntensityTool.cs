using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Exceptions;
using PceSampleApp;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Hides the points whose intensity is above that of the point picked last.
    /// </summary>
    public class HideByIntensityTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.HideByIntensityTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.HideByIntensityToolGuid; }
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
        /// Reads the intensity at the point picked last and shows only the points up to that
        /// intensity. A cloud without intensities, or no picked point, is reported to the user
        /// and returns false.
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

            IRProperties3D pointCloud = dataModel.PointCloudStore;
            if (pointCloud == null)
            {
                return false;
            }

            if (!pointCloud.PropertyType.Fields.Contains(WellKnownFields.IntensityProperty))
            {
                MessageBox.Show(StringTable.HidePointsByIntensityNeedsIntensityFormat());
                return false;
            }

            IPickPointToolState pickState = viewModel.GetInterface(typeof(IPickPointToolState)) as IPickPointToolState;
            if (pickState.PickPoints.Count == 0)
            {
                MessageBox.Show(StringTable.HidePointsByIntensityNeedsPickPointFormat());
                return false;
            }

            List<short> intensities = new List<short>();
            intensities.Add(SamplePointCloudUtility.GetIntensityAtPoint(pointCloud, pickState.LastPickPoint));
            HidePointsByIntensity.HideByIntensity(viewModel.VisualizationManager, intensities);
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
