using System;
using SelviZa.Exceptions;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// Class representing a pair of target indexes with their distance and angle, 
    /// used when ScanWorld setup is being examined.
    /// </summary>
    public class TargetPair : IComparable
    {
        private double _Distance;
        private double _Angle;
        private int _Index0;
        private int _Index1;

        public double Distance
        {
            get
            {
                return _Distance;
            }
            set
            {
                _Distance = value;
            }
        }
        public double Angle
        {
            get
            {
                return _Angle;
            }
            set
            {
                _Angle = value;
            }
        }
        public int Index0
        {
            get
            {
                return _Index0;
            }
            set
            {
                _Index0 = value;
            }
        }
        public int Index1
        {
            get
            {
                return _Index1;
            }
            set
            {
                _Index1 = value;
            }
        }

        /// <summary>
        /// Constructor with all elements
        /// </summary>
        /// <param name="distance"></param>
        /// <param name="angle"></param>
        /// <param name="index0"></param>
        /// <param name="index1"></param>
        public TargetPair(double distance, double angle, int index0, int index1)
        {
            Distance = distance;
            Angle = angle;
            Index0 = index0;
            Index1 = index1;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rPair"></param>
        public TargetPair(TargetPair rPair)
        {
            Distance = rPair.Distance;
            Angle = rPair.Angle;
            Index0 = rPair.Index0;
            Index1 = rPair.Index1;
        }

        public TargetPair()
        {
        }

        /// <summary>
        /// Defines a "less-than" ordering of TargetPair elements based only on the ascending order of distance data.
        /// </summary>
        /// <param name="l"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        public static int Compare(TargetPair l, TargetPair r)
        {
            if ( ReferenceEquals(l, r) ) return  0;
            if ( l == null && r == null ) return 0;
            if ( l == null ) return  -1;
            if ( r == null ) return  1;

            // Pairs with equal distance compare as 0 whatever their angle or indexes, so this
            // ordering is coarser than the == operator.
            if (l.Distance == r.Distance)
            {
                return 0;
            }
            if ( l.Distance < r.Distance )
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        #region Comparison over IComparable interface 
        /// <summary>
        /// Implementation of the IComparable interface.
        /// Defines a "<" ordering of TargetPair elements based only on the ascending order of distance data.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public int CompareTo(object r)
        {
            TargetPair rPair = r as TargetPair;
            if (rPair != null)
            {
                return Compare( this, rPair );
            }
            throw new ArgumentException( "Parameter: r, Value: [" + r + "] is not an instance of TargetPair" );
        }
        #endregion

        #region Equality bol test over IComparable interface
        /// <summary>
        /// Equality test with another TargetPair
        /// </summary>
        /// <param name="pair1"></param>
        /// <returns></returns>
        public bool Equals(TargetPair pair1)
        {
            return this == pair1;
        }
        /// <summary>
        /// Override for the "==" operator
        /// </summary>
        /// <param name="pair1"></param>
        /// <param name="pair2"></param>
        /// <returns></returns>
        public static bool operator ==(TargetPair pair1, TargetPair pair2)
        {
            if (!ReferenceEquals(pair1, null) && !ReferenceEquals(pair2, null))
            {
                // Equality does depend on order for distance and angle, but the two indexes may be
                // swapped. So (d,a,1,2) == (d,a,2,1), even though CompareTo says only that they
                // tie on distance.
                return    pair1.Distance == pair2.Distance 
                       && pair1.Angle == pair2.Angle
                       && (   (pair1.Index0 == pair2.Index0 && pair1.Index1 == pair2.Index1) 
                              || (pair1.Index0 == pair2.Index1 && pair1.Index1 == pair2.Index0) );
            }
            return ReferenceEquals(pair1, pair2);
        }
        /// <summary>
        /// Override for the "!=" operator.
        /// </summary>
        /// <param name="pair1"></param>
        /// <param name="pair2"></param>
        /// <returns>true if the members are not identical, otherwise false.</returns>
        public static bool operator !=(TargetPair pair1, TargetPair pair2)
        {
            return !(pair1 == pair2);
        }

        /// <summary>
        /// Override for the "<" operator
        /// </summary>
        /// <param name="pair1"></param>
        /// <param name="pair2"></param>
        /// <returns></returns>
        public static bool operator <(TargetPair pair1, TargetPair pair2)
        {
            // The != test is already implied by the strict comparison that follows it. Neither
            // operator checks for null, so a null operand throws.
            return pair1.Distance != pair2.Distance && pair1.Distance < pair2.Distance;
        }
        /// <summary>
        /// Override for the ">" operator
        /// </summary>
        /// <param name="pair1"></param>
        /// <param name="pair2"></param>
        /// <returns></returns>
        public static bool operator >(TargetPair pair1, TargetPair pair2)
        {
            return pair1.Distance != pair2.Distance && pair1.Distance > pair2.Distance;
        }
        /// <summary>
        /// Required override when overriding the "==" operator.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // A subclass instance is never equal here, which matches IntPair.Equals.
            if (obj.GetType() != typeof(TargetPair)) return false;
            return Equals((TargetPair)obj);
        }
        /// <summary>
        /// Hash code consistent with the "==" operator.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = Distance.GetHashCode();
                result = (result * 397) ^ Angle.GetHashCode();
                // The indexes are combined with XOR so that swapped indexes give the same hash.
                // This keeps the hash consistent with the swap-tolerant == operator.
                result = (result * 397) ^ (Index0 ^ Index1);
                return result;
            }
        }
        #endregion
    }
}
