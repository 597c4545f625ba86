using System;
using OpenTK.Graphics;

namespace SelviZa.RenderingSample
{
	/// <summary>
	/// Interface for renderer using OpenGL.
	/// </summary>
	public interface IRendererOpenGL : IRenderer, IDisposable
	{
    // Adding the capability to set IGraphicsContext is hopefully only a temporarily
    // measure. The context is created from outside because I cannot find out how to
    // create an OpenGL context myself that supports stereoscopy (QuadBuffer)
    IGraphicsContext RenderingContext { get; set; }
	}
}
