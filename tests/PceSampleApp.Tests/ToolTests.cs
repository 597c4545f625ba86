using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Applications.SampleTools;
using SelviZa.Applications.SampleTools.Resources;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.Codecs.Sample;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.PointCloudEngine.Services;
using SelviZa.PrivateUtilities;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.Toolkits.Rendering;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using Xunit;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// The tools of SceneController.xml, each as the toolbar or its mouse events start it, on the
	/// test cloud shown in the viewer; where a tool's job reaches a licence check, also the stretch
	/// behind the check, from the services the policy would have found on.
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

		/// <summary>
		/// Calls a protected method of PropertyPolicy, the policy behind PropertyUtility and
		/// PointCloudUtility, as it goes on once its service lookup (a licence check) has found the
		/// services named.
		/// </summary>
		private static object PolicyCall(string method, Type[] parameterTypes, params object[] arguments)
		{
			try
			{
				return typeof(PropertyPolicy).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, parameterTypes, null)
					.Invoke(new PropertyPolicy(), arguments);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>
		/// PointCloudUtility.CreateQuery(cloud, constraint) behind the checks: the query PropertyPolicy
		/// makes with the registered query factory, narrowed by PointCloudPolicy to the location.
		/// </summary>
		private IRQuery QueryBehindTheChecks(PointCloudQueryConstraint constraint)
		{
			IRQuery query = (IRQuery)PolicyCall("CreateQuery",
				new[] { typeof(IRPropertyContainer), typeof(IList<FieldDescription>), typeof(NVFilter), typeof(NVElementaryNamedValues), typeof(IList<IRQueryFactory>) },
				_Cloud, _Cloud.PropertyType.Fields, constraint.ToNVFilter(), constraint.ToNVConstraint(),
				new List<IRQueryFactory> { new QueryFactory((Identifier)"SelviZa.PointCloudEngine.QueryFactory", null) });
			query.SetResultPropertyFields(new List<FieldDescription> { WellKnownFields.Location3DProperty });
			return query;
		}

		private static Identifier Url(string path)
		{
			return (Identifier)UrlFileName.FileNameToAbsoluteUrl(path);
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
		public void PickPointsConeQueryBehindTheLicenceCheckReturnsThePointUnderTheCursor()
		{
			// The constraint PickPoint.PickQuery builds for a click on (10, 10): the cone of 4 pixels
			// through it, seen by the view's clipped camera, read as PickQuery reads the result.
			Camera camera = _Viewer.View.Renderer.ClippedCamera;
			Point2D click = camera.WorldToScreenCoordinates(new Point3D(10, 10, TestCloud.Z(10, 10)));
			PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
			constraint.AddFilter(new FilterCone(PceSampleApp.NamedValuesConverter.ConeToNVCone(camera.ConeThroughScreenPoint(new Point2D((int)click.X, (int)click.Y), 4.0))));
			constraint.IsCacheLimited = true;

			using (IRQuery query = QueryBehindTheChecks(constraint))
			using (BasicValueTypePropertyDataSource<Point3D> points = new BasicValueTypePropertyDataSource<Point3D>(query, 10000))
			{
				AssertClose(new Point3D(10, 10, TestCloud.Z(10, 10)), Assert.Single(points));
			}
		}

		[Fact]
		public void FitPlaneRunsToTheQuerysLicenceCheckAndBehindItFitsTheCloudsPlane()
		{
			int renderables = _Viewer.View.Renderer.Renderables.Count;
			// FitPlaneToPoints.FitAll asks PointCloudUtility.CreateQuery for the points: refused.
			Assert.Throws<LicensingException>(() => _Viewer.Tool("FitPlaneTool").Execute(_Viewer.SceneController));

			// Behind the check: the query, then what FitQuery and the tool do.
			PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
			constraint.PointLimit = 10000;
			IRQuery query = QueryBehindTheChecks(constraint);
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
		public void CreatePointsWritesItsRecordsThroughTheWriterThePolicyMakesBehindTheLicenceCheck()
		{
			string file = System.IO.Path.Combine(_Data.Folder, "random.scod");
			// The point type of ReadWritePointCloud.CreateRandomPointCloudFile, and the writer
			// PropertyPolicy makes for it with the registered .scod codec once the writer lookup has
			// passed its check.
			TypeInfo pointType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			pointType.AddField(WellKnownFields.Location3DProperty);
			pointType.AddField(WellKnownFields.IntensityProperty);
			using (IRPropertyWriter writer = (IRPropertyWriter)PolicyCall("CreateWriter",
				new[] { typeof(Identifier), typeof(TypeInfo), typeof(IList<IRPropertyWriterFactory>) },
				Url(file), pointType, new List<IRPropertyWriterFactory> { new Service((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", null) }))
			{
				// Then what the method does with it: its metadata options, and its TutorialPointData
				// records streamed by a ValueTypeArrayConverter.
				NVNamedValuesEx metadata = new NVNamedValuesEx();
				metadata.AddField(WellKnownFields.BoundingBoxMetadata, PceSampleApp.NamedValuesConverter.Box3DToNVBox3D(new Box3D(new Point3D(0), new Point3D(100))));
				metadata.AddField((Identifier)"Standard.Metadata.RecordCount", 2);
				writer.SetOptions(metadata);
				writer.Begin();
				Type recordType = typeof(PceSampleApp.ReadWritePointCloud).GetNestedType("TutorialPointData", BindingFlags.NonPublic);
				Array records = Array.CreateInstance(recordType, 2);
				for (int i = 0; i < 2; i++)
				{
					object record = Activator.CreateInstance(recordType);
					recordType.GetField("_Point").SetValue(record, new Point3D(10 + i, 20, 30 - i));
					recordType.GetField("_Intensity").SetValue(record, (short)(100 + i));
					records.SetValue(record, i);
				}
				object converter = Activator.CreateInstance(typeof(ValueTypeArrayConverter<>).MakeGenericType(recordType));
				converter.GetType().GetMethod("ToBuilder").Invoke(converter, new object[] { records, writer, 2 });

				using (IVProgressMonitor monitor = writer.End())
				using (IRProperties3D cloud = (IRProperties3D)monitor.GetResult())
				using (IVUniformIterator<NVPrimitiveNamedValuesEx> iterator = cloud.GetProperties())
				{
					for (int i = 0; i < 2; i++)
					{
						NVPrimitiveNamedValuesEx record = iterator.GetNext();
						AssertClose(new Point3D(10 + i, 20, 30 - i), ((NVDouble3D)record.GetValueByIndex(0)).NVDouble3DToPoint3D());
						Assert.Equal(100 + i, record.GetShortByIndex(1));
					}
					Assert.False(iterator.HasNext);
				}
			}
		}

		[Fact]
		public void SavePointsStopsAtTheFormatLookupsLicenceCheckBeforeItsDialog()
		{
			// The dialog's filter comes from PointCloudUtility.SupportedWriteFileFormatsFilter,
			// whose lookup of the writer factories checks the licence: refused.
			Assert.Throws<LicensingException>(() => _Viewer.Tool("SavePointsTool").Execute(_Viewer.SceneController));
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Modal);
		}

		[Fact]
		public void SavePointsSavesTheShownCloudThroughTheTranslatorThePolicyChoosesBehindTheLicenceCheck()
		{
			// With no filter every point is shown, and the tool saves the data model's cloud by
			// ReadWritePointCloud.SaveAs: PointCloudUtility.MinimalSaveAs asks for the location
			// field, and PropertyPolicy.SaveAs translates with the translators its lookup (a licence
			// check) finds, here the registered .scod codec.
			Assert.False(_Viewer.ViewModel.VisualizationManager.HidePointsOutsideFilter);
			IRProperties3D store = ((IScene3DDataModel)_Viewer.SceneController.DataModel).PointCloudStore;
			string file = System.IO.Path.Combine(_Data.Folder, "saved.scod");

			NVRunningTranslation translation = (NVRunningTranslation)PolicyCall("Translate",
				new[] { typeof(IRPropertyContainer), typeof(Identifier), typeof(ICollection<FieldDescription>), typeof(NVNamedValues), typeof(IList<IRPropertyTranslator>) },
				store, Url(file), new List<FieldDescription> { WellKnownFields.Location3DProperty }, null,
				new List<IRPropertyTranslator> { new Service((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", null) });
			using (IVProgressMonitor monitor = translation.Monitor)
			using ((IDisposable)monitor.GetResult())
			{
			}

			Assert.Equal(System.IO.File.ReadAllBytes(new Uri(store.Location.ToString()).LocalPath), System.IO.File.ReadAllBytes(file));
		}

		private static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}
	}
}
