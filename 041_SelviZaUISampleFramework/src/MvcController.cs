using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Xml.XPath;
using System.Reflection;
using System.Globalization;
using SelviZa.Exceptions;
using SelviZa.UISample.SharedImages;

namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// The MvcController is the basic implementation of the controller interface.
	/// </summary>
	public abstract class MvcController : IController
	{
		/// <summary>
		///  A delimitor string between a tool and a UI command name.
		/// </summary>
		private const char _Delimitor = ';';

		#region private member variables
		private IController _ParentController;
		private List<IController> _ChildControllers;

		private IDataModel _DataModel;

		private IView _View;

		private Dictionary<string, BaseUICommand> _Commands;
		private BaseUICommand _CurrentUICommand;
		private UserInputActions _CurrentUserInputListeners;
		private Control _UserInputTargetControl;

		private List<ITool> _FacelessTools;

		private List<ToolStrip> _ToolStrips;
		private List<ToolStripMenuItem> _TopLevelMenuItems;

		private string _ResourceAssembly;
		private string _ResourceNameSpace;

		// the name of the tools assembly
		private string _ToolsAssembly;

		/// <summary>
		/// Reflection looks up a command type's constructor by exactly this signature (controller,
		/// image, tool, tooltip, flag). A type named in a UICommand element must declare a public
		/// constructor with these parameter types in this order, or creating it fails.
		/// </summary>
		static Type[] _UICommandCtorParams = new Type[] 
        {typeof(IController),typeof(Image),typeof(ITool),typeof(string),typeof(bool)};

		private ImageProvider _ImageProvider;

		#endregion

		#region public events
		/// <summary>
		/// Gets called whenever a user input is received.
		/// </summary>
		public event GenericUserInputEventHandler _UserInputHandler;
		#endregion

		#region implemeting interface Controller
		#region IController Members

		/// <summary>
		/// Registers for user input events which are specified with the
		/// parameter action. 
		/// </summary>
		/// <param name="action"></param>
		private void HookSpecifiedUIInputEvents(UserInputActions action)
		{
			Control userInputTargetControl = _View.UserInputTargetControl;
			// The target is stored so that unhooking later uses the same control even if the
			// view's target changes.
			_UserInputTargetControl = userInputTargetControl;
			if (userInputTargetControl != null)
			{
				// This records only the latest set of flags. Earlier calls with other flags are
				// not merged into it.
				_CurrentUserInputListeners = action;
				if ((action & UserInputActions.MouseDown) != 0)
				{
					userInputTargetControl.MouseDown += new
								System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
				}
				if ((action & UserInputActions.MouseUp) != 0)
				{
					userInputTargetControl.MouseUp += new
							  System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
				}
				if ((action & UserInputActions.MouseClick) != 0)
				{
					userInputTargetControl.MouseClick += new
							 System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
				}
				if ((action & UserInputActions.MouseDoubleClick) != 0)
				{
					userInputTargetControl.MouseDoubleClick += new
						  System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
				}
				if ((action & UserInputActions.MouseMove) != 0)
				{
					userInputTargetControl.MouseMove += new
								System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
				}
				if ((action & UserInputActions.MouseWheel) != 0)
				{
					userInputTargetControl.MouseWheel += new
							 System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
				}

				if ((action & UserInputActions.KeyDown) != 0)
				{
					userInputTargetControl.KeyDown += new
								KeyEventHandler(this.OnKeyDown);
				}
				if ((action & UserInputActions.KeyUp) != 0)
				{
					userInputTargetControl.KeyUp += new
								 System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
				}
				if ((action & UserInputActions.KeyPress) != 0)
				{
					userInputTargetControl.KeyPress += new
							 System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
				}
			}
		}

		/// <summary>
		/// The specified events won't be listened from now on.
		/// </summary>
		/// <param name="action"></param>
		private void UnhookSpecifiedUIInputEvents(UserInputActions action)
		{
			Control uiInputTarget = _UserInputTargetControl;
			// When this controller has no target of its own, the parent's target is used, because
			// the events may have been hooked there.
			if (uiInputTarget == null && Parent != null)
				uiInputTarget = ((MvcController)Parent).UserInputTargetControl;
			if (uiInputTarget != null)
			{
				if ((action & UserInputActions.MouseDown) != 0)
				{
					uiInputTarget.MouseDown -= new
							  System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
				}
				if ((action & UserInputActions.MouseUp) != 0)
				{
					uiInputTarget.MouseUp -= new
							System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
				}
				if ((action & UserInputActions.MouseClick) != 0)
				{
					uiInputTarget.MouseClick -= new
							System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
				}
				if ((action & UserInputActions.MouseDoubleClick) != 0)
				{
					uiInputTarget.MouseDoubleClick -= new
							System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
				}
				if ((action & UserInputActions.MouseMove) != 0)
				{
					uiInputTarget.MouseMove -= new
								System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
				}
				if ((action & UserInputActions.MouseWheel) != 0)
				{
					uiInputTarget.MouseWheel -= new
							 System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
				}

				if ((action & UserInputActions.KeyDown) != 0)
				{
					uiInputTarget.KeyDown -= new
								KeyEventHandler(this.OnKeyDown);
				}
				if ((action & UserInputActions.KeyUp) != 0)
				{
					uiInputTarget.KeyUp -= new
							 KeyEventHandler(this.OnKeyUp);
				}
				if ((action & UserInputActions.KeyPress) != 0)
				{
					uiInputTarget.KeyPress -= new
							 System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
				}
			}
		}

		private void UnhookCurrentUIInputListeners()
		{
			UnhookSpecifiedUIInputEvents(_CurrentUserInputListeners);
		}

		public static void SetCommandCheckState(BaseUICommand command, bool isChecked)
		{
			foreach (var item in command.ToolStripItems)
			{
				var tsb = item as ToolStripButton;
				if (tsb != null)
					if (tsb.CheckOnClick)
						tsb.Checked = isChecked;
			}
		}

		public void MapCommand(ToolStripItem item)
		{
			if (item is ToolStripButton)
			{
				ToolStripButton tsb = item as ToolStripButton;
				BaseUICommand uiCommand;
				string toolName = tsb.Tag as string;
				// The Tag must still be a string here. TryGetValue throws ArgumentNullException on
				// a null key, so a button or combo without a Tag fails before the not-found check.
				Commands.TryGetValue(toolName, out uiCommand);
				// ignore command if not found..
				if (uiCommand == null) return;
				// Replacing the name with the command is what the click handlers rely on, because
				// they cast Tag to BaseUICommand.
				tsb.Tag = uiCommand;
				// set tool-tip-text if set
				tsb.ToolTipText = uiCommand.TooltipText;
				tsb.Image = uiCommand.AssociatedImage;
				tsb.Name = uiCommand.AssociatedTool.Name;
				// The button was constructed with the tool name as its text. Clearing it leaves
				// the button showing only its image.
				item.Text = "";
				uiCommand.ToolStripItems.Add(tsb);
				uiCommand.AssociatedTool.Initialize(uiCommand);
			}
			else if (item is ToolStripComboBox)
			{
				ToolStripComboBox tscb = item as ToolStripComboBox;
				BaseUICommand uiCommand;
				string toolName = tscb.Tag as string;
				Commands.TryGetValue(toolName, out uiCommand);
				// ignore command if not found..
				if (uiCommand == null) return;
				// set tool-tip-text if set
				tscb.ToolTipText = uiCommand.TooltipText;
				tscb.Tag = uiCommand;
				tscb.Name = uiCommand.AssociatedTool.Name;
				uiCommand.ToolStripItems.Add(tscb);
				uiCommand.AssociatedTool.Initialize(uiCommand);
			}
		}

		public void MapCommand(ToolStripMenuItem item)
		{
			// Exception count
			if (item.DropDownItems.Count > 0)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(
					 StringTable.InvalidController);

			BaseUICommand uiCommand;
			string toolName = item.Tag as string;
			// Command not found
			if (toolName == null) return;
			Commands.TryGetValue(toolName, out uiCommand);
			//  ignore command if not found..
			if (uiCommand == null) return;
			// Enable access to command and its member
			item.Tag = uiCommand;
			item.ToolTipText = uiCommand.TooltipText;
			item.Image = uiCommand.AssociatedImage;
			uiCommand.ToolStripItems.Add(item);
			uiCommand.AssociatedTool.Initialize(uiCommand);
		}

		#region Controller independent user input handling
		/// <summary>
		/// When a user pushes a button this method will be called.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnMouseDown(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.MouseDown, e);
		}

		/// <summary>
		/// When a user releases a pressed button this method will be called.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnMouseUp(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.MouseUp, e);
		}

		/// <summary>
		/// You probably won't need this since this is basically a mouse down - mouse up pair.
		/// This is only the case when a user uses the left-mouse-button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnMouseClick(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.MouseClick, e);
		}

		/// <summary>
		/// You probably won't need this as well.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnMouseDoubleClick(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.MouseDoubleClick, e);
		}

		/// <summary>
		/// Every time the mouse gets moved over the target object this handler will be
		/// called.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnMouseMove(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.MouseMove, e);
		}

		/// <summary>
		/// Handler for all screen relevant wheel events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void OnMouseWheel(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.MouseWheel, e);
		}

		protected virtual void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.KeyDown, e);
		}
		protected virtual void OnKeyUp(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.KeyUp, e);
		}
		protected virtual void OnKeyPress(object sender, EventArgs e)
		{
			if (_UserInputHandler != null)
				_UserInputHandler(sender, UserInputActions.KeyPress, e);
		}
		#endregion

		#region IController Members

		public IDictionary<string, BaseUICommand> Commands
		{
			get
			{
				if (_Commands == null)
					_Commands = new Dictionary<string, BaseUICommand>(100);
				return _Commands;
			}
		}

		public BaseUICommand CurrentCommand
		{
			get
			{
				return _CurrentUICommand;
			}
			set
			{
				_CurrentUICommand = value;
			}
		}

        public IDataModel DataModel
        {
            get
            {
                return _DataModel;
            }
            set
            {
                _DataModel = value;
            }
        }

		public IViewModel ViewModel
		{
			get
			{
				return this.View.ViewModel;
			}
			set
			{
				this._View.ViewModel = value;
			} 
		}

		public IView View
		{
			get { return _View; }
		}
		public IList<ITool> FacelessTools
		{
			get
			{
				if (_FacelessTools == null)
				{
					_FacelessTools = new List<ITool>(10);
				}
				return _FacelessTools;
			}
		}

		public virtual void Initialize(IView view, IDataModel dataModel)
		{
			// Reinitialising drops every listener that was registered earlier.
			_UserInputHandler=null;
			_DataModel = dataModel;
			_View = view;

			_CurrentUserInputListeners = UserInputActions.None;

			if (_View.Children != null)
			{
				foreach (IView child in _View.Children)
				{
					// If a child in view.Children has no controller there will not be a controller for
					// the view...
					Children.Add(child.Controller);
					if (child.Controller != null)
					{
						child.Controller.Parent = this;
					}
				}
			}
		}

		public virtual void Configure(IXPathNavigable configDoc)
		{
			if (configDoc == null)
			{
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(
					StringTable.MissingControllerConfiguration);
			}

			this.ToolStrips = new List<ToolStrip>();
			this.TopLevelMenuItems = new List<ToolStripMenuItem>();

			XmlDocument uiLayoutDoc = configDoc as XmlDocument;
			XmlAttribute srcAttribute;

			XmlNode toolsXmlDecl = null;
			// First level returning the document type
			foreach (XmlNode firstLevelNode in uiLayoutDoc.ChildNodes[1])
			{
				if (firstLevelNode.Name == StringConstants.Tools)
				{
					srcAttribute = firstLevelNode.Attributes[StringConstants.ResourceAssembly];
					if (srcAttribute != null)
					{
						_ResourceAssembly = srcAttribute.InnerText;
						// The attribute is blanked in the passed-in document, so reading the same
						// document a second time will not pick up the resource assembly again.
						// When ResourceAssembly is present, ResourceNameSpace must also be
						// present, or the next lines throw a NullReferenceException.
						srcAttribute.InnerText = "";
						srcAttribute = firstLevelNode.Attributes[StringConstants.ResourceNameSpace];
						_ResourceNameSpace = srcAttribute.InnerText;
					}
					toolsXmlDecl = firstLevelNode;
				}
				if (firstLevelNode.Name == StringConstants.Toolbars)
				{
					ReadToolbars(firstLevelNode);
				}
				if (firstLevelNode.Name == StringConstants.Menus)
				{
					ReadMenus(firstLevelNode);
				}
			}
			// Tools are created only after the whole root has been read, so toolbars and menus
			// already exist by then. Their Tags still hold strings until MapCommand replaces them
			// with commands.
			if (toolsXmlDecl != null)
			{
				foreach (XmlNode toolsNode in toolsXmlDecl)
				{
					if (toolsNode.Name == StringConstants.Assembly)
					{
						// CreateCommandAndTool copies _ToolsAssembly when it starts, so the
						// Assembly element must come before any Tool that relies on it. A Tool can
						// override it with its own Assembly child.
						_ToolsAssembly = toolsNode.FirstChild.Value;
					}
					if (toolsNode.Name == StringConstants.Tool)
					{
						CreateCommandAndTool(toolsNode);
					}
				}
			}
			MvcFormView view = this.View as MvcFormView;
			if (view == null)
			{
				for (IController controller = this.Parent; controller != null; controller = controller.Parent)
				{
					view = this.Parent.View as MvcFormView;
				}
			}

		}

		private void ReadToolbars(IXPathNavigable toolbarsNode)
		{
			XmlNode aToolbarsNode = toolbarsNode as XmlNode;
			string toolbarsFileName;
			XmlAttribute fileNameAttribute = aToolbarsNode.Attributes[StringConstants.FileName];
			if (fileNameAttribute != null)
			{
				toolbarsFileName = fileNameAttribute.InnerText;
				if (File.Exists(toolbarsFileName))
				{
					XmlDocument toolbarDoc = new XmlDocument();
					toolbarDoc.Load(toolbarsFileName);
					ReadToolbars(toolbarDoc.DocumentElement);
				}
				else
				{
					// A missing toolbar file is reported and then skipped, so configuration
					// continues without that toolbar. Missing menu files are not checked first;
					// XmlDocument.Load throws for them.
					MessageBox.Show(StringTable.UIConfogurationFileNotFoundFormat(StringTable.Toolbar, toolbarsFileName),
						   StringTable.AssemblyLoadFailedFormat(CultureInfo.CurrentUICulture),
						   MessageBoxButtons.OK, MessageBoxIcon.Error,
						   MessageBoxDefaultButton.Button1,
						   MessageBoxOptions.DefaultDesktopOnly);
				}
			}
			else
			{
				foreach (XmlNode toolbarNode in aToolbarsNode.ChildNodes)
				{
					ReadToolbar(toolbarNode);
				}
			}
		}

		private void ReadToolbar(IXPathNavigable toolbarNode)
		{
			XmlNode atoolbarNode = toolbarNode as XmlNode;
			string toolbarFileName;
			XmlAttribute fileNameAttribute = atoolbarNode.Attributes[StringConstants.FileName];
			if (fileNameAttribute != null)
			{
				toolbarFileName = fileNameAttribute.InnerText;
				if (File.Exists(toolbarFileName))
				{
					XmlDocument toolbarDoc = new XmlDocument();
					toolbarDoc.Load(toolbarFileName);
					ReadToolbar(toolbarDoc.DocumentElement);
				}
				else
				{
					MessageBox.Show(StringTable.UIConfogurationFileNotFoundFormat(StringTable.Toolbar, toolbarFileName),
						   StringTable.AssemblyLoadFailedFormat(CultureInfo.CurrentUICulture),
						   MessageBoxButtons.OK, MessageBoxIcon.Error,
						   MessageBoxDefaultButton.Button1,
						   MessageBoxOptions.DefaultDesktopOnly);
				}
			}
			else
			{
				ToolStrip tstrip = new ToolStrip();
				foreach (XmlNode toolbarItemNode in atoolbarNode.ChildNodes)
				{
					ToolStripItem tsi = ReadToolbarItem(toolbarItemNode);
					if (tsi != null)
						tstrip.Items.Add(tsi);
				}
				ToolStrips.Add(tstrip);
			}
		}

		private ToolStripItem ReadToolbarItem(IXPathNavigable toolbarItemNode)
		{
			XmlNode atoolbarItemNode = toolbarItemNode as XmlNode;

			if (atoolbarItemNode.Name == StringConstants.ToolButton)
			{
				return this.CreateToolButtonItem(atoolbarItemNode);
			}
			else if (atoolbarItemNode.Name == StringConstants.ComboButton)
			{
				ToolStripItem comboButton = new ToolStripComboBox();
				// A combo box gets its whole inner text as its Tag, which follows the same key
				// rule as buttons.
				comboButton.Tag = atoolbarItemNode.InnerText; // save command name in tag
				return comboButton;
			}
			return null;
		}

		private ToolStripItem CreateToolButtonItem(IXPathNavigable node)
		{
			Image buttonImage=null;
			string commandName = "";
		    string text = "";

		    XmlNode xmlNode = node as XmlNode;
			foreach(XmlNode menuChildNode in xmlNode)
			{
				if (menuChildNode.Name == StringConstants.ToolName)
				{
					commandName = menuChildNode.FirstChild.Value;
				}
				else if (menuChildNode.Name == StringConstants.Image)
				{
					buttonImage = this.FindImage(menuChildNode.FirstChild.Value);
				}
				else if (menuChildNode.Name == StringConstants.TooltipText)
				{
					text = menuChildNode.FirstChild.Value;
				}
			}

			ToolStripButton toolBarItem = new ToolStripButton(commandName, buttonImage, this.ToolButtonClickEventHandler);
			// The lookup key is the text of the tool name child. MapCommand only matches when that
			// text equals a key in Commands.
			toolBarItem.Tag = commandName; // save command name in tag
			if (text.Length > 0)
			{
				toolBarItem.ToolTipText = text;
			}
			return toolBarItem;
		} 
		#endregion

		#region Menus
		private void ReadMenus(IXPathNavigable menusNode)
		{
			XmlNode aMenusNode = menusNode as XmlNode;
			string fileName;
			XmlAttribute fileNameAttribute = aMenusNode.Attributes[StringConstants.FileName];
			if (fileNameAttribute != null)
			{
				fileName = fileNameAttribute.InnerText;
				XmlDocument theDoc = new XmlDocument();
				theDoc.Load(fileName);
				this.ReadMenus(theDoc.DocumentElement);
			}
			else
			{
				foreach(XmlNode menuNode in aMenusNode.ChildNodes)
				{
					ReadMenu(menuNode);
				}
			}
		}

		private ToolStripMenuItem ReadMenu(IXPathNavigable menuNode)
		{
			XmlNode aMenuNode = menuNode as XmlNode;
			string fileName;
			XmlAttribute fileNameAttribute = aMenuNode.Attributes[StringConstants.FileName];
			if (fileNameAttribute != null)
			{
				fileName = fileNameAttribute.InnerText;
				XmlDocument theDoc = new XmlDocument();
				theDoc.Load(fileName);
				ToolStripMenuItem loadedMenu = ReadMenu(theDoc.DocumentElement);
				// A menu loaded from its own file has the document as parent, so it is added
				// here when its referring element sits directly under the Menus element.
				if (aMenuNode.ParentNode.Name == StringConstants.Menus)
				{
					this.TopLevelMenuItems.Add(loadedMenu);
				}
				return loadedMenu;
			}
			else
			{
				ToolStripMenuItem menuToBuild = new ToolStripMenuItem();

				// The caption is read only when it is the first child element of the menu. A
				// caption placed anywhere else is ignored.
				if (aMenuNode.FirstChild.Name == StringConstants.Caption)
				{
					menuToBuild.Text = aMenuNode.FirstChild.FirstChild.Value;
				}
				// Only menus that sit directly under the Menus element become top-level items.
				// Nested menus are added to their parent's drop-down instead.
				if (aMenuNode.ParentNode.Name == StringConstants.Menus)
				{
					this.TopLevelMenuItems.Add(menuToBuild);
				}

				foreach (XmlNode childNode in aMenuNode.ChildNodes)
				{
					if (childNode.Name == StringConstants.Menu)
					{
						ToolStripMenuItem childMenu = ReadMenu(childNode);
						if (childMenu != null)
							menuToBuild.DropDownItems.Add(childMenu);
					}
					if (childNode.Name == StringConstants.Item)
					{
						ToolStripMenuItem menuItem = ReadMenuItem(childNode);
						if (menuItem != null)
							menuToBuild.DropDownItems.Add(menuItem);
					}
				}
				return menuToBuild;
			}
		}

		private ToolStripMenuItem ReadMenuItem(IXPathNavigable menuNode)
		{
            Image buttonImage = null;
		    string toolName = "";
		    string tooltip = "";
		    string text = "";

		    XmlNode xmlNode = menuNode as XmlNode;
			foreach (XmlNode menuChildNode in xmlNode)
			{
				if (menuChildNode.Name == StringConstants.ToolName)
				{
					toolName = menuChildNode.FirstChild.Value;
				}
				if (menuChildNode.Name == StringConstants.Image)
				{
					buttonImage = FindImage(menuChildNode.FirstChild.Value);
				}
				if (menuChildNode.Name == StringConstants.TooltipText)
				{
					tooltip = menuChildNode.FirstChild.Value;
				}
				if (menuChildNode.Name == StringConstants.Caption)
				{
					 text=menuChildNode.FirstChild.Value;
				}
			}

			ToolStripMenuItem menuItem = new ToolStripMenuItem(text, buttonImage, this.MenuClickEventHandler);
				// The Tag holds the tool name, which must match a key in Commands for MapCommand
				// to bind it.
				menuItem.Tag = toolName; // save command name in tag
				if (tooltip.Length > 0)
				{
					menuItem.ToolTipText = tooltip;
				}
				return menuItem;
		}
		#endregion
		/// <summary>
		/// Create Tools instances
		/// </summary>
		/// <param name="node"></param>
		private void CreateCommandAndTool(XmlNode node)
		{
			Image buttonImage=null;
			string commandName=null;
			string toolTipText=null;
		    string assembly = _ToolsAssembly;
		    string uiCommandType = "";

		    foreach(XmlNode childNode in node)
			{
				if (childNode.Name == StringConstants.ToolName)
				{
					commandName = childNode.FirstChild.Value;
				}
				else if(childNode.Name == StringConstants.Image)
				{
					buttonImage = FindImage(childNode.FirstChild.Value);
				}
				else if(childNode.Name == StringConstants.TooltipText)
				{
					toolTipText = childNode.FirstChild.Value;
				}
				//Check for tool specific settings
				else if(childNode.Name == StringConstants.Assembly)
				{
					assembly = childNode.FirstChild.Value;
				}
				else if(childNode.Name == StringConstants.UICommand)
				{
					uiCommandType = childNode.FirstChild.Value;
				}
			}
			Assembly toolsAssembly = null;
			try
			{
				toolsAssembly = Assembly.Load(assembly);
			}
			catch (Exception e)
			{
				if (e is System.ArgumentNullException ||
					e is System.ArgumentException ||
					e is System.IO.FileNotFoundException ||
					e is System.IO.FileLoadException ||
					e is System.BadImageFormatException)
				{
					MessageBox.Show(e.Message, StringTable.AssemblyLoadFailedFormat(CultureInfo.CurrentUICulture),
						MessageBoxButtons.OK, MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1,
						MessageBoxOptions.DefaultDesktopOnly);
				}
					if (toolsAssembly == null) // Error load the assembly!!
					{
						throw SyroNo<IllegalArgumentException>.ConstructFromResource(
						StringTable.AssemblyLoadFailed);
					}
			}
			object tool = null;
			if(toolsAssembly != null)
			{
			try
			{
				// Assembly.CreateInstance returns null, without throwing, when no type has this
				// name. The tool can then be null when it is handed to the command.
				tool = toolsAssembly.CreateInstance(commandName);
			}
			catch (Exception e)
			{
				if (e is System.ArgumentNullException ||
					e is System.ArgumentException ||
					e is System.IO.FileNotFoundException ||
					e is System.IO.FileLoadException ||
					e is System.BadImageFormatException)
				{
					MessageBox.Show(e.Message, StringTable.ObjectCreationFailedFormat(CultureInfo.CurrentUICulture),
						MessageBoxButtons.OK, MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1,
						MessageBoxOptions.DefaultDesktopOnly);
				}
					if (tool == null) // Error creating the instance!!
					{
						throw SyroNo<IllegalArgumentException>.ConstructFromResource(
						   StringTable.ToolCreationFailed, commandName);
					}
			}
			if (uiCommandType.Length > 0)
			{
				BaseUICommand uiCommand = null;
				object[] args = 
					{ this,
					  buttonImage,
					  tool,
					  toolTipText,
					  true
					};
				try
				{
					Type f = toolsAssembly.GetType(uiCommandType);
                    uiCommand = f.GetConstructor(_UICommandCtorParams).Invoke(args) as BaseUICommand;
					// A command built from a UICommand type is stored under the composite key
					// "toolName;typeName", for example "Sample.ZoomTool" + ';' +
					// "Sample.ZoomCommand". A toolbar or menu Tag must equal that whole string for
					// MapCommand to find it. A repeated key throws inside this try and is reported
					// as a creation failure.
					this.Commands.Add(commandName + _Delimitor + uiCommandType, uiCommand);
					uiCommandType = "";
				}
				catch (Exception e)
				{
					MessageBox.Show(StringTable.UICommandCreationFailedFormat(CultureInfo.CurrentUICulture, uiCommandType), StringTable.ObjectCreationFailedFormat(CultureInfo.CurrentUICulture),
						MessageBoxButtons.OK, MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1,
						MessageBoxOptions.DefaultDesktopOnly);
					throw SyroNo<IllegalArgumentException>.ConstructFromResource(e, StringTable.CreationFailed, uiCommandType);

				}
			}
			else
			{
				// A plain command is stored under the bare tool name. Dictionary.Add throws
				// ArgumentException when the same tool name is configured twice.
				this.Commands.Add(commandName, new BaseUICommand(this, buttonImage, tool as ITool, toolTipText));
			}
		}
        }

		public Image FindImage(string imageId)
		{
			Assembly ariched;
			Stream functionImageStream = null;
			// See if we can find the image we need it in the external dll...
			if (_ResourceAssembly != null && _ResourceAssembly.Length > 0)
			{
				ariched = Assembly.Load(_ResourceAssembly);
				// The resource name is a plain concatenation, for example "Sample.Images." +
				// "open.png" gives "Sample.Images.open.png", so the namespace must end with its
				// dot. If there is no exact match, the first manifest name that contains the id as
				// a substring is used.
				functionImageStream = ariched.GetManifestResourceStream(_ResourceNameSpace + imageId);
				if (functionImageStream == null)
				{
					string[] resources = ariched.GetManifestResourceNames();
					foreach (string resource in resources)
					{
                        if (resource.Contains(imageId))
						{
							functionImageStream = ariched.GetManifestResourceStream(resource);
							break;
						}
					}
				}
			}

			// This is reached when no resource assembly is configured or it has no matching
			// resource. The ImageProvider is created lazily on first use and then reused.
			if (functionImageStream == null)
			{
				if (_ImageProvider == null)
					_ImageProvider = new ImageProvider();
				return _ImageProvider.GetImage(imageId);
			}
			else
			{
				//in the external dll
				return Image.FromStream(functionImageStream);
			}
		}
		public IController Parent
		{
			get
			{
				return _ParentController;
			}
			set
			{
				_ParentController = value;
			}
		}

		/// <summary>
		/// We should have a children for each view...
		/// </summary>
		public IList<IController> Children
		{
			get
			{
				if (_ChildControllers == null)
				{
					_ChildControllers = new List<IController>(5);
				}
				return _ChildControllers;
			}
		}

		#region IController Members

		public Control UserInputTargetControl
		{
			get { return _UserInputTargetControl; }
		}

		public IList<ToolStrip> ToolStrips
		{
			get
			{
				return _ToolStrips;
			}
			set
			{
				_ToolStrips = value as List<ToolStrip>;
			}
		}

		public List<ToolStripMenuItem> TopLevelMenuItems
		{
			get
			{
				return _TopLevelMenuItems;
			}
			set
			{
				_TopLevelMenuItems = value;
			}
		}

		public void AddUserInputListener(
			GenericUserInputEventHandler listener, UserInputActions eventsToListen)
		{
            // Each call subscribes both the listener and the control events again. Calling it
            // twice with the same flags makes every event reach the listener twice.
            _UserInputHandler+= listener;
			HookSpecifiedUIInputEvents(eventsToListen);
			UpdateUIElementsState();
			// set the command (in case of tool button) to active 
			if (_CurrentUICommand != null)
				SetCommandCheckState(_CurrentUICommand, true);
		}

		public void RemoveUserInputListener(
			GenericUserInputEventHandler listener, UserInputActions eventsToListen)
		{
			UnhookSpecifiedUIInputEvents(eventsToListen);
			if (_UserInputHandler != null)
                _UserInputHandler -= listener;
			// We must remove the listener from the parent too, 
			// elsewise we might end up with attached listener...
			if (Parent != null)
				Parent.RemoveUserInputListener(listener, eventsToListen);
			UpdateUIElementsState();
			// set the command (in case of tool button) to inactive 
			if (_CurrentUICommand != null)
				SetCommandCheckState(_CurrentUICommand, false);
		}


		public void RemoveUserInputListeners()
		{
			if (_UserInputHandler != null)
			{
				// GetInvocationList returns a copy, so removing listeners inside the loop does not
				// disturb the iteration. Each removal also unhooks the control events that are
				// currently recorded and repeats the removal on the parent.
				Delegate[] delegateList = _UserInputHandler.GetInvocationList();
				GenericUserInputEventHandler generiDelegate;
				foreach (Delegate delegateToRemove in delegateList)
				{
					generiDelegate = (GenericUserInputEventHandler)delegateToRemove;
					RemoveUserInputListener(generiDelegate, this._CurrentUserInputListeners);
				}
			}
		}

		public virtual void UpdateUIElementsState()
		{ }

		/// <summary>
		/// Default paint routine, override if you want some other behavior.
		/// Draws the view which is associated with this controller.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public virtual void PaintHandler(object sender, EventArgs e)
		{
			IView viewToDraw = sender as IView;

			if (viewToDraw != null)
			{
				viewToDraw.Draw();
			}

		}
		public virtual void MenuClickEventHandler(object sender, EventArgs e)
		{
			// Do we have to call update first (to disable previous created events)?
			this.UpdateUIElementsState();

			// disable command for appearance
			if (_CurrentUICommand != null)
			{
				SetCommandCheckState(_CurrentUICommand, false);
			}
			// An item that MapCommand did not bind still holds its tool name as Tag. It leaves
			// _CurrentUICommand null: the previous tool is ended and nothing is executed.
			_CurrentUICommand = ((ToolStripMenuItem)sender).Tag as BaseUICommand;
			// delete all registered events
			RemoveUserInputListeners();
            Control uiInputTarget = _CurrentUICommand != null ? _CurrentUICommand.Controller.View.UserInputTargetControl : null;
            if (uiInputTarget != null)
			{
				// The arrow cursor is restored first, so a tool that wants a different cursor has
				// to set it in ExecuteTool.
				uiInputTarget.Cursor = Cursors.Arrow;
			}
			if (_CurrentUICommand != null)
				_CurrentUICommand.ExecuteTool();

			//In case the param state is not correct but toolstrip buttons
			this.UpdateUIElementsState();

			// set the command (in case of tool button) to active
			if (_CurrentUICommand != null)
				SetCommandCheckState(_CurrentUICommand, true);

		}

		public virtual void ToolButtonClickEventHandler(object sender, EventArgs e)
		{
			// Do we have to call update first (to disable previous created events)?
			this.UpdateUIElementsState();

			// disable command for appearance
			if (_CurrentUICommand != null)
			{
				SetCommandCheckState(_CurrentUICommand, false);
			}

			// The same rule as the menu handler applies: a button whose Tag is not a
			// BaseUICommand ends the previous tool and executes nothing.
			this._CurrentUICommand = ((ToolStripButton)sender).Tag as BaseUICommand;
			// delete all registered events
			RemoveUserInputListeners();

            Control uiInputTarget = _CurrentUICommand != null ? _CurrentUICommand.Controller.View.UserInputTargetControl : null;
            if (uiInputTarget != null)
			{
				uiInputTarget.Cursor = Cursors.Arrow;
			}
			if (_CurrentUICommand != null)
				_CurrentUICommand.ExecuteTool();

			//In case the param state is not correct but toolstrip buttons
			this.UpdateUIElementsState();


			// set the command (in case of tool button) to active 
			if (_CurrentUICommand != null)
				SetCommandCheckState(_CurrentUICommand, true);

		}
		#endregion
		#endregion
		#endregion
	}
}
