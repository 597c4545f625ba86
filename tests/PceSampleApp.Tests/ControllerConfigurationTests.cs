using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Viewer;
using Xunit;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// The controller configuration shipped with the program (SceneController.xml), read by
	/// MvcController.Configure as ViewConfigurationHelper hands it to the scene view's controller.
	/// </summary>
	[Collection("Screen")]
	public class ControllerConfigurationTests
	{
		private static List<string> Texts(XmlDocument document, string xpath)
		{
			return document.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText.Trim()).ToList();
		}

		[Fact]
		public void EveryToolGetsACommandAToolbarItemAndAMenuItemOrItsCombo()
		{
			XmlDocument xml = Viewer.LoadXml("SceneController.xml");
			List<string> tools = Texts(xml, "/Controller/Tools/Tool/ToolName");
			Scene3DController controller = new Scene3DController();

			controller.Configure(Viewer.LoadXml("SceneController.xml"));

			// Every tool class of the tools assembly is named.
			List<string> toolClasses = typeof(SelviZa.Applications.SampleTools.NavigateTool).Assembly.GetTypes()
				.Where(t => typeof(ITool).IsAssignableFrom(t) && !t.IsAbstract).Select(t => t.FullName).ToList();
			Assert.Equal(toolClasses.OrderBy(t => t), tools.OrderBy(t => t));
			Assert.Equal(tools.OrderBy(t => t), controller.Commands.Keys.OrderBy(t => t));
			foreach (string tool in tools)
			{
				ITool created = controller.Commands[tool].AssociatedTool;
				Assert.Equal(tool, created.GetType().FullName);
				Assert.NotNull(controller.Commands[tool].AssociatedImage);
			}

			// One toolbar: a button per tool, and the filter combo for TestComboTool.
			ToolStrip toolbar = Assert.Single(controller.ToolStrips);
			List<string> tags = toolbar.Items.Cast<ToolStripItem>().Select(i => (string)i.Tag).ToList();
			Assert.Equal(tools.OrderBy(t => t), tags.OrderBy(t => t));
			Assert.IsType<ToolStripComboBox>(toolbar.Items.Cast<ToolStripItem>().Single(i => ((string)i.Tag).EndsWith(".TestComboTool")));

			// Menus File, View, Tools hold an item for every tool but the combo's.
			Assert.Equal(new[] { "File", "View", "Tools" }, controller.TopLevelMenuItems.Select(m => m.Text));
			List<string> menuTags = controller.TopLevelMenuItems.SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Select(i => (string)i.Tag).ToList();
			Assert.Equal(tools.Where(t => !t.EndsWith(".TestComboTool")).OrderBy(t => t), menuTags.OrderBy(t => t));
		}
	}
}
