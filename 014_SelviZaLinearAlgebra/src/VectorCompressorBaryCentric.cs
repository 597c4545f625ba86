using System;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// Encodes direction vectors into compact integer codes by barycentric subdivision and decodes them again.
    /// </summary>
    public static class VectorCompressorBaryCentric
    {
        /// <summary>
        /// Returns the maximum error (in radians) a compressed vector may wary from its uncompressed version.
        /// In fact this is a rather pessimistic estimate, since it is assumed that the uncompressed vector vector
        /// is the one whose end point is farthest from the surface of the unit sphere and that the compressed vector
        /// is the one whose end point is closest to the surface of the unit sphere.
        /// Since an encoded rational barycentric coordinate is not always centered in the middle of a spherical triangle,
        /// we account for an additional error of Tolerances.Angle.
        /// 
        /// <compressDepth>Depth used for compression (>= 0)</compressDepth>
        /// <value>Angular error in radiants between original vector and its compressed counterpart</value>
        /// </summary>
        public static double AngularError(int compressDepth)
        {
            // Calculate the error due to the quantization process.
            // We base this on the upper most spherical triangle (that of depth = 0)
            // since it is the one most exposed to a possible deformation while descending
            // to maximum depth in the compression loop.
            //
            // we introduce a new coordinate system to define the points of the triangle,
            // having its origin at point A.
            //
            // Then we have the following three points in the new system (before compression)
            //
            // A = (0, 0)
            // B = (sqrt(6) / 3, 0)
            // C = (-sqrt(6) / 6, sqrt((3 * 6)) / 6)
            
            double lateralSize = Math.Sqrt(6) / 3 / (1 << compressDepth);
            // At depth 0, lateralSize is √6/3 ≈ 0.816 and maxY is √2, about 0.955 rad before the
            // added tolerance. Each extra level halves maxY, so depth 1 gives about 0.615 rad. The
            // shift stays positive only up to depth 30.
            double maxY = lateralSize * Math.Sqrt(3);

            return Math.Atan(maxY) + Tolerances.Angle;
        }
        
        /// <summary>
        /// Barycentric compression of the provided unit vector by a factor of 2^(2*depth)
        /// where depth is the depth of dichotomy used for compression.
        /// </summary>
        /// <param name="vector">Vector to be compressed</param>
        /// <param name="compressDepth">Depth used for compression (>= 0)</param>
        /// <returns>
        /// Returns the compressed vector encoding.
        /// </returns>
        public static int CompressVector(Vector3D vector, int compressDepth)
        {
            // The sign bits are X = 4, Y = 2 and Z = 1, each set for a non-negative component, so
            // -0.0 counts as positive. Components are then made absolute so the rest works in the
            // first octant only.
            int signs = 0;
            if (vector.X >= 0.0)
                signs = 4;
            else
                vector.X = -vector.X;
            if (vector.Y >= 0.0)
                signs |= 2;
            else
                vector.Y = -vector.Y;
            if (vector.Z >= 0.0)
                ++signs;
            else
                vector.Z = -vector.Z;

            // calculate new coordinate, which is normalized
            double sum = vector.X + vector.Y + vector.Z;
            // A zero vector has no direction. -1 is the sentinel that DecompressVector turns back
            // into the zero vector.
            if (sum == 0)
                return -1;

            // Dividing by the sum puts the point on the triangle x + y + z = 1 with every
            // coordinate in [0, 1]. For example, (0.6, 0.8, 0) becomes (3/7, 4/7, 0).
            double x = vector.X / sum;
            double y = vector.Y / sum;
            double z = vector.Z / sum;

            // apply compression loop
            int subdivisionFlags = 0;

            // Each level picks one of four half-size sub-triangles and rescales so the coordinates
            // again sum to 1. At most one coordinate can exceed 0.5, and exactly 0.5 falls to the
            // middle triangle. Each level appends two bits, so the first level ends up highest.
            for (int i = 0; i < compressDepth; ++i)
            {
                if (x > 0.5)
                {
                    // calculate new coordinates
                    x = 2.0 * x - 1.0;
                    y = 2.0 * y;
                    z = 2.0 * z;

                    // encode the path that tells you, where you came from
                    subdivisionFlags <<= 2;
                }
                else if (y > 0.5)
                {
                    // calculate new coordinates
                    x = 2.0 * x;
                    y = 2.0 * y - 1.0;
                    z = 2.0 * z;

                    // encode the path that tells you, where you came from
                    subdivisionFlags = (subdivisionFlags << 2) + 1;
                }
                else if (z > 0.5)
                {
                    // calculate new coordinates
                    x = 2.0 * x;
                    y = 2.0 * y;
                    z = 2.0 * z - 1.0;

                    // encode the path that tells you, where you came from
                    subdivisionFlags = (subdivisionFlags << 2) + 2;
                }
                else
                {
                    // calculate intermediate values
                    double tempX = 2.0 * (x + z) - 1.0;
                    double tempY = 2.0 * (y + z) - 1.0;
                    double tempZ = 1.0 - 2.0 * z;

                    // calculate new coordinates
                    x = tempX;
                    y = tempY;
                    z = tempZ;

                    // encode the path that tells you, where you came from
                    subdivisionFlags = (subdivisionFlags << 2) + 3;
                }
            }

            // Flags sit above the three sign bits. Codes stay non-negative, and so distinct from
            // -1, while 3 + 2·depth ≤ 31, i.e. depth ≤ 14. For example, (1, 0, 0) at depth 1
            // encodes as 7.
            return signs | (subdivisionFlags << 3);
        }

        /// <summary>
        /// Inverse barycentric compression of the provided unit vector by a factor of 2^(2*depth)
        /// where depth is the depth of dichotomy used for compression.
        /// </summary>
        /// <param name="compressedVectorEncoding">The vector encoding to be decompressed</param>
        /// <param name="compressDepth">Depth used for decompression (>= 0)</param>
        /// <returns>
        /// Returns the uncompressed normal vector.
        /// </returns>
        public static Vector3D DecompressVector(int compressedVectorEncoding, int compressDepth)
        {
            // The result here is the zero vector, not a unit vector.
            if (compressedVectorEncoding == -1)
                return Vector3D.ZeroVector;

            // extract the signs
            int signs = compressedVectorEncoding & 7;
            
            // extract the flags
            int flags = compressedVectorEncoding >> 3;

            // initialize (x, y, z) for FIRST triangle
            const double invThree = 1.0 / 3.0;
            // Starts at the centroid of the deepest sub-triangle. The low bits hold the deepest
            // level, so the encoder's steps are undone in reverse. compressDepth must equal the
            // encoding depth.
            double x = invThree;
            double y = invThree;
            double z = invThree;

            // apply decompression loop
            for (int i = 0; i < compressDepth; ++i)
            {
                // extract the 2 least significant bits
                int subTriangleKey = flags & 3;

                // remove the used up bits from the flagwords
                flags >>= 2;

                //
                // apply the appropriate decompression
                //

                if (subTriangleKey == 0)
                {
                    // calculate new coordinates
                    x = (x + 1.0) / 2.0;
                    y = y / 2.0;
                    z = z / 2.0;
                }
                else if (subTriangleKey == 1)
                {
                    // calculate new coordinates
                    x = x / 2.0;
                    y = (y + 1.0) / 2.0;
                    z = z / 2.0;
                }
                else if (subTriangleKey == 2)
                {
                    // calculate new coordinates
                    x = x / 2.0;
                    y = y / 2.0;
                    z = (z + 1.0) / 2.0;
                }
                else                
                {
                    // calculate intermediate values
                    double tempX = (x + z) / 2.0;
                    double tempY = (y + z) / 2.0;
                    // Inverse of the encoder's middle step: solving X = 2(x + z) - 1, Y = 2(y + z)
                    // - 1, Z = 1 - 2z gives these.
                    double tempZ = (1.0 - z) / 2.0;

                    // calculate new coordinates
                    x = tempX;
                    y = tempY;
                    z = tempZ;
                }
            }

            // reset the signs
            if ((signs & 4) == 0)
                x = -x;
            if ((signs & 2) == 0)
                y = -y;
            if ((signs & 1) == 0)
                z = -z;

            Vector3D result = new Vector3D(x, y, z);
            // The point lies on the flat triangle, not the sphere, so it is normalized. Code 7 at
            // depth 1 turns (2/3, 1/6, 1/6) into about (0.94, 0.24, 0.24).
            return result.UnitVector();
        }
        
    }
}
