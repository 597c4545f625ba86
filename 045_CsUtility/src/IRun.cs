using System;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Toolkits.Rendering;

namespace CsUtility
{
    /// <summary>
    /// A run owns resources that must be released through Dispose.
    /// </summary>
    public interface IRun : IDisposable
    {
        /// <summary>
        /// True if this run has normals; this implies that it can be drawn as a surface.
        /// </summary>
        bool HasNormals { get; }

        /// <summary>
        /// True if these points are currently hidden due to occlusion culling.
        /// </summary>
        bool IsHidden { get; }

        /// <summary>
        /// Determine if this point run is visible, and if so, the set of points to display.
        /// </summary>
        /// <param name="blockTransform">The transform from the run to world space</param>
        /// <param name="currentViewport">The current display viewport</param>
        /// <param name="args">The draw arguments</param>
        void Update(Matrix blockTransform, Viewport currentViewport, CyclonePointShader.DrawArgs args);

        /// <summary>
        /// Draw the points in this run
        /// </summary>
        /// <param name="frameParams">These are the parameters to use when rendering onto this frame</param>
        /// <param name="eyePoint">The eye point of the graphics window</param>
        void Draw(GraphicsParams frameParams, Point3D eyePoint);
    }
}
