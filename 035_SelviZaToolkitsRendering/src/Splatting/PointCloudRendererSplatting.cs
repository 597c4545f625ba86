/*
 * Point cloud renderer that can draw points as splats sized from each block's metadata. It adds a
 * draw-splats option to the base options and reports a change of that flag as dirty. Before each
 * block is drawn, it hands splat parameters to buffers of the splatting type. Its buffers come
 * from a RenderableBuffersFactory constructed with true.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.Toolkits.Rendering.Buffers;
using SelviZa.Toolkits.Rendering.ReferenceRenderer;

namespace SelviZa.Toolkits.Rendering.Splatting
{
    internal class PointCloudRendererSplatting : PointCloudRenderer
    {
        private bool _DrawSplats;
        private bool _IsDisposed;

        public PointCloudRendererSplatting(IVisualizationConstraints visConstraints, IVisualizationManagerCacheable visualizationManager, EventHandler redrawRequestCallback, BufferColoringHelperFactory bufferColoringHelperFactory)
            : base(visConstraints, visualizationManager, redrawRequestCallback, new RenderableBuffersFactory(true), bufferColoringHelperFactory)
        { }

        protected override bool InnerSetOptions(NVElementaryNamedValuesEx options)
        {
            var dirty = base.InnerSetOptions(options);

            var drawSplats = PointCloudRendererOptionsEx.IsDrawSplats(options);
            // The flag counts as dirty only when it changes: old false and new true gives true,
            // while equal values add nothing.
            dirty |= _DrawSplats ^ drawSplats;
            _DrawSplats = drawSplats;

            return dirty;
        }

        protected override NVElementaryNamedValuesEx InnerGetOptions()
        {
            var options = base.InnerGetOptions();
            options.AddField(PointCloudRendererOptionsEx.DrawSplatsOption, _DrawSplats);

            return options;
        }

        protected override int DrawBlock(Viewport viewport, Point3D eyePoint, NVBlockDescriptionEx block, PointRenderableBuffers buffers, double metersToPixels, bool isOrtho, object shaderArg)
        {
            if (_DrawSplats)
            {
                // The radius comes from the block's metadata entry by this name, with 2 passed as
                // the second argument.
                var radius = block.GetDoubleByName((Identifier)"PointCloudEngine.Metadata.PointCloudBlockSplatRadius", 2);
                // When the radius is not positive or the buffers are another type, no parameters
                // are set and the buffers keep any set on an earlier draw.
                if (radius > 0)
                {
                    var exbuffers = buffers as PointRenderableBuffersSplatting;
                    if (exbuffers != null)
                    {
                        exbuffers.SetSplatParams(new SplattingParameters(radius, metersToPixels, isOrtho));
                    }
                }
            }

            // The block is drawn whether or not splatting applied.
            return buffers.Draw(viewport, eyePoint, shaderArg);
        }

        protected override void Dispose(bool isDisposing)
        {
            // The flag makes base disposal run once, whether reached from Dispose or from the
            // finalizer.
            if (!_IsDisposed)
            {
                base.Dispose(isDisposing);
                _IsDisposed = true;
            }
        }

        ~PointCloudRendererSplatting()
        {
            Dispose(false);
        }
    }
}
