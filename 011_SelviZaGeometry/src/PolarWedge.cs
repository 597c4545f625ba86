namespace SelviZa.Geometry
{
    using System;
    using System.Collections.Generic;
    using SelviZa.Exceptions;
    using SelviZa.LinearAlgebra;

    /// <summary>
    /// Represents a wedge of space defined in polar coordinates.
    /// </summary>
    public class PolarWedge
    {
        /// <summary>
        /// Minimum phi angle value.
        /// </summary>
        public const double PhiMin = -Math.PI / 2.0;

        /// <summary>
        /// Maximum phi angle value.
        /// </summary>
        public const double PhiMax = Math.PI / 2.0;

        /// <summary>
        /// Minimum theta angle value.
        /// </summary>
        public const double ThetaMin = double.MinValue;

        /// <summary>
        /// Maximum theta angle value.
        /// </summary>
        public const double ThetaMax = double.MaxValue;

        /// <summary>
        /// Minimum radius value.
        /// </summary>
        public const double RMin = 0;

        /// <summary>
        /// Maximum radius value.
        /// </summary>
        public const double RMax = double.MaxValue;

        /// <summary>
        /// Kept for symmetry with TwoPi; nothing shown reads it.
        /// </summary>
        private const double HalfPi = Math.PI / 2.0;
        /// <summary>
        /// Two pi.
        /// </summary>
        public const double TwoPi = 2.0 * Math.PI;

        /// <summary>
        /// Min and Max are the two opposite corners of the wedge in (theta, phi, r). A wedge is
        /// empty when any Max coordinate is below the matching Min coordinate.
        /// </summary>
        private readonly PolarPoint _Min;
        private readonly PolarPoint _Max;

        /// <summary>
        /// Constructs a polar wedge represented by its minimum and maximum 
        /// extents in polar coordinates.
        /// </summary>
        /// <param name="min">Minimum polar coordinates extent.</param>
        /// <param name="max">Maximum polar coordinates extent.</param>
        /// <exception cref="SelviZa.Exceptions.IllegalArgumentException">
        /// One of min or max contains invalid spherical coordinates.
        /// </exception>
        public PolarWedge(PolarPoint min, PolarPoint max)
        {
            // Only phi and r are range-checked. Theta may be any double, because it wraps around
            // the circle and ThetaMin/ThetaMax span the whole double range.
            CheckPhi(min.Phi, max.Phi);
            // Only negativity is rejected here. Max.R below Min.R is allowed and makes the wedge
            // empty rather than throwing.
            CheckR(min.R, max.R);

            _Min = min;
            _Max = max;
        }

        /// <summary>
        /// Default constructor.  Constructs an empty polar wedge
        /// (its minimum extents lie above its maximum extents).
        /// </summary>
        public PolarWedge()
            : this(new PolarPoint(ThetaMax, PhiMax, RMax), new PolarPoint(ThetaMin, PhiMin, RMin))
        {       
        }

        private void CheckPhi(double min, double max)
        {
            // Both ends must lie in [-PI/2, PI/2]. Min above max is allowed, because the default
            // constructor relies on it to build the empty wedge.
            if (min < PhiMin || max < PhiMin)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("range[phi]");
            }

            if (PhiMax < max || PhiMax < min)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("range[phi]");
            }
        }

        private void CheckR(double min, double max)
        {
            // A radius of 0 passes. NaN also passes, since every comparison with NaN is false.
            if (min < 0 || max < 0)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("range[r]");
            }
        }

        /// <summary>
        /// Minimum extent of the wedge in polar coordinates.
        /// </summary>
        public PolarPoint Min
        {
            get
            {
                return _Min;
            }
        }
        
        /// <summary>
        /// Maximum extent of the wedge in polar coordinates.
        /// </summary>
        public PolarPoint Max
        {
            get
            {
                return _Max;
            }
        }

        /// <summary>
        /// Determines if this wedge intersects another wedge, and how its spatial
        /// extents relate to this wedge.
        /// </summary>
        /// <param name="wedge">The wedge to test for intersection.</param>
        /// <returns>
        /// <c>Outside</c> if the two wedges do not intersect.
        /// <c>Inside</c> if <paramref name="wedge"/> is strictly <i>within</i> (spatially) this wedge.
        /// <c>Overlaps</c> if the wedges intersect, but one does not contain the other.
        /// </returns>
        public IntersectionType Intersect(PolarWedge wedge)
        {
            // Emptiness is tested before fullness. The default empty wedge uses the same constants
            // as a full wedge, only swapped between Min and Max, so the two tests must not trade
            // places.
            if (IsEmpty || wedge.IsEmpty)
            {
                return IntersectionType.Outside;
            }
            
            // A full wedge covers every point, so any non-empty wedge lies inside it. Neither
            // IntersectsInternal nor ContainsInternal is needed in that case.
            if (IsFull)
            {
                return IntersectionType.Inside;
            }
            
            // This wedge is known not to be full, so a full argument cannot lie inside it. The two
            // must still share space.
            if (wedge.IsFull)
            {
                return IntersectionType.Overlaps;
            }

            // The cheaper disjointness test runs first. Containment is only tested once an overlap
            // is known.
            if (!IntersectsInternal(wedge))
            {
                return IntersectionType.Outside;
            }
            
            // Containment is judged on the two corner points, Min and Max, of the argument
            // wedge and on its theta extent.
            if (ContainsInternal(wedge))
            {
                return IntersectionType.Inside;
            }

            return IntersectionType.Overlaps;
        }

        /// <summary>
        /// Determines if this wedge intersects another wedge.
        /// </summary>
        /// <param name="wedge">Wedge to test for intersection.</param>
        /// <returns><c>true</c> if the wedges intersect.</returns>
        public bool Intersects(PolarWedge wedge)
        {
            if (IsEmpty || wedge.IsEmpty)
            {
                return false;
            }
            
            if (IsFull || wedge.IsFull)
            {
                return true;
            }

            return IntersectsInternal(wedge);
        }

        /// <summary>
        /// Callers handle the empty and full wedges before calling this. The theta test here
        /// assumes neither range spans the huge ThetaMin..ThetaMax extent.
        /// </summary>
        private bool IntersectsInternal(PolarWedge wedge)
        {
            // Test for intersection in each coordinate independently.
            // Because we are in a polar coordinate system, if there is no overlap
            // in any given coordinate, the wedges are guaranteed not to be
            // overlapping.

            // Test to see if the radial ranges of the two wedges overlap.
            if (!MathUtilities.RangeOverlaps(Min.R, Max.R, wedge.Min.R, wedge.Max.R))
            {
                return false;
            }

            // Test to see if the phi ranges of the two wedges overlap.
            if (!MathUtilities.RangeOverlaps(Min.Phi, Max.Phi, wedge.Min.Phi, wedge.Max.Phi))
            {
                return false;
            }

            // theta requires special handling, since subtracting 2PI from one
            // of the thetas usually still yields the same polar wedge.
            if (!ThetaRangesIntersect(Min.Theta, Max.Theta, wedge.Min.Theta, wedge.Max.Theta))
            {
                return false;
            }

            // Overlap in every coordinate at once means the wedges share a common region.
            return true;
        }

        /// <summary>
        /// Determines if this wedge fully contains another wedge.
        /// </summary>
        /// <param name="wedge">The wedge to test for containment.</param>
        /// <returns><c>true</c> if this wedge fully contains <paramref name="wedge"/>.</returns>
        public bool Contains(PolarWedge wedge)
        {
            if (IsEmpty || wedge.IsEmpty)
            {
                return false;
            }

            // A full argument wedge cannot lie inside a wedge that is not full, as in Intersect.
            if (IsFull)
            {
                return true;
            }

            if (wedge.IsFull)
            {
                return false;
            }

            return ContainsInternal(wedge);
        }

        /// <summary>
        /// The two corner points of the argument wedge are checked, and its theta extent must fit
        /// within this wedge's theta range.
        /// </summary>
        private bool ContainsInternal(PolarWedge wedge)
        {
            // The wedge is contained if both of its extreme points and its theta extent are contained.
            return ContainsInternal(wedge.Min) && ContainsInternal(wedge.Max) && ContainsThetaExtentInternal(wedge);
        }

        private bool ContainsThetaExtentInternal(PolarWedge wedge)
        {
            if ((Max.Theta - Min.Theta) >= TwoPi)
            {
                return true;
            }

            double lowTheta;
            if (!ThetaInRange(wedge.Min.Theta, Min.Theta, Max.Theta, out lowTheta))
            {
                return false;
            }

            return ThetaCompare(lowTheta + (wedge.Max.Theta - wedge.Min.Theta), Max.Theta) <= 0;
        }
        
        /// <summary>
        /// Determines if this wedge contains a point specified in polar coordinates.
        /// </summary>
        /// <param name="pointPolar">The point to test for containment.</param>
        /// <returns><c>true</c> if this wedge contains <paramref name="pointPolar"/>.</returns>
        public bool Contains(PolarPoint pointPolar)
        {
            if (IsEmpty)
            {
                return false;
            }
            
            if (IsFull)
            {
                return true;
            }

            return ContainsInternal(pointPolar);
        }

        private bool ContainsInternal(PolarPoint pointPolar)
        {
            // The cheap R and phi tests come first. The theta test may loop while it shifts the
            // angle by 2PI.
            return ContainsRInternal(pointPolar.R) && ContainsPhiInternal(pointPolar.Phi) && ContainsThetaInternal(pointPolar.Theta);
        }
        
        /// <summary>
        /// Determines if a point with this theta value falls within the extents of this wedge.
        /// </summary>
        /// <param name="theta">
        /// Theta value of the point in question.
        /// </param>
        /// <returns><c>true</c> if this wedge contains such a point.</returns>
        public bool ContainsTheta(double theta)
        {
            if (IsEmpty)
            {
                return false;
            }
            
            if (IsFull)
            {
                return true;
            }

            return ContainsThetaInternal(theta);
        }

        private bool ContainsThetaInternal(double theta)
        {
            // The theta test is delegated to the static helper, so the instance and static checks
            // share one set of wrap and tolerance rules.
            return ContainsTheta(theta, _Min.Theta, _Max.Theta);
        }

        /// <summary>
        /// Determines if a point with this phi value falls within the extents of this wedge.
        /// </summary>
        /// <param name="phi">Phi value in question.</param>
        /// <returns><c>true</c> if this wedge contains such a point.</returns>
        /// <remarks>No attempt is made to normalize <paramref name="phi"/>.</remarks>
        public bool ContainsPhi(double phi)
        {
            if (IsEmpty)
            {
                return false;
            }

            if (IsFull)
            {
                return true;
            }

            return ContainsPhiInternal(phi);
        }

        private bool ContainsPhiInternal(double phi)
        {
            // Both bounds are inclusive, with no tolerance and no wrapping, since phi does not
            // wrap.
            return Min.Phi <= phi && phi <= Max.Phi;
        }
    
        /// <summary>
        /// Determines if a point with this r value falls within the extents of this wedge.
        /// </summary>
        /// <param name="r">R value in question.  Must be non-negative.</param>
        /// <returns><c>true</c> if this wedge contans such a point.</returns>
        public bool ContainsR(double r)
        {
            if (IsEmpty)
            {
                return false;
            }

            if (IsFull)
            {
                return true;
            }

            return ContainsRInternal(r);
        }

        private bool ContainsRInternal(double r)
        {
            // Both bounds are inclusive and compared exactly.
            return Min.R <= r && r <= Max.R;
        }

        #region Public static angle manipulation utility methods

        /// <summary>
        /// Given two theta values corresponding to the min and max theta values of a 
        /// polar wedge, normalizes theta relative to such a wedge.
        /// </summary>
        /// <param name="theta">Value to normalize.</param>
        /// <param name="minTheta">Minmimum theta value of the test wedge.</param>
        /// <param name="maxTheta">Maximum theta value of the test wedge.</param>
        /// <returns>Normalized theta value</returns>
        public static double NormalizeTheta(double theta, double minTheta, double maxTheta)
        {
            double normalizedTheta;
            // The containment result is discarded; only the shifted angle is returned. If the
            // range is reversed or spans 2PI or more, theta comes back unchanged.
            ThetaInRange(theta, minTheta, maxTheta, out normalizedTheta);
            return normalizedTheta;
        }

        /// <summary>
        /// Given two theta values corresponding to the min and max theta values of a 
        /// polar wedge, determines if such a wedge contains theta.
        /// </summary>
        /// <param name="theta">Value to test for.</param>
        /// <param name="minTheta">Minmimum theta value of the test wedge.</param>
        /// <param name="maxTheta">Maximum theta value of the test wedge.</param>
        /// <returns><c>true</c> if the theta range contains theta.</returns>
        public static bool ContainsTheta(double theta, double minTheta, double maxTheta)
        {
            double normalizedTheta;
            return ThetaInRange(theta, minTheta, maxTheta, out normalizedTheta);
        }

        /// <summary>
        /// Compares two angles, treating angles that are equal within a relative tolerance as identical.
        /// </summary>
        /// <param name="t1">First angle.</param>
        /// <param name="t2">Second angle.</param>
        /// <returns>
        /// A signed value, less than 0 meaning that t1 is 
        /// less than t2, greater than 0 in the opposite case, and 
        /// equal to 0 if t1 and t2 are equal within tolerance.
        /// </returns>
        public static int ThetaCompare(double t1, double t2)
        {
            // An exact match is not required, so angles that differ only by rounding after adding
            // or subtracting 2PI still compare as equal.
            if (MathUtilities.EqualsWithinRelativeTolerance(t1, t2))
            {
                return 0;
            }
            
            // Reached only when the values differ beyond tolerance, so a strict comparison is
            // enough.
            return t1 < t2 ? -1 : 1;
        }

        /// <summary>
        /// Determines if two ranges of theta values overlap.
        /// </summary>
        /// <param name="t1Min">The lower range in range 1.</param>
        /// <param name="t1Max">The upper range in range 1.</param>
        /// <param name="t2Min">The lower range in range 2.</param>
        /// <param name="t2Max">The upper range in range 2.</param>
        /// <returns><c>true</c> if the ranges intersect.</returns>
        public static bool ThetaRangesIntersect(double t1Min, double t1Max, double t2Min, double t2Max)
        {
            // simple case; a backwards range means an empty range, which cannot overlap
            if (t1Max < t1Min || t2Max < t2Min)
            {
                // Each range is treated as empty when its max lies below its min.
                return false;
            }

            // either of the ranges goes all the way around the circle.  Since we know
            // that neither of them is empty, we know that they must overlap somewhere.
            if ((t1Max - t1Min) >= (2* Math.PI) || (t2Max - t2Min) >= (2* Math.PI))
            {
                // A span of 2PI or more covers every angle. For example, [0, 7] overlaps [100,
                // 100.1].
                return true;
            }

            // we now know that neither range traverses the entire circle, so we can shift
            // range 1 by multiples of 2PI next to range 2 and then do a plain range test.
            double t1MinPrime = t1Min;
            // Only range 1 is shifted; range 2 stays fixed as the reference.
            double t1MaxPrime = t1Max;
            // If range 1 lies wholly below range 2, it is stepped up by 2PI until its max reaches
            // t2Min. For example, [0, 1] against [6.5, 7] becomes [6.28, 7.28].
            if (t1MaxPrime < t2Min)
            {
                // The step count grows with the distance between the ranges. Distances near
                // double.MaxValue can make 2PI smaller than the rounding step, so the value stops
                // changing.
                while (t1MaxPrime < t2Min)
                {
                    t1MinPrime += TwoPi;
                    t1MaxPrime += TwoPi;
                }
            }
            else
            {
                // If range 1 lies wholly above range 2, it is stepped down until its min falls to
                // t2Max or below.
                if (t2Max < t1MinPrime)
                {
                    while (t2Max < t1MinPrime)
                    {
                        t1MinPrime -= TwoPi;
                        t1MaxPrime -= TwoPi;
                    }
                }
            }

            // After the shift, range 1 touches or passes range 2 at its nearest end. A single
            // plain overlap test then decides, with no second wrap needed.
            return MathUtilities.RangeOverlaps(t1MinPrime, t1MaxPrime, t2Min, t2Max);
        }

        /// <summary>
        /// Given a range of theta values defining a wedge, determines if a particular theta value,
        /// shifted by multiples of 2PI, falls within that wedge.  An empty range (max below min)
        /// contains nothing, and a range spanning 2PI or more contains every angle.  Angles that
        /// are equal to a range boundary within tolerance are considered contained.
        /// </summary>
        /// <param name="theta">The value to test for normalization and containment.</param>
        /// <param name="minTheta">The minimum theta value defining a range.</param>
        /// <param name="maxTheta">The maximum theta value defining a range.</param>
        /// <param name="normalizedTheta">
        /// The representation of <paramref name="theta"/> closest to or within the range.
        /// </param>
        /// <returns><c>true</c> if the theta falls in the range.</returns>
        public static bool ThetaInRange(double theta, double minTheta, double maxTheta, out double normalizedTheta)
        {
            // Assigned first because an out parameter must be set on every return path.
            normalizedTheta = theta;

            // they are logically reversed in their ordering.
            if (maxTheta < minTheta)
            {
                return false;
            }
            // they span an interval of 2PI or greater
            else if ((maxTheta - minTheta) >= (2 * Math.PI))
            {
                // Anything goes!  we consider it contained.
                return true;
            }

            // Repeats the assignment above and has no effect.
            normalizedTheta = theta;

            // we've got a real range, 
            double testTheta = theta;

            // test for testTheta being less than minTheta
            if (theta < minTheta)
            {
                // keep adding until we get over minTheta once
                while (testTheta < minTheta)
                {
                    // The loop stops at the first representation at or above minTheta. For
                    // example, theta = -7 with min 0 ends at about 5.566.
                    testTheta += TwoPi;
                }

                // look at angles with double representation errors
                if (ThetaCompare(testTheta, maxTheta) == 0)
                {
                    // can hardly get more contained than that
                    normalizedTheta = testTheta;
                    return true;
                }
                else if (ThetaCompare(testTheta, maxTheta) < 0)
                {
                    // if testTheta is contained in an 'unadjusted' way...
                    // set it, with the side affect of wrapping it to the
                    // first representation of a contained angle.
                    normalizedTheta = testTheta;
                    // normalizedTheta is also updated on the exact-match branch just above.
                    return true;
                }
                
                // determine the downscaling amount required to get testTheta into (minTheta, maxTheta)
                double downscalingDistance1 = (minTheta - testTheta) + TwoPi;
                // Example: min 0, max 1, testTheta 5. The first gap is 1.28 and the second is 4,
                // so the lower representation, about -1.28, is chosen.
                double downscalingDistance2 = testTheta - maxTheta;
                

                // choose the representation of testTheta that results in the least wrapping
                if (downscalingDistance1 < downscalingDistance2)
                {
                    normalizedTheta = testTheta - TwoPi;
                }
                else
                {
                    normalizedTheta = testTheta;
                }

                 // Even outside the range, theta counts as contained when its nearest
                 // representation lands on a boundary within tolerance.
                 if (ThetaCompare( normalizedTheta, minTheta) == 0 || ThetaCompare( normalizedTheta, maxTheta ) == 0 )
                 {
                     return true;
                 }

                 return false;
            }
            else if (maxTheta < theta)
            {
                // keep subtracting until we get below maxTheta once
                while (maxTheta < testTheta)
                {
                    // The loop stops at the first representation at or below maxTheta. It mirrors
                    // the upward loop in the branch above.
                    testTheta -= TwoPi;
                }

                // look at angles with double representation errors
                if (ThetaCompare(minTheta, testTheta) == 0)
                {
                    // can hardly get more contained than that
                    normalizedTheta = testTheta;
                    return true;
                }
                else if (ThetaCompare(minTheta, testTheta) < 0)
                {
                    // if testTheta is contained in an 'unadjusted' way...
                    // set it, with the side affect of wrapping it to the
                    // first representation of a contained angle.
                    normalizedTheta = testTheta;
                    return true;
                }

                // determine the upscaling amount required to get testTheta into (minTheta, maxTheta)
                double upscalingDistance1 = minTheta - testTheta;
                // Example: min 0, max 1, testTheta -2. The first gap is 2 and the second is 3.28,
                // so testTheta is kept.
                double upscalingDistance2 = (testTheta + TwoPi) - maxTheta;

                // choose the representation of testTheta that results in the least wrapping
                if (upscalingDistance1 < upscalingDistance2)
                {
                    normalizedTheta = testTheta;
                }
                else
                {
                    normalizedTheta = testTheta + TwoPi;
                }

                // This is the same boundary-tolerance acceptance as in the branch below minTheta.
                if (ThetaCompare(normalizedTheta , minTheta) == 0 || ThetaCompare(normalizedTheta, maxTheta) == 0)
                {
                    return true;
                }

                return false;
            }
            else // we know that (minTheta <= theta) && (theta <= maxTheta)
            {
                // cool, fell in an easy case
                return true;
            }
        }
        #endregion

        #region Public properties

        /// <summary>
        /// The width of the polar wedge in theta units.
        /// </summary>
        public double ThetaSpan
        {
            get
            {
                if (IsEmpty)
                {
                    return 0.0;
                }
                else
                {
                    // The span can exceed 2PI, or reach double.MaxValue overflow to infinity for a
                    // full wedge, because theta is not normalized.
                    return _Max.Theta - _Min.Theta;
                }
            }
        }

        /// <summary>
        /// The height of the polar wedge in phi units.
        /// </summary>
        public double PhiSpan
        {
            get
            {
                if (IsEmpty)
                {
                    return 0;
                }

                return Max.Phi - Min.Phi;
            }
        }

        /// <summary>
        /// Indicates whether this wedge has no extents at all.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // The phi and R checks work only because the constructor accepts a min above its
                // max for those coordinates.
                return _Max.Theta < _Min.Theta ||
                       _Max.Phi < _Min.Phi ||
                       _Max.R < _Min.R;
            }
        }

        /// <summary>
        /// Indicates whether this wedge covers the entire space.
        /// </summary>
        public bool IsFull
        {
            get
            {
                // Exact equality is used on purpose. Only the sentinel extremes built from these
                // constants count as full, so a wedge that merely spans all angles is not full.
                return _Min.Phi == PhiMin &&
                    _Max.Phi == PhiMax &&
                    _Min.Theta == ThetaMin &&
                    _Max.Theta == ThetaMax &&
                    _Min.R == RMin &&
                    _Max.R == RMax;
            }
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Creates a shallow copy of this object.
        /// </summary>
        /// <returns>A shallow copy of this object.  Actually returns a PolarWedge.</returns>
        public object Clone()
        {
            // Min and Max are copied along with the object. The fields are readonly, so the copy
            // behaves as independent.
            return MemberwiseClone();
        }

        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">Object to test.</param>
        /// <returns><c>true</c> if the objects have the same value.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!GetType().Equals(obj.GetType()))
            {
                return false;
            }

            PolarWedge p = (PolarWedge) obj;
            
            // This compares with PolarPoint's == operator. There is no tolerance at this level.
            return _Min == p._Min && _Max == p._Max;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Adding the two hashes makes swapped Min and Max hash alike. The empty default and
            // full wedges therefore share a hash, which does no harm because Equals still
            // separates them.
            return _Min.GetHashCode() + _Max.GetHashCode();
        }

        /// <summary>
        /// Gets a string that represents this object.
        /// </summary>
        /// <returns>A string that represents this object.</returns>
        public override string ToString()
        {
            return StringTable.PolarWedgeFormat(_Min, _Max);
        }

        /// <summary>
        /// Conversion function for angles on a unit sphere to vectors.
        /// </summary>
        /// <param name="theta">Sphere angle theta.</param>
        /// <param name="phi">Sphere angle phi.</param>
        /// <returns>
        /// The point on the unit sphere corresponding to the angle pair (theta,phi).
        /// </returns>
        private static Vector3D AngleToVector(double theta, double phi)
        {
            // The unit radius makes the Cartesian result a direction vector.
            Point3D v = (new PolarPoint(theta, phi, 1.0)).ToCartesian();
            return (Vector3D)v;
        }

        /// <summary>
        /// Calculates a bounding box that includes the polar wedge represented by 
        /// minimum and maximum angular coordinates.
        /// </summary>
        /// <returns>Bounding box of the polar wedge.</returns>
        public Box3D CalculateBox()
        {
            return CalculateBox(false);
        }

        /// <summary>
        /// Calculates a bounding box that includes the polar wedge represented by 
        /// minimum and maximum angular coordinates.
        /// </summary>
        /// <param name="treatMaxAsInfinite">
        /// Treat max radius value as infinite.  In other words, bound this polar wedge out to infinity.
        /// </param>
        /// <returns>
        /// Bounding box with infinite maximum extent, at the origin, if 
        /// <paramref name="treatMaxAsInfinite"/> is true, and Max.R is infinite.
        /// </returns>
        public Box3D CalculateBox(bool treatMaxAsInfinite)
        {
            // We are trying to find an extremal value along 
            // each of the X, Y, Z axes, so we need vectors that give maximal
            // coverage of the polar wedge (the ones touching the angular
            // extents).  Then, for each axis, there is a choice as to which of the
            // corresponding components of the four extremal vectors is maximal and
            // which is minumal.  

            double minR = Min.R;
            double maxR = Max.R;
            double pMin = Min.Theta;
            double pMax = Max.Theta;
            double vMin = Min.Phi;
            double vMax = Max.Phi;

            // These are the four corner directions of the angular patch, pairing each theta bound
            // with each phi bound.
            Vector3D[] extremalVectors = new Vector3D[4];
            extremalVectors[0] = AngleToVector(pMin, vMin);
            extremalVectors[1] = AngleToVector(pMin, vMax);
            extremalVectors[2] = AngleToVector(pMax, vMax);
            extremalVectors[3] = AngleToVector(pMax, vMin);

            // Only the Z values of vectors 0 and 1 are taken. Z is read as depending on phi alone,
            // so the theta pairs add nothing for Z.
            double[] vMinMaxComponents = new double[2];
            vMinMaxComponents[0] = extremalVectors[0].Z;
            vMinMaxComponents[1] = extremalVectors[1].Z;

            List<Point2D> projectedPoints = new List<Point2D>();

            // The wedge crosses phi = 0, where the unit circle is widest in XY. The points where
            // the axes meet that circle are added if their theta is inside the wedge.
            if (vMax > 0 && vMin < 0)
            {
                if (ContainsTheta(Math.PI / 2))
                {
                    projectedPoints.Add(new Point2D(1.0, 0.0));
                }
                // This tests theta = -PI/2, written with the phi constant PhiMin, which has the
                // same value.
                if (ContainsTheta(PhiMin))
                {
                    projectedPoints.Add(new Point2D(-1.0, 0.0));
                }
                if (ContainsTheta(0))
                {
                    projectedPoints.Add(new Point2D(0.0, 1.0));
                }
                if (ContainsTheta(Math.PI))
                {
                    projectedPoints.Add(new Point2D(0.0, -1.0));
                }
                // These add the XY outline of the wedge's theta edges at phi = 0.
                Point3D vr0 = (new PolarPoint(pMin, 0.0, 1.0)).ToCartesian();
                Point3D vr1 = (new PolarPoint(pMax, 0.0, 1.0)).ToCartesian();

                projectedPoints.Add(new Point2D(vr0.X, vr0.Y));
                projectedPoints.Add(new Point2D(vr1.X, vr1.Y));
            }
            // These are the XY radii at the two phi bounds, used to bound the axis points reached
            // within the theta range.
            double vr3outerValue = Math.Cos(vMin);
            double vr7outerValue = Math.Cos(vMax);
            if ( ContainsTheta(Math.PI/2))
            {
                projectedPoints.Add(new Point2D( vr3outerValue, 0.0 ));
                projectedPoints.Add(new Point2D( vr7outerValue, 0.0 ));
            }
            if (ContainsTheta(PhiMin))
            {
                projectedPoints.Add(new Point2D(-vr3outerValue, 0.0));
                projectedPoints.Add(new Point2D(-vr7outerValue, 0.0));
            }
            if (ContainsTheta(0))
            {
                projectedPoints.Add(new Point2D(0.0, vr3outerValue));
                projectedPoints.Add(new Point2D(0.0, vr7outerValue));
            }
            if (ContainsTheta(Math.PI))
            {
                projectedPoints.Add(new Point2D(0.0, -vr3outerValue));
                projectedPoints.Add(new Point2D(0.0, -vr7outerValue));
            }

            // The corner directions are always added, so the XY box never starts empty even when
            // no axis point is in range.
            projectedPoints.Add(new Point2D(extremalVectors[0].X, extremalVectors[0].Y));
            projectedPoints.Add(new Point2D(extremalVectors[1].X, extremalVectors[1].Y));
            projectedPoints.Add(new Point2D(extremalVectors[2].X, extremalVectors[2].Y));
            projectedPoints.Add(new Point2D(extremalVectors[3].X, extremalVectors[3].Y));

            double zMin = double.MaxValue;
            // ThetaMin equals double.MinValue, so this is simply the lowest double.
            double zMax = ThetaMin;
            foreach (double minMaxComponent in vMinMaxComponents)
            {
                // The minR and maxR scalings are both included. Because the scale is linear, the
                // extreme Z values come from the radius bounds.
                double scaledMinMaxComponentValue = minMaxComponent * minR;
                zMin = Math.Min(zMin, scaledMinMaxComponentValue);
                zMax = Math.Max(zMax, scaledMinMaxComponentValue);
                // scaling the extreme values of the cylindrical transform valid region
                // when the polar wedge is infinite moves the +/- boundary of the Z plane
                // from +/- Double.infinity to +/- Double.MaxValue
                if ((treatMaxAsInfinite) && (maxR == double.MaxValue))
                {
                    if (minMaxComponent < 0)
                    {
                        zMin = ThetaMin;
                    }
                    if (minMaxComponent > 0)
                    {
                        zMax = double.MaxValue;
                    }
                }
                else
                {
                    scaledMinMaxComponentValue = minMaxComponent * maxR;
                    zMin = Math.Min(zMin, scaledMinMaxComponentValue);
                    zMax = Math.Max(zMax, scaledMinMaxComponentValue);
                }
            }

            // A Box2D built by default is assumed to start empty and grow with each Add.
            Box2D b2d = new Box2D();
            // Scale the point back up into the physical dimensions of the polar wedge.
            foreach (Point2D projectedPoint in projectedPoints)
            {
                // The minR scaling is kept even in the infinite case, so the inner corner of the
                // wedge still bounds the box.
                b2d.Add(projectedPoint * minR);
                // scaling the extreme values of the cylindrical transform valid region
                // when the polar wedge is infinite moves the +/- boundary of the XY box
                // from +/- Double.infinity to +/- Double.MaxValue
                if ((treatMaxAsInfinite) && (maxR == double.MaxValue))
                {
                    double scaledPointX = 0.0;
                    double scaledPointY = 0.0;
                    // A component of exactly 0 stays 0, so an axis untouched by the wedge does not
                    // stretch to infinity.
                    if (projectedPoint.X < 0)
                    {
                        scaledPointX = ThetaMin;
                    }
                    if (projectedPoint.X > 0)
                    {
                        scaledPointX = double.MaxValue;
                    }
                    if (projectedPoint.Y < 0)
                    {
                        scaledPointY = ThetaMin;
                    }
                    if (projectedPoint.Y > 0)
                    {
                        scaledPointY = double.MaxValue;
                    }
                    b2d.Add(new Point2D(scaledPointX, scaledPointY));
                }
                else
                {
                    b2d.Add(projectedPoint * maxR);
                }
            }

            // XY comes from the projected circle points and Z from the phi bounds. The two are
            // bounded independently, so the box may be looser than the wedge.
            Point3D min3d = new Point3D(b2d.Min.X, b2d.Min.Y, zMin);
            Point3D max3d = new Point3D(b2d.Max.X, b2d.Max.Y, zMax);
            return new Box3D(min3d, max3d);
        }

        #endregion
    }
}
