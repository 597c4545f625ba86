/*
 * Lets the user pick points in a 3D point cloud view by clicking, marking each pick in the scene
 * and reporting it in the main frame's text box. Execute clears the controller's input listeners
 * and registers MouseHandler for mouse-down; every mouse-down runs ExecutePick, and a right-button
 * click also unregisters the handler afterwards. ExecutePick finds the cloud point near the click
 * and either replaces the drawn markers or, with Shift held, adds to them. It then writes the
 * coordinates, the previous pick, their distance and per-axis deltas. The picked point and its
 * marker id go into the view model's IPickPointToolState, which carries state from one click to
 * the next.
 */
namespace SelviZa.Applications.SampleTools
{
	using System;
	using System.Globalization;
	using System.Windows.Forms;
	using SelviZa.Geometry;
	using SelviZa.PointCloudEngine.PointClouds;

	using SelviZa.Exceptions;
    using SelviZa.ApiFramework.Core;
	using SelviZa.RenderingSample;
	using SelviZa.RenderingSample.Renderables;
	using SelviZa.UISample.Framework;
	using SelviZa.UISample.PceControls.Interfaces;
	using SelviZa.LinearAlgebra;
	using SelviZa.Toolkits.Rendering;

    using PceSampleApp;

    /// <summary>
    /// An interactive tool to pick a point from the point cloud
    /// </summary>
	public class PickPointTool : ITool
	{
		#region private class PickPointRenderable

		/// <summary>
		/// A point with its radius lifted from a point cloud
		/// </summary>
		class PickPointRenderable : IRenderableOpenGL
		{
			/// <summary>
			/// The bounding box spans from the point minus to the point plus a vector built from
			/// the radius, so it encloses the drawn crosshair.
			/// </summary>
			public PickPointRenderable(Point3D point, double radius)
			{
				_Point = point;
				_Radius = radius;

				Vector3D v = new Vector3D(radius);
				_BoundingBox = new Box3D(point - v, point + v);

                _RenderableProperties = new RenderableProperties();
			}

			public int RenderableId
			{
				get { return _RenderableId; }
				set { _RenderableId = value; }
			}

			public RenderableProperties RenderableProperties
			{
				get { return _RenderableProperties; }
				set { _RenderableProperties = value; }
			}

			public Box3D BoundingBox
			{
				get { return _BoundingBox; }
				// Assignments are ignored, so the box stays the one computed in the constructor.
				set
				{
					// left empty
				}
			}

			/// <summary>
			/// Reports a single level of detail and allocates a new array on each get.
			/// </summary>
			public System.Collections.Generic.IList<LevelOfDetailInfo> AvailableLevelsOfDetail
			{
				get
				{
					LevelOfDetailInfo[] availableLevelsOfDetail = new LevelOfDetailInfo[] {
						new LevelOfDetailInfo(3, 0.0f)
					};

					return availableLevelsOfDetail;
				}
			}

			public void OnChangeCamera(Camera camera, PointCloudEngine.PointClouds.Visualization.IVisualizationConstraints constraints)
			{
			}

			public string ObjectTypeName
			{
				get { return StringTable.PickPointFormat(CultureInfo.CurrentUICulture); }
			}

			public void DirectRender(IRendererOpenGL renderer, bool dynamicRendering)
			{

				OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.BeginMode.Lines);
				OpenTK.Graphics.OpenGL.GL.LineWidth(1);
				Rgba color = _RenderableProperties.DiffuseColor;
				OpenTK.Graphics.OpenGL.GL.Color3(color.Red, color.Green, color.Blue);
				Vector3D[] crosshairAxes = new Vector3D[] { Vector3D.XAxis * _Radius, Vector3D.YAxis * _Radius, Vector3D.ZAxis * _Radius };
				foreach (Vector3D v in crosshairAxes)
				{
					// Endpoints are cast to single-precision points before being passed to OpenGL.
					Point3DFloat p = (Point3DFloat)(_Point - v);
					OpenTK.Graphics.OpenGL.GL.Vertex3(p.X, p.Y, p.Z);
					p = (Point3DFloat)(_Point + v);
					OpenTK.Graphics.OpenGL.GL.Vertex3(p.X, p.Y, p.Z);
				}
				OpenTK.Graphics.OpenGL.GL.End();
			}

