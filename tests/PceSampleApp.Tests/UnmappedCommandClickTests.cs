using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Viewer;
using Xunit;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// A toolbar button or menu item whose tool name names no command: MapCommand leaves it
	/// unbound, and a click on it must not throw.
	/// </summary>
	[Collection("Screen")]
	public class UnmappedCommandClickTests
	{
		private static Scene3DController Configured()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Controller>" +
				"<Toolbars><Toolbar><ToolButton><ToolName>Sample.MissingTool</ToolName></ToolButton></Toolbar></Toolbars>" +
				"<Menus><Menu><Caption>Tools</Caption><Item><ToolName>Sample.MissingTool</ToolName><Caption>Missing</Caption></Item></Menu></Menus>" +
				"</Controller>");
			Scene3DController controller = new Scene3DController();
			controller.Configure(document);
			return controller;
		}

		[Fact]
		public void ClickingAnUnmappedToolButtonOrMenuItemLeavesNoCurrentCommand()
		{
			Scene3DController controller = Configured();
			ToolStripButton button = (ToolStripButton)Assert.Single(Assert.Single(controller.ToolStrips).Items.Cast<ToolStripItem>());
			ToolStripMenuItem item = (ToolStripMenuItem)Assert.Single(Assert.Single(controller.TopLevelMenuItems).DropDownItems.Cast<ToolStripItem>());
			controller.MapCommand(button);
			controller.MapCommand(item);
			Assert.Equal("Sample.MissingTool", button.Tag);
			Assert.Equal("Sample.MissingTool", item.Tag);

			controller.ToolButtonClickEventHandler(button, EventArgs.Empty);
			Assert.Null(controller.CurrentCommand);

			controller.MenuClickEventHandler(item, EventArgs.Empty);
			Assert.Null(controller.CurrentCommand);
		}
	}
}
