using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SelviZa.UISample.Framework.Interfaces;

namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// This class represents an UICommand (Controller Command) that can initiate a Tool.
    /// </summary>
    public class BaseUICommand
    {
        #region Public Methods
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BaseUICommand()
        {
        }
  
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controller">Controller to which this UICommand is associated.</param>
        /// <param name="image">Imagery to be associated with this UICommand.</param>
        /// <param name="tool">Tool to be associated with this UICommand.</param>
        public BaseUICommand(IController controller, Image image, ITool tool)
        {
            // A controller that is not an MvcController is stored as null, so Controller returns
            // null and ExecuteTool passes null to the tool.
            this._AssociatedController = controller as MvcController;
            this._AssociatedImage = image;
            this._AssociatedTool = tool;
            // Every constructor except the default one creates this list; after the default
            // constructor ToolStripItems returns null.
            _AssociatedToolStripItems =  new List<ToolStripItem>();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controller">Controller to which this UICommand is associated.</param>
        /// <param name="image">Imagery to be associated with this UICommand.</param>
        /// <param name="tool">Tool to be associated with this UICommand.</param>
        /// <param name="tooltipText">Text for tooltip.</param>
        public BaseUICommand(IController controller, Image image, ITool tool,
            string tooltipText)
        {
            this._AssociatedController = controller as MvcController;
            this._AssociatedImage = image;
            this._AssociatedTool = tool;
            this._TooltipText = tooltipText;
            _AssociatedToolStripItems = new List<ToolStripItem>();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="controller">Controller to which this UICommand is associated.</param>
        /// <param name="image">Imagery to be associated with this UICommand.</param>
        /// <param name="tool">Tool to be associated with this UICommand.</param>
        /// <param name="tooltipText">Text for tooltip.</param>
        /// <param name="checkOnClick">Indicates if this UICommand is checked on click.</param>
        public BaseUICommand(IController controller, Image image, ITool tool,
            string tooltipText, bool checkOnClick)
        {
            _AssociatedController = controller as MvcController;
            _AssociatedImage = image;
            _AssociatedTool = tool;
            _TooltipText = tooltipText;
            _AssociatedToolStripItems = new List<ToolStripItem>();
            // CheckOnClick has no setter and defaults to false, so only this constructor can make
            // it true.
            _CheckOnClick = checkOnClick;
        }
  
        /// <summary>
        /// Gets or sets the visual associated to this UICommand.
        /// </summary>
        public Image AssociatedImage
        {
            get { return _AssociatedImage; }
            set { _AssociatedImage = value; }
        }

        /// <summary>
        /// Gets or sets the tooltip text for this UICommand.
        /// </summary>
        public string TooltipText
        {
            get { return _TooltipText; }
            set { _TooltipText = value; }
        }

        /// <summary>
        /// Gets the Controller that is associated to this UICommand.
        /// </summary>
        public MvcController Controller
        {
            get { return _AssociatedController; }
        }

        /// <summary>
        /// Gets or sets if this UICommand is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the Tool that is associated with this UICommand.
        /// </summary>
        public ITool AssociatedTool
        {
            get { return _AssociatedTool; }
            set { _AssociatedTool = value; }
        }

        /// <summary>
        /// Gets if this UICommand is checked on click.
        /// </summary>
        public bool CheckOnClick
        {
            get { return _CheckOnClick; }
        }

        /// <summary>
        /// Gets the list of ToolStripItems the command is associated with.
        /// </summary>
        public IList<ToolStripItem> ToolStripItems
        {
            get { return _AssociatedToolStripItems; }
        }

        /// <summary>
        /// Virtual method to match the state of the UICommand to the user interface.
        /// </summary>
        public virtual void UpdateAssociatedUI()
        {
        }

        /// <summary>
        /// Virtual method to use the tool associated with this UICommand.
        /// </summary>
        public virtual void ExecuteTool()
        {
            // Tool failures are shown to the user rather than propagated; a null AssociatedTool
            // also ends in this message box as a NullReferenceException.
            try
            {
                AssociatedTool.Execute(Controller);
            }
            catch (Exception toolEx)
            {
                MessageBox.Show(toolEx.Message,
                    StringTable.ToolExecutionErrorFormat());
            }
        }
        #endregion

        #region Private Fields
        private Image _AssociatedImage;
        private string _TooltipText;
        private MvcController _AssociatedController;
        private ITool _AssociatedTool;
        /// <summary>
        /// Defaults to false; none of the constructors sets Enabled.
        /// </summary>
        private bool _Enabled;
        private List<ToolStripItem> _AssociatedToolStripItems;
        private bool _CheckOnClick;
        #endregion
    }    
}
