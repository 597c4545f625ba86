/*
 * Keeps fixed numeric tolerances for length, angle and general comparisons, exposed as read-only
 * static properties.
 */
namespace SelviZa.LinearAlgebra
{
    public static class Tolerances
    {
        private const double _Length = 0.00001;
        /// <summary>
        /// Equals the square of Length (1e-5 squared is 1e-10, off only in the last digit), so
        /// squared distances can be compared without taking a square root.
        /// </summary>
        private const double _LengthSquared = 1.0000000000000002e-10;
        private const double _Epsilon = 0.00000001;
        private const float _EpsilonFloat = 0.000001f;
        private const double _Angle = 0.0000001;
        /// <summary>
        /// Paired with Angle: sin(1e-7) squared is about 1e-14 and cos(1e-7) is about 1 - 5e-15, so
        /// angle tests can compare squared sines or cosines directly.
        /// </summary>
        private const double _SinSquaredAngle = 9.999999999999965e-15;
        private const double _CosAngle = 0.999999999999995;


        public static double Length
        {
            get { return _Length; }
        }

        public static double LengthSquared
        {
            get { return _LengthSquared; }
        }

        public static double Epsilon
        {
            get { return _Epsilon; }
        }
        public static float EpsilonFloat
        {
            get { return _EpsilonFloat; }
        }

        public static double Angle
        {
            get { return _Angle; }
        }

        public static double SinSquaredAngle
        {
            get { return _SinSquaredAngle; }
        }

        public static double CosAngle
        {
            get { return _CosAngle; }
        }
    }
}
