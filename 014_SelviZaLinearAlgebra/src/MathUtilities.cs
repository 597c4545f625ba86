using System;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// Scalar and array helpers shared by the linear algebra and geometry types.
    /// </summary>
    public static class MathUtilities
    {
        /// <summary>
        /// True when a and b differ by no more than Tolerances.Length.
        /// </summary>
        public static bool EqualsWithinAbsoluteTolerance(double a, double b)
        {
            return EqualsWithinAbsoluteTolerance(a, b, Tolerances.Length);
        }

        /// <summary>
        /// True when a and b differ by no more than tolerance.
        /// </summary>
        public static bool EqualsWithinAbsoluteTolerance(double a, double b, double tolerance)
        {
            return Math.Abs(a - b) <= tolerance;
        }

        /// <summary>
        /// True when both arrays have the same length and each pair of elements differs by no
        /// more than tolerance.
        /// </summary>
        public static bool EqualsWithinAbsoluteTolerance(double[] a, double[] b, double tolerance)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; ++i)
            {
                if (!EqualsWithinAbsoluteTolerance(a[i], b[i], tolerance))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when a and b differ by no more than Tolerances.Epsilon times the larger magnitude.
        /// </summary>
        public static bool EqualsWithinRelativeTolerance(double a, double b)
        {
            return EqualsWithinAbsoluteTolerance(a, b, Math.Max(Math.Abs(a), Math.Abs(b)) * Tolerances.Epsilon);
        }

        /// <summary>
        /// True when both arrays have the same length and each pair of elements differs by no
        /// more than epsilon times the largest magnitude in either array.
        /// </summary>
        public static bool EqualsWithinRelativeTolerance(double[] a, double[] b, double epsilon)
        {
            if (a.Length != b.Length)
                return false;
            double maxAbsVal = 0;
            for (int i = 0; i < a.Length; ++i)
            {
                maxAbsVal = Math.Max(maxAbsVal, Math.Abs(a[i]));
                maxAbsVal = Math.Max(maxAbsVal, Math.Abs(b[i]));
            }
            return EqualsWithinAbsoluteTolerance(a, b, maxAbsVal * epsilon);
        }

        /// <summary>
        /// True when the closed ranges [min1, max1] and [min2, max2] share at least one value.
        /// </summary>
        public static bool RangeOverlaps(double min1, double max1, double min2, double max2)
        {
            return min1 <= max2 && min2 <= max1;
        }

        /// <summary>
        /// A random value in [-magnitude, magnitude).
        /// </summary>
        public static double RandomWithinRange(Random random, double magnitude)
        {
            return (2.0 * random.NextDouble() - 1.0) * magnitude;
        }

        /// <summary>
        /// Fills values with random values in [-magnitude, magnitude).
        /// </summary>
        public static void RandomWithinRange(double[] values, Random random, double magnitude)
        {
            for (int i = 0; i < values.Length; ++i)
                values[i] = RandomWithinRange(random, magnitude);
        }

        /// <summary>
        /// value clamped to [min, max].
        /// </summary>
        public static T BoundValue<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
                return min;
            if (value.CompareTo(max) > 0)
                return max;
            return value;
        }

        /// <summary>
        /// Compares two arrays element by element: the first differing element decides; when one
        /// array is a prefix of the other, the shorter is less.
        /// </summary>
        /// <returns>-1, 0 or 1.</returns>
        public static int Compare(double[] a, double[] b)
        {
            int count = Math.Min(a.Length, b.Length);
            for (int i = 0; i < count; ++i)
            {
                if (a[i] < b[i])
                    return -1;
                if (a[i] > b[i])
                    return 1;
            }
            return a.Length.CompareTo(b.Length);
        }

        /// <summary>
        /// Converts an angle from radians to degrees.
        /// </summary>
        public static double RadiansToDegrees(double radians)
        {
            return radians * 180.0 / Math.PI;
        }
    }
}
