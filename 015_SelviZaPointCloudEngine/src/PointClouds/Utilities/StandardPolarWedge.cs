using System;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds.Utilities
{
    /// <summary>Encapsulates a <see cref="NVBox3D"/>, which partially describes a polar wedge, into an easy to use type.</summary>
    public class StandardPolarWedge
    {

        /// <summary>
        /// Both ends are fixed at construction; the wedge is immutable as far as these fields go.
        /// </summary>
        private readonly StandardPolarPoint _Max;
        private readonly StandardPolarPoint _Min;

        /// <summary>Initializes a new instance of <see cref="StandardPolarWedge"/> using specified values for <paramref name="min"/> and <paramref name="max"/>. This constructor does not modify these values.</summary>
        /// <param name="min">The value of the field <see cref="Min"/>.</param>
        /// <param name="max">The value of the field <see cref="Max"/>.</param>
        public StandardPolarWedge(StandardPolarPoint min, StandardPolarPoint max)
        {
            _Min = min;
            _Max = max;
        }


        /// <summary>Intializes a new <see cref="StandardPolarWedge"/> from a NVBox3D</summary>
        /// <param name="wedge">The NVBox3D containing a scanner polar wedge</param>
        public StandardPolarWedge(NVBox3D wedge)
            : this(GetMin(wedge), GetMax(wedge))
        {
        }


        /// <summary>
        /// Get the Min compoenent of the StandardPolarWedge
        /// </summary>
        public StandardPolarPoint Min { get { return _Min; } }


        /// <summary>
        /// Get the Max component of the StandardPolarWedge
        /// </summary>
        public StandardPolarPoint Max { get { return _Max; } }


        /// <summary>Returns a scanner internal polar wedge <see cref="NVBox3D"/> representation of this StandardPolarWedge</summary>
        /// <returns>A NVBox3D holding a scanner polar wedge.</returns>
        public NVBox3D ToScannerPolarWedge()
        {
            var min = Min.ToScannerPolarPoint();
            var max = Max.ToScannerPolarPoint();

            // Only X is ordered low to high; Y and Z stay with the end they came from, so they are
            // not checked to be in order.
            var wedgeMin = new NVDouble3D { X = Math.Min(min.X, max.X), Y = min.Y, Z = min.Z };
            var wedgeMax = new NVDouble3D { X = Math.Max(min.X, max.X), Y = max.Y, Z = max.Z };
            return new NVBox3D { Min = wedgeMin, Max = wedgeMax };
        }

        private static StandardPolarPoint GetMin(NVBox3D wedge)
        {
            // min angle is small angle
            var min = new StandardPolarPoint(wedge.Min);
            var max = new StandardPolarPoint(wedge.Max);
            // Theta is ordered while Phi and R follow wedge.Min unchanged; for example Thetas of 3
            // and 1 give a Min Theta of 1.
            return new StandardPolarPoint(Math.Min(min.Theta, max.Theta), min.Phi, min.R);
        }


        private static StandardPolarPoint GetMax(NVBox3D wedge)
        {
            // max angle is the larger angle
            var min = new StandardPolarPoint(wedge.Min);
            var max = new StandardPolarPoint(wedge.Max);
            // Mirror of GetMin: the larger Theta, with Phi and R from wedge.Max.
            return new StandardPolarPoint(Math.Max(min.Theta, max.Theta), max.Phi, max.R);
        }
    }
}
