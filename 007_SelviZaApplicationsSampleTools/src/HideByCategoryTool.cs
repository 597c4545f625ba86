using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Hides the points of the category of the point picked last.
    /// </summary>
    public class HideByCategoryTool : ITool
    {
        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.HideByCategoryTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.HideByCategoryToolGuid; }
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
        /// Reads the category at the point picked last and hides the points of that category. A
        /// cloud without an editable category field, or no picked point, is reported to the user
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

            if (!SamplePointCloudUtility.HasMutableCategoryField(pointCloud, AddCategoryTool.CategoryId, AddCategoryTool.CategoryType))
            {
                MessageBox.Show(StringTable.HidePointsByCategoryNeedsCategoryFormat());
                return false;
            }

            IPickPointToolState pickState = viewModel.GetInterface(typeof(IPickPointToolState)) as IPickPointToolState;
            if (pickState.PickPoints.Count == 0)
            {
                MessageBox.Show(StringTable.HidePointsByCategoryNeedsPickPointFormat());
                return false;
            }

            FieldDescription categoryField = pointCloud.PropertyType.Fields[
                SamplePointCloudUtility.IndexOfField(pointCloud.PropertyType, AddCategoryTool.CategoryId, AddCategoryTool.CategoryType)];
            List<ApiEnum> categories = new List<ApiEnum>();
            categories.Add(SamplePointCloudUtility.GetCategoryAtPoint(pointCloud, categoryField, pickState.LastPickPoint));
            Categories.HidePointsByCategory((IRMutablePropertyContainer)pointCloud, viewModel.VisualizationManager, categoryField, categories);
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
