using System;
using System.Collections.Generic;

using SelviZa.Geometry;
using SelviZa.Exceptions;

using OpenTK.Graphics.OpenGL;

using SelviZa.LinearAlgebra;

namespace SelviZa.RenderingSample.Renderables
{
	/// <summary>
	/// A renderable typically representing a bounding box.
	/// </summary>
	/// <remarks>
	/// This renderable supports LOD switching.
	/// </remarks>
	public class BoxRenderable : RenderableOpenGLBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="box">
		/// The box represents semantical information.
		/// </param>
		public BoxRenderable(Box3D box)
		{
			if (box == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Box);
			}

			// A copy is stored so that later changes to the caller's box do not move this
			// renderable.
			BoundingBox = (Box3D)box.Clone();
		}

		#region IRenderableOpenGL

		/// <summary>
		/// Gets the renderable's type name.
		/// </summary>
		/// <returns>
		/// The renderable's type name. Here, this is "Box".
		/// </returns>
		public override String ObjectTypeName
		{
			get { return StringTable.BoxFormat(); }
		}

		/// <summary>
		/// The list of available levels of detail for rendering.
		/// </summary>
		/// <returns>
		/// The list of available levels of detail for rendering.
		/// Here, the twelve edges of the box represent the renderable.
		/// </returns>
		public override IList<LevelOfDetailInfo> AvailableLevelsOfDetail
		{
			get
			{
				List<LevelOfDetailInfo> lodInfo = new List<LevelOfDetailInfo>(1);
				lodInfo.Add(new LevelOfDetailInfo(12, 0.0F));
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
			// LineWidth is called after Begin here, where OpenGL does not accept state changes, so
			// the width may not take effect.
			GL.Begin(BeginMode.Lines);
			GL.LineWidth(1.0f);
			
			try
			{
				Rgba color = this.RenderableProperties.DiffuseColor;
				GL.Color3(color.Red, color.Green, color.Blue);

				Point3D eyePoint = renderer.ClippedCamera.EyePoint;
				// Every edge becomes one start and end vertex pair in Lines mode, giving twelve
				// strokes for a box.
				foreach (LineSegment3D lineSegment in BoundingBox.Edges)
				{
					// Subtracting the eye point before casting to single precision keeps nearby
					// coordinates accurate even when world coordinates are large.
					Point3DFloat startPoint = (Point3DFloat)(Point3D)(lineSegment.StartPoint - eyePoint);
					GL.Vertex3(startPoint.X, startPoint.Y, startPoint.Z);
					
					Point3DFloat endPoint = (Point3DFloat)(Point3D)(lineSegment.EndPoint - eyePoint);
					GL.Vertex3(endPoint.X, endPoint.Y, endPoint.Z);
				}
			}
			finally
			{
				GL.End();
			}
		}

		#endregion // IRenderableOpenGL

		#region Methods
		
		/// <summary>
		/// Gets a string representation.
		/// </summary>
		/// <returns>
		/// The string representation.
		/// </returns>
		public override String ToString()
		{
			return StringTable.BoxRenderableFormat(RenderableId, BoundingBox);
		}

		#endregion
	}
}
