/*
 * Holds a spherical coordinate triple (Theta, Phi, R) as a mutable value type and converts it to a
 * Point3D, either one point or a whole list. An invalid point is marked by R equal to
 * double.MinValue. Validity, conversion and both equality operators all test that sentinel, so any
 * point with that R counts as invalid whatever its angles.
 */
using System;
using System.Collections.Generic;
using SelviZa.PrivateUtilities;

namespace SelviZa.LinearAlgebra
{
    public struct PolarPoint
    {
        public static readonly PolarPoint Origin = new PolarPoint(0, 0, 0);
        /// <summary>
        /// All three fields hold double.MinValue, but Valid compares only R against it.
        /// </summary>
        public static readonly PolarPoint InvalidPoint = new PolarPoint(double.MinValue, double.MinValue,
                                                                        double.MinValue);

        // spherical coordinates
        private double _Theta;
        private double _Phi;
        private double _R;

        public PolarPoint(double theta, double phi, double r)
        {
            _Theta = theta;
            _Phi = phi;
            _R = r;
        }

        public double Theta
        {
            get { return _Theta; }
            set { _Theta = value; }
        }

        public double Phi
        {
            get { return _Phi; }
            set { _Phi = value; }
        }

        public double R
        {
            get { return _R; }
            set { _R = value; }
        }

        public bool Valid
        {
            get { return _R != InvalidPoint._R; }
        }

        public Point3D ToCartesian()
        {
            if (!Valid)
            {
                return Point3D.InvalidPoint;
            }

            // With R of zero the trig is skipped, because any angles would still give (0, 0, 0).
            if (_R == 0)
            {
                return Point3D.Origin;
            }

            // Phi is elevation from the xy plane and Theta is measured from +y toward +x. For
            // example, Theta = pi/2, Phi = 0, R = 2 gives (2, 0, 0) up to rounding, and Phi = pi/2
            // gives (0, 0, R).
            var cosPhi = Math.Cos(_Phi);
            var x = _R * Math.Sin(_Theta) * cosPhi;
            var y = _R * Math.Cos(_Theta) * cosPhi;
            var z = _R * Math.Sin(_Phi);

            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Converts index by index for source.Count entries, so destination must already hold at
        /// least that many slots; an empty source writes nothing.
        /// </summary>
        public static void ToCartesian(IList<PolarPoint> source, IList<Point3D> destination)
        {
            for (var i = 0; i < source.Count; ++i)
            {
                destination[i] = source[i].ToCartesian();
            }
        }

        #region operator overwritings

        public static bool operator ==(PolarPoint point1, PolarPoint point2)
        {
            // Two invalid points compare equal regardless of their angles. A valid left operand
            // falls through to an exact field comparison with no tolerance.
            if (!point1.Valid)
                return !point2.Valid;

            return point1._Theta == point2._Theta &&
                   point1._Phi == point2._Phi &&
                   point1._R == point2._R;
        }

        public static bool operator !=(PolarPoint point1, PolarPoint point2)
        {
            // Two invalid points are never unequal; otherwise any exact difference in one field
            // makes them unequal.
            if (!point1.Valid && !point2.Valid)
                return false;

            if ((point1._Theta != point2._Theta ||
                 point1._Phi != point2._Phi ||
                 point1._R != point2._R
                    )
                )
                return true;
            else return false;
        }

        #endregion

        public override bool Equals(Object obj)
        {
            // Other types, including null, are not equal; a boxed PolarPoint defers to ==.
            if (!(obj is PolarPoint))
                return false;
            return this == (PolarPoint) obj;
        }

        public override string ToString()
        {
            return StringTable.PolarPointFormat(_Theta, _Phi, _R);
        }
    }
}
