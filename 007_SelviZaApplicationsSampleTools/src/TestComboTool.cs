using System;
using System.Windows.Forms;


using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.ApiFramework.Properties;

using SelviZa.Exceptions;
using SelviZa.PointCloudEngine;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Geometry;
using PceSampleApp;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// This tool is testing how to use the filtering with multiple filters.
    /// It also tests the filter tool state.
    /// </summary>
    class TestComboTool : ITool
    {
        #region ITool Members
        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public string Name
        {
            get { return StringConstants.TestComboTool; }
        }

        public string Guid
        {
            // Every call throws; the tool has no identifier of its own.
            get { throw new Exception("The method or operation is not implemented."); }
        }

        private IController _Controller;

        /// <summary>
        /// Initializes tool with the defined command
        /// </summary>
        /// <param name="command">The command that links to this tool</param>
#pragma warning disable 612, 618
        public void Initialize(BaseUICommand command)
        {
            // Assumes the command's first strip item is a combo box; any other item type makes the
            // cast yield null and the Add calls below throw.
            ToolStripComboBox testFilterCombo = command.ToolStripItems[0] as ToolStripComboBox;

            testFilterCombo.Items.Add("Normal");
            testFilterCombo.Items.Add("Intensity > 100 only");
            testFilterCombo.Items.Add("Category == 2");
            testFilterCombo.Items.Add("Category between 1 and 2");
            testFilterCombo.Items.Add("Category 0 or 2");

            _Controller = command.Controller;
            // The handler is attached after the items are filled, so adding them does not fire a
            // selection change before _Controller is set.
            testFilterCombo.SelectedIndexChanged += cb_SelectedIndexChanged;
        }
#pragma warning restore 612, 618


        /// <summary>
        /// Select another entry.
        /// </summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox testFilterCombo = (ToolStripComboBox)sender;
            int index = testFilterCombo.SelectedIndex;
            // The checks run on every selection change and throw before any filter or fence state
            // is touched, so a failed check leaves the view as it was.
            if (_Controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }
            IScene3DDataModel model = _Controller.DataModel as IScene3DDataModel;

            if (model == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidDataModel);
            }
            IScene3DViewModel viewModel = _Controller.View.ViewModel as IScene3DViewModel;

            if (viewModel == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
            }
            IScene3DView view = _Controller.View as IScene3DView;

            if (view == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);
            }
            // When we get here with filters we need the tool state to clear it in case we have a filter from another tool.
            IFenceToolState toolState = viewModel.GetInterface(typeof(IFenceToolState)) as IFenceToolState;
            Plane[] planes;
            if (toolState != null)
            {
                // Planes come from the tool state for the current camera; a null result means no
                // fence is active and nothing is cleared or redrawn here.
                planes = toolState.GetPlanes(viewModel.Camera);
                if (planes != null)
                {
                    // The fence state is cleared before the planes are passed on, so the planes
                    // must be fetched first; reversing the two steps would lose them.
                    toolState.Clear();
                    HidePointsOutsideFence.HideOutsideBounds(viewModel.VisualizationManager, planes);
                    // This render shows the fence being undone before any filter is applied, so a
                    // second render follows in whichever case runs below.
                    viewModel.Render(true);
                }
            }
            // Looks up the category field by id and type; -1 means the point cloud carries no such
            // field, so category ends up null and is passed as-is to the category filters in cases
            // 2 to 4.
            int index_cat = SamplePointCloudUtility.IndexOfField(viewModel.PointCloud.PropertyType, AddCategoryTool.CategoryId, AddCategoryTool.CategoryType);
            FieldDescription category = (index_cat == -1) ? null : viewModel.PointCloud.PropertyType.Fields[index_cat];

            // The index follows the order in which Initialize added the items, so inserting or
            // reordering an entry there means renumbering these cases. A SelectedIndex of -1, when
            // nothing is selected, lands in default and changes nothing.
            switch (index)
            {
                case 0: // normal rendering
                    viewModel.VisualizationManager.ClearFilter();

                    viewModel.Render(true);

                    break;


                case 1:
                    // The range is inclusive of 100 up to short.MaxValue, which keeps intensities
                    // of 100 and above rather than strictly above 100 as the entry text says.
                    FilterByRange<short> filteri = new FilterByRange<short>(WellKnownFields.IntensityProperty, (short)100, short.MaxValue);

                    // Each case clears before adding, so exactly one filter is active after any
                    // selection instead of filters piling up across choices.
                    viewModel.VisualizationManager.ClearFilter();
                    viewModel.VisualizationManager.AddFilter(filteri);

                    // Set the VisualizationManager to hide points for this specific filter.
                    viewModel.VisualizationManager.HidePointsOutsideFilter = true;

                    viewModel.Render(true);
                    break;

                case 2:
                    FilterByValue<int> filter2 = new FilterByValue<int>(category, 2);

                    viewModel.VisualizationManager.ClearFilter();
                    viewModel.VisualizationManager.AddFilter(filter2);

                    // Set the VisualizationManager to hide points for this specific filter.
                    viewModel.VisualizationManager.HidePointsOutsideFilter = true;

                    viewModel.Render(true);
                    break;

                case 3:
                    // Both bounds are category values, so points in category 1 or 2 pass.
                    FilterByRange<int> filter3 = new FilterByRange<int>(category, 1, 2);

                    viewModel.VisualizationManager.ClearFilter();
                    viewModel.VisualizationManager.AddFilter(filter3);

                    // Set the VisualizationManager to hide points for this specific filter.
                    viewModel.VisualizationManager.HidePointsOutsideFilter = true;

                    viewModel.Render(true);
                    break;

                case 4:
                    // Matches any value in the set, so category 0 and 2 pass while 1 does not.
                    FilterByValueSet<int> filter4 = new FilterByValueSet<int>(category, new[] { 0, 2 });

                    viewModel.VisualizationManager.ClearFilter();
                    viewModel.VisualizationManager.AddFilter(filter4);

                    // Set the VisualizationManager to hide points for this specific filter.
                    viewModel.VisualizationManager.HidePointsOutsideFilter = true;

                    viewModel.Render(true);
                    break;


                default:
                    break;
            }
        }

        /// <summary>
        /// Execute tool with a controller
        /// </summary>
        /// <param name="controller">The controller instance</param>
        /// <returns>Returns true if command was executed otherwise false.</returns>
        public bool Execute(IController controller)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Execute tool with a parameter
        /// </summary>
        /// <param name="controller">The instance of the controller.</param> 
        /// <param name="subset">An integer value subset</param>
        /// <returns>Returns true if command was executed otherwise false.</returns>
        public bool Execute(IController controller, int subset)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns true if tool supports the view type
        /// </summary>
        /// <param name="viewType">The specific view type the tool is trying to validate.</param>
        /// <returns>Returns true if tool supports the view type.</returns>
        public bool SupportsViewType(Type viewType)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

    }
}
