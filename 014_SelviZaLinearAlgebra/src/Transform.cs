/*
 * Builds a similarity transform from a rotation quaternion, a translation vector and a uniform
 * scale. The constructor precomputes an unscaled rotation matrix and a scaled 3x4 matrix, so later
 * calls only read them. Point, vector and scalar overloads apply the transform to single values.
 * The byte-buffer methods pass the precomputed matrices or the scale to
 * SelviZa.PrivateUtilities.Transform for bulk double or float data. Instance fields are set only
 * in the constructor, so Inverse returns a new instance instead of changing this one.
 */
using System;
using SelviZa.PrivateUtilities;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// Implemention of ITransform. This transformation calculates in the following order:
    /// 1.) Quaternion
    /// 2.) Translation
    /// 3.) Scale
    /// </summary>
    public class Transform : ITransform
    {
        /// <summary>
        /// Identity rotation used by default; it stays in place when the constructor receives a
        /// null quaternion.
        /// </summary>
        private Quaternion _Quaternion = new Quaternion(Matrix3x3.IdentityMatrix);

        private double _Scale;

        /// <summary>
        /// True only when the rotation is identity, the scale is exactly 1.0 and the translation
        /// has zero length. The comparison is exact, so a scale of 1.0000001 clears the flag.
        /// </summary>
        private bool _IsIdentity;
        private Matrix3x4 _Matrix;
        private Matrix3x3 _RotationMatrix;
        private Vector3D _Translation = new Vector3D();

        /// <summary>
        /// The null quaternion leaves the default identity rotation in place, so only the
        /// translation and scale decide the flag here.
        /// </summary>
        private static Transform _IdentityTransform = new Transform(null, new Vector3D(), 1.0);

        public static Transform Identity
        {
            get { return _IdentityTransform; }
        }

        public Transform(Quaternion quaternion, Vector3D translation, double scale)
        {
            // Starts as true and is cleared by any component that departs from identity; the three
            // checks are independent, so their order does not matter.
            _IsIdentity = true;

            if (quaternion != null)
            {
                _Quaternion = quaternion;
                if (!_Quaternion.IsIdentity)
                    _IsIdentity = false;
            }

            _Scale = scale;
            if (_Scale != 1.0)
                _IsIdentity = false;

            _Translation = translation;
            if (!_Translation.IsZeroLength)
                _IsIdentity = false;

            // The rotation matrix stays unscaled for the Rotate methods. _Matrix combines that
            // rotation with the translation and is then scaled, so the two differ whenever the
            // scale is not 1.
            _RotationMatrix = _Quaternion.RotationMatrix;
            _Matrix = new Matrix3x4(_RotationMatrix, translation);
            _Matrix.ScaleMatrix(scale);
        }

        public Point3D ApplyTo(Point3D point)
        {
            return _Matrix * point;
        }

        public void ScaleDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            SelviZa.PrivateUtilities.Transform.Scale(_Scale, src, srcStart, dst, dstStart, elementCount);
        }

        public void ScaleFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            SelviZa.PrivateUtilities.Transform.Scale((float) _Scale, src, srcStart, dst, dstStart, elementCount);
        }


        public void TransformDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            // Translation is read from _Matrix rather than from _Translation, so the rotation
            // block and the translation passed on come from the same scaled matrix.
            double[] translationArray = { _Matrix.TranslationVector[0], _Matrix.TranslationVector[1], _Matrix.TranslationVector[2] };
            SelviZa.PrivateUtilities.Transform.MatrixMultiply(_Matrix.Matrix.Array(),
                translationArray,
                src,
                srcStart,
                dst,
                dstStart,
                elementCount);
        }

        public void TransformFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            // The float overloads narrow the nine double entries of the 3x3 block into a new array
            // on every call, keeping the order that Array() returns.
            var rotationMatrix = new float[9];

            {
                double[] matrixArray = _Matrix.Matrix.Array();
                for (int i = 0; i < 9; i++)
                {
                    rotationMatrix[i] = (float)matrixArray[i];
                }
            }

            float[] translationArray = { (float)_Matrix.TranslationVector[0], (float)_Matrix.TranslationVector[1], (float)_Matrix.TranslationVector[2] };

            SelviZa.PrivateUtilities.Transform.MatrixMultiply(rotationMatrix,
                translationArray,
                src,
                srcStart,
                dst,
                dstStart,
                elementCount);
        }

        public void RotateDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            // Uses the unscaled rotation matrix with no translation, so the output is rotated
            // only.
            SelviZa.PrivateUtilities.Transform.MatrixMultiply(_RotationMatrix.Array(),
                src,
                srcStart,
                dst,
                dstStart,
                elementCount);
        }

        public void RotateFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            var rotationMatrix = new float[9];

            {
                double[] matrixArray = _RotationMatrix.Array();
                for (int i = 0; i < 9; i++)
                {
                    rotationMatrix[i] = (float)matrixArray[i];
                }
            }

            SelviZa.PrivateUtilities.Transform.MatrixMultiply(rotationMatrix,
                src,
                srcStart,
                dst,
                dstStart,
                elementCount);
        }

        public void RotateAndScaleDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            // Uses the scaled 3x3 block without translation, so data is rotated and scaled but not
            // moved.
            SelviZa.PrivateUtilities.Transform.MatrixMultiply(_Matrix.Matrix.Array(),
                src,
                srcStart,
                dst,
                dstStart,
                elementCount);
        }

        public void RotateAndScaleFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
        {
            var rotationMatrix = new float[9];

            {
                double[] matrixArray = _Matrix.Matrix.Array();
                for (int i = 0; i < 9; i++)
                {
                    rotationMatrix[i] = (float)matrixArray[i];
                }
            }

            SelviZa.PrivateUtilities.Transform.MatrixMultiply(rotationMatrix,
                src,
                srcStart,
                dst,
                dstStart,
                elementCount);
        }

        public Vector3D ApplyTo(Vector3D vector)
        {
            // Rotates with the unscaled matrix and then multiplies by the scale; vectors never
            // receive the translation.
            return (_Scale * Rotate(vector));
        }

        public double ApplyTo(Double scalar)
        {
            return (_Scale * scalar);
        }

        public Vector3D Rotate(Vector3D vector)
        {
            return (_RotationMatrix * vector);
        }

        public Vector3DFloat Rotate(Vector3DFloat vector)
        {
            // Widens to double, rotates, then narrows the result back to float.
            return (Vector3DFloat)Rotate((Vector3D)vector);
        }

        public Point3D ApplyInverseTo(Point3D pt)
        {
            // Reverses the steps: divide by the scale, subtract the translation, then rotate by
            // the inverse quaternion. For example, identity rotation, translation (1,0,0) and
            // scale 2 take point (4,0,0) to (1,0,0).
            Point3D retPt = pt / _Scale - _Translation;
			retPt = _Quaternion.Inverse * retPt;
			
            return retPt;
        }
 

        /**
		* Retrieve the value of the _Scale factor.
		*/
        public double Scale
        {
            get { return _Scale; }
        }


        /**
		* Retrieve the value of the Quaternion.
		*/
        public Quaternion Quaternion
        {
            get { return _Quaternion; }
        }


        /**
		* Retrieve the value of the translation.
		*/
        public Vector3D Translation
        {
            get { return _Translation; }
        }


        /**
		* Retrieve the TransformMatrix.
		*/
        public Matrix3x4 Matrix
        {
            get { return _Matrix; }
        }

        public Matrix3x3 Rotation
        {
            get { return _RotationMatrix; }
        }

        public Transform Inverse
        {
            get
            {
                var quaternion = _Quaternion.Inverse;
                // The negated translation is multiplied by the scale and rotated by the inverse
                // quaternion, and the new scale is the reciprocal. A scale of 0 gives an infinite
                // inverse scale, because double division does not throw.
                var translation = quaternion*(- this._Translation*this._Scale);
                return new Transform(quaternion, translation, 1.0/this._Scale);
            }
        }

        public bool IsIdentity
        {
            get { return (_IsIdentity); }
        }
    }

}
