using System;
using OpenTK.Graphics.OpenGL;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.OpenGL;

namespace CsUtility
{
    /// <summary>
    /// Base of the runs that <see cref="RunBuilder"/> makes: one group of points of equal tag, with
    /// positions reduced around the block centroid, optional normals and four colour bytes per
    /// point. Update sets each point's opacity from its normal for the x-ray and silhouette modes;
    /// Draw places the run in the eye-relative frame the GL shaders use and leaves the drawing
    /// calls to the subclass.
    /// </summary>
    public abstract class Run : IRun
    {
        protected readonly int _Length;
        protected readonly float _PointSize;
        protected readonly float[] _Normals;
        protected readonly byte[] _Colors;
        private readonly bool _HasNormals;
        private readonly bool _ShowNormals;
        private readonly bool _IsHidden;
        private readonly OpacityLut _OpacityLut;
        private readonly OffsetTransformer _OffsetTransformer = new OffsetTransformer();
        private bool _UseOpacity;

        protected Run(
            int len,
            float pointSize,
            bool hasNormals,
            bool showNormals,
            bool isHidden,
            OpacityLut opacityLut,
            float[] normals,
            byte[] colors)
        {
            _Length = len;
            _PointSize = pointSize;
            _HasNormals = hasNormals;
            _ShowNormals = showNormals;
            _IsHidden = isHidden;
            _OpacityLut = opacityLut;
            _Normals = normals;
            _Colors = colors;
        }

        public bool HasNormals
        {
            get { return _HasNormals; }
        }

        public bool IsHidden
        {
            get { return _IsHidden; }
        }

        /// <summary>
        /// In x-ray or silhouette mode, a run with normals gets the opacity of each point from the
        /// dot product of its normal with the direction towards the viewer: points facing the
        /// viewer fade, points seen edge-on stay opaque. Otherwise the colours are drawn opaque.
        /// </summary>
        public void Update(Matrix blockTransform, Viewport currentViewport, CyclonePointShader.DrawArgs args)
        {
            _UseOpacity = _HasNormals && args.UsesNormalDotProduct;
            if (!_UseOpacity)
            {
                return;
            }
            // The normals are in the run's frame; the transposed rotation of the block transform
            // takes the view direction from world space into it.
            Vector3D view = currentViewport.ViewDirection;
            if (blockTransform != null)
            {
                view = new Vector3D(
                    blockTransform[0, 0] * view.X + blockTransform[1, 0] * view.Y + blockTransform[2, 0] * view.Z,
                    blockTransform[0, 1] * view.X + blockTransform[1, 1] * view.Y + blockTransform[2, 1] * view.Z,
                    blockTransform[0, 2] * view.X + blockTransform[1, 2] * view.Y + blockTransform[2, 2] * view.Z);
            }
            view = view.UnitVector();
            double sign = args.FlipNormals ? 1.0 : -1.0;
            for (int i = 0; i < _Length; i++)
            {
                double dot = sign * (_Normals[3 * i + 0] * view.X + _Normals[3 * i + 1] * view.Y + _Normals[3 * i + 2] * view.Z);
                _Colors[4 * i + 3] = _OpacityLut.LookupOpacityFromDotproduct(dot);
            }
        }

        public void Draw(GraphicsParams frameParams, Point3D eyePoint)
        {
            if (frameParams.HasGlTransforms)
            {
                _OffsetTransformer.PushTransform(eyePoint, frameParams.Transform);
            }
            else if (frameParams.UseCentroid)
            {
                // The builder subtracted the centroid from every position; this puts it back.
                _OffsetTransformer.PushTransform(eyePoint, new double[] { 1.0, 0.0, 0.0, 0.0,
                                                                          0.0, 1.0, 0.0, 0.0,
                                                                          0.0, 0.0, 1.0, 0.0,
                                                                          frameParams.Centroid.X, frameParams.Centroid.Y, frameParams.Centroid.Z, 1.0 });
            }
            else
            {
                _OffsetTransformer.PushOffset(eyePoint);
            }
            if (_UseOpacity)
            {
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            }
            GL.PointSize(_PointSize);
            InnerDraw(frameParams);
            if (_ShowNormals)
            {
                InnerShowNormals();
            }
            if (_UseOpacity)
            {
                GL.Disable(EnableCap.Blend);
            }
            GL.PopMatrix();
        }

        /// <summary>
        /// Draws the points of the run; the transform and point size are already set.
        /// </summary>
        protected abstract void InnerDraw(GraphicsParams frameParams);

        /// <summary>
        /// Draws each normal as a line from its point to the end point the builder stored.
        /// </summary>
        protected abstract void InnerShowNormals();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }
}
