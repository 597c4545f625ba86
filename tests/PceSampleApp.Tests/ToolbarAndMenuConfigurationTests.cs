using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Viewer;
using Xunit;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// Toolbars and menus of a controller configuration, as MvcController.Configure reads them and
	/// the main frame builds its menu strip from them.
	/// </summary>
	[Collection("Screen")]
	public class ToolbarAndMenuConfigurationTests : IDisposable
	{
		private const string Declaration = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
		private readonly string _Folder = Path.Combine(Path.GetTempPath(), "pcesampleapp-" + Guid.NewGuid().ToString("N"));

		public ToolbarAndMenuConfigurationTests()
		{
			Directory.CreateDirectory(_Folder);
		}

		public void Dispose()
		{
			Directory.Delete(_Folder, true);
		}

		private string WriteFile(string name, string xml)
		{
			string path = Path.Combine(_Folder, name);
			File.WriteAllText(path, xml);
			return path;
		}

		private static Scene3DController Configured(string controllerBody)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(Declaration + "<Controller>" + controllerBody + "</Controller>");
			Scene3DController controller = new Scene3DController();
			controller.Configure(document);
			return controller;
		}

		[Fact]
		public void ReadsToolbarsAndATopLevelMenuFromTheirOwnFilesThatBeginWithAnXmlDeclaration()
		{
			string toolbars = WriteFile("toolbars.xml", Declaration +
				"<Toolbars><Toolbar><ToolButton><ToolName>Sample.OpenTool</ToolName></ToolButton></Toolbar></Toolbars>");
			string menu = WriteFile("menu.xml", Declaration +
				"<Menu><Caption>Extras</Caption><Item><ToolName>Sample.InfoTool</ToolName><Caption>Info</Caption></Item></Menu>");

			Scene3DController controller = Configured(
				"<Toolbars FileName=\"" + toolbars + "\"/><Menus><Menu FileName=\"" + menu + "\"/></Menus>");

			ToolStrip toolbar = Assert.Single(controller.ToolStrips);
			Assert.Equal("Sample.OpenTool", Assert.Single(toolbar.Items.Cast<ToolStripItem>()).Tag);
			ToolStripMenuItem extras = Assert.Single(controller.TopLevelMenuItems);
			Assert.Equal("Extras", extras.Text);
			Assert.Equal("Sample.InfoTool", Assert.Single(extras.DropDownItems.Cast<ToolStripItem>()).Tag);
		}

		[Fact]
		public void AToolButtonWithATooltipIsTaggedWithItsToolName()
		{
			Scene3DController controller = Configured(
				"<Toolbars><Toolbar><ToolButton><ToolName>Sample.OpenTool</ToolName><TooltipText>Open a file</TooltipText></ToolButton></Toolbar></Toolbars>");

			ToolStripItem button = Assert.Single(Assert.Single(controller.ToolStrips).Items.Cast<ToolStripItem>());
			Assert.Equal("Sample.OpenTool", button.Tag);
			Assert.Equal("Open a file", button.ToolTipText);
		}

		[Fact]
		public void TheMainMenuTakesADropDownMenuThatHoldsASeparator()
		{
			Scene3DController controller = Configured(
				"<Menus><Menu><Caption>Tools</Caption>" +
				"<Item><ToolName>Sample.OpenTool</ToolName><Caption>Open</Caption></Item>" +
				"<Item><ToolName>Sample.InfoTool</ToolName><Caption>Info</Caption></Item></Menu></Menus>");
			ToolStripMenuItem tools = Assert.Single(controller.TopLevelMenuItems);
			tools.DropDownItems.Insert(1, new ToolStripSeparator());

			using (Scene3DMainFrame frame = Viewer.NewScene3DMainFrame())
			{
				frame.BuildMenuStrip(controller);

				Assert.Same(tools, Assert.Single(frame.MainMenuStrip.Items.Cast<ToolStripItem>()));
				Assert.Equal(3, tools.DropDownItems.Count);
			}
		}
	}
}
