/*
 * Declares a renderer that draws a sequence of point buffers, each exposing flat point, normal and
 * byte color arrays, a point size and a normals flag.
 */
using SelviZa.Toolkits.Rendering;
using System.Collections.Generic;

namespace CsUtility
{
    public interface IRenderGraphicsBuffers
    {
        void DrawBuffers(GraphicsParams frameParams, IEnumerable<IDrawBuffer> buffers);
    }

    public interface IDrawBuffer
    {
        float[] Points { get; }
        float[] Normals { get; }
        byte[] Colors { get; }
        float PointSize { get; }
        bool ShowNormals { get; }
    }
}
