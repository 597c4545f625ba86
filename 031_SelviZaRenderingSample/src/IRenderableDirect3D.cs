using System;

namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Direct rendering with Direct3D interface (as well as the basic IRenderable interface).
    /// </summary>
    public interface IRenderableDirect3D
        : IRenderable, IDisposable
    {
        /// <summary>
        /// levelOfDetailIndex selects an entry of AvailableLevelsOfDetail.
        /// </summary>
        void DirectRender(IRendererDirect3D renderer, int levelOfDetailIndex, bool dynamicRendering);
    }
}
