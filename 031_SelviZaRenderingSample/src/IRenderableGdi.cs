using System;

using System.Drawing.Imaging;

namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Direct rendering with GDI interface (as well as the basic IRenderable interface).
    /// </summary>
    public interface IRenderableGdi
        : IRenderable, IDisposable
    {
        /// <summary>
        /// A renderable shall call renderer::SetNextPrimitiveColor() for every new primitive.
        /// </summary>
        void DirectRender(IRendererGdi renderer, int levelOfDetailIndex, bool dynamicRendering);
    }
}
