using System;

namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Direct rendering with OpenGL interface (as well as the basic IRenderable interface).
    /// </summary>
    public interface IRenderableOpenGL
        : IRenderable, IDisposable
    {
        /// <summary>
        /// Direct rendering of an OpenGL renderable.
        /// </summary>
        void DirectRender(IRendererOpenGL renderer, bool dynamicRendering);
    }
}
