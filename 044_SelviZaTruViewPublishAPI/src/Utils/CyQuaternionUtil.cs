/*
 * Builds the conjugate of a quaternion by negating its Uvw vector part and keeping Scalar, which
 * is the inverse for unit quaternions.
 */
using SelviZa.LinearAlgebra;

namespace SelviZa.TruViewPublish.API.Utils
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyQuaternionUtil
    {
        public static Quaternion GetInverse(Quaternion q)
        {
            double w = q.Scalar;
            Vector3D v = -1.0 * q.Uvw;

            Quaternion inverse = new Quaternion(v[0], v[1], v[2], w);

            return inverse;
        }
    }
}
