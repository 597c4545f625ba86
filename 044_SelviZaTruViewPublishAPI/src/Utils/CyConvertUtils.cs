/*
 * Copies the X, Y and Z of a Point3D into a new Vector3D, so a position can take part in vector
 * arithmetic.
 */
namespace SelviZa.TruViewPublish.API.Utils
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyConvertUtils
    {
        public static SelviZa.LinearAlgebra.Vector3D ToVector3D(SelviZa.LinearAlgebra.Point3D pt)
        {
            LinearAlgebra.Vector3D vec = new LinearAlgebra.Vector3D(pt.X, pt.Y, pt.Z);
            return vec;
        }
    }
}
