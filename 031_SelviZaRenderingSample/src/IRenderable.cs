using System;
using System.Collections.Generic;

using SelviZa.Geometry;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Interface for renderable objects, the root interface for rendering.
    /// </summary>
    public interface IRenderable
        : IDisposable
    {
        /// <summary>
        /// Renderable id, assigned by an outer container by OnAdd. A unique value, do not change manually.
        /// </summary>
        int RenderableId
        {
            // Set by the owning container when the renderable is added. Keep it unique, and do not
            // assign it elsewhere.
            get;
            set;
        }

        /// <summary>
        /// Name of the implementation of the renderable, used for making externalization lists.
        /// </summary>
        string ObjectTypeName
        {
            // Used to build externalization lists, so it should stay stable across instances of
            // one type.
            get;
        }

        /// <summary>
        /// User properties for the renderable.
        /// </summary>
        RenderableProperties RenderableProperties
        {
            get;
            set;
        }

        /// <summary>
        /// Complete spatial extents of the renderable.
        /// </summary>
        Box3D BoundingBox
        {
            // Must enclose everything the renderable can draw at any level of detail.
            get;
        }

        /// <summary>
        /// Retrieves the available levels of detail that this renderable provides.
        /// </summary>
        IList<LevelOfDetailInfo> AvailableLevelsOfDetail
        {
            // Indices into this list are the levelOfDetailIndex values passed to the rendering and
            // tessellation calls.
            get;
        }

        /// <summary>
        /// A renderable shall call RendererStatistics.IncrementObjectCount to indicate a new 
        /// instance was rendered and call RendererStatistics::IncrementElementCount with the proper type and number of 
        /// primitives/elements.
        /// </summary>
        void OnChangeCamera(Camera camera, IVisualizationConstraints constraints);
    }
}