			public void Dispose()
			{
			}

			private Point3D _Point;
			private double _Radius;
			private int _RenderableId;
			private RenderableProperties _RenderableProperties;
			private Box3D _BoundingBox;
		}

		#endregion

        /// <summary>
        /// Constructor
        /// </summary>
		public PickPointTool()
		{
		}

        /// <summary>
        /// A method to perform a pick point action
        /// </summary>
        /// <param name="viewportPickPoint"></param>
        /// <param name="sender"></param>
		private static void ExecutePick(Point2D viewportPickPoint, object sender)
		{
			// The sender is expected to be the render control, and its parent is the 3D view.
			Control renderControl = sender as Control;
			IScene3DView view = renderControl.Parent as IScene3DView;
			if (view == null)
			{
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);
			}

			IScene3DViewModel viewModel = view.ViewModel as IScene3DViewModel;
			if (viewModel == null)
			{
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidViewModel);
			}

			// Pick state lives on the view model, so earlier picks and marker ids survive between
			// clicks and handler re-registrations.
			IPickPointToolState toolState = viewModel.GetInterface(typeof(IPickPointToolState)) as IPickPointToolState;

			IController controller = view.Controller;
			IScene3DDataModel pointCloudDataModel = controller.DataModel as IScene3DDataModel;

			// Without a loaded point cloud store there is nothing to pick, so the click is
			// ignored.
			if (pointCloudDataModel.PointCloudStore == null)
				return;

			// get clipped camera
			Camera activeCamera = view.Renderer.ClippedCamera;

			// This pick radius is given to the query; the marker size of 15 used below is a
			// separate value.
			double pickRadius = 4.0;
			Point3D? pickPoint = PickPoint.PickQuery(viewModel.VisualizationManager, pointCloudDataModel.PointCloudStore, activeCamera, viewportPickPoint, pickRadius);
			// A null result means no point was found near the click, and then nothing is drawn,
			// reported or stored.
			if (pickPoint != null)
			{
				// Holding Shift keeps earlier markers and state; without Shift they are cleared
				// before the new pick is added.
				bool clearList = (((Control.ModifierKeys & Keys.Shift) == Keys.Shift) == false);

				Point3D point = pickPoint.Value;

				IRenderable r = CreatePickPointRenderable(point, 15);

				// If no renderable is created, id stays -1 and that value is still stored with the
				// point.
				int id = -1;
				if (r != null)
				{

					// pre-process pick point
					Rgba black = RgbaUtilities.Black;
					// Properties are set before the renderable is added, so it renders with them
					// from the first draw.
					r.RenderableProperties = new RenderableProperties(RgbaUtilities.White, black, RgbaUtilities.Red, black, 1.0f, 0.0f);
					if (clearList)
					{
						// Markers are removed using the ids held in the tool state; that state is
						// cleared only later, after these ids have been used.
						foreach (int renderableId in toolState.PickPointRenderableIds)
						{
							view.Renderer.RemoveRenderable(renderableId);
						}
					}
					id = view.Renderer.AddRenderable(r);

					view.Draw();
				}

				// external coupling
				IScene3DController controller3d = controller.Parent as IScene3DController;
				IScene3DMainFrameView mainFrameView = controller3d.View as IScene3DMainFrameView;

				// Units come from the displayed point cloud, and their abbreviation is appended to
				// every reported value.
				UnitsInfo unitsInfo = UnitsInfoFactory.UnitsInfo(viewModel.PointCloud);

				// Read before AddPoint, so this is the previous pick that the new point is
				// compared against.
				Point3D lastPoint = toolState.LastPickPoint;

				RichTextBox lstPoints = mainFrameView.PointsInfoBox;
				lstPoints.ReadOnly = true;
				// The box is cleared on every pick, so it only ever shows the latest report.
				lstPoints.Clear();

				lstPoints.AppendText(StringTable.PointPickedFormat(CultureInfo.CurrentUICulture, point.X, point.Y, point.Z, unitsInfo.Abbreviation));
				lstPoints.AppendText("\n");
				lstPoints.AppendText(StringTable.PreviousPointPickedFormat(CultureInfo.CurrentUICulture, lastPoint.X, lastPoint.Y, lastPoint.Z, unitsInfo.Abbreviation));
				lstPoints.AppendText("\n");
				// calc distance
				double distance = point.DistanceTo(lastPoint);
                lstPoints.AppendText(StringTable.PointDistanceFormat(distance, unitsInfo.Abbreviation));
				lstPoints.AppendText("\n");
                // deviation to another pick point
                String dx = StringConstants.DeltaSymbol + "X";
                String dy = StringConstants.DeltaSymbol + "Y";
                String dz = StringConstants.DeltaSymbol + "Z";
                lstPoints.AppendText(StringTable.DeltaDistanceFormat(CultureInfo.CurrentUICulture,
                    dx, point.X - lastPoint.X,
                    dy, point.Y - lastPoint.Y,
                    dz, point.Z - lastPoint.Z,
                    unitsInfo.Abbreviation,
                    '\t', "\n\t"));


				// state changes
				if (clearList)
				{
					toolState.Clear();
				}
				toolState.AddPoint(point, id);


			}
		}

        /// <summary>
        /// Creates a renderable for the point picked out of the cloud
        /// </summary>
        /// <param name="point">The point</param>
        /// <param name="radius">The radius of this point</param>
        /// <returns>A renderable to add to the scene</returns>
		private static IRenderable CreatePickPointRenderable(Point3D point, double radius)
		{
			// The marker drawn for each pick is a VertexRenderablePixel built from the point and
			// radius.
			VertexRenderablePixel vertexRenderablePixel = new VertexRenderablePixel(point, radius);
			return vertexRenderablePixel;
		}

        /// <summary>
        /// Adds a mouse handler
        /// </summary>
        /// <param name="controller"></param>
		private void AddMouseHandler(IController controller)
		{
			// Listens only to MouseDown, which is the only action MouseHandler handles.
			controller.AddUserInputListener(new GenericUserInputEventHandler(this.MouseHandler), UserInputActions.MouseDown);
		}

        /// <summary>
        /// Remove the mouse handler
        /// </summary>
        /// <param name="controller"></param>
		private void RemoveMouseHandler(IController controller)
		{
			// Passes a new delegate for the same method and instance; .NET delegates with equal
			// target and method compare equal.
			controller.RemoveUserInputListener(new GenericUserInputEventHandler(this.MouseHandler), UserInputActions.MouseDown);
		}

		/// <summary>
		/// Mouse handler to process a pick point request
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="action">user input action</param>
		/// <param name="e">further event args</param>
		public void MouseHandler(object sender, UserInputActions action, EventArgs e)
		{
			// Other input actions fall through and are ignored.
			switch (action)
			{
				case UserInputActions.MouseDown:
					MouseEventArgs mouseArgs = e as MouseEventArgs;
					if (mouseArgs != null)
					{
						Point2D clientXY = new Point2D(mouseArgs.X, mouseArgs.Y);

						ExecutePick(clientXY, sender);

						// A right click still picks a point, then ends the tool by unregistering
						// the handler from the view's controller.
						if (mouseArgs.Button == MouseButtons.Right)
						{
							IView view = ((Control)sender).Parent as IView;
							RemoveMouseHandler(view.Controller);
						}
					}

					break;
			}
		}

        /// <summary>
        /// A locked (properties of ITool)
        /// </summary>
		public string Name
		{
			get { return StringConstants.PickPointTool; }
		}

        /// <summary>
        /// A locked (properties of ITool)
        /// </summary>
		public string Guid
		{
			get { return StringConstants.PickPointToolGuid; }
		}

		public void Initialize(BaseUICommand command)
		{
		}

		public bool Execute(IController controller, int subset)
		{
			return true;
		}

		public bool Execute(IController controller)
		{
			if (controller == null)
			{
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
			}

			// removes all old mouse handler related to this toolstrip button
			controller.RemoveUserInputListeners();
			AddMouseHandler(controller);

			return true;
		}

		public bool SupportsViewType(Type viewType)
		{
			// Only an exact match with typeof(IScene3DView) is supported.
			if (viewType == typeof(IScene3DView)) return true;
			return false;
		}
	}
}
