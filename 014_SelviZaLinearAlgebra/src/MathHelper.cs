using System;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// Angle conversion factors.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Multiplying an angle in degrees by this factor gives radians.
        /// </summary>
        public const double D2R = Math.PI / 180.0;
    }
}
