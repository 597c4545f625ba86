using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Applications.SampleTools;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.RenderingSample;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using PceSampleApp.Tests;
using Xunit;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace PceSampleApp.Tools.Tests
{
	/// <summary>
	/// The tools that start 063's sample code, each as its toolbar button or mouse events start it
	/// (commands made from SceneController.xml), on the small .scod grid shown in the viewer: 21 x 21
	/// points (x, y) = (-0.5 + i / 20, -0.5 + j / 20) at z = 0 with intensity 21 i + j.
	/// </summary>
	[Collection("Screen")]
	public class SampleToolTests : IDisposable
	{
		private readonly ScodCloud _Data = new ScodCloud();
		private readonly Viewer _Viewer = new Viewer();
		private readonly IRProperties3D _Cloud;

		public SampleToolTests()
		{
			_Cloud = _Data.Open();
			_Viewer.ShowCloud(_Cloud);
		}

		public void Dispose()
		{
			_Viewer.Dispose();
			_Data.Dispose();
		}

		private IScene3DViewModel ViewModel
		{
			get { return _Viewer.ViewModel; }
		}

		private bool Execute(string tool)
		{
			return _Viewer.Tool(tool).Execute(_Viewer.SceneController);
		}

		/// <summary>The grid point (i, j).</summary>
		private static Point3D GridPoint(int i, int j)
		{
			return new Point3D(-0.5 + i / 20.0, -0.5 + j / 20.0, 0.0);
		}

		/// <summary>The points the scene shows (the camera aside): their locations and intensities.</summary>
		internal static List<Tuple<Point3D, short>> VisiblePoints(IScene3DViewModel viewModel)
		{
			List<Tuple<Point3D, short>> points = new List<Tuple<Point3D, short>>();
			using (PropertyDataSource source = viewModel.VisualizationManager.GetPropertyDataSource(null, null, 1000))
			{
				foreach (NVPrimitiveNamedValues record in source)
				{
					NVDouble3D location = (NVDouble3D)record.GetValueByName(WellKnownFields.Location3DProperty.Name);
					points.Add(Tuple.Create(new Point3D(location.X, location.Y, location.Z), record.GetShortByName(WellKnownFields.IntensityProperty.Name)));
				}
			}
			return points;
		}

		/// <summary>
		/// Draws a fence with the fence tool around the grid points within the given distance of
		/// the centre on both axes: clicks its corners, and ends it with the right button.
		/// </summary>
		internal static void FenceSquare(Viewer viewer, double halfSide)
		{
			Assert.True(viewer.Tool("FencePointsTool").Execute(viewer.SceneController));
			foreach (Point3D corner in new[] { new Point3D(-halfSide, -halfSide, 0), new Point3D(halfSide, -halfSide, 0),
				new Point3D(halfSide, halfSide, 0), new Point3D(-halfSide, halfSide, 0) })
			{
				Point2D screen = viewer.ViewModel.Camera.WorldToScreenCoordinates(corner);
				viewer.Mouse("MouseDown", MouseButtons.Left, (int)Math.Round(screen.X), (int)Math.Round(screen.Y));
			}
			viewer.Mouse("MouseDown", MouseButtons.Right, 10, 10);
		}

		private IPickPointToolState Picks
		{
			get { return (IPickPointToolState)((IViewModel)ViewModel).GetInterface(typeof(IPickPointToolState)); }
		}

		private IFenceToolState Fence
		{
			get { return (IFenceToolState)((IViewModel)ViewModel).GetInterface(typeof(IFenceToolState)); }
		}

		[Fact]
		public void FencePointsAddsACornerPerClickFollowsTheMouseAndEndsOnTheRightButton()
		{
			Assert.True(Execute("FencePointsTool"));
			_Viewer.Mouse("MouseDown", MouseButtons.Left, 100, 100);
			_Viewer.Mouse("MouseDown", MouseButtons.Left, 300, 100);
			_Viewer.Mouse("MouseMove", MouseButtons.None, 600, 500);
			// The rubber band: the fence through the two corners and the mouse.
			IRenderable rubberBand = Assert.Single(_Viewer.View.Renderer.Renderables, r => r.GetType().Name == "FenceRenderable");
			Point3D mouse = ViewModel.Camera.ScreenToWorldCoordinates(new Point2D(600, 500));
			Assert.True(rubberBand.BoundingBox.Contains(new Box3D(mouse, mouse)), rubberBand.BoundingBox + " " + mouse);
			Assert.Equal(2, Fence.FencePoints.Count);

			_Viewer.Mouse("MouseDown", MouseButtons.Left, 300, 250);
			_Viewer.Mouse("MouseDown", MouseButtons.Right, 200, 300);
			_Viewer.Mouse("MouseDown", MouseButtons.Left, 100, 250);

			Assert.Equal(new[] { new Point2D(100, 100), new Point2D(300, 100), new Point2D(300, 250) }, Fence.FencePoints);
			Assert.True(Fence.HasFilter);
			Assert.Single(_Viewer.View.Renderer.Renderables, r => r.GetType().Name == "FenceRenderable");
		}

		[Fact]
		public void HideOutsideFenceLeavesOnlyTheFencedPointsVisible()
		{
			FenceSquare(_Viewer, 0.275);

			Assert.True(Execute("HideOutsideFenceTool"));

			List<Tuple<Point3D, short>> visible = VisiblePoints(ViewModel);
			Assert.Equal(11 * 11, visible.Count);
			Assert.All(visible, p => Assert.True(Math.Abs(p.Item1.X) < 0.26 && Math.Abs(p.Item1.Y) < 0.26, p.Item1.ToString()));
			Assert.False(Fence.HasFilter);
		}

		[Fact]
		public void OpenPointsStopsAtTheFormatLookupsLicenceCheckBeforeItsDialogAndKeepsTheCloud()
		{
			// ReadWritePointCloud.OpenPointCloudDialog asks PointCloudUtility for the readable
			// formats, whose lookup of the readers checks the licence: refused.
			Assert.Throws<LicensingException>(() => Execute("OpenPointsTool"));

			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Modal);
			Assert.Same(_Cloud, ((IScene3DDataModel)_Viewer.SceneController.DataModel).PointCloudStore);
		}

		[Fact]
		public void CloseClosesTheCloudAndEmptiesTheSceneAndStatusBar()
		{
			_Viewer.Frame.StatusbarMessage.Text = "grid.scod";

			Assert.True(Execute("CloseTool"));

			Assert.Null(((IScene3DDataModel)_Viewer.SceneController.DataModel).PointCloudStore);
			Assert.Empty(_Viewer.View.Renderer.Renderables);
			Assert.Equal("", _Viewer.Frame.StatusbarMessage.Text);
			Assert.Throws<ObjectDisposedException>(() => _Cloud.GetProperties());
		}

		[Fact]
		public void PerspectiveSwitchesTheCameraToPerspective()
		{
			ViewModel.Camera.IsOrthographic = true;

			Assert.True(Execute("PerspectiveTool"));

			Assert.False(ViewModel.Camera.IsOrthographic);
		}

		[Fact]
		public void HideByIntensityRunsToTheIntensityQuerysLicenceCheckAndBehindItShowsThePointsUpToThePickedIntensity()
		{
			// The pick, as PickPointTool records it once its query has found the point.
			Picks.AddPoint(GridPoint(10, 5), -1);

			// SamplePointCloudUtility.GetIntensityAtPoint asks PointCloudUtility.CreateQuery for
			// the point there: refused.
			Assert.Throws<LicensingException>(() => Execute("HideByIntensityTool"));
			Assert.Null(ViewModel.VisualizationManager.Filter);

			// Behind the check: the tool hides by the intensity found there, 21 * 10 + 5.
			HidePointsByIntensity.HideByIntensity(ViewModel.VisualizationManager, new List<short> { 215 });
			List<Tuple<Point3D, short>> visible = VisiblePoints(ViewModel);
			Assert.Equal(216, visible.Count);
			Assert.All(visible, p => Assert.True(p.Item2 <= 215));
		}

		[Fact]
		public void FindPlaneRunsFromThreePickedPointsToTheAlgorithmsQueryLicenceCheck()
		{
			Picks.AddPoint(GridPoint(2, 2), -1);
			Picks.AddPoint(GridPoint(18, 2), -1);
			Picks.AddPoint(GridPoint(10, 18), -1);
			int renderables = _Viewer.View.Renderer.Renderables.Count;

			// FindPlaneAlgorithm asks PointCloudUtility.CreateQuery for the points around the
			// picked ones: refused.
			Assert.Throws<LicensingException>(() => Execute("FindPlaneTool"));
			Assert.Equal(renderables, _Viewer.View.Renderer.Renderables.Count);
		}

		[Fact]
		public void PointCloudInfoRunsToTheQuerysLicenceCheckAndBehindItCountsThePointsAndFindsTheirCentroid()
		{
			Assert.Throws<LicensingException>(() => Execute("PointCloudInfoTool"));

			// Behind the check: the query ComputeStatistics asks for (all points, from the
			// cache), read as it reads it.
			PointCloudQueryConstraint constraints = new PointCloudQueryConstraint();
			constraints.IsCacheLimited = true;
			ComputePointCloudStatistics.TutorialPointCloudStatistics statistics;
			using (IRQuery query = Behind.Query(_Cloud, constraints))
			{
				statistics = (ComputePointCloudStatistics.TutorialPointCloudStatistics)typeof(ComputePointCloudStatistics)
					.GetMethod("ComputeStatisticsFromQuery", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { query, 0L });
			}

			Assert.Equal(ScodCloud.Side * ScodCloud.Side, statistics.PointCount);
			Assert.True(statistics.Centroid.DistanceTo(new Point3D(0.0)) < 1e-9, statistics.Centroid.ToString());
			// The grid's x and y: -0.5 .. 0.5 in steps of 0.05, 21 times each.
			Assert.Equal(Math.Sqrt(21 * 1.925 / 440), statistics.StandardDeviation.X, 9);
			Assert.Equal(0.0, statistics.StandardDeviation.Z, 9);
		}

		[Fact]
		public void UnitsToggleStopsAtTheGroupFormatLookupsLicenceCheckAndKeepsTheCloud()
		{
			// The wrapper in feet is a group of the cloud; PointCloudUtility's lookup of the
			// group formats checks the licence: refused.
			Assert.Throws<LicensingException>(() => Execute("UnitsToggleTool"));

			Assert.Same(_Cloud, ((IScene3DDataModel)_Viewer.SceneController.DataModel).PointCloudStore);
		}

		[Fact]
		public void SetOriginRunsFromThePickedPointToTheGroupFormatLookupsLicenceCheck()
		{
			Picks.AddPoint(GridPoint(15, 15), -1);

			Assert.Throws<LicensingException>(() => Execute("SetOriginTool"));

			Assert.Same(_Cloud, ((IScene3DDataModel)_Viewer.SceneController.DataModel).PointCloudStore);
		}

		[Fact]
		public void AddCategoryStopsAtTheExtensionFormatLookupsLicenceCheckBeforeItsDialog()
		{
			Assert.Throws<LicensingException>(() => Execute("AddCategoryTool"));

			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Modal);
			Assert.Same(_Cloud, ((IScene3DDataModel)_Viewer.SceneController.DataModel).PointCloudStore);
		}
	}
}
