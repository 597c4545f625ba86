using System;

namespace SelviZa.RenderingSample
{
	/// <summary>
	/// Class holding a OpenGL renderer.
	/// </summary>
	[CLSCompliant(false)]
	public interface IRendererContainerOpenGL : IDisposable
	{
		/// <summary>
		/// Gets or sets the renderer.
		/// </summary>
		IRendererOpenGL Renderer { get; set; }
	}
}
