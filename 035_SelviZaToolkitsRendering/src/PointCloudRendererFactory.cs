/*
 * Picks and builds a point cloud renderer for a visualization manager. The constructor reads the
 * force-stream flag once and sizes one shared BufferColoringHelperFactory. CreateOptimalRenderer
 * returns the cached PointCloudRenderer when the manager supports caching and streaming is not
 * forced, and the streamed renderer otherwise. In both cases it sets the colorer before returning
 * the renderer.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PrivateUtilities;
using SelviZa.Toolkits.Rendering.Buffers;
using SelviZa.Toolkits.Rendering.ReferenceRenderer;
using SelviZa.ThreadingUtilities;
using SelviZa.Geometry;

namespace SelviZa.Toolkits.Rendering
{
    public class PointCloudRendererFactory
    {
        readonly bool _ForceStream;
        protected readonly BufferColoringHelperFactory _BufferColoringHelperFactory;

        public PointCloudRendererFactory() : this ( null ) 
        {}

        public PointCloudRendererFactory(NVElementaryNamedValuesEx options)
        {
            if (null != options)
            {
                // With null options, _ForceStream keeps its default of false.
                _ForceStream = PointCloudRendererOptions.IsForceStreamRenderer(options);
            }

            // Integer division by 24, the bytes in three doubles: a limit of 2400 bytes would give
            // a capacity of 100, and any remainder is dropped.
            var bufferCapacity = GCUtilities.SmallObjectMaxByteCount / (sizeof(double) * 3);
            _BufferColoringHelperFactory = new BufferColoringHelperFactory ( bufferCapacity );
        }

        public IPointCloudRenderer CreateOptimalRenderer(IVisualizationManager visManager, IRProperties3D pointCloud, 
            IVisualizationConstraints constraints, IColorGenerator colorGenerator,
            TypeInfo colorerRequestedTypes, IShaderFactory shaderFactory, EventHandler redrawCallback,
            NVElementaryNamedValuesEx options)
        {
            // if it's a visManager we can cache
            var visManagerCacheable = visManager as IVisualizationManagerCacheable;
            if (null != visManagerCacheable && !_ForceStream)
            {
                // we can use legacy gl fast-path
                var renderer = CreateCacheableRenderer(visManagerCacheable, constraints, redrawCallback);
                renderer.SetColorer(colorGenerator, shaderFactory, colorerRequestedTypes, options);

                return renderer;
            }
            else // we cannot cache at all!  we must use the streamed render
            {
                PointCloudRendererStream ret =
                    new PointCloudRendererStream(pointCloud, redrawCallback, colorGenerator, shaderFactory, visManager, options, _BufferColoringHelperFactory);
                // The colour generator goes to the constructor and then again through SetColorer,
                // which is the call that also carries colorerRequestedTypes.
                ret.SetColorer(colorGenerator, shaderFactory, colorerRequestedTypes, options);
                return ret;
            }
        }

        /// <summary>
        /// Virtual so that a subclass can supply another cacheable renderer; every renderer built
        /// here shares the factory's single BufferColoringHelperFactory.
        /// </summary>
        protected virtual IPointCloudRenderer CreateCacheableRenderer(IVisualizationManagerCacheable vmc, IVisualizationConstraints constraints, 
            EventHandler redrawCallback)
        {
                return new PointCloudRenderer(constraints,
                    vmc, redrawCallback, new RenderableBuffersFactory(false), _BufferColoringHelperFactory);
        }

    }
}
