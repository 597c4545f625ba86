using System;
using System.Linq;
using SelviZa.LinearAlgebra;

namespace SelviZa.TruViewPublish.API.Utils
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyImpTransformUtil
    {
        /*- Multiply --------------------------------------------
        Function: Multiply
		Purpose: Multiply operator

		Parameters:
			Input:  Transform a: data to be multiplied
			        Transform b: data to be multiplied
		Output:
  			Return Value: Transform
	  --------------------------------------------------------------*/
        public static Transform Multiply(Transform a, Transform b)
        {
            // The composition applies b first, then a. The result keeps a's scale and drops b's
            // scale.
            Vector3D newTranslation = a.ApplyTo(b.Translation);
            Quaternion newQuaternion = a.Quaternion * b.Quaternion;

            return new Transform(newQuaternion, newTranslation, a.Scale);
        }

        /*- TransformBy --------------------------------------------
        Function: TransformBy
		Purpose: 
		Notes: This is merely helper function that returns the expression "rTransform * a"
		  using Multiply(rTransform, a)

		Parameters:
			Input:  Transform a: this transformation
			        Transform rTransform: the transform to be multiplied with
		Output:
  			Return Value: Transform
	  --------------------------------------------------------------*/
        public static Transform TransformBy(Transform a, Transform rTransform)
        {
            // The argument order is swapped, so the result is rTransform composed after a.
            return Multiply(rTransform, a);
        }

        /*- TransformByInverse --------------------------------------------
        Function: TransformByInverse
		Purpose: Transform this space by the inverse of the given 
		         space-changing transformation.

		Parameters:
			Input:	Transform a: this transformation
			        Transform rTransform: the transform to be inverse and transform with
		Output:	Return Value: Transform
	  --------------------------------------------------------------*/
        public static Transform TransformByInverse(Transform a, Transform rTransform)
        {
            // The inverse is taken as a conjugate, so rTransform must be a pure rotation and
            // translation with unit scale.
            Vector3D rTmp = a.Translation - rTransform.Translation;
            Quaternion invTransQ = CyQuaternionUtil.GetInverse(rTransform.Quaternion);
            rTmp = invTransQ * rTmp;
            Quaternion newQ = invTransQ * a.Quaternion;

            return new Transform(newQ, rTmp, a.Scale);
        }

        /*- SetFromAffMatrix --------------------------------------------
        Function: SetFromAffMatrix
		Purpose: Set the rotation and translation from an affine transformation

		Parameters:
			Input:	Matrix3x4 m: affine matrix to examine
		Output:	Return Value: Transform
	  --------------------------------------------------------------*/
        public static Transform SetFromAffMatrix(Matrix3x4 m)
        {
            // The 3x3 block must be a rotation matrix, since it is turned into a quaternion. Scale
            // is fixed at 1.0.
            return new Transform(new Quaternion(m.Matrix), m.TranslationVector, 1.0);            
        }

        /// <summary>
        /// Reads only the top 3 rows and the first 4 columns. Each row needs at least 4 entries,
        /// and row 3 is ignored.
        /// </summary>
        public static Transform NewTransform(Double[][] row_4x4)
        {
            Matrix3x3 mat = new Matrix3x3();
            int ii;
            for (ii = 0; ii < 3; ++ii)
            {
                mat.SetRow(ii, new Vector3D(row_4x4[ii][0], row_4x4[ii][1], row_4x4[ii][2]));
            }
            Quaternion q = new Quaternion(mat);

            Vector3D translation = new Vector3D(row_4x4[0][3], row_4x4[1][3], row_4x4[2][3]);

            return new Transform(q, translation, 1.0);
        }

        public static Transform SetTranslation(Transform txf, Vector3D translation)
        {
            return new Transform(txf.Quaternion, translation, txf.Scale);
        }

        

    }
}
