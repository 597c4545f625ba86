/*
 * Both public methods push the GL matrix stack and then shift the scene by the negative eye point,
 * so each call needs a matching GL.PopMatrix from the caller.
 */
using SelviZa.LinearAlgebra;
using OpenTK.Graphics.OpenGL;

namespace SelviZa.Toolkits.Rendering.OpenGL
{
    /// <summary>
    /// Handles the transforms when calling open gl.
    /// </summary>
	public class OffsetTransformer
	{
	    private const int BLOCK_TRANSFORM_MATRIX_LENGTH = 16;
	    private const int BLOCK_TRANSFORM_COLUMNS_AND_ROWS = 4;

	    public void PushTransform(Point3D eyePoint, double[] transform)
		{ 
		    var translated = new double[BLOCK_TRANSFORM_MATRIX_LENGTH];
            for (int column = 0; column < BLOCK_TRANSFORM_COLUMNS_AND_ROWS; column++)
            {
                TranslateColumn(column, transform, translated, eyePoint);
            }
 
            GL.PushMatrix();
            GL.MultMatrix(translated);
        }

        public void PushOffset(Point3D eyePoint)
        {
            GL.PushMatrix();
            GL.Translate(-eyePoint.X, -eyePoint.Y, -eyePoint.Z);
        }

	    private void TranslateColumn(int column, double[] transform, double[] translated, Point3D eyePoint)
	    {
	        int j = BLOCK_TRANSFORM_COLUMNS_AND_ROWS * column;
	        // Subtracting w times the eye point from each column's xyz equals translating by minus
	        // the eye after the transform. For example, identity with translation column
	        // (10,20,30,1) and eye (10,20,30) gives translation (0,0,0).
	        var scalar = transform[j + 3];
            translated[j] = transform[j] - scalar * eyePoint.X;
            translated[j + 1] = transform[j + 1] - scalar * eyePoint.Y;
            translated[j + 2] = transform[j + 2] - scalar * eyePoint.Z;
            translated[j + 3] = transform[j + 3];
	    }
	}
}
