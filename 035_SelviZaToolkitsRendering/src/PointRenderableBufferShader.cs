/*
 * Holds one block of points as a single shader object. Load passes the stream to a
 * BufferColoringHelper, which produces point and shading data, and then asks the shader factory
 * for a shader over that data. Draw delegates to the shader and reports the loaded point count,
 * while timing the call when timers are enabled.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.Toolkits.Rendering
{
    internal class PointRenderableBufferShader : IPointRenderableBuffer
    {
        private readonly BufferColoringHelper _Colorer;
        private int _PointCount;

        private readonly IShaderFactory _ShaderFactory;
        private IShader _Shader;

        public PointRenderableBufferShader(BufferColoringHelper bufferColoringHelper, IShaderFactory shaderFactory)
        {
            _Colorer = bufferColoringHelper;
            _ShaderFactory = shaderFactory;
            _PointCount = 0;
        }

        protected IShader Shader
        {
            get { return _Shader; }
        }

        public int PointCount
        {
            get { return _PointCount; }
        }

        public int Draw(Viewport currentViewport, Point3D eyePoint, object shaderArg)
        {
            // With no shader, nothing is drawn and 0 is returned, which is also the state after a
            // load that produced no points.
            if (Shader != null)
            {
                var timer = PreDraw();
                Shader.Draw(currentViewport, eyePoint, shaderArg);
                PostDraw(timer);
                return PointCount;
            }

            return 0;            
        }

        protected void PostDraw(TimerAccumulator timer)
        {
            if (Timers.Enabled)
            {
                timer.Stop();
                // We render the same block many times
                timer.CallCount += (PointCount - 1);
            }
        }

        protected TimerAccumulator PreDraw()
        {
            return Timers.Start(StringConstants.PointCloudRenderable_DrawPoint_GLFastCall);
        }

        /// <summary>
        /// Load once, can be drawn multiple times.
        /// </summary>
        public int Load(PropertyStream dataSource, IColorGenerator colorGen, ProcessedBlockHeaderInfo blockEncoding)
        {
            // Any previous shader is released first, so a failed or empty load leaves no stale
            // shader behind.
            if (Shader != null)
            {
                Shader.Dispose();
                _Shader = null;
            }

            _Colorer.Load(dataSource, colorGen, blockEncoding.BlockTypes, blockEncoding.GlMatrix);
            _PointCount = _Colorer.PointCount;
            // Zero points leaves _Shader null, so Draw returns 0 until a later load succeeds.
            if (_PointCount == 0)
            {
                return 0;
            }

            // The shader is built from the helper's buffers right after loading, before another
            // Load can refill them.
            _Shader = _ShaderFactory.CreateShader(_Colorer.Points, _Colorer.ShadingData, blockEncoding, _Colorer.PointCount);

            return PointCount;
        }

        public void Dispose()
        {
            if (Shader != null)
            {
                Shader.Dispose();
                _Shader = null;
            }
        }
    }
}
