using System;
using OpenTK.Graphics.OpenGL;
using SelviZa.Toolkits.Rendering;

namespace CsUtility
{
    /// <summary>
    /// This class renders arrays of points, colors and normals with vertex buffer objects:
    /// positions and normals are uploaded once, colors are read from the run's array on each draw
    /// because Update may change their opacity.
    /// </summary>
    public class RunVbo : Run
    {
        private readonly int _PositionCount;
        private int[] _BufferIds;
        private int[] _NormalLineIndices;

        /// <summary>
        /// Creates the buffers, so it needs a current GL context.
        /// </summary>
        public RunVbo(
            int len,
            float pointSize,
            bool hasNormals,
            bool showNormals,
            bool isHidden,
            float[] points,
            float[] normals,
            byte[] colors,
            OpacityLut opacityLut)
                : base(len, pointSize, hasNormals, showNormals, isHidden, opacityLut, normals, colors)
        {
            _PositionCount = points.Length / 3;
            _BufferIds = new int[2];
            GL.GenBuffers(2, _BufferIds);
            GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[0]);
            GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(points.Length * sizeof(float)), points, BufferUsageHint.StaticDraw);
            if (normals != null)
            {
                GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[1]);
                GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(normals.Length * sizeof(float)), normals, BufferUsageHint.StaticDraw);
            }
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        protected override void InnerDraw(GraphicsParams frameParams)
        {
            GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[0]);
            GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
            bool useNormals = frameParams.HasNormals && HasNormals;
            if (useNormals)
            {
                GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[1]);
                GL.NormalPointer(NormalPointerType.Float, 0, 0);
                GL.EnableClientState(ArrayCap.NormalArray);
            }
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            // The builder packs four color bytes per point; without alpha the first three are used.
            GL.ColorPointer(frameParams.ColorAsRgba ? 4 : 3, ColorPointerType.UnsignedByte, 4, _Colors);
            GL.EnableClientState(ArrayCap.VertexArray);
            GL.EnableClientState(ArrayCap.ColorArray);

            GL.DrawArrays(BeginMode.Points, 0, _Length);

            GL.DisableClientState(ArrayCap.ColorArray);
            GL.DisableClientState(ArrayCap.VertexArray);
            if (useNormals)
            {
                GL.DisableClientState(ArrayCap.NormalArray);
            }
        }

        protected override void InnerShowNormals()
        {
            // Normal end points follow all the positions in the buffer: point i pairs with entry
            // i + _Length, which the builder writes only when normals are shown.
            if (_PositionCount < 2 * _Length)
            {
                return;
            }
            if (_NormalLineIndices == null)
            {
                _NormalLineIndices = new int[2 * _Length];
                for (int i = 0; i < _Length; i++)
                {
                    _NormalLineIndices[2 * i] = i;
                    _NormalLineIndices[2 * i + 1] = i + _Length;
                }
            }
            GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[0]);
            GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            GL.EnableClientState(ArrayCap.VertexArray);
            GL.DrawElements(BeginMode.Lines, _NormalLineIndices.Length, DrawElementsType.UnsignedInt, _NormalLineIndices);
            GL.DisableClientState(ArrayCap.VertexArray);
        }

        /// <summary>
        /// Deletes the buffers once; later calls do nothing.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (_BufferIds != null)
            {
                GL.DeleteBuffers(_BufferIds.Length, _BufferIds);
                _BufferIds = null;
            }
            base.Dispose(isDisposing);
        }
    }
}
