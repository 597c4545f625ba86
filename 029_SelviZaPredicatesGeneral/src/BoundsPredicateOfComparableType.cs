/*
 * Tests stored records and index regions against a bound on one named field. FieldPredicate learns
 * the field's position when a GatherRequiredFieldsVisitor passes through HandleVisitor, and every
 * cull-value or record test reads that position, so the visit has to come first.
 * BoundsPredicateOfComparableType turns a ContainmentTest on region bounds into contained,
 * intersects or disjoint. For a single record, it decodes the field's bytes and checks Contains.
 */
using System;
using SelviZa.Exceptions;
using System.Runtime.CompilerServices;

namespace SelviZa.Predicates.General
{
    public abstract class FieldPredicate : RecordBasedPredicate
    {
        /// <summary>
        /// A value of -1 means the field position has not been gathered yet.
        /// </summary>
        private int _ValueIndex = -1;
        protected readonly string _FieldName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected FieldPredicate(string fieldName)
        {
            _FieldName = fieldName;
        }

        protected int ValueIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading the position before the gathering visit fails at once, instead of
                // passing -1 to the cursor.
                if (_ValueIndex==-1)
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.ValueIndexNotSet, _FieldName);

                return _ValueIndex;
            }
        }

        protected abstract RecordBasedTraversalResult IntersectsRegionInternal(IBounds cullValue);

        public abstract override RecordBasedTraversalResult RecordBasedIntersectsRecord(IBasicTraversalCursor cursor);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private RecordBasedTraversalResult RecordBasedIntersectsBounds(IBounds cv)
        {
            if (cv==null)
                return RecordBasedTraversalResult.RECORDBASED_INTERSECTS; // No knowledge / no bounds, return a result that is conservative      
            return IntersectsRegionInternal(cv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RecordBasedTraversalResult RecordBasedIntersectsSubtree(ICullValueProvider cursor)
        {
            return RecordBasedIntersectsBounds(cursor.SubtreeCullValue(ValueIndex));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RecordBasedTraversalResult RecordBasedIntersectsRegion(ICullValueProvider cursor)
        {
            return RecordBasedIntersectsBounds(cursor.RegionCullValue(ValueIndex));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void HandleVisitor(PredicateVisitor visitor)
        {
            base.HandleVisitor(visitor);

            var gatherVisitor = visitor as GatherRequiredFieldsVisitor;
            if (gatherVisitor!=null)
            {
                // Require returns the position this field has in the cursor's values. Later tests
                // pass it to PointValue and to the cull-value calls.
                _ValueIndex = gatherVisitor.Require(_FieldName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ITraversalPredicate IntersectWithRegion(ICullValueProvider cullValues)
        {
            // The region's cull values are not used; the result is a copy of this predicate as it
            // stands.
            return (ITraversalPredicate)Clone();
        }
    }

    public class BoundsPredicateOfComparableType<T> : FieldPredicate where T : IComparable<T>
    {
        private readonly IBoundsOfType<T> _Bounds;
        private readonly IByteConverterOfType<T> _ConverterOfType;
        /// <summary>
        /// Holds one packed field value, sized from the converter. Every record test on this
        /// instance reuses it, so concurrent tests on one instance would share it.
        /// </summary>
        private byte[] _Buffer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundsPredicateOfComparableType(string fieldName, IBoundsOfType<T> bounds, IByteConverter cvt) : base(fieldName)
        {
            _Bounds = bounds;
            // The cast throws InvalidCastException when the converter is not for T.
            _ConverterOfType = (IByteConverterOfType<T>) cvt;
            _Buffer = new byte[_ConverterOfType.BytePackingSize];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override RecordBasedTraversalResult IntersectsRegionInternal(IBounds cullValue)
        {
            ContainmentResult cr = _Bounds.ContainmentTest(cullValue);
            // ContainmentResult is tested as flags: And keeps the wanted bit, and the result is
            // compared to it. Containment is checked first, so it wins when both bits are set.
            if (cr.And(ContainmentResult.ThisContainsOther)==ContainmentResult.ThisContainsOther)
                return RecordBasedTraversalResult.RECORDBASED_CONTAINED;

            if (cr.And(ContainmentResult.ThisIntersectsOther)==ContainmentResult.ThisIntersectsOther)
                return RecordBasedTraversalResult.RECORDBASED_INTERSECTS;

            return RecordBasedTraversalResult.RECORDBASED_DISJOINT;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            var clone = (BoundsPredicateOfComparableType<T>) base.Clone();
            // Whatever base.Clone copied, the clone gets its own buffer, so the original and the
            // copy do not write into one array.
            clone._Buffer = new byte[clone._ConverterOfType.BytePackingSize];
            return clone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RecordBasedTraversalResult RecordBasedIntersectsRecord(IBasicTraversalCursor cursor)
        {
            // Copies the field's packed bytes to the start of the buffer. A single value is either
            // inside the bounds or not, so a record never yields the intersects result.
            cursor.PointValue(ValueIndex, _Buffer, 0);

            T value = _ConverterOfType.Convert(_Buffer, 0);
            if (_Bounds.Contains(value))
                return RecordBasedTraversalResult.RECORDBASED_CONTAINED;

            return RecordBasedTraversalResult.RECORDBASED_DISJOINT;
        }
    }
}
