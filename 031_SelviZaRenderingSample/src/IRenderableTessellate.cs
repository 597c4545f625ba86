using System;

namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Renderable software tessellation interface (as well as the basic IRenderable interface).
    /// </summary>
    public interface IRenderableTessellate
        : IRenderable, IDisposable
    {
        /// <summary>
        /// levelOfDetailIndex selects an entry of AvailableLevelsOfDetail.
        /// </summary>
        RenderableTessellation Tessellate(int levelOfDetailIndex);
    }
}
