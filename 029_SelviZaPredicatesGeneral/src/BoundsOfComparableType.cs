/*
 * Defines the base for bounds over a comparable type, plus a bounds object that stands for every
 * boolean value. Subclasses supply Contains and the two-argument ContainmentTest, and the
 * one-argument form forwards to it with inversion allowed. The Gte, Lte, Gt and Lt helpers compare
 * through CompareTo, so every subclass shares one ordering.
 */
using System;
using System.Runtime.CompilerServices;

namespace SelviZa.Predicates.General
{
    public abstract class BoundsOfComparableType<T> : IBoundsOfType<T> where T : IComparable<T>
    {
        #region IBoundsOfType<T> Members

        public abstract ContainmentResult ContainmentTest(IBounds other, bool allowEvalByInversion);
        public abstract bool Contains(T value);

        #region Protected-Statics

        /// <summary>
        /// Each helper maps the sign of CompareTo to a bool. For example, Gte(3, 3) sees CompareTo
        /// give 0 and returns true, while Gt(3, 3) returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool Gte(T f, T s)
        {
            return f.CompareTo(s)>=0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool Lte(T f, T s)
        {
            return f.CompareTo(s)<=0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool Gt(T f, T s)
        {
            return f.CompareTo(s)>0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool Lt(T f, T s)
        {
            return f.CompareTo(s)<0;
        }

        #endregion

        #endregion

        #region IBounds Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ContainmentResult ContainmentTest(IBounds other)
        {
            return ContainmentTest(other, true);
        }

        #endregion
    }

    public class BoundsOfMixedBoolean : BoundsOfComparableType<bool>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(bool value)
        {
            // These bounds hold both false and true, so any boolean is inside.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ContainmentResult ContainmentTest(IBounds other, bool allowEvalByInversion)
        {
            var singleComparable = other as BoundsSingleComparableValue<bool>;
            if (singleComparable!=null)
                return ContainmentResult.ThisContainsOther;

            var mixedComparable = other as BoundsOfMixedBoolean;
            if (mixedComparable!=null)
                return ContainmentResult.ThisEqualsOther;

            // Only single boolean values and other mixed-boolean bounds are handled here. Any
            // other bounds kind throws, and so does null, since both "as" casts give null.
            throw Exceptions.IllegalArgumentExceptionFactory.ConstructFromArgumentName("other");
        }
    }
}
