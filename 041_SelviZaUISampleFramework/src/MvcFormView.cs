using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Drawing;

using SelviZa.UISample.Framework.Interfaces;
using SelviZa.Exceptions;

namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// This class provides support for MVC support for Windows Forms displays.
    /// </summary>
    public class MvcFormView : Form, IView
    {
        #region Public Methods
        /// <summary>
        /// Default constructor.
        /// </summary>
        public MvcFormView()
            : base()
        {
            _MenuStrips = new Dictionary<string, MenuStrip>();
            _ToolStrips = new Dictionary<string, ToolStrip>();
            _ConfigHelper = new ViewConfigurationHelper();
            _ToolStripTopPanel = new ToolStripPanel();
            // The panel is created here but only added to Controls by BuildToolStripsCollection.
            _ToolStripTopPanel.Dock = DockStyle.Top;
            _MainMenuStrip = null;
        }

        /// <summary>
        /// Updates the FormView from the ViewModel.
        /// </summary>
        public virtual void UpdateFromViewModel()
        {
        }

        /// <summary>
        /// Called when the view model changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnViewModelChanged(object sender, EventArgs e)
        {
            UpdateFromViewModel();
        }

        /// <summary>
        /// Builds a collection of ToolStrips by going through the button
        /// commands of the controller.
        /// </summary>
        /// <param name="controller">MvcController containing the buttons.</param>
        public void BuildToolStripsCollection(MvcController controller)
        {
            //Throws if given bad controller.
            if (controller == null)
            {
                // Menus and toolstrips are built from the controller hierarchy, so a null root or
                // child aborts the whole build.
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }

            //Map the commands of each toolstrip of the controller and join
            //the toolstrip to the top panel
            if (controller.ToolStrips != null)
            {
                foreach (ToolStrip strip in controller.ToolStrips)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        controller.MapCommand(item);
                    }
                    // Joining moves the strip into the top panel, so each strip appears only once
                    // even if reached from several controllers.
                    ToolStripTopPanel.Join(strip);
                }
            }

            // Depth first: a parent's strips are joined before its children's.
            foreach (MvcController child in controller.Children)
            {
                //recursively search the child's children, if they have any.
                BuildToolStripsCollection(child);
            }

            // Reached once per recursion level; adding a control already in Controls keeps a
            // single instance.
            Controls.Add(ToolStripTopPanel);
        }

        /// <summary>
        /// Builds the MenuStrip to contain the top level cascading
        /// strip items.
        /// </summary>
        /// <param name="controller">The MvcController that contains the
        /// commands to be associated with the menu.</param>
        public void BuildMenuStrip(MvcController controller)
        {
            //Throws if given bad controller.
            if (controller == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            }
            //Add each item to the main menu strip and associate the controller with
            //it.

            if (controller.TopLevelMenuItems != null)
            {
                // The menu strip is created lazily by the first controller with items, so a
                // hierarchy without menu items leaves MainMenuStrip null.
                if (_MainMenuStrip == null && controller.TopLevelMenuItems.Count > 0)
                {
                    _MainMenuStrip = new MenuStrip();
                    // Layout stays suspended while recursion adds items; every level resumes it
                    // below, and the outermost call performs the last resume.
                    _MainMenuStrip.SuspendLayout();
                    Controls.Add(_MainMenuStrip);
                    base.MainMenuStrip = _MainMenuStrip;
                }

                // Every top-level item must be a ToolStripMenuItem; any other item type throws
                // InvalidCastException.
                foreach (ToolStripMenuItem item in controller.TopLevelMenuItems)
                {
                    _MainMenuStrip.Items.Add(item);
                    MapMenuItemCommand(item, controller);
                }
            }

            foreach (MvcController child in controller.Children)
            {
                BuildMenuStrip(child);
            }
            if (_MainMenuStrip != null)
            {
                _MainMenuStrip.Location = new Point(0, 0);
                _MainMenuStrip.ResumeLayout(true);
            }
        }

        private void MapMenuItemCommand(ToolStripMenuItem menuItem, MvcController controller)
        {
            // Only leaf items are mapped to commands; items with drop-downs act only as
            // containers.
            if (menuItem.DropDownItems.Count == 0)
            {
                controller.MapCommand(menuItem);
            }
            else
            {
                // Separators or other non-menu drop-down items are skipped.
                foreach (ToolStripItem child in menuItem.DropDownItems)
                {
                    ToolStripMenuItem childMenuItem = child as ToolStripMenuItem;
                    if (childMenuItem != null)
                    {
                        MapMenuItemCommand(childMenuItem, controller);
                    }
                }
            }
        }

        /// <summary>
        /// The implementation of IConfigurable. It
        /// calls the Configure() method using the 
        /// ViewConfigurationHelper
        /// </summary>
        /// <param name="configDoc">The configuration document</param>
        /// <param name="path">The path of the configuration file</param>
        public void Configure(IXPathNavigable configDoc, string path)
        {
            _ConfigHelper.Configure(this, configDoc, path);
        }

        /// <summary>
        /// Initializes the IView.
        /// </summary>
        /// <param name="controller">IController to associate with this IView.</param>
        /// <param name="viewModel">IViewModel to associate with this IView.</param>
        public virtual void Initialize(IController controller, IViewModel viewModel)
        {
            _AssocController = controller;
            _AssocViewModel = viewModel;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the ViewModel associated to this IView.
        /// </summary>
        public IViewModel ViewModel
        {
            get
            {
                return _AssocViewModel;
            }
            set
            {
                // Any IViewModel implementation is stored as given.
                _AssocViewModel = value;
            }
        }

        /// <summary>
        /// Gets the IController associated to this IView.
        /// </summary>
        public IController Controller
        {
            get
            {
                return _AssocController;
            }
        }

        /// <summary>
        /// Gets the children of this view.
        /// </summary>
        public IList<IView> Children
        {
            get
            {
                return _ViewChildren;
            }
        }

        /// <summary>
        /// Virtual method to redraw the IView
        /// </summary>
        public virtual void Draw()
        {
        }

        /// <summary>
        /// Displays the given cursor.
        /// </summary>
        /// <param name="cursor">Cursor to display.</param>
        public void SetCursor(Cursor cursor)
        {
            Cursor = cursor;
        }

        /// <summary>
        /// Updates the user interface (IView) by copying
        /// the data from the model. 
        /// </summary>
        public virtual void UpdateFromModel()
        {
        }

        /// <summary>
        /// Signals the view that the data model has changed
        /// to a new data model object.
        /// </summary>
        public virtual void OnNewDataModel()
        {
        }

        /// <summary>
        /// Gets the control that is the user interface for
        /// the current input.
        /// </summary>
        public virtual Control UserInputTargetControl
        {
            get { return this; }
        }

        /// <summary>
        /// Gets a dictionary of MenuStrips, by name, that have been designated
        /// by the view configuration helper.
        /// </summary>
        public Dictionary<string, MenuStrip> MenuStrips
        {
            get { return _MenuStrips; }
        }

        /// <summary>
        /// Gets a dictionary of ToolStrips, by name, that have been designated
        /// by the view configuration helper.
        /// </summary>
        public Dictionary<string, ToolStrip> ToolStrips
        {
            get { return _ToolStrips; }
        }

        /// <summary>
        /// Gets the toolstrip panel that contains the windows forms
        /// application's toolstrips.
        /// </summary>
        public ToolStripPanel ToolStripTopPanel
        {
            get { return _ToolStripTopPanel; }
        }

        /// <summary>
        /// This virtual method is called to add existing child view
        /// controls to the formview.
        /// </summary>
        public virtual void AddChildViewControls()
        {
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MvcFormView));
            this.SuspendLayout();
            // 
            // MvcFormView
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "MvcFormView";
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Never filled by this class, so Children is empty unless a subclass adds to it.
        /// </summary>
        List<IView> _ViewChildren = new List<IView>();

        private IViewModel _AssocViewModel;
        private IController _AssocController;

        private Dictionary<string, MenuStrip> _MenuStrips;
        private Dictionary<string, ToolStrip> _ToolStrips;

        private ViewConfigurationHelper _ConfigHelper;

        private ToolStripPanel _ToolStripTopPanel;

        private MenuStrip _MainMenuStrip;


        #endregion
    }
}
