namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Transforms points packed as x, y, z triples of doubles or floats in byte buffers. Start
    /// positions are byte offsets, counts are numbers of triples; source and destination may be
    /// the same buffer. Matrices are 3x3 in row order.
    /// </summary>
    public static unsafe class Transform
    {
        public static void Scale(double scale, byte[] src, int srcStart, byte[] dst, int dstStart, int count)
        {
            fixed (byte* s = src, d = dst)
            {
                double* sp = (double*)(s + srcStart);
                double* dp = (double*)(d + dstStart);
                for (int i = 0; i < 3 * count; i++)
                    dp[i] = scale * sp[i];
            }
        }

        public static void Scale(float scale, byte[] src, int srcStart, byte[] dst, int dstStart, int count)
        {
            fixed (byte* s = src, d = dst)
            {
                float* sp = (float*)(s + srcStart);
                float* dp = (float*)(d + dstStart);
                for (int i = 0; i < 3 * count; i++)
                    dp[i] = scale * sp[i];
            }
        }

        public static void MatrixMultiply(double[] m, byte[] src, int srcStart, byte[] dst, int dstStart, int count)
        {
            MatrixMultiply(m, new double[3], src, srcStart, dst, dstStart, count);
        }

        public static void MatrixMultiply(float[] m, byte[] src, int srcStart, byte[] dst, int dstStart, int count)
        {
            MatrixMultiply(m, new float[3], src, srcStart, dst, dstStart, count);
        }

        /// <summary>
        /// Each point p becomes m * p + t.
        /// </summary>
        public static void MatrixMultiply(double[] m, double[] t, byte[] src, int srcStart, byte[] dst, int dstStart, int count)
        {
            fixed (byte* s = src, d = dst)
            {
                double* sp = (double*)(s + srcStart);
                double* dp = (double*)(d + dstStart);
                for (int i = 0; i < count; i++, sp += 3, dp += 3)
                {
                    double x = sp[0], y = sp[1], z = sp[2];
                    dp[0] = m[0] * x + m[1] * y + m[2] * z + t[0];
                    dp[1] = m[3] * x + m[4] * y + m[5] * z + t[1];
                    dp[2] = m[6] * x + m[7] * y + m[8] * z + t[2];
                }
            }
        }

        /// <summary>
        /// Each point p becomes m * p + t.
        /// </summary>
        public static void MatrixMultiply(float[] m, float[] t, byte[] src, int srcStart, byte[] dst, int dstStart, int count)
        {
            fixed (byte* s = src, d = dst)
            {
                float* sp = (float*)(s + srcStart);
                float* dp = (float*)(d + dstStart);
                for (int i = 0; i < count; i++, sp += 3, dp += 3)
                {
                    float x = sp[0], y = sp[1], z = sp[2];
                    dp[0] = m[0] * x + m[1] * y + m[2] * z + t[0];
                    dp[1] = m[3] * x + m[4] * y + m[5] * z + t[1];
                    dp[2] = m[6] * x + m[7] * y + m[8] * z + t[2];
                }
            }
        }
    }
}
