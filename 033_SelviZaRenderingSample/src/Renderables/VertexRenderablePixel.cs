using System;

using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.RenderingSample.Renderables
{
	/// <summary>
	/// Renderable of a vertex - mere point - of about constant size in pixels.
	/// </summary>
	public class VertexRenderablePixel : VertexRenderable
	{
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="point">
		/// The center point of the vertex.
		/// </param>
		/// <param name="pixelRadius">
		/// The radius of the vertex in pixels.
		/// </param>
		public VertexRenderablePixel(Point3D point, Double pixelRadius)
			: base(point, pixelRadius)
		{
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
		/// <exception cref="ArgumentNullException">
		/// Throws an ArgumentNullException if parameter renderer is null.
		/// </exception>
		public override void DirectRender(IRendererOpenGL renderer, bool dynamicRendering)
		{
			if (renderer == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Renderer);
			}

			//scale factor between pixel and world dimensions

			//default initialization, orthographic camera
			Double scale = Math.Min(renderer.Camera.ImageSize.X / renderer.Camera.HorizontalResolution, renderer.Camera.ImageSize.Y / renderer.Camera.VerticalResolution);

			//calculate depth for position
			if (!renderer.Camera.IsOrthographic)
			{
				// Measures depth along the view direction rather than straight-line distance,
				// because perspective size depends on depth; Abs also covers points behind the
				// eye.
				Double distance = Math.Abs((Point - renderer.Camera.EyePoint).Dot(renderer.Camera.ViewDir));
				// A point at zero depth keeps the orthographic scale and avoids collapsing to a
				// zero radius.
				if (distance > 0)
				{
					//recalculate scale factor
					scale *= distance / renderer.Camera.FocalLength;
				}
			}

			// Radius is in pixels for this class, and the bounding box from the base constructor
			// also treats it as world units.
			Double weightedRadius = Radius * scale;

			// Uses Camera instead of ClippedCamera, so the offset can differ from the one the
			// other renderables use.
			VertexRenderable.Draw((Point3D)(Point - renderer.Camera.EyePoint), this.RenderableProperties, weightedRadius);
		}

		/// <summary>
		/// Gets a string representation.
		/// </summary>
		/// <returns>
		/// The string representation.
		/// </returns>
		public override String ToString()
		{
			return StringTable.VertexRenderablePixelFormat(RenderableId, Point, Radius);
		}
	}
}
