using System;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// Point given in ray-elementary coordinates
    /// in order to use it for algorithm with
    /// spherical harmonics it is often necessary to
    /// convert it to standard polar coordinates where
    /// one of the two angular variables has its zero point
    /// on the equator instead of the north pole.
    /// </summary>
    public struct StandardPolarPoint
    {
        /// <summary>
        /// Constant for half PI
        /// </summary>
        private const double HalfPI = Math.PI / 2;

        /// <summary>
        /// Invalid point
        /// </summary>
        public static readonly StandardPolarPoint InvalidPoint;

        private double _Phi;
        private double _R;
        private double _Theta;

        /// <summary>
        /// Constructor initializing from theta, phi and r
        /// </summary>
        /// <param name="theta"></param>
        /// <param name="phi"></param>
        /// <param name="r"></param>
        public StandardPolarPoint(double theta, double phi, double r)
        {
            // just copy 
            this._Theta = theta;
            this._Phi = phi;
            this._R = r;
        }

        /// <summary>
        /// Simple method to coompute r out of a cartesian point
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private static double GetR(Point3D p)
        {
            if (!p.Invalid)
            {
                // Distance from the origin, e.g. (3, 0, 4) gives 5.
                double r = Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);
                return r;
            }
            else
            {
                return PolarPoint.InvalidPoint.R;
            }
        }

        /// <summary>
        /// Computing Phi out of x and r
        /// </summary>
        /// <param name="x"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private static double GetPhi(double x, double r)
        {
            // The origin gets elevation 0 instead of the NaN from 0/0. Math.Atan2(0, 0) is also 0,
            // so the origin becomes (0, 0, 0).
            if(r != 0)
                return Math.Asin(x / r);
            else
                return 0;
        }

        /// <summary>
        /// Computing theta as standard polar theta
        /// </summary>
        /// <param name="theta"></param>
        /// <returns></returns>
        private static double GetTheta(double theta)
        {
            // Returns pi/2 minus the angle, so 0 becomes pi/2 and pi/2 becomes 0.
            return (HalfPI - theta);
        }

        /// <summary>
        /// Constructor converting from a cartesian point 
        /// </summary>
        /// <param name="p3d"></param>
        public StandardPolarPoint(Point3D p3d)
            : this(p3d, GetR(p3d))
        {
        }

        /// <summary>
        /// Constructor converting from a PolarPoint, the reverse of ToPolarPoint
        /// </summary>
        /// <param name="point"></param>
        public StandardPolarPoint(PolarPoint point)
            : this(GetTheta(point.Theta), point.Phi, point.R)
        {
        }

        /// <summary>
        /// Delegate constructor
        /// </summary>
        /// <param name="p"></param>
        /// <param name="r"></param>
        private StandardPolarPoint(Point3D p, double r)
            : this(p.Invalid ? PolarPoint.InvalidPoint.Theta : Math.Atan2(p.Y, p.X),
                   p.Invalid ? PolarPoint.InvalidPoint.Phi : GetPhi(p.Z, r),
                   r)
        {
        }

        /// <summary>
        /// Check if a point is valid
        /// </summary>
        public bool Valid
        {
            get
            {
                // A point counts as invalid only when all three components equal those of
                // InvalidPoint; any single difference makes it valid.
                return (Theta != InvalidPoint.Theta) ||
                    (Phi != InvalidPoint.Phi) ||
                    (R != InvalidPoint.R);
            }
        }

        /// <summary>
        /// standard polar point theta
        /// </summary>
        public double Theta
        {
            get { return _Theta; }
        }

        /// <summary>
        /// standard polar point phi
        /// </summary>
        public double Phi
        {
            get { return _Phi; }
        }

        /// <summary>
        /// standard polar point r
        /// </summary>
        public double R
        {
            get { return _R; }
        }

        /// <summary>
        /// To convert a StandardPolarPoint to a PolarPoint.
        /// </summary>
        /// <returns></returns>
        public PolarPoint ToPolarPoint()
        {
            if (Valid)
            {
                PolarPoint point = new PolarPoint(GetTheta(_Theta), 
                                                  this.Phi, 
                                                  this.R);
                return point;
            }
            else 
            {
                return PolarPoint.InvalidPoint;
            }
        }

        /// <summary>
        /// To convert a StandardPolarPoint to Cartesian coordinates
        /// </summary>
        /// <returns></returns>
        public Point3D ToCartesian()
        {
            if (Valid)
            {
                // This is the radius projected onto the xy plane. At phi = pi/2 it is 0, so r = 2
                // maps to (0, 0, 2) up to rounding.
                double rad2 = this.R * Math.Cos(this.Phi);
                Point3D c = new Point3D(Math.Cos(this.Theta) * rad2,
                                        Math.Sin(this.Theta) * rad2,
                                        R * Math.Sin(this.Phi));
                return c;
            }
            else
            {
                return Point3D.InvalidPoint;
            }
        }

        /// <summary>
        /// Comparing two points for equality
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static bool
        operator ==(StandardPolarPoint point1, StandardPolarPoint point2)
        {
            // All invalid points compare equal to each other whatever else they hold, and valid
            // points need exact equality of every component, with no tolerance.
            if (point1.Valid)
                return (point1.Theta == point2.Theta) &&
                    (point1.Phi == point2.Phi) &&
                    (point1.R == point2.R);
            else
                return !point2.Valid;
        }

        /// <summary>
        /// Comparing two points for inequality
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static bool
        operator !=(StandardPolarPoint point1, StandardPolarPoint point2)
        {
            return !(point1 == point2);
        }

        /// <summary>
        /// Comparing point to reference object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool
        Equals(Object obj)
        {
            if (obj == null)
                return false;
            else
                return obj is StandardPolarPoint && (this == ((StandardPolarPoint)obj));
        }

        /// <summary>
        /// Get hash code for overriding equals method
        /// </summary>
        /// <returns></returns>
        public override int
        GetHashCode()
        {
            // This stays consistent with the equality operator: an invalid point always has
            // InvalidPoint's components, so all invalid points share one hash.
            return Theta.GetHashCode() + Phi.GetHashCode() + R.GetHashCode();
        }


        /// <summary>
        /// Static constructor to assign the invalid point
        /// </summary>
        static StandardPolarPoint()
        {
            PolarPoint invalidPp = PolarPoint.InvalidPoint;
            // The components are copied from PolarPoint.InvalidPoint, the same values GetR and the
            // delegate constructor use for an invalid cartesian point, so such a point converts to
            // exactly InvalidPoint.
            InvalidPoint = new StandardPolarPoint(invalidPp.Theta, PolarPoint.InvalidPoint.Phi,
                                          PolarPoint.InvalidPoint.R);
        }
    }
}
