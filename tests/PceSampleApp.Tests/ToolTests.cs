using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.Applications.SampleTools;
using SelviZa.Applications.SampleTools.Resources;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.Services;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.Toolkits.Rendering;
using SelviZa.UISample.Framework;
using Xunit;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// The tools of SceneController.xml, each as the toolbar or its mouse events start it, on the
	/// test cloud shown in the viewer.
	/// </summary>
	[Collection("Screen")]
	public class ToolTests : IDisposable
	{
		private readonly TestCloud _Data = new TestCloud();
		private readonly Viewer _Viewer = new Viewer();
		private readonly IRProperties3D _Cloud;
		private readonly int _AllPoints;

		public ToolTests()
		{
			_Cloud = _Data.Open();
			_Viewer.ShowCloud(_Cloud);
			_AllPoints = _Viewer.WaitForPointPixels(200);
		}

		public void Dispose()
		{
			_Viewer.Dispose();
			_Data.Dispose();
		}

		private Camera Camera
		{
			get { return _Viewer.ViewModel.Camera; }
		}

		/// <summary>The point pixels once the view has settled after a change.</summary>
		private int SettledPointPixels()
		{
			int last = -1;
			for (int i = 0; i < 40; i++)
			{
				Viewer.Pump();
				_Viewer.View.Draw();
				Thread.Sleep(50);
				int now = _Viewer.PointPixels();
				if (now == last)
				{
					return now;
				}
				last = now;
			}
			return last;
		}

		private static void AssertClose(Point3D expected, Point3D actual)
		{
			Assert.True(expected.DistanceTo(actual) < 1e-6, expected + " != " + actual);
		}

		[Fact]
		public void NavigateRotatesTheCameraAroundItsTargetWhenTheLeftButtonDrags()
		{
			Point3D eye = Camera.EyePoint;
			Point3D target = Camera.Target;

			Assert.True(_Viewer.Tool("NavigateTool").Execute(_Viewer.SceneController));
			Assert.True(Camera.FieldOfView <= 40);
			// The camera looks straight down the up (Z) axis, so the drag goes upwards: a sideways
			// drag alone turns the view about that axis without moving the eye.
			_Viewer.Mouse("MouseDown", MouseButtons.Left, 200, 200);
			Thread.Sleep(50);
			_Viewer.Mouse("MouseMove", MouseButtons.Left, 260, 140);
			_Viewer.Mouse("MouseUp", MouseButtons.Left, 260, 140);

			AssertClose(target, Camera.Target);
			Assert.True(eye.DistanceTo(Camera.EyePoint) > 1e-3);
			Assert.Equal(eye.DistanceTo(target), Camera.EyePoint.DistanceTo(Camera.Target), 6);
		}

		[Fact]
		public void ViewAllFitsTheCameraToTheCloudAgain()
		{
			Point3D eye = Camera.EyePoint;
			Point3D target = Camera.Target;
			Camera.PanView(new Vector2D(0, 0), new Vector2D(300, 100));
			Camera.ScaleAtTarget(4.0);
			Assert.True(target.DistanceTo(Camera.Target) > 1e-3);

			Assert.True(_Viewer.Tool("ViewAllTool").Execute(_Viewer.SceneController));

			AssertClose(target, Camera.Target);
			AssertClose(eye, Camera.EyePoint);
		}

		[Fact]
		public void OrthographicSwitchesTheCameraToOrthographic()
		{
			Camera.IsOrthographic = false;

			Assert.True(_Viewer.Tool("OrthographicTool").Execute(_Viewer.SceneController));

			Assert.True(Camera.IsOrthographic);
			Assert.True(SettledPointPixels() > 0);
		}

		[Fact]
		public void PickPointRunsFromTheClickToTheQuerysLicenceCheck()
		{
			Assert.True(_Viewer.Tool("PickPointTool").Execute(_Viewer.SceneController));
			Point2D centre = Camera.WorldToScreenCoordinates(new Point3D(10, 10, TestCloud.Z(10, 10)));

			// PickPoint.PickQuery asks PointCloudUtility.CreateQuery for the points in the cone
			// under the cursor; that call checks the licence, which is refused.
			Assert.Throws<LicensingException>(() => _Viewer.Mouse("MouseDown", MouseButtons.Left, (int)centre.X, (int)centre.Y));
			Assert.Equal("", _Viewer.Frame.PointsInfoBox.Text);
		}

		[Fact]
		public void FitPlaneRunsToTheQuerysLicenceCheckAndBehindItFitsTheCloudsPlane()
		{
			int renderables = _Viewer.View.Renderer.Renderables.Count;
			// FitPlaneToPoints.FitAll asks PointCloudUtility.CreateQuery for the points: refused.
			Assert.Throws<LicensingException>(() => _Viewer.Tool("FitPlaneTool").Execute(_Viewer.SceneController));

			// Behind the check: the query PropertyPolicy makes with the registered query factory,
			// narrowed by PointCloudPolicy to the location, then what FitQuery and the tool do.
			PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
			constraint.PointLimit = 10000;
			MethodInfo createQuery = typeof(PropertyPolicy).GetMethod("CreateQuery", BindingFlags.Instance | BindingFlags.NonPublic, null,
				new[] { typeof(IRPropertyContainer), typeof(IList<FieldDescription>), typeof(NVFilter), typeof(NVElementaryNamedValues), typeof(IList<IRQueryFactory>) }, null);
			IRQuery query = (IRQuery)createQuery.Invoke(new PropertyPolicy(), new object[] { _Cloud, _Cloud.PropertyType.Fields, constraint.ToNVFilter(),
				constraint.ToNVConstraint(), new List<IRQueryFactory> { new QueryFactory((Identifier)"SelviZa.PointCloudEngine.QueryFactory", null) } });
			query.SetResultPropertyFields(new List<FieldDescription> { WellKnownFields.Location3DProperty });
			NVNamedValuesEx inputs = new NVNamedValuesEx();
			inputs.AddField(PceSampleApp.SampleCode.WellKnownFields.QueryParameter, query);
			NVNamedValuesEx options = new NVNamedValuesEx();
			options.AddField(FitPlaneAlgorithm.StringConstants.PointStandardDeviation, 0.002);
			FitPlaneToPoints.TutorialFitPlaneResult fit = FitPlaneToPoints.ConvertNamedValuesResult(
				new FitPlaneAlgorithm(typeof(FitPlaneAlgorithm).FullName).Execute(inputs, options));

			Vector3D normal = new Vector3D(-0.2, -0.1, 1.0);
			normal = normal.UnitVector();
			Assert.Equal(1.0, Math.Abs(fit.Plane.Normal.Dot(normal)), 6);
			Assert.Equal(0.0, fit.Plane.SignedDistanceTo(new Point3D(3, 7, TestCloud.Z(3, 7))), 6);
			_Viewer.View.Renderer.AddRenderable(FitPlaneTool.CreatePlaneRenderable(fit));
			Assert.Equal(renderables + 1, _Viewer.View.Renderer.Renderables.Count);
		}

		[Fact]
		public void ShowHiddenPointsClearsTheFilterAndShowsEveryPointAgain()
		{
			PceSampleApp.HidePointsOutsideFence.HideOutsideBounds(_Viewer.ViewModel.VisualizationManager,
				new FilterByRange<short>(WellKnownFields.IntensityProperty, (short)0, (short)100));
			_Viewer.ViewModel.Render(true);
			int hidden = SettledPointPixels();
			Assert.True(hidden < _AllPoints / 2, hidden + " of " + _AllPoints);

			Assert.True(_Viewer.Tool("ShowHiddenPointsTool").Execute(_Viewer.SceneController));

			Assert.Null(_Viewer.ViewModel.VisualizationManager.Filter);
			Assert.True(SettledPointPixels() >= _AllPoints * 9 / 10);
		}

		[Fact]
		public void TestComboHidesPointsOfLowIntensityAndNormalShowsThemAgain()
		{
			ToolStripComboBox combo = _Viewer.Frame.ToolStripTopPanel.Controls.OfType<ToolStrip>().Single()
				.Items.OfType<ToolStripComboBox>().Single();

			combo.SelectedIndex = 1;
			Assert.True(_Viewer.ViewModel.VisualizationManager.HidePointsOutsideFilter);
			int kept = SettledPointPixels();
			// Intensities 0..99 of 0..440 are hidden.
			Assert.True(kept < _AllPoints, kept + " of " + _AllPoints);
			Assert.True(kept > _AllPoints / 2, kept + " of " + _AllPoints);

			combo.SelectedIndex = 0;
			Assert.Null(_Viewer.ViewModel.VisualizationManager.Filter);
			Assert.True(SettledPointPixels() >= _AllPoints * 9 / 10);
		}

		[Fact]
		public void EditRenderingConstraintsAppliesWhatTheDialogReturns()
		{
			IRendererConstraints constraints = _Viewer.View.Renderer.RendererConstraints;
			bool fast = !constraints.FastRender;
			Dialogs.AnswerWhenOpen(form => form is EditRenderingConstraintsDialog, dialog =>
			{
				Field<NumericUpDown>(dialog, "_DisplayLimit").Value = 1234;
				Field<NumericUpDown>(dialog, "_FrameRate").Value = 12.5m;
				Field<CheckBox>(dialog, "_UseFastRendering").Checked = fast;
				Field<Button>(dialog, "_OkButton").PerformClick();
			});

			Assert.True(_Viewer.Tool("EditRenderingConstraintsTool").Execute(_Viewer.SceneController));

			Assert.Equal(1234, constraints.MaxDisplayPointCount);
			Assert.Equal(12.5, constraints.DesiredFrameRate);
			Assert.Equal(fast, constraints.FastRender);
			PointCloudRenderable renderable = _Viewer.View.Renderer.Renderables.OfType<PointCloudRenderable>().Single();
			Assert.Equal(fast, renderable.GetOptions().GetBooleanByName(PointCloudRendererOptions.UseHardwareAccelerationOptionName, !fast));
		}

		[Fact]
		public void CreatePointsTakesTheFileNameFromItsDialogToTheWritersLicenceCheck()
		{
			string file = System.IO.Path.Combine(_Data.Folder, "random.scod");
			Dialogs.AnswerFileDialog(file);

			// ReadWritePointCloud.CreateRandomPointCloudFile asks PointCloudUtility.CreateWriter for
			// a writer, whose lookup of the writer factories checks the licence: refused.
			Assert.Throws<LicensingException>(() => _Viewer.Tool("CreatePointsTool").Execute(_Viewer.SceneController));
			Assert.False(System.IO.File.Exists(file));
		}

		[Fact]
		public void SavePointsStopsAtTheFormatLookupsLicenceCheckBeforeItsDialog()
		{
			// The dialog's filter comes from PointCloudUtility.SupportedWriteFileFormatsFilter,
			// whose lookup of the writer factories checks the licence: refused.
			Assert.Throws<LicensingException>(() => _Viewer.Tool("SavePointsTool").Execute(_Viewer.SceneController));
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Modal);
		}

		private static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}
	}
}
