// Stand-in for GLFast of the native (C++/CLI) SelviZa.Toolkits.OpenGL library, which is not
// there: draws a block of points with OpenGL 1.1 client arrays.
using System;
using System.Runtime.InteropServices;
using OpenTK.Graphics.OpenGL;

namespace SelviZa.Toolkits.OpenGL.Native
{
	/// <summary>
	/// Fast point drawing into the current OpenGL context.
	/// </summary>
	public static class GLFast
	{
		private const float MinPointSize = 2f;

		/// <summary>
		/// Draws count points with one colour each.
		/// </summary>
		/// <param name="count">The number of points.</param>
		/// <param name="xyz">Three coordinates per point, of the GL type glPointType (GL_SHORT, GL_INT, GL_FLOAT or GL_DOUBLE).</param>
		/// <param name="rgb">Three colour bytes per point.</param>
		/// <param name="glPointType">The GL type of the coordinates.</param>
		/// <param name="splatRadius">The splat radius in metres; 0 draws points of the minimum size.</param>
		/// <param name="metersToPixels">The scale from metres to pixels.</param>
		/// <param name="ortho">True for an orthographic view.</param>
		public static void DrawPointsRgbBytes(int count, byte[] xyz, byte[] rgb, int glPointType, double splatRadius, double metersToPixels, bool ortho)
		{
			float pointSize = MinPointSize;
			if (splatRadius != 0.0)
			{
				// A splat of that radius, as a diameter in pixels.
				pointSize = Math.Max(MinPointSize, (float)(splatRadius * metersToPixels * 2.0));
			}
			GL.PointSize(pointSize);

			// The arrays stay pinned until DrawArrays has read them.
			GCHandle points = GCHandle.Alloc(xyz, GCHandleType.Pinned);
			GCHandle colors = GCHandle.Alloc(rgb, GCHandleType.Pinned);
			try
			{
				GL.EnableClientState(ArrayCap.VertexArray);
				GL.EnableClientState(ArrayCap.ColorArray);
				GL.VertexPointer(3, (VertexPointerType)glPointType, 0, points.AddrOfPinnedObject());
				GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, colors.AddrOfPinnedObject());
				GL.DrawArrays(PrimitiveType.Points, 0, count);
				GL.DisableClientState(ArrayCap.ColorArray);
				GL.DisableClientState(ArrayCap.VertexArray);
			}
			finally
			{
				colors.Free();
				points.Free();
			}
		}
	}
}
