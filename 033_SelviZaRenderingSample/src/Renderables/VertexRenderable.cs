using System;
using System.Collections.Generic;

using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

using OpenTK.Graphics.OpenGL;

namespace SelviZa.RenderingSample.Renderables
{
	/// <summary>
	/// Renderable of a vertex - mere point.
	/// </summary>
	public class VertexRenderable : RenderableOpenGLBase
	{
		#region Fields

		private Point3D _Point;
		private Double _Radius;

		#endregion

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="point">
		/// The center point of the vertex.
		/// </param>
		/// <param name="radius">
		/// The radius of the vertex.
		/// </param>
		public VertexRenderable(Point3D point, Double radius)
		{
			_Point = point;
			_Radius = radius;

			// The half extent is the radius on every axis, so the bounds form a cube of side 2 *
			// radius around the point; a radius of 0.5 gives a unit cube.
			Vector3D halfExtent = new Vector3D(radius);
			BoundingBox = new Box3D(point - halfExtent, point + halfExtent);
		}

		#region IRenderable

		/// <summary>
		/// Gets the renderable's type name.
		/// </summary>
		/// <returns>
		/// The renderable's type name. Here, this is "Vertex".
		/// </returns>
		public override String ObjectTypeName
		{
			get { return StringTable.VertexFormat(); }
		}

		/// <summary>
		/// The list of available levels of detail for rendering.
		/// </summary>
		/// <returns>
		/// The list of available levels of detail for rendering.
		/// Here, three line strokes represent the renderable.
		/// </returns>
		public override IList<LevelOfDetailInfo> AvailableLevelsOfDetail
		{
			// A new array is built on every read, so callers cannot change the stored level list.
			get { return new LevelOfDetailInfo[] {new LevelOfDetailInfo(3, 0.0F)}; }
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
			// Vertices are sent relative to the eye point, so the caller's transform must expect
			// coordinates with the camera at the origin.
			Draw((Point3D)(Point - renderer.ClippedCamera.EyePoint), this.RenderableProperties, Radius);
		}

		#endregion // IRenderableOpenGL

		#region Properties

		/// <summary>
		/// Gets the vertex's radius.
		/// </summary>
		/// <returns>
		/// The vertex's radius.
		/// </returns>
		public Double Radius
		{
			get { return _Radius; }
		}

		/// <summary>
		/// Gets the vertex point.
		/// </summary>
		/// <returns>
		/// The vertex point.
		/// </returns>
		public Point3D Point
		{
			get { return _Point; }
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
			return StringTable.VertexRenderableFormat(RenderableId, _Point, _Radius);
		}

		#endregion
		
		/// <summary>
		/// Draws a vertex
		/// </summary>
		/// <param name="centerPoint">
		/// The center point of the vertex.
		/// </param>
		/// <param name="renderableProperties">
		/// The renderable's properties, e.g. ambient, diffuse and specular color.
		/// </param>
		/// <param name="radius">
		/// The radius of the vertex.
		/// </param>
		public static void Draw(Point3D centerPoint, RenderableProperties renderableProperties, Double radius)
		{
			// these definitions realize a depth buffer display mode
			Rgba[] colors = new Rgba[] { renderableProperties.BackDiffuseColor, renderableProperties.DiffuseColor };
			Single[] lineWidths = new Single[] { 5.0f, 3.0f };
			Vector3D[] halfLines = new Vector3D[] { Vector3D.XAxis * radius, Vector3D.YAxis * radius, Vector3D.ZAxis * radius };
			
			// The first pass draws a wide back-color stroke and the second a narrower diffuse
			// stroke over it, giving each axis a two-tone outline; swapping the order would hide
			// the outline.
			for (Int32 i = 0; i < 2; ++i)
			{
				// Depth testing is disabled so the cross stays visible through other geometry;
				// DepthFunc must be set before Begin because state changes are not allowed between
				// Begin and End.
				GL.DepthFunc(DepthFunction.Always);
				GL.LineWidth(lineWidths[i]);
				
				GL.Begin(BeginMode.Lines);
				try
				{
					GL.Color3(colors[i].Red, colors[i].Green, colors[i].Blue);
					
					Point3DFloat point;
					foreach (Vector3D halfLine in halfLines)
					{
						// Each axis adds two vertices, one at each end, so three axes give the
						// three line strokes that the level of detail reports.
						point = (Point3DFloat)(centerPoint - halfLine);
						GL.Vertex3(point.X, point.Y, point.Z);
						
						point = (Point3DFloat)(centerPoint + halfLine);
						GL.Vertex3(point.X, point.Y, point.Z);
					}
				}
				finally
				{
					GL.End();
					// Resets to Less after each pass, which assumes Less is the depth function the
					// rest of the scene relies on.
					GL.DepthFunc(DepthFunction.Less);
				}
			}
		}
	}
}
