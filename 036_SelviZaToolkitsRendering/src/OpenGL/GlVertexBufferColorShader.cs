using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Toolkits.Rendering.Splatting;
using OpenTK.Graphics.OpenGL;

namespace SelviZa.Toolkits.Rendering.OpenGL
{
    /// <summary>
    /// Drawing approach that is supported in more modern driver versions.  Relies on vertex buffer objects to 
    /// speed up processing for subsequent draw calls after the first call.  Note this benchmarked slower than 
    /// original approach in some of our test cases.
    /// </summary>
	public class GlVertexBufferColorShader : IShaderEx
	{
		#region Private Fields
		private const int BLOCK_MAX_TRIPLE_SIZE = 3;
		private const int FLOAT_SIZE = 4;
		private const double POINT_DIAMETER = 2.0;
		private const float MIN_POINT_SIZE_IN_GL_UNITS = 2f;

		private ProcessedBlockHeaderInfo _HeaderInfo;
        private int _PointCount;
        private int[] _BufferIds;
        private int _GlPointType;
		private readonly bool _HasAlpha;
        private Point3D _Centroid = default(Point3D);
        private readonly OffsetTransformer _OffsetTransformer = new OffsetTransformer();

	    #endregion

		#region Ctors

	    /// <summary>
	    /// Uploads points and colours once into two VBOs: index 0 holds positions and index 1 holds
	    /// colours. This needs a current GL context.
	    /// </summary>
	    public GlVertexBufferColorShader(bool hasAlpha, byte[] pointData, IList<FieldBuffer> shadingBuffers,
		                                                ProcessedBlockHeaderInfo blockEncoding, int pointCount)
	    {
	        // A centroid is taken only for blocks that are not graphics blocks. Graphics blocks
	        // keep the default zero centroid.
	        if (!blockEncoding.IsGraphics)
	        {
	            _Centroid = GetCentroidFromDoubles(pointData, pointCount);
	        }

	        _HasAlpha = hasAlpha;
		    _BufferIds = new int[2];
		    GL.GenBuffers(2, _BufferIds);
		    // Computes the byte size of the raw upload. For example, 100 points at 4 bytes each
		    // gives 1200 bytes.
		    int pointDataCnt = pointCount*blockEncoding.PointSizeInBytes*BLOCK_MAX_TRIPLE_SIZE; //includes x,y,z

			_PointCount = pointCount;
			_HeaderInfo = blockEncoding;

            GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[0]);
		    // Advanced-encoded data is read as doubles and uploaded as floats, so the GL type is
		    // the one for NotAdvanced.
		    if (blockEncoding.Encoding == ProcessedBlockHeaderInfo.Types.AdvancedEncoding)
		    {
		        _GlPointType = DrawGraphicsHelper.GetGlPointType(ProcessedBlockHeaderInfo.Types.NotAdvanced);
                // A centroid equal to the default means no reduction is applied. A cloud whose
                // true centroid is the origin also follows that path.
                var points = !_Centroid.Equals(default(Point3D)) ? DrawGraphicsHelper.DoublePointsToFloatPoints(pointData, pointCount, _Centroid) : DrawGraphicsHelper.DoublePointsToFloatPoints(pointData, pointCount); //convert to floats, reduce around centroid if there is one
                GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(pointCount * FLOAT_SIZE * BLOCK_MAX_TRIPLE_SIZE), points, BufferUsageHint.StaticDraw);
		    }
		    else
		    {
		        _GlPointType = DrawGraphicsHelper.GetGlPointType(_HeaderInfo.Encoding);
                GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)pointDataCnt, pointData, BufferUsageHint.StaticDraw);
		    }
            GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[1]);
            // The colour buffer must hold at least PointCount times ColorBytes bytes, which is 3
            // bytes per point, or 4 with alpha.
            GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(PointCount*ColorBytes), shadingBuffers[0].Buffer, BufferUsageHint.StaticDraw);
		}
		#endregion

		#region Public Properties
		public int PointCount { get { return _PointCount; } }

		/// <summary>
		/// Convert an array of points with three doubles per point to an array of points
		/// with three floats per point.This is usually needed for OpenGL calls.
		/// </summary>
		/// <param name="points">The array of points with three doubles per point.(x1,y1,z1,x2,y2,z2...)</param>
		/// <param name="pointCount">The number of points in the array</param>
		/// <returns>A new array with the points stored as floats</returns>
		private float[] DoublePointsToFloatPoints(byte[] points, int pointCount)
		{
			var floatPoints = new float[pointCount*BLOCK_MAX_TRIPLE_SIZE]; //3 for x,y,z;
			Array.Clear(floatPoints, 0, floatPoints.Length);
			var doublePoint = new double[BLOCK_MAX_TRIPLE_SIZE];
			int bufferSize = doublePoint.Length * sizeof(double);

			int bufferIndex = 0;
			int floatPointsIndex = 0;
			for (int i = 0; i < PointCount; i ++)
			{
				Buffer.BlockCopy(points, bufferIndex, doublePoint, 0, bufferSize);
                for(int j = 0;j < doublePoint.Length;j ++)
                {
                    floatPoints[floatPointsIndex] = (float) doublePoint[j];
                    floatPointsIndex++;
                }
				bufferIndex += bufferSize;
			}
			return floatPoints;
		}

        /// <summary>
        /// Colours are stored as unsigned bytes, either RGB or RGBA.
        /// </summary>
        private int ColorBytes { get { return 3 + (_HasAlpha ? 1 : 0); } }
		#endregion

		#region Public Methods
		public void Draw(Viewport currentViewport, Point3D eyePoint, object shaderArg)
		{
            Draw(currentViewport, eyePoint, null, shaderArg);
		}

        /// <summary>
        /// Averages the points read as three doubles each. A pointCount of 0 divides by zero.
        /// </summary>
        private static Point3D GetCentroidFromDoubles(byte[] pointData, int pointCount)
        {
            var doublePoint = new double[BLOCK_MAX_TRIPLE_SIZE];
            var centroid = new Point3D(0.0);

            for (int i = 0; i < pointCount; i++)
            {
                Buffer.BlockCopy(pointData, i * BLOCK_MAX_TRIPLE_SIZE * sizeof(double), doublePoint, 0, BLOCK_MAX_TRIPLE_SIZE * sizeof(double));
                centroid += new Point3D(doublePoint[0], doublePoint[1], doublePoint[2]);
            }
            return (centroid / pointCount);
        }

        public void Draw(Viewport currentViewport, Point3D eyePoint, SplattingParameters splatParams, object shaderArg)
		{   
			var graphicsParams = new GraphicsParams(_HeaderInfo, splatParams, _Centroid, false, false, false, false, false);
		    // Use our offset transform instead of the GL_MODELVIEW transform built into OpenGL.
			if (graphicsParams.HasGlTransforms)
			{
			    _OffsetTransformer.PushTransform(eyePoint, graphicsParams.Transform);
			}
            else if (graphicsParams.UseCentroid)
		    {
                // This column-major matrix translates by the centroid. It puts back the offset
                // that was removed at upload time, with the eye point then subtracted.
                _OffsetTransformer.PushTransform(eyePoint, new double[] { 1.0, 0.0, 0.0, 0.0, 
                                                                          0.0, 1.0, 0.0, 0.0,
                                                                          0.0, 0.0, 1.0, 0.0,
                                                                          graphicsParams.Centroid.X, graphicsParams.Centroid.Y, graphicsParams.Centroid.Z, 1.0 });
            }
            else
			{
                _OffsetTransformer.PushOffset(eyePoint);
			}

			// for color
			GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[1]);
			// With a buffer bound, the final 0 is treated as a byte offset into that VBO rather
			// than as a client pointer.
			GL.ColorPointer(ColorBytes, ColorPointerType.UnsignedByte, 0, 0);

			// for vertices
            GL.BindBuffer(BufferTarget.ArrayBuffer, _BufferIds[0]);
			// The stored _GlPointType gives the component type of the position buffer.
			GL.VertexPointer(BLOCK_MAX_TRIPLE_SIZE, (VertexPointerType)_GlPointType, 0, 0);

			GL.EnableClientState(ArrayCap.ColorArray);
			GL.EnableClientState(ArrayCap.VertexArray);

			// Store the current point size which we'll use later to restore settings.
			var pointSizeRange = new float[2];
			// The upper bound of this range is restored later as the fade threshold.
			GL.GetFloat(GetPName.PointSizeRange, pointSizeRange);

			// Set point parameters if antialiasing is requested.
			float[] defaultPointParam = null;
			if (splatParams != null && splatParams.SplatRadius != 0.0)
			{
				GL.Enable(EnableCap.PointSmooth);

				float[] p = { 15.0f };
				// Points smaller than the fade threshold of 15 are faded instead of shrunk.
				GL.PointParameter(PointParameterName.PointFadeThresholdSize, p);
				if (!splatParams.OrthoMode)
				{
					defaultPointParam = new float[BLOCK_MAX_TRIPLE_SIZE];
					// The current attenuation is saved so it can be restored after drawing. This
					// only happens in perspective mode.
					GL.GetFloat(GetPName.PointDistanceAttenuation, defaultPointParam);
					
                    // The coefficients 0, 0, 1 make the point size scale with 1 over distance
                    // squared.
                    var param = new[] { 0.0f, 0.0f, 1.0f };
					GL.PointParameter(PointParameterName.PointDistanceAttenuation, param);
				}
				// Specified points per meter diameter -> pixel radius
				float pointSize = (float)(splatParams.SplatRadius * splatParams.MetersToPixels * POINT_DIAMETER);
				if (pointSize < MIN_POINT_SIZE_IN_GL_UNITS)
				{
					pointSize = MIN_POINT_SIZE_IN_GL_UNITS;
				}
				GL.PointSize(pointSize);
			}
			else
			{
				// No antialiasing, just use the minimum point size
				GL.PointSize(MIN_POINT_SIZE_IN_GL_UNITS);
			}

			GL.DrawArrays(BeginMode.Points, 0, PointCount);

			// Restore GL state.
			GL.DisableClientState(ArrayCap.VertexArray);
			GL.DisableClientState(ArrayCap.ColorArray);
			GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
			// This balances the PushMatrix that was done by the OffsetTransformer.
			GL.PopMatrix();

			if (splatParams != null && splatParams.SplatRadius != 0.0)
			{
				if (!splatParams.OrthoMode)
				{
					// Restoring must follow the same ortho check as saving, because
					// defaultPointParam is null otherwise.
					GL.PointParameter(PointParameterName.PointDistanceAttenuation, defaultPointParam);
				}
				float[] p = { pointSizeRange[1] };
				GL.PointParameter(PointParameterName.PointFadeThresholdSize, p);
				GL.Disable(EnableCap.PointSmooth);
			}
		}

		public void Dispose()
		{
            // The null check makes a repeated Dispose call do nothing.
            if (_BufferIds != null)
            {
                GL.DeleteBuffers(_BufferIds.Length, _BufferIds);
                _BufferIds = null;
            }
		}
		#endregion

		#region Nested Types
        public class Factory : IShaderFactory
		{
			private readonly bool _HasAlpha;
			
			/// <summary>
			/// The parameterless form creates shaders that use RGB colours without alpha.
			/// </summary>
			public Factory() : this(false) { }

			public Factory(bool hasAlpha)
			{
				_HasAlpha = hasAlpha;
			}

			public IShader CreateShader(byte[] pointData, IList<FieldBuffer> shadingBuffers, ProcessedBlockHeaderInfo blockEncoding, int pointCount)
			{
				return new GlVertexBufferColorShader(_HasAlpha, pointData, shadingBuffers, blockEncoding, pointCount);
			}
		}
		#endregion
	}
}
