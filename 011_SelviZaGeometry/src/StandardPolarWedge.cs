/*
 * A wedge bounded by two StandardPolarPoint corners, which converts to and from PolarWedge. An
 * empty wedge is encoded with inverted bounds, where every coordinate of Min exceeds Max. A full
 * wedge is encoded with extreme bounds: theta from double.MinValue to double.MaxValue, phi from
 * -π/2 to π/2 and R from 0 to double.MaxValue. ToPolarWedge recognises both encodings before
 * converting ordinary corners.
 */
using System;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    public class StandardPolarWedge
    {
        private readonly StandardPolarPoint _Min;
        private readonly StandardPolarPoint _Max;

        public StandardPolarPoint Min
        {
            get { return _Min; }
        }
        public StandardPolarPoint Max
        {
            get { return _Max; }
        }
        /// <summary>
        /// The default wedge is empty, because each coordinate of Min lies above the matching
        /// coordinate of Max.
        /// </summary>
        public StandardPolarWedge() :
            this(new StandardPolarPoint(double.MaxValue, Math.PI / 2, double.MaxValue), new StandardPolarPoint(double.MinValue, -Math.PI / 2, 0.0))
        { }

        /// <summary>
        /// These helpers are static because they run inside the constructor chaining before any
        /// instance exists.
        /// </summary>
        private static StandardPolarPoint GetMin(PolarWedge wedge)
        {
            if (wedge.IsEmpty)
                return new StandardPolarPoint(double.MaxValue, Math.PI / 2, double.MaxValue);
            if (wedge.IsFull)
                return new StandardPolarPoint(double.MinValue, -Math.PI / 2, 0.0);
            StandardPolarPoint min = new StandardPolarPoint(wedge.Min);
            StandardPolarPoint max = new StandardPolarPoint(wedge.Max);
            // Taking the smaller theta of the two converted corners keeps Min.Theta no greater
            // than Max.Theta; phi and R come from the wedge's Min corner as converted.
            return new StandardPolarPoint(Math.Min(min.Theta, max.Theta), min.Phi, min.R);
        }
        private static StandardPolarPoint GetMax(PolarWedge wedge)
        {
            if (wedge.IsEmpty)
                return new StandardPolarPoint(double.MinValue, -Math.PI / 2, 0.0);
            if (wedge.IsFull)
                return new StandardPolarPoint(double.MaxValue, Math.PI / 2, double.MaxValue);

            StandardPolarPoint min = new StandardPolarPoint(wedge.Min);
            StandardPolarPoint max = new StandardPolarPoint(wedge.Max);
            return new StandardPolarPoint(Math.Max(min.Theta, max.Theta), max.Phi, max.R);
        }


        public StandardPolarWedge(PolarWedge wedge) :
            this(StandardPolarWedge.GetMin(wedge), StandardPolarWedge.GetMax(wedge))
        { }

        public StandardPolarWedge(StandardPolarPoint min, StandardPolarPoint max)
        {
            _Min = min;
            _Max = max;
        }

        public PolarWedge ToPolarWedge()
        {
            // An inversion in any one coordinate marks the wedge as empty.
            if ((_Max.Theta < _Min.Theta) || (_Max.Phi < _Min.Phi) || (_Max.R < _Min.R))
                return new PolarWedge();
            
            // These exact bounds are the ones GetMin and GetMax produce for a full wedge, so they
            // map straight back to a full PolarWedge without converting the extreme values point
            // by point.
            if (Min.Theta == double.MinValue && Min.Phi == -Math.PI / 2 && Min.R == 0.0 && 
                Max.Theta == double.MaxValue && Max.Phi == Math.PI / 2 && Max.R == double.MaxValue)
                return new PolarWedge(new PolarPoint(double.MinValue, -Math.PI / 2, 0.0), new PolarPoint(double.MaxValue, Math.PI / 2, double.MaxValue));
            
            PolarPoint min = Min.ToPolarPoint();
            PolarPoint max = Max.ToPolarPoint();
            // Theta is ordered again after conversion, as in GetMin and GetMax.
            PolarPoint polarMin = new PolarPoint(Math.Min(min.Theta, max.Theta), min.Phi, min.R);
            PolarPoint polarMax = new PolarPoint(Math.Max(min.Theta, max.Theta), max.Phi, max.R);

            return new PolarWedge(polarMin, polarMax);
        }

        public override bool Equals(object obj)
        {
            StandardPolarWedge other = obj as StandardPolarWedge;
            if (other == null)
                return false;
            if ((Object)other == (Object)this)
                return true;
            return other.Min == Min && other.Max == Max;
        }
        public override int GetHashCode()
        {
            // Equal wedges have equal corners, and therefore equal hashes.
            return Max.GetHashCode() - Min.GetHashCode();
        }
    }
}
