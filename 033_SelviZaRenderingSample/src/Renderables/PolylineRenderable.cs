using System;
using System.Collections.Generic;

using SelviZa.Geometry;
using SelviZa.Exceptions;

using OpenTK.Graphics.OpenGL;
using SelviZa.LinearAlgebra;
using Boolean = System.Boolean;

namespace SelviZa.RenderingSample.Renderables
{
	/// <summary>
	/// A renderable representing a polyline.
	/// </summary>
	/// <remarks>
	/// This renderable supports LOD switching.
	/// </remarks>
	public class PolylineRenderable : RenderableOpenGLBase
	{
		#region Fields

		private List<Point3D> _Points;
		private Boolean _Closed;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="points">
		/// The points forming the polyline.
		/// </param>
		/// <param name="closed">
		/// Flag if polyline is closed or not.
		/// </param>
		public PolylineRenderable(IList<Point3D> points, Boolean closed)
		{
			if (points == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Points);
			}

			// The points are copied, so later changes to the caller's list do not affect this
			// renderable; the Points property returns the internal list, though, and edits made
			// through it will not update the bounds.
			_Points = new List<Point3D>(points.Count);
			_Points.AddRange(points);
			IsClosed = closed;

			// With an empty list the bounds stay an empty box.
			this.BoundingBox = new Box3D();
			foreach (Point3D point in _Points)
			{
				this.BoundingBox.Add(point);
			}
		}

		#region IRenderableOpenGL

		/// <summary>
		/// Gets the renderable's type name.
		/// </summary>
		/// <returns>
		/// The renderable's type name. Here, this is "Polyline".
		/// </returns>
		public override String ObjectTypeName
		{
			get { return StringTable.PolylineFormat(); }
		}

		/// <summary>
		/// The list of available levels of detail for rendering.
		/// </summary>
		/// <returns>
		/// The list of available levels of detail for rendering.
		/// Here, N line strokes represent the renderable where N is the amount of points.
		/// </returns>
		public override IList<LevelOfDetailInfo> AvailableLevelsOfDetail
		{
			get
			{
				List<LevelOfDetailInfo> lodInfo = new List<LevelOfDetailInfo>(1);
				// The count equals the number of points because every point emits one segment,
				// including the closing or zero-length one.
				lodInfo.Add(new LevelOfDetailInfo(_Points.Count, 0.0F));
				return lodInfo;
			}
		}

		/// <summary>
		/// Renders the renderable.
		/// </summary>
		/// <param name="renderer">
		/// The renderer to deploy for rendering.
		/// </param>
		/// <param name="dynamicRendering">
		/// True in case of dynamic rendering.
		/// </param>
		public override void DirectRender(IRendererOpenGL renderer, bool dynamicRendering)
		{
			if (_Points.Count == 0)
			{
				return;
			}

			// LineWidth is issued after Begin here, where OpenGL does not accept state changes.
			GL.Begin(BeginMode.Lines);
			GL.LineWidth(1.0f);
			
			try
			{
				Rgba diffuseColor = this.RenderableProperties.DiffuseColor;
				GL.Color3(diffuseColor.Red, diffuseColor.Green, diffuseColor.Blue);

				Point3DFloat separatingPoint;
				// For a closed polyline the first segment runs from the last point to the first,
				// closing the loop. For an open one it runs from the first point to itself, a
				// zero-length segment, so three open points draw three segments, one of them
				// degenerate.
				if (IsClosed)
				{
					// An empty list does not reach this point; the method returns before Begin.
					separatingPoint = (Point3DFloat)(Point3D)(_Points[_Points.Count - 1] - renderer.ClippedCamera.EyePoint);
				}
				else
				{
					separatingPoint = (Point3DFloat)(Point3D)(_Points[0] - renderer.ClippedCamera.EyePoint);
				}
				
				foreach (Point3D point in _Points)
				{
					Point3DFloat modelCoordPoint = (Point3DFloat)(Point3D)(point - renderer.ClippedCamera.EyePoint);
					GL.Vertex3(separatingPoint.X, separatingPoint.Y, separatingPoint.Z);
					GL.Vertex3(modelCoordPoint.X, modelCoordPoint.Y, modelCoordPoint.Z);
					separatingPoint = modelCoordPoint;
				}
			}
			finally
			{
				GL.End();
			}
		}

		#endregion // IRenderableOpenGL

		#region Properties

		/// <summary>
		/// Gets the polyline's points.
		/// </summary>
		/// <returns>
		/// The polyline's points.
		/// </returns>
		public IList<Point3D> Points
		{
			get { return _Points; }
		}

		/// <summary>
		/// Gets or sets if the polyline is closed or not.
		/// </summary>
		/// <returns>
		/// True if closed polyline.
		/// </returns>
		public Boolean IsClosed
		{
			get { return _Closed; }
			set { _Closed = value; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Gets a string representation.
		/// </summary>
		/// <returns>
		/// The string representation.
		/// </returns>
		public override String ToString()
		{
			return StringTable.PolylineRenderableFormat(RenderableId, _Points.Count, IsClosed?StringTable.ClosedFormat():StringTable.OpenFormat());
		}

		#endregion
	}
}
