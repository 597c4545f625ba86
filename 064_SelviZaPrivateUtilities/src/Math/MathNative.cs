using System;
using System.Runtime.InteropServices;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Rounding mode of the floating point unit for the calling thread, through the C library's
    /// fegetround/fesetround (libm). Double to float conversions follow this mode.
    /// </summary>
    public static class MathNative
    {
        public enum FpuRoundoff
        {
            Nearest,
            NegInfinity,
            PosInfinity,
            Zero
        }

        // fenv.h values of FE_TONEAREST, FE_DOWNWARD, FE_UPWARD, FE_TOWARDZERO, in the order of FpuRoundoff.
        private static readonly int[] _Modes = RuntimeInformation.ProcessArchitecture == Architecture.Arm64
            ? new[] { 0, 0x800000, 0x400000, 0xC00000 }
            : new[] { 0, 0x400, 0x800, 0xC00 };

        [DllImport("libm.so.6")]
        private static extern int fegetround();

        [DllImport("libm.so.6")]
        private static extern int fesetround(int mode);

        public static FpuRoundoff GetFpuRoudoff()
        {
            return (FpuRoundoff)Array.IndexOf(_Modes, fegetround());
        }

        public static void SetFpuRoundoff(FpuRoundoff mode)
        {
            fesetround(_Modes[(int)mode]);
        }
    }
}
