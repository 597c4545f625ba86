/*
 * Draws a run's points with OpenGL immediate mode calls from the arrays handed over by its
 * constructor, using the length, normals and colors held by the Run base class. InnerDraw emits
 * one vertex per point with its optional normal and its color; InnerShowNormals draws a line from
 * each point to its normal tip; Dispose passes through to the base at most once.
 */
using OpenTK.Graphics.OpenGL;
using SelviZa.Toolkits.Rendering;

namespace CsUtility
{
    /// <summary>
    /// This class handles rendering arrays of points, colors and normals,
    /// using the OpenTK immediate mode calls, already deprecated in OpenGL.
    /// </summary>
    public class RunImmediateMode : Run
    {
        private readonly float[] _Points;
        private bool _IsDisposed = false;

        public RunImmediateMode(
            int len,
            float pointSize, 
            bool hasNormals, 
            bool showNormals,
            bool isHidden,
            float[] points,
            float[] normals,
            byte[] colors,
            OpacityLut opacityLut) 
                : base (len, pointSize, hasNormals, showNormals, isHidden, opacityLut, normals, colors)
        {
            // With normals shown, the array holds 2 * len triples: positions first, then the
            // normal tips.
            _Points = points;
        }

        /// <summary>
        /// Colors are read as 3 or 4 bytes per point depending on ColorAsRgba. The builder always
        /// packs 4 bytes per point, so both paths walk the array with a stride of 4.
        /// </summary>
        protected override void InnerDraw(GraphicsParams frameParams)
        {
            GL.Begin (BeginMode.Points);
            for (int i = 0; i < _Length; i++)
            {
                // Normal and color are set before Vertex3 because OpenGL attaches the current
                // normal and color to each vertex as it is emitted.
                if (frameParams.HasNormals)
                {
                    GL.Normal3 (_Normals[3 * i + 0],
                                _Normals[3 * i + 1],
                                _Normals[3 * i + 2]);
                }
                if (!frameParams.ColorAsRgba)
                {
                    // The RGB path skips the fourth byte of each point, the alpha value.
                    GL.Color3(_Colors[4 * i + 0], 
                                _Colors[4 * i + 1], 
                                _Colors[4 * i + 2]);
                }
                else
                {
                    GL.Color4(_Colors[4 * i + 0], 
                                _Colors[4 * i + 1], 
                                _Colors[4 * i + 2], 
                                _Colors[4 * i + 3]);
                }
                GL.Vertex3 (_Points[3 * i + 0],
                            _Points[3 * i + 1],
                            _Points[3 * i + 2]);
            }
            GL.End ();
        }

        protected override void InnerShowNormals()
        {
            GL.Begin(BeginMode.Lines);
            for (int i = 0; i < _Length; i++)
            {
                GL.Vertex3(_Points[3 * i + 0],
                            _Points[3 * i + 1],
                            _Points[3 * i + 2]);
                // The tip of point i sits len triples later; with len 10, point 2's tip is the
                // triple at index 12.
                GL.Vertex3(_Points[3 * (i + _Length) + 0],
                            _Points[3 * (i + _Length) + 1],
                            _Points[3 * (i + _Length) + 2]);
            }
            GL.End();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (!_IsDisposed)
            {
                // The flag is set before calling the base, so repeated Dispose calls reach the
                // base only once.
                _IsDisposed = true;
                base.Dispose(isDisposing);
            }
        }
    }
}
