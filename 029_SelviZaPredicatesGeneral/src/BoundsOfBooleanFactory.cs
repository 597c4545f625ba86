/*
 * Builds bounds for boolean fields, and always marks bool as discrete. A range with different
 * ends, or a two-element list, becomes a bounds object holding both false and true. Other input
 * goes through the general comparable factory.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SelviZa.Predicates.General
{
    public class BoundsOfBooleanFactory : BoundsOfComparableTypeFactory<bool>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundsOfBooleanFactory() : base(true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IBoundsOfType<bool> CreateFromRange(bool low, bool high)
        {
            if (low!=high)
                return new BoundsOfMixedBoolean();
            return CreateFromSingleValue(low);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IBoundsOfType<bool> CreateFromSortedList(IList<bool> values)
        {
            if (values.Count==1)
                return CreateFromSingleValue(values[0]);

            // Any two-element list is taken to cover both values. An empty list still falls
            // through to the base sorted-list bounds.
            if (values.Count==2)
                return new BoundsOfMixedBoolean();

            return base.CreateFromSortedList(values);
        }
    }
}
