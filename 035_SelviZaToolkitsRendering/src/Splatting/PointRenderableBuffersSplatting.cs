/*
 * Buffers that hand the last splat parameters given to them to shaders that take them.
 */
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.Toolkits.Rendering.Splatting
{
    internal class PointRenderableBuffersSplatting : PointRenderableBuffers
    {
        private SplattingParameters _SplatParameters;

        public void SetSplatParams(SplattingParameters parms)
        {
            _SplatParameters = parms;
        }

        protected override int InnerDraw(Viewport currentViewport, Point3D eyePoint, IShader shader, object shaderArg)
        {
            // Shaders of the extended type draw with the stored parameters and supply the point
            // count; other shaders fall back to the base draw.
            var sh = shader as IShaderEx;
            if (sh != null)
            {
                sh.Draw(currentViewport, eyePoint, _SplatParameters, shaderArg);
                return sh.PointCount;
            }

            return base.InnerDraw(currentViewport, eyePoint, shader, shaderArg);
        }
    }
}
