using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using Xunit;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// The main frame with its scene view, built as the configuration builds them, showing a small
	/// cloud.
	/// </summary>
	[Collection("Screen")]
	public class ViewerTests
	{
		[Fact]
		public void MainFrameHostsTheSceneViewWithTheToolbarAndMenusAndShowsTheCloud()
		{
			using (TestCloud data = new TestCloud())
			using (Viewer viewer = new Viewer())
			{
				// The scene view fills the left panel; the scene controller's toolbar and menus
				// are merged into the frame and mapped to their commands.
				Assert.Same(viewer.Frame, viewer.View.FindForm());
				Assert.NotNull(viewer.Frame.Icon);
				Assert.Equal(new[] { "File", "View", "Tools" }, viewer.Frame.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
				ToolStrip toolbar = viewer.Frame.ToolStripTopPanel.Controls.OfType<ToolStrip>().Single();
				Assert.All(toolbar.Items.Cast<ToolStripItem>(), item => Assert.IsType<BaseUICommand>(item.Tag));
				Assert.Equal(0, viewer.PointPixels());

				IRProperties3D cloud = data.Open();
				viewer.ShowCloud(cloud);

				Assert.Same(cloud, viewer.ViewModel.PointCloud);
				Assert.Equal(TestCloud.Side * TestCloud.Side, ((IScene3DDataModel)viewer.SceneController.DataModel).PointCount);
				Assert.True(viewer.WaitForPointPixels(200) >= 200);
			}
		}
	}
}
