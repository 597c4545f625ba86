/*
 * Renders a block of points in one immediate call, coloured from RGB bytes. The constructor copies
 * the point bytes and every shading buffer, and builds GraphicsParams from the block header. Draw
 * then pushes a matrix that moves the eye point to the origin, combined with the block transform
 * when there is one. It issues the draw and pops that matrix. Only the first shading buffer is
 * ever drawn.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Toolkits.OpenGL.Native;
using SelviZa.Toolkits.Rendering.OpenGL;
using SelviZa.Toolkits.Rendering.Splatting;

namespace SelviZa.Toolkits.Rendering
{
	public class GlImmediateModeColorShader : IShaderEx
	{
		#region Private Fields
		private readonly OffsetTransformer _OffsetTransformer = new OffsetTransformer();
		private GraphicsParams _GraphicsParams;
		private int _PointCount;
		private byte[] _Points;
		private IList<byte[]> _ShadingData;
		#endregion

		#region Public Properties
		public int PointCount { get { return _PointCount; } }
		#endregion

		#region Ctors
		public GlImmediateModeColorShader(byte[] pointData, IList<FieldBuffer> shadingBuffers,
		                                                ProcessedBlockHeaderInfo blockEncoding, int pointCount)
		{
			// Cloned so the shader keeps its own copy, unaffected by later writes to the caller's
			// array.
			_Points = (byte[])pointData.Clone();
			_PointCount = pointCount;
			_ShadingData = new List<byte[]>();
			foreach (var fb in shadingBuffers)
			{
				_ShadingData.Add((byte[])fb.Buffer.Clone());
			}
			_GraphicsParams = new GraphicsParams(blockEncoding, null, default(Point3D), false, false, false, false, false);
		}
		#endregion

		#region Public Methods
		public void Draw(Viewport currentViewport, Point3D eyePoint, object shaderArg)
		{
			Draw(currentViewport, eyePoint, null, shaderArg);
		}

		public void Draw(Viewport currentViewport, Point3D eyePoint, SplattingParameters splatParameters, object shaderArg)
		{
			// Use our offset transform instead of the GL_MODELVIEW transform built into OpenGL.
			if (_GraphicsParams.HasGlTransforms)
			{
				_OffsetTransformer.PushTransform(eyePoint, _GraphicsParams.Transform);
			}
			else
			{
				_OffsetTransformer.PushOffset(eyePoint);
			}

			// A null argument, as passed by the three-argument Draw, falls back to the default
			// splat settings.
			splatParameters = splatParameters ?? SplattingParameters.Default; 
			// The header encoding picks the GL component type, and _ShadingData[0] throws if no
			// shading buffer was given.
			GLFast.DrawPointsRgbBytes(PointCount, _Points, _ShadingData[0], DrawGraphicsHelper.GetGlPointType(_GraphicsParams.HeaderInfo.Encoding), splatParameters.SplatRadius, splatParameters.MetersToPixels, splatParameters.OrthoMode);
			// Undoes the push made by either branch above, so the modelview stack is back at its
			// starting depth after each call.
			OpenTK.Graphics.OpenGL.GL.PopMatrix();
		}

		public void Dispose()
		{
		}
		#endregion

		#region Nested Types

		public class Factory : IShaderFactory
		{
			public IShader CreateShader(byte[] pointData, IList<FieldBuffer> shadingBuffers, ProcessedBlockHeaderInfo blockEncoding, int pointCount)
			{
				return new GlImmediateModeColorShader(pointData, shadingBuffers, blockEncoding, pointCount);
			}
		}
		#endregion
	}
}
