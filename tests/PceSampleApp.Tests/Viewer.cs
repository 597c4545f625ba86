using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.Services;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.Splatting;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.UISample.PceControls.Viewer;
using Xunit;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// The viewer of PceSampleApp as MainFrame.xml, SceneView.xml and SceneController.xml build it,
	/// begun behind the licence checks. The checks stay in force; these steps do, through the
	/// products' own classes, what the code does once a check has passed:
	/// - every MvcFormView/MvcControlView constructor first creates a ViewConfigurationHelper, whose
	///   static constructor checks the licence; the views are made as their constructors go on
	///   after it (the WinForms base constructor, the framework fields, InitializeComponent);
	/// - ViewConfigurationHelper.Configure and UIApplicationConfigurer (whose factory lookups pass
	///   the service managers' check) are followed step by step with the factories the
	///   configuration registers;
	/// - Scene3DViewModel asks PointCloudUtility for a visualization manager, which looks up the
	///   factory through the local service manager (a check): <see cref="ShowCloud"/> takes it up
	///   from there.
	/// </summary>
	public sealed class Viewer : IDisposable
	{
		public readonly Scene3DMainFrame Frame;
		public readonly Scene3DView View;
		public readonly Scene3DController MainController;
		public readonly Scene3DController SceneController;

		public Viewer()
		{
			// The child view (SceneView.xml), configured before the main view's own parts.
			View = NewScene3DView();
			SceneController = (Scene3DController)new Scene3DControllerFactory((Identifier)"Scene3DControllerFactory", null).Create();
			SceneController.Configure(LoadXml("SceneController.xml"));
			IDataModel sceneModel = new Scene3DDataModelFactory((Identifier)"Scene3DDataModelFactory", null).Create();
			IViewModel sceneViewModel = new Scene3DViewModelFactory((Identifier)"Scene3DViewModelFactory", null).Create();
			sceneViewModel.Initialize(SceneController);
			View.Initialize(SceneController, sceneViewModel);
			SceneController.Initialize(View, sceneModel);

			// The main view (MainFrame.xml).
			Frame = NewScene3DMainFrame();
			MainController = (Scene3DController)new Scene3DControllerFactory((Identifier)"Scene3DControllerFactory", null).Create();
			IDataModel mainModel = new Scene3DDataModelFactory((Identifier)"Scene3DDataModelFactory", null).Create();
			IViewModel mainViewModel = new Scene3DViewModelFactory((Identifier)"Scene3DViewModelFactory", null).Create();
			Frame.Children.Add(View);
			mainViewModel.Initialize(MainController);
			Frame.Initialize(MainController, mainViewModel);
			MainController.Initialize(Frame, mainModel);

			// UIApplicationConfigurer.OpenAndConfigureApplicationMainView, after Configure.
			Frame.AddChildViewControls();
			Frame.BuildToolStripsCollection(MainController);
			Frame.BuildMenuStrip(MainController);

			Frame.StartPosition = FormStartPosition.Manual;
			Frame.Location = new Point(0, 0);
			Frame.Show();
			Pump();
		}

		public IScene3DViewModel ViewModel
		{
			get { return (IScene3DViewModel)View.ViewModel; }
		}

		public Control RenderControl
		{
			get { return View.UserInputTargetControl; }
		}

		public ITool Tool(string name)
		{
			return SceneController.Commands["SelviZa.Applications.SampleTools." + name].AssociatedTool;
		}

		public static XmlDocument LoadXml(string fileName)
		{
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			return document;
		}

		/// <summary>
		/// Scene3DController.SetPointCloudSource as it runs with a licence: the controller runs it
		/// up to the visualization manager lookup, which stops at the local service manager's
		/// check; from there on, what Scene3DViewModel.CreatePointCloudRenderable, AddDataSource and
		/// SetPointCloudSource do after it, with the manager the registered factory makes.
		/// </summary>
		public void ShowCloud(IRProperties3D cloud)
		{
			Assert.Throws<LicensingException>(() => SceneController.SetPointCloudSource(cloud));

			Scene3DViewModel viewModel = (Scene3DViewModel)View.ViewModel;
			IRenderer renderer = View.Renderer;
			IVisualizationManager manager = new VisualizationManagerFactory((Identifier)"SelviZa.PointCloudEngine.VisualizationManagerFactory", null)
				.CreateVisualizationManager(cloud);
			typeof(Scene3DViewModel).GetField("_VisualizationManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(viewModel, manager);

			// The rest of CreatePointCloudRenderable for a cloud with intensity and no colour.
			manager.RequestedPropertyTypes.Fields.Add(WellKnownFields.IntensityProperty);
			short minIntensity = short.MinValue, maxIntensity = short.MaxValue;
			NVElementaryNamedValues metadata = cloud.IntrinsicMetadata;
			if (metadata != null && metadata.HasNamedField("PointCloudEngine.Metadata.IntensityBounds"))
			{
				NVBounds bounds = (NVBounds)metadata.GetValueByName(WellKnownFields.IntensityBoundsMetadata.Name);
				minIntensity = bounds.GetShortByIndex(0);
				maxIntensity = bounds.GetShortByIndex(1);
			}
			renderer.Colorer = new ColorerIntensityHue(minIntensity, maxIntensity);
			IColorGenerator colorGenerator = Scene3DViewModel.ColorGeneratorFor(Scene3DViewModel.RenderingModes.IntensityMap, renderer);
			NVElementaryNamedValuesEx options = new NVElementaryNamedValuesEx();
			options.AddField(PointCloudRendererOptions.UseHardwareAccelerationOption, renderer.RendererConstraints.FastRender);
			options.AddField(PointCloudRendererOptionsEx.DrawSplatsOption, ((IRendererConstraintsEx)renderer.RendererConstraints).DrawSplats);
			renderer.AddRenderable(new PointCloudRenderable(cloud, renderer, colorGenerator, manager, options));

			// The rest of AddDataSource and of SetPointCloudSource.
			viewModel.FitSceneIntoCamera(0);
			renderer.OnChangeCamera();
			SceneController.Initialize(View, SceneController.DataModel);
			View.OnNewDataModel();
			Pump();
		}

		/// <summary>
		/// Lets the loader threads deliver and the view redraw until the rendering control shows
		/// at least the given number of point pixels, or 10 s have passed; returns that count.
		/// </summary>
		public int WaitForPointPixels(int atLeast)
		{
			int count = 0;
			for (int i = 0; i < 200; i++)
			{
				Pump();
				View.Draw();
				count = PointPixels();
				if (count >= atLeast)
				{
					break;
				}
				Thread.Sleep(50);
			}
			return count;
		}

		/// <summary>The number of point (coloured) pixels of the rendering control.</summary>
		public int PointPixels()
		{
			Rectangle bounds = Bounds();
			int count = 0;
			using (Bitmap bitmap = Grab(bounds))
			{
				for (int y = 0; y < bitmap.Height; y++)
				{
					for (int x = 0; x < bitmap.Width; x++)
					{
						// The points are coloured by intensity hue; the background is black and the
						// status strip over the view's bottom edge is grey.
						Color pixel = bitmap.GetPixel(x, y);
						int max = Math.Max(pixel.R, Math.Max(pixel.G, pixel.B));
						int min = Math.Min(pixel.R, Math.Min(pixel.G, pixel.B));
						if (max - min > 60)
						{
							count++;
						}
					}
				}
			}
			return count;
		}

		private Rectangle Bounds()
		{
			return new Rectangle(RenderControl.PointToScreen(Point.Empty), RenderControl.ClientSize);
		}

		private static Bitmap Grab(Rectangle bounds)
		{
			Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			}
			return bitmap;
		}

		/// <summary>Raises a mouse event on the rendering control, as a user's mouse would.</summary>
		public void Mouse(string eventName, MouseButtons button, int x, int y, int delta = 0)
		{
			MethodInfo raise = typeof(Control).GetMethod("On" + eventName, BindingFlags.Instance | BindingFlags.NonPublic);
			try
			{
				raise.Invoke(RenderControl, new object[] { new MouseEventArgs(button, 1, x, y, delta) });
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
			}
		}

		public void Dispose()
		{
			// Closing runs Scene3DMainFrame_Closing (ClosePointCloudSource) and the view's own
			// clean-up, which ends the renderables' loader threads.
			Frame.Close();
			Pump();
			Frame.Dispose();
		}

		#region The views, as their constructors make them after the licence check

		private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary><c>new Scene3DView()</c> after MvcControlView's licence check.</summary>
		public static Scene3DView NewScene3DView()
		{
			Scene3DView view = (Scene3DView)FormatterServices.GetUninitializedObject(typeof(Scene3DView));
			// MvcControlView: field initializer, base constructor, then its body, whose second
			// statement (new ViewConfigurationHelper()) is the check.
			Set(typeof(MvcControlView), view, "_ViewChildren", new List<IView>());
			Construct(typeof(UserControl), view);
			Set(typeof(MvcControlView), view, "_ViewChildren", new List<IView>());
			Call(typeof(Scene3DView), view, "InitializeComponent");
			return view;
		}

		/// <summary><c>new Scene3DMainFrame()</c> after MvcFormView's licence check.</summary>
		public static Scene3DMainFrame NewScene3DMainFrame()
		{
			Scene3DMainFrame frame = (Scene3DMainFrame)FormatterServices.GetUninitializedObject(typeof(Scene3DMainFrame));
			Set(typeof(MvcFormView), frame, "_ViewChildren", new List<IView>());
			Construct(typeof(Form), frame);
			Set(typeof(MvcFormView), frame, "_MenuStrips", new Dictionary<string, MenuStrip>());
			Set(typeof(MvcFormView), frame, "_ToolStrips", new Dictionary<string, ToolStrip>());
			// Here MvcFormView creates its ViewConfigurationHelper: the check.
			ToolStripPanel panel = new ToolStripPanel();
			panel.Dock = DockStyle.Top;
			Set(typeof(MvcFormView), frame, "_ToolStripTopPanel", panel);
			Set(typeof(MvcFormView), frame, "_MainMenuStrip", null);
			Call(typeof(Scene3DMainFrame), frame, "InitializeComponent");
			return frame;
		}

		private static void Set(Type type, object target, string field, object value)
		{
			type.GetField(field, Instance).SetValue(target, value);
		}

		private static void Construct(Type type, object target)
		{
			type.GetConstructor(Type.EmptyTypes).Invoke(target, null);
		}

		private static void Call(Type type, object target, string method)
		{
			try
			{
				type.GetMethod(method, Instance).Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		#endregion
	}
}
