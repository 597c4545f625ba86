namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// <b>VectorCompressor</b> is a static class that provides:
    /// <list type="bullet">
    /// <item><description>vector compression / decompression methods with encode/decode</description></item>
    /// </list>
    /// </summary>   
    public static class VectorCompressor
    {
        #region methods
        /// <summary>
        /// This is a vector compression routine based in part on "<i>Normal Vector Compression</i>, Geometry Gems, Academic Press, p311(1990).
        /// The 2D normalized XY vector is scaled so that its abs sum = 2^depth (2^18 = 262144). XY is then quantized,
        /// Z is determined from unit length requirement. The Sign-Z bit is encoded in the least significant bit of the LSB of Y (as a parity bit).
        /// XYZ are encoded in an integer along with 3 bits for each XYZ sign to create a 4 byte integer representation of the compressed vecotr.
        /// </summary>
        /// <param name="vector">The vector to be compressed. X, Y and Z must be in the range of -1.0..1.0</param>
        /// <param name="compressDepth">The vector compression depth</param>
        /// <returns>The integer encoded compressed vector</returns>
        public static int CompressVector( Vector3D vector, int compressDepth )
        {
            // The scale is 2^compressDepth. For example, a depth of 2 gives 4, and a depth of 18
            // gives 262144. The packed result needs 3 sign bits plus 2 * compressDepth bits for
            // XY, so the depth has to keep 3 + 2 * compressDepth within the 32 bits of an int.
            int resolution = 1 << compressDepth;
            int compressedVectorEncoding = 0;

            // The low three bits hold the signs: 4 for X, 2 for Y and 1 for Z. A set bit means the
            // component is zero or positive. A negative component is flipped to its absolute
            // value, so the quantizing below only ever sees the positive octant.
            if (vector.X >= 0.0)
                compressedVectorEncoding = 4;
            else
                vector.X = -vector.X;
            // Y's sign goes into bit 1. The bits are OR-ed in, so their order does not matter, but
            // X must be handled first because it assigns instead of OR-ing.
            if (vector.Y >= 0.0)
                compressedVectorEncoding |= 2;
            else
                vector.Y = -vector.Y;
            // Z's sign goes into bit 0. The increment is safe because nothing has set bit 0 before
            // this line.
            if (vector.Z >= 0.0)
                ++compressedVectorEncoding;
            else
                vector.Z = -vector.Z;

            // normalize XY so that their abs sum is 2^depth
            vector *= ( resolution / ( vector.X + vector.Y + vector.Z ) );

            // quantize XY 
            int quantizedX = (int)vector.X;
            // Truncating toward zero keeps quantizedX + quantizedY no greater than the scale. For
            // example, at depth 2, a vector of (0.6, 0.3, 0.1) scales by 4 / 1.0 to (2.4, 1.2,
            // 0.4), which quantizes to x = 2, y = 1, z = 0.
            int quantizedY = (int)vector.Y;
            // Z is kept only for its parity. It is not stored, and the decoder rebuilds it from
            // the scale minus x and y.
            int parityAdjustedZ = (int)vector.Z;
            // When every scaled component is whole, the three sum to the scale itself. One step
            // is taken from a component so the sum is r - 1, which the decoder expects.
            if (quantizedX + quantizedY + parityAdjustedZ == resolution)
            {
                if (parityAdjustedZ > 0)
                    --parityAdjustedZ;
                else if (quantizedX >= quantizedY)
                    --quantizedX;
                else
                    --quantizedY;
            }

            // encode xy as 2^(depth+1) bits
            int encodedXY = ( quantizedX << compressDepth ) + quantizedY;

            // the XY parity adjusted Z is able to correct encoding from finite digitization
            if ((quantizedX + quantizedY + parityAdjustedZ & 1) == 0)
                encodedXY ^= ( 1 << ( compressDepth << 1 ) ) - 1;

            // add the XY encoding and Z signs to the compressed vector encoding
            compressedVectorEncoding |= encodedXY << 3;

            // Only bits 3 and up hold the XY code, so the decoder must strip the low three sign
            // bits before it splits X from Y.
            return compressedVectorEncoding;
        }
                
        /// <summary>
        /// This method is the reverse operation of CompressVector.
        /// </summary>
        /// <param name="compressedVectorEncoding">The integer encoded compressed vector</param>
        /// <param name="compressDepth">The vector compression depth</param>
        /// <returns>The un-compressed vector</returns>
        public static Vector3D DecompressVector( int compressedVectorEncoding, int compressDepth )
        {
            // set XYZ signs
            int signXYZ = compressedVectorEncoding & 7;

            // strip the three sign bits from the code
            compressedVectorEncoding >>= 3;

            // set resolution to 2^depth, compute decimal X and Y
            int resolution = 1 << compressDepth;
            // X sits in the bits above the low compressDepth bits, which mirrors the shift by
            // compressDepth in CompressVector.
            int x = compressedVectorEncoding >> compressDepth;
            // The mask is the scale minus 1, which keeps the low compressDepth bits. At depth 2
            // the mask is 3.
            int y = compressedVectorEncoding & ( resolution - 1 );

            // compute mantissa factor to best represent the digitized normalized vector X and Y
            double offset;
            int z;
            // Is XY (and therefore Z) outside the octent defined by X>=0.0, Y>=0.0 and Z>=0.0?
            if (x + y >= resolution)
            {
                // When x + y reaches the scale or more, the encoder must have XOR-ed the XY code
                // with all ones. XOR-ing each half again with resolution - 1 restores the
                // quantized X and Y.
                x ^= resolution - 1;
                y ^= resolution - 1;
                // In this branch the three values sum to 2r - 2, so the middle of each
                // quantization cell is two thirds of a step above the integer.
                z = resolution - x - y - 2;
                // x + y + z = 2r - 2
                // z has uncertainty that must be resolved by parity check
                offset = ( 1.0 / 3.0 ) * 2.0;
            }
            else
            {
                // In this branch the three values sum to r - 1. For example, at depth 2 with x = 2
                // and y = 1, z = 4 - 2 - 1 - 1 = 0.
                z = resolution - x - y - 1;
                // x + y + z =  r - 1
                offset = ( 1.0 / 3.0 );
            }

            // set Z to negative if original Z was negative
            // if Z = 0, choose positive as it costs nothing
            Vector3D vector = default(Vector3D);
            // The offset moves each value from the bottom toward the middle of its quantization
            // cell. The stored sign bits are then applied, where a set bit means positive.
            vector.X = ( x + offset ) / resolution * ( ( signXYZ & 4 ) > 0 ? 1.0 : -1.0 );
            vector.Y = ( y + offset ) / resolution * ( ( signXYZ & 2 ) > 0 ? 1.0 : -1.0 );
            vector.Z = ( z + offset ) / resolution * ( ( signXYZ & 1 ) > 0 ? 1.0 : -1.0 );

            // The offset and the quantizing leave the sum of the components at about 1 instead of
            // the length, so the result is renormalized to unit length.
            return vector.UnitVector();
        }
        #endregion
    }
}
