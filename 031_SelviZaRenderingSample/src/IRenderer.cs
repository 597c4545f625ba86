using System;
using System.Collections.Generic;
using SelviZa.Geometry;
using SelviZa.Toolkits.Rendering;

namespace SelviZa.RenderingSample
{
	/// <summary>
	/// Interface for common methods implemented by renderers for different APIs.
	/// </summary>
	public interface IRenderer
	{
	    #region Renderables

		/// <summary>
		/// Adds an object to be drawn. This method is thread safe.
		/// </summary>
		/// <param name="renderable">The renderable to draw with <see cref="IRenderer.Render"/>.</param>
		/// <returns>An identification number for the just added renderable.</returns>
		int AddRenderable(IRenderable renderable);

		/// <summary>
		/// Removes a renderable.
		/// <para></para>
		/// This method is thread safe.
		/// </summary>
		/// <param name="renderableId">The ID of the renderable.</param>
		void RemoveRenderable(int renderableId);

		/// <summary>
		/// Removes all renderables.
		/// <para></para>
		/// This method is thread safe.
		/// </summary>
		void RemoveRenderables();

		/// <summary>
		/// Property for getting an enumeration over all renderables (thread safe). 
		/// </summary>
		IList<IRenderable> Renderables { get; }

		/// <summary>
		/// Property to set external renderer constraints.
		/// </summary>
		IRendererConstraints RendererConstraints { get; set; }

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		Rgba BackgroundColor { get; set; }

		/// <summary>
		/// Gets or sets the colorer used for rendering.
		/// </summary>
		IColorer Colorer { get; set; }

		/// <summary>
		/// True, if the renderer is initialized, i.e. all necessary information for the renderer is available to render the next frame.
		/// </summary>
		bool IsInitialized { get; }

		#endregion

        #region Rendering

		/// <summary>
		/// Prepares all information for rendering.
		/// <para></para>
		/// This method is thread safe, but should be called by the rendering thread to ensure the correct renderer context.
		/// </summary>
		void PrepareToRender();

		/// <summary>
		/// Calls all de-initialization code after rendering. This method is thread safe.
		/// </summary>
		void EndRender();

		/// <summary>
		/// Renders all objects.
		/// <para></para>
		/// This method is thread safe, but should be called by the rendering thread to ensure the correct renderer context.
		/// </summary>
		/// <param name="dynamicRendering">True means only objects are rendered, which may not be consistent with earlier frames.</param>
		void Render(bool dynamicRendering);

		/// <summary>
		/// Clears the drawing area.
		/// <para></para>
		/// This method is thread safe, but should be called by the rendering thread to ensure the correct renderer context.
		/// </summary>
		void ClearDrawingArea();

        #endregion	    

        #region Camera

		/// <summary>
		/// Gets or sets the camera. This method is thread safe.
		/// </summary>
		Camera Camera { get; set; }

		/// <summary>
		/// Gets the clipped camera. This method is thread safe.
		/// </summary>
		Camera ClippedCamera { get; }

		/// <summary>
		/// This method must be called, when the camera has been changed. This method is 
		/// thread safe, but should be called by the rendering thread to ensure the correct 
		/// renderer context.
		/// </summary>
		void OnChangeCamera();

		#endregion

        #region Events

		/// <summary>
		/// Raised by AddRenderable(). This event is thread safe.
		/// </summary>
		event EventHandler<RenderableEventArgs> OnRenderableAdded;

		/// <summary>
		/// Gets or sets the redraw callback function, called when the renderer needs redrawing.
		/// </summary>
		EventHandler RedrawCallback { get; set; }

		/// <summary>
		/// Raised when the rendering is started. This event is thread safe.
		/// </summary>
		event EventHandler OnBeginRender;

		/// <summary>
		/// Raised when the renderer stops its rendering. This event is thread safe.
		/// </summary>
		event EventHandler OnEndRender;

		#endregion

        #region Cancel
		
		/// <summary>
		/// Call this method to cancel the rendering process. This method is thread safe.
		/// </summary>
		void Cancel();

		/// <summary>
		/// True if rendering is cancelled. This method is thread safe.
		/// </summary>
		bool IsCancelled { get; }

		#endregion

        #region Statistics

		/// <summary>
		/// Updates the internal rendering statistics. This method is thread safe.
		/// </summary>
		/// <param name="eventArgs">Informations about the renderer state.</param>
		void RenderingStatisticsUpdate(RenderingStatisticsEventArgs eventArgs);

		/// <summary>
		/// Raised if a renderable changed, so the renderer statistics changed.
		/// </summary>
		event EventHandler<RenderingStatisticsEventArgs> OnRenderingStatisticsUpdate;

		#endregion
	}
}
