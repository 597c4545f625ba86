using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.Toolkits.Rendering
{
    /// <summary>
    /// Turns filtered point properties into shading data for drawing.
    /// </summary>
    public interface IColorGenerator
    {
        /// <summary>
        /// This is the type of the shading buffers filled by GetColors.
        /// </summary>
        TypeInfo ShadingType { get; } // The type of the 'properties' buffer that is passed as a parameter to GetColors

        /// <summary>
        /// Pre-allocated required buffer data in order to avoid allocation/GC collect cycles.
        /// </summary>
        void GetColors(TypeInfo propType, IList<FieldBuffer> propertyBuffers, IList<FieldBuffer> shadingBuffer, Double[] graphicsTransform, int pointCount);
    }

    public enum PointCloudRendererFrameType
    {
        /// <summary>
        /// All points are rendered (slower)
        /// </summary>
        Static,

        /// <summary>
        /// Points could be dropped (sampled) to guarantee a certain minimum DesriedFrameRate
        /// </summary>
        Interactive,

        /// <summary>
        /// The name the renderables use for Interactive
        /// </summary>
        Dynamic = Interactive
    }

    public interface IPointCloudRenderer : IDisposable
    {
        void OnChangeCamera(ICamera camera, IVisualizationConstraints constraints);

        /// <summary>
        /// Renders the entire point cloud, on one or multiple points at once. Might change the current transformation matrix 
        /// since it jumps between world and camera space.
        /// </summary>
        int Render(PointCloudRendererFrameType frameType, Point3D eyePoint, ICamera camera, IRendererConstraints constraints, object shaderArg);

        void ReloadGraphics();

        void SetRenderingMode(IShaderFactory shaderFactory, NVElementaryNamedValuesEx options);

        /// <summary>
        /// The Colorer is evaluated AFTER the properties are filtered for the visible range, but prior to drawing. It enables for on-demand 
        /// colorisation via Shading for all visible points.
        /// <remarks>Setting colorers requires complete recalculation of all colors --> slow (seconds!)</remarks>
        /// </summary>
        /// <param name="colorer"></param> set null to default colorers
        /// <param name="requestedPropertyTypes"></param>
        void SetColorer(IColorGenerator colorer, IShaderFactory shaderFactory, TypeInfo requestedPropertyTypes, NVElementaryNamedValuesEx options);

        void SetOptions(NVElementaryNamedValuesEx options);

        /// <summary>
        /// retrieve the application or project specific options.
        /// </summary>
        /// <returns></returns>
        NVElementaryNamedValuesEx GetOptions();

        void SetFilter(IFilterBuilder filter);
    }
    public interface IShader : IDisposable
    {
        int PointCount { get; }
        void Draw(Viewport currentViewport, Point3D eyePoint, object shaderArg);
    }
    /// <summary>
    /// Builds a drawable shader from raw point bytes and matching shading buffers for pointCount
    /// points.
    /// </summary>
    public interface IShaderFactory
    {
        IShader CreateShader(byte[] pointData, IList<FieldBuffer> shadingBuffers, ProcessedBlockHeaderInfo blockEncoding, int pointCount);
    }
    /// <summary>
    /// The interface includes ICloneable so that a renderer can copy the caller's constraints and
    /// adjust its own copy for each frame.
    /// </summary>
    public interface IRendererConstraints : IVisualizationConstraints, ICloneable
    {
        /// <summary>
        /// Points are dropped in order to achieve the desired frame rate if you set this to true. This is only used
        /// for Interactive renderings.
        /// </summary>
        double DesiredFrameRate { get; set; }

        /// <summary>
        /// Use dynamic level of detail rendering aka point budget reducing will only be used for Interactive rendering frames
        /// </summary>
        bool UseDynamicLevelOfDetailRendering { get; set; }

        /// <summary>
        /// skips additional sorting in dynamic level of detail mode
        /// </summary>
        bool FastRender { get; set; }
    }
}
