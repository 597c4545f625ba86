using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.Toolkits.Rendering.Splatting
{
    /// <summary>
    /// Extended options to use splatting. If splatting is used all splats are set to the same size, resulting 
    /// in potentially lower performance (ca. 3x overdraw).
    /// </summary>
    public interface IRendererConstraintsEx : IRendererConstraints
    {
        /// <summary>
        /// Every point is rendered as sprite. Use ShowPointCount or LevelOfDetail to limit in case
        /// you are dealing with many voxels.
        /// </summary>
        bool DrawSplats { get; set; }
    }

    /// <summary>
    /// This adds a splat-aware draw call. It takes splat parameters in place of an eye point.
    /// </summary>
    internal interface IPointRenderableBufferEx : IPointRenderableBuffer
    {
        int Draw(Viewport currentViewport, SplattingParameters splatParams, object shaderArg);
    }

    /// <summary>
    /// This adds a draw overload that takes the eye point together with splatting parameters.
    /// </summary>
    public interface IShaderEx : IShader
    {
        void Draw(Viewport currentViewport, Point3D eyePoint, SplattingParameters splatParams, object shaderArg);
    }
}
