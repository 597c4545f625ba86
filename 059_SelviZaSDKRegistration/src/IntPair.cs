using System;
using System.Linq;
using SelviZa.Exceptions;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// "Generic" container class pair of integers
    /// </summary>
    public class IntPair : IComparable
    {
        public int First;
        public int Second;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="first">The first value</param>
        /// <param name="second">The second value</param>
        public IntPair( int first, int second )
        {
            First = first;
            Second = second;
        }

        #region Equality over IComparable interface
        /// <summary>
        /// Equality over "==" operator
        /// </summary>
        /// <param name="rPair1"></param>
        /// <param name="rPair2"></param>
        /// <returns></returns>
        public static bool operator ==(IntPair rPair1, IntPair rPair2)
        {
            // Both are non-null, so values are compared. Otherwise the pairs are equal only if
            // both are null.
            if (!ReferenceEquals(rPair1, null) && !ReferenceEquals(rPair2, null))
            {
                return rPair1.First == rPair2.First && rPair1.Second == rPair2.Second;
            }
            return ReferenceEquals(rPair1, rPair2);
        }
        /// <summary>
        /// Inequality over "!=" operator
        /// </summary>
        /// <param name="rPair1"></param>
        /// <param name="rPair2"></param>
        /// <returns></returns>
        public static bool operator !=(IntPair rPair1, IntPair rPair2)
        {
            return !(rPair1 == rPair2);
        }

        /// <summary>
        /// Defines a "<" ordering of  IntPair elements based on ascending order of First item, and Second is "tie-breaker".
        /// </summary>
        /// <param name="l"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        public static int Compare(IntPair l, IntPair r)
        {
            if (ReferenceEquals(l, r)) return 0;
            // This only runs when exactly one side is null, because the reference check above
            // already handled the case where both are null.
            if (l == null && r == null) return 0;
            // A null sorts before any non-null pair.
            if (l == null) return -1;
            if (r == null) return 1;

            // comparison of first values in ascending order
            if (l.First < r.First)
            {
                return -1;
            }
            else if (l.First > r.First)
            {
                return 1;
            }
            else // They're equal, with this "tie-breaker":
            {
                // comparison of second values in ascending order
                if (l.Second < r.Second)
                {
                    return -1;
                }
                else if (l.Second > r.Second)
                {
                    return 1;
                }
                else // They're equal
                {
                    return 0;
                }
            }
        }

        public bool Equals(IntPair other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.First == First && other.Second == Second;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Only an exact IntPair matches; a subclass instance is never equal to this object.
            if (obj.GetType() != typeof(IntPair)) return false;
            return Equals((IntPair)obj);
        }

        public override int GetHashCode()
        {
            // Equal pairs always hash the same, but (a,b) and (b,a) usually hash differently,
            // because equality depends on order.
            return (First * 397) ^ Second;
        }
        #endregion

        #region Comparison over IComparable interface
        /// <summary>
        /// Implementation of the IComparable interface.
        /// Defines a "<" ordering of IntPair elements as given by Compare.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public int CompareTo(object r)
        {
            // Only null or a non-IntPair reaches the throw. Null is not treated as smaller than
            // this pair.
            IntPair rPair = r as IntPair;
            if (rPair != null)
            {
                return Compare( this, rPair );
            }
            throw new ArgumentException( "Parameter: r, Value: [" + r + "] is not an instance of IntPair" );
        }
        #endregion
    }
}
