/*
 * Wraps a block header for OpenGL drawing. At construction it decides once whether the block's own
 * transform applies. It maps the header encoding to a GL component type and multiplies the header
 * matrix onto the current GL matrix.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;
using OpenTK.Graphics.OpenGL;


namespace SelviZa.Toolkits.Rendering.OpenGL
{
    public class GlBlockGraphicsHelper
    {
        #region Private Fields
        private readonly ProcessedBlockHeaderInfo _HeaderInfo;
        private readonly bool _DoMatrixPush;
        #endregion

        public GlBlockGraphicsHelper(ProcessedBlockHeaderInfo headerInfo)
        {
            _HeaderInfo = headerInfo;
            _DoMatrixPush = HeaderInfo.IsGraphics && HeaderInfo.HasTransforms;
        }

        #region Instance Methods
        /// <summary>
        /// Indexed by the integer value of the encoding, so entry order must match the enum, and a
        /// value above 3 throws IndexOutOfRangeException.
        /// </summary>
        private static readonly int[] _GlPointType = new int[]
		                                           {
		                                               (int)All.Short,  // For Encoding == ALIGNED16
		                                               (int)All.Float,
		                                               (int)All.Double,
		                                               (int)All.Int
		                                           };
        public int GlPointType
        {
            get
            {
                return _GlPointType[(int)HeaderInfo.Encoding];
    		}
        }

        public ProcessedBlockHeaderInfo HeaderInfo
        {
            get { return _HeaderInfo; }
        }

        public bool HasGlTransforms
        {
            get
            {
                return _DoMatrixPush;
            }
        }

        public void ApplyGlTransforms()
        {
            // Only multiplies the current matrix, so saving and restoring it with push and pop is
            // left to the caller.
            if (HeaderInfo.Matrix != null)
            {
                GL.MultMatrix(HeaderInfo.GlMatrix);
            }
        }
        #endregion
	}
}
