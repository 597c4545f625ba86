/*
 * Wraps a point cloud for an OpenGL renderer and hands almost all work to an inner point cloud
 * renderer built by PointCloudRendererFactory. Construction reads the bounding box from the
 * cloud's intrinsic metadata and picks a shader factory from the GL extension string and the
 * options. It then creates the inner renderer with the visualization manager's requested property
 * types. DirectRender passes the clipped camera and renderer constraints to the inner renderer and
 * reports the returned point count as statistics. SetColorer and SetOptions choose the shader
 * factory again on every call, which also updates the hardware flag that GetOptions reports.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Geometry;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using OpenTK.Graphics.OpenGL;

namespace SelviZa.RenderingSample.Renderables.PointCloud
{
    public class PointCloudRenderable
        : IPointCloudRenderableOpenGL
    {
        /// <summary>
        /// The constraints and redraw callback are read from renderer during the chained call, so a
        /// null renderer throws NullReferenceException here.
        /// </summary>
        public PointCloudRenderable(IRProperties3D pointCloud
            , IRenderer renderer
            , Toolkits.Rendering.IColorGenerator initialColorGenerator
            , PointCloudEngine.PointClouds.Visualization.IVisualizationManager visualizationManager
            , NVElementaryNamedValuesEx options)
            : this(pointCloud
                , renderer.RendererConstraints
                , initialColorGenerator
                , visualizationManager
                , renderer.RedrawCallback
                , options)
        {
        }

        private PointCloudRenderable(IRProperties3D pointCloud
            , PointCloudEngine.PointClouds.Visualization.IVisualizationConstraints visConstraints
            , Toolkits.Rendering.IColorGenerator colorer
            , PointCloudEngine.PointClouds.Visualization.IVisualizationManager visualizationManager
            , EventHandler redrawCallback
            , NVElementaryNamedValuesEx options)
        {
            // get bounding box
            this._BoundingBox = new Box3D();
            // If the metadata is null or has no bounding box field, _BoundingBox stays the
            // default-constructed Box3D.
            NVElementaryNamedValues imd = pointCloud.IntrinsicMetadata;
            if (imd != null
                && imd.HasNamedField((Identifier)"PointCloudEngine.Metadata.BoundingBox"))
                this._BoundingBox = PointCloudEngine.PrivateConverters.ConversionUtilities.NVBox3DToBox3D(imd.GetValueByName((Identifier)"PointCloudEngine.Metadata.BoundingBox") as PointCloudEngine.PointClouds.NVBox3D);

            // This also sets _IsUsingVbos, and its result is the shader factory handed to
            // CreateOptimalRenderer. GL.GetString inside it needs a current OpenGL context on this
            // thread.
            Toolkits.Rendering.IShaderFactory shaderFactory = GetShaderFactory(options);

            Toolkits.Rendering.PointCloudRendererFactory factory = new Toolkits.Rendering.PointCloudRendererFactory(options);

            this._InnerRenderer = factory.CreateOptimalRenderer(visualizationManager
                , pointCloud
                , visConstraints
                , colorer
                , visualizationManager.RequestedPropertyTypes
                , shaderFactory
                , redrawCallback
                , options);
        }

        private Toolkits.Rendering.IShaderFactory GetShaderFactory(NVElementaryNamedValuesEx options)
        {
            // The vertex buffer shader is chosen only when the driver's extension string contains
            // the extension name and the options ask for hardware rendering. In every other case
            // immediate mode is used.
            if (GL.GetString(StringName.Extensions).Contains(vertexBufferExtensionName))
            {
                _IsUsingVbos = Toolkits.Rendering.PointCloudRendererOptions.IsUseHardwareRendering(options);

                return _IsUsingVbos
                    ? (Toolkits.Rendering.IShaderFactory)new Toolkits.Rendering.OpenGL.GlVertexBufferColorShader.Factory()
                    : new Toolkits.Rendering.GlImmediateModeColorShader.Factory();
            }
            // Without the extension the flag is forced off, whatever the options say.
            _IsUsingVbos = false;
            return new Toolkits.Rendering.GlImmediateModeColorShader.Factory();
        }

        #region IPointCloudRenderable Members

        /// <summary> Object name. Returns "Point Cloud". </summary>
        public string ObjectTypeName
        {
            get
            {
                return StringTable.PointCloudFormat();
            }
        }

        /// <summary> Renderable properties </summary>
        public RenderableProperties RenderableProperties
        {
            get { return this._RenderableProperties; }
            set { this._RenderableProperties = value; }
        }


        /// <summary> Renderable ID </summary> 
        public int RenderableId
        {
            get { return this._RenderableId; }
            set { this._RenderableId = value; }
        }

        /// <summary>Levels of detail. There is only one level of full detail. </summary>
        public System.Collections.Generic.IList<LevelOfDetailInfo> AvailableLevelsOfDetail
        {
            get
            {
                // A new single-entry list is built on every get, so a caller that changes it does
                // not affect later reads.
                List<LevelOfDetailInfo> lodInfo = new List<LevelOfDetailInfo>(1)
                {
                new LevelOfDetailInfo(2, 0.0f)
                };
                return lodInfo;
            }
        }

        /// <summary>
        /// Handle changes to the camera by passing the camera and the constraints on to the inner renderer.
        /// </summary>
        /// <param name="camera"></param>
        /// <param name="constraints"></param>
        public void OnChangeCamera(SelviZa.Geometry.Camera camera, PointCloudEngine.PointClouds.Visualization.IVisualizationConstraints constraints)
        {
            // The camera is converted to the engine's camera interface on each change. No camera
            // state is kept in this object.
            _InnerRenderer.OnChangeCamera(PointCloudEngine.PrivateConverters.ConversionUtilities.CameraToICamera(camera), constraints);
        }

        /// <include file='IntDocumentation.xml' path='SelviZa/PointCloudEngine/PointClouds/Rendering/DirectRenderMethod/*'/>
        public void DirectRender(IRendererOpenGL renderer, bool dynamicFrame)
        {

            // A null renderer is rejected before it is stored, so _Renderer never becomes null
            // once a render has run.
            if (renderer == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Renderer);

            this._Renderer = renderer;

            Toolkits.Rendering.PointCloudRendererFrameType frameType =
                dynamicFrame ? Toolkits.Rendering.PointCloudRendererFrameType.Dynamic : Toolkits.Rendering.PointCloudRendererFrameType.Static;

            // The clipped camera supplies both the eye point and the converted camera. The final
            // argument is passed as null.
            int renderedPoints = this._InnerRenderer.Render(frameType
                , this._Renderer.ClippedCamera.EyePoint
                , PointCloudEngine.PrivateConverters.ConversionUtilities.CameraToICamera(this._Renderer.ClippedCamera)
                , this._Renderer.RendererConstraints
                , null);

            // The statistics report one renderable of point type, with the count returned by the
            // inner renderer.
            RenderingStatisticsEventArgs times = new RenderingStatisticsEventArgs(this.ObjectTypeName
                , 1
                , RenderingStatisticsEventArgs.RenderableElement.Points
                , renderedPoints);

            this._Renderer.RenderingStatisticsUpdate(times);
        }

        /// <include file='IntDocumentation.xml' path='SelviZa/PointCloudEngine/PointClouds/Visualization/BoundingBoxProperty/*'/>
        public Box3D BoundingBox
        {
            get { return this._BoundingBox; }
        }

        /// <include file='IntDocumentation.xml' path='SelviZa/PointCloudEngine/PointClouds/Renderable/SetColorerMethod/*'/>
        public void SetColorer(Toolkits.Rendering.IColorGenerator colorer, TypeInfo requestedPropertyTypes, NVElementaryNamedValuesEx options)
        {
            // The shader factory is chosen again because the options may turn hardware rendering
            // on or off. This also updates _IsUsingVbos before the inner renderer gets the new
            // colorer.
            Toolkits.Rendering.IShaderFactory nextShaderFactory = GetShaderFactory(options);

            _InnerRenderer.SetColorer(colorer, nextShaderFactory, requestedPropertyTypes, options);
        }
        #endregion

        #region ISettingsHandler Members
        /// <include file='IntDocumentation.xml' path='SelviZa/PointCloudEngine/PointClouds/Renderable/SetOptionsMethod/*'/>
        public void SetOptions(NVElementaryNamedValuesEx options)
        {
            Toolkits.Rendering.IShaderFactory colorShader = GetShaderFactory(options);

            // Same reselection as SetColorer, so new options can switch between vertex buffer and
            // immediate-mode shading.
            _InnerRenderer.SetRenderingMode(colorShader, options);
        }

        /// <include file='IntDocumentation.xml' path='SelviZa/PointCloudEngine/PointClouds/Renderable/GetOptionsMethod/*'/>
        public NVElementaryNamedValuesEx GetOptions()
        {
            NVElementaryNamedValuesEx options = _InnerRenderer.GetOptions();

            // The hardware field is added only when the extension exists, so on drivers without it
            // the returned options lack that flag.
            if (GL.GetString(StringName.Extensions).Contains(vertexBufferExtensionName))
            {
                options.AddField(Toolkits.Rendering.PointCloudRendererOptions.UseHardwareAccelerationOptionName
                    , _IsUsingVbos);
            }

            return options;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Only the inner renderer receives Dispose.
        /// </summary>
        public void Dispose()
        {
            (_InnerRenderer as IDisposable).Dispose();
        }
        #endregion

        public void ReloadGraphics()
        {
            this._InnerRenderer.ReloadGraphics();
        }

        #region private attributes

        /// <summary>
        /// Matched as a substring of the GL extension string in GetShaderFactory and GetOptions.
        /// </summary>
        private const string vertexBufferExtensionName = "GL_ARB_vertex_buffer_object";

        private int _RenderableId;

        private RenderableProperties _RenderableProperties;

        /// <summary>
        /// Created once in the constructor. Rendering, camera, colorer, option and graphics-reload
        /// calls are all forwarded to it.
        /// </summary>
        private readonly Toolkits.Rendering.IPointCloudRenderer _InnerRenderer;

        /// <summary>
        /// Assigned on every DirectRender call and read only there. It is null until the first
        /// render.
        /// </summary>
        private IRenderer _Renderer;

        private readonly Box3D _BoundingBox;

        /// <summary>
        /// True only when the most recent GetShaderFactory call picked the vertex buffer shader.
        /// </summary>
        bool _IsUsingVbos = false;
        #endregion
    }
}
