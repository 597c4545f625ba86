using System;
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
    /// Gives the fenced points, or without a fence the visible points, a category: category 1;
    /// the Categorize tools give categories 0, 1 and 2.
    /// </summary>
    public class SetCategoryTool : ITool
    {
        /// <summary>
        /// The category the tool gives the points.
        /// </summary>
        protected virtual int Category
        {
            get { return 1; }
        }

        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public virtual string Name
        {
            get { return StringConstants.SetCategoryTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public virtual string Guid
        {
            get { return StringConstants.SetCategoryToolGuid; }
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
        /// Sets the category of the points inside the fence and clears the fence; without a fence,
        /// of the points shown. A cloud without an editable category field is reported to the user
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
                MessageBox.Show(StringTable.SetCategoryNeedsCategoryFormat());
                return false;
            }

            IRMutablePropertyContainer categories = (IRMutablePropertyContainer)pointCloud;
            FieldDescription categoryField = pointCloud.PropertyType.Fields[
                SamplePointCloudUtility.IndexOfField(pointCloud.PropertyType, AddCategoryTool.CategoryId, AddCategoryTool.CategoryType)];

            IFenceToolState fenceState = viewModel.GetInterface(typeof(IFenceToolState)) as IFenceToolState;
            if (fenceState.HasFilter)
            {
                Categories.SetCategoryValuesByFence(categories, viewModel.VisualizationManager, fenceState.GetPlanes(viewModel.Camera),
                    categoryField, new ApiEnum(Category));
                fenceState.Clear();
            }
            else
            {
                Categories.SetCategoryValuesOfVisiblePoints(categories, viewModel.VisualizationManager, categoryField, new ApiEnum(Category));
            }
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
