using SelviZa.ApiFramework.Core;

namespace SelviZa.RenderingSample.Renderables.PointCloud
{
    /// <summary>
    /// A renderable that draws a point cloud; disposing it releases its renderer.
    /// </summary>
    public interface IPointCloudRenderable : IRenderable
    {
        /// <summary>
        /// Sets the colour generator for the points and the point properties it reads.
        /// </summary>
        void SetColorer(Toolkits.Rendering.IColorGenerator colorer, TypeInfo requestedPropertyTypes, NVElementaryNamedValuesEx options);
    }

    /// <summary>
    /// A point cloud renderable drawn with OpenGL.
    /// </summary>
    public interface IPointCloudRenderableOpenGL : IPointCloudRenderable, IRenderableOpenGL
    {
    }
}
