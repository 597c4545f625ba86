using System.Collections.Generic;
using System.Globalization;

#pragma warning disable 1573

using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.RenderingSample;
using OpenTK.Graphics.OpenGL;
using SelviZa.PointCloudEngine.PointClouds;

using BeginMode = OpenTK.Graphics.OpenGL.BeginMode;
#pragma warning restore 1573

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Renderable that renders the fence.
    /// </summary>
    internal class FenceRenderable : IRenderableOpenGL
    {
        private Point3D[] _FencePoints;
        private Point3D _EyePoint;
        private int _RenderableId;
        private RenderableProperties _RenderableProperties;
        private Box3D _BoundingBox;
        /// <summary>
        /// Initializes a new instance of the <see cref="FenceRenderable"/> class.
        /// </summary>
        /// <param name="eyePoint">The eye point.</param>
        /// <param name="fencePoints">The fence points.</param>
        public FenceRenderable(Point3D eyePoint, IList<Point3D> fencePoints)
        {
            // Renders the spokes from the eye point to each fence point, then the closed outline
            // through the fence points; the bounding box covers the eye point and every fence
            // point.
            _EyePoint = eyePoint;
            // The points are copied into a private array, so later changes to the caller's list do
            // not move the fence.
            _FencePoints = new Point3D[fencePoints.Count];
            int i = 0;
            foreach (Point3D fencePoint in fencePoints)
            {
                _FencePoints[i++] = fencePoint;
            }
            _BoundingBox = new Box3D();
            _BoundingBox.Add(eyePoint);
            foreach (Point3D fencePoint in fencePoints)
            {
                _BoundingBox.Add(fencePoint);
            }
            // Starts from default properties so only the diffuse color is set; the back diffuse
            // color used for the outline keeps its default value.
            _RenderableProperties = default(RenderableProperties);
            _RenderableProperties.DiffuseColor = RgbaUtilities.Yellow;
        }

        /// <summary>
        /// Gets or sets the renderable id.
        /// </summary>
        /// <value>The renderable id.</value>
        public int RenderableId
        {
            get
            {
                return _RenderableId;
            }
            set
            {
                _RenderableId = value;
            }
        }
        /// <summary>
        /// Gets or sets the renderable properties.
        /// </summary>
        /// <value>The renderable properties.</value>
        public RenderableProperties RenderableProperties
        {
            get
            {
                return _RenderableProperties;
            }
            set
            {
                _RenderableProperties = value;
            }
        }
        /// <summary>
        /// Gets or sets the bounding box.
        /// </summary>
        /// <value>The bounding box.</value>
        public Box3D BoundingBox
        {
            get
            {
                return _BoundingBox;
            }
            // The setter is deliberately ignored: the box is always derived from the eye and fence
            // points given to the constructor.
            set
            {
                // ignore.
            }
        }
        /// <summary>
        /// Gets the available levels of detail.
        /// </summary>
        /// <value>The available levels of detail.</value>
        public IList<LevelOfDetailInfo> AvailableLevelsOfDetail
        {
            get
            {
                LevelOfDetailInfo[] levels = new LevelOfDetailInfo[1];
                // A single level of detail whose count is the number of fence points, since the
                // fence has no coarser form.
                levels[0] = new LevelOfDetailInfo(_FencePoints.Length, 0);
                return levels;
            }
        }
        /// <summary>
        /// Called when the camera changed.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="constraints">The constraints.</param>
        public void OnChangeCamera(Geometry.Camera camera, IVisualizationConstraints constraints)
        {
            // ignore.
        }
        /// <summary>
        /// Gets the name of the object type.
        /// </summary>
        /// <value>The name of the object type.</value>
        public string ObjectTypeName
        {
            get
            {
                return StringTable.FenceFormat(CultureInfo.InstalledUICulture);
            }
        }

        #region IRenderableOpenGL Members

        /// <summary>
        /// Directly renders this renderable.
        /// </summary>
        /// <param name="renderer">The renderer.</param>
        /// <param name="dynamicRendering">if set to <c>true</c> dynamic rendering is enabled
        /// otherwise static rendering is enabled.</param>
        public void DirectRender(IRendererOpenGL renderer, bool dynamicRendering)
        {
            // Line width is set inside Begin/End here; OpenGL does not allow glLineWidth between
            // Begin and End, so the width in effect is whatever was set before.
            GL.Begin(BeginMode.Lines);
            GL.LineWidth(1);
            Rgba rgba = _RenderableProperties.DiffuseColor;
            GL.Color3(rgba.Red, rgba.Green, rgba.Blue);
            Point3DFloat eyePoint = (Point3DFloat)_EyePoint;
            // The vertices are drawn relative to the clipped camera eye point, as the renderer's
            // modelview holds only the camera's rotation; this also keeps coordinates small for
            // float precision.
            Point3D cameraPos = ((IRenderer)renderer).ClippedCamera.EyePoint;

            foreach (Point3D fencePoint in _FencePoints)
            {
                Point3DFloat fenceP = (Point3DFloat)fencePoint;
                // Each pair of vertices forms one line segment in Lines mode: eye point to fence
                // point.
                GL.Vertex3(eyePoint.X - cameraPos.X, eyePoint.Y - cameraPos.Y, eyePoint.Z - cameraPos.Z);
                GL.Vertex3(fenceP.X - cameraPos.X, fenceP.Y - cameraPos.Y, fenceP.Z - cameraPos.Z);
            }

            rgba = _RenderableProperties.BackDiffuseColor;
            GL.Color3(rgba.Red, rgba.Green, rgba.Blue);
            // Starting from the last point closes the outline: with points A, B, C the segments
            // are C-A, A-B, B-C. An empty fence throws here because the index is -1.
            Point3DFloat p1 = (Point3DFloat)(Point3D)(_FencePoints[_FencePoints.Length - 1] - cameraPos);

            foreach (Point3D fencePoint in _FencePoints)
            {
                Point3DFloat p2 = (Point3DFloat)(Point3D)(fencePoint - cameraPos);
                GL.Vertex3(p1.X, p1.Y, p1.Z);
                GL.Vertex3(p2.X, p2.Y, p2.Z);
                p1 = p2;
            }

            GL.End();
        }

        #endregion

        #region IRenderable Members
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // ignore.
        }
        #endregion
    }
}
