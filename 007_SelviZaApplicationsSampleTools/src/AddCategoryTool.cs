using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.Exceptions;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Adds the category field, which the category tools set and filter on, to the shown point
    /// cloud: the categories are kept in an extension file beside the cloud, and the scene shows
    /// the cloud augmented with it.
    /// </summary>
    public class AddCategoryTool : ITool
    {
        /// <summary>The id of the category field.</summary>
        public const string CategoryId = "SampleTools.Property.Category";

        /// <summary>The value type of the category field.</summary>
        public static Type CategoryType
        {
            get { return typeof(ApiEnum); }
        }

        #region ITool Members

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.AddCategoryTool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public string Guid
        {
            get { return StringConstants.AddCategoryToolGuid; }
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
        /// Asks for the file of the categories, creates it with every point in category 0, and
        /// shows the cloud augmented with it (saved beside that file). A cloud that has the field
        /// already, or that no format can extend, is reported to the user and returns false, as
        /// does cancelling the dialog.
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

            if (SamplePointCloudUtility.HasField(pointCloud, CategoryId, CategoryType))
            {
                MessageBox.Show(StringTable.AddCategoryHasExistingFormat());
                return false;
            }

            FieldDescription categoryField = SamplePointCloudUtility.NewCategoryFieldDescription(CategoryId, CategoryType);
            // An enumeration field must name its largest value: the categories are those the
            // Categorize tools give, 0, 1 and 2.
            categoryField.Type.MaxValue = 2;
            string filter = Categories.GetExtensionFileFormatsFilter(pointCloud, categoryField);
            if (filter.Length == 0)
            {
                MessageBox.Show(StringTable.AddCategoryNotSupportedFormat());
                return false;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = SampleToolsSettings.Default.LastUsedFileSaveFolder;
            saveDialog.Filter = filter;
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // The scene closes the shown cloud when it takes the augmented one, so the extension
            // and the augmented cloud read their own handle of it.
            IRProperties3D source = (IRProperties3D)pointCloud.Clone();
            IRMutablePropertyContainer extension = Categories.CreateCategoryField(source, saveDialog.FileName, categoryField, new ApiEnum(0));
            string augmentedFilter = PointCloudUtility.SupportedAugmentedFileFormatsFilter(new List<IRPropertyContainer> { source, extension });
            string augmentedLocation = Path.ChangeExtension(saveDialog.FileName, UnitsToggleTool.FirstExtension(augmentedFilter));
            IRProperties3D augmented = (IRProperties3D)Categories.CreateAugmentedPropertyContainer(source, augmentedLocation, extension);

            SamplePointCloudUtility.UpdatePointCloud(scene3DController, augmented);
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
