/*
 * Builds field predicates for one element type T. Each pairs bounds from the comparable factory
 * with the byte converter that the predicate uses to read record values. Arguments arrive as
 * object and are cast to T or IList<T> before the bounds are built.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SelviZa.Predicates.General
{
    public class BoundsPredicateOfComparableTypeFactory<T> : IBoundsPredicateFactory where T : IComparable<T>, IEquatable<T>
    {
        private readonly BoundsOfComparableTypeFactory<T> _Factory;
        private readonly IByteConverterOfType<T> _ByteConverter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundsPredicateOfComparableTypeFactory(BoundsOfComparableTypeFactory<T> factory, IByteConverterOfType<T> byteConverter)
        {
            _Factory = factory;
            _ByteConverter = byteConverter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITraversalPredicate CreateFromSingleValue(string fieldName, object value)
        {
            // The cast unboxes, so a boxed value must be exactly T. For example, with T as long, a
            // boxed int 5 throws InvalidCastException instead of widening.
            return new BoundsPredicateOfComparableType<T>(fieldName, _Factory.CreateFromSingleValue((T)value), _ByteConverter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITraversalPredicate CreateFromSortedList(string fieldName, object sortedList)
        {
            // The object must already implement IList<T>; it reaches the factory without sorting.
            return new BoundsPredicateOfComparableType<T>(fieldName, _Factory.CreateFromSortedList((IList<T>)sortedList), _ByteConverter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITraversalPredicate CreateFromRange(string fieldName, object low, object high)
        {
            return new BoundsPredicateOfComparableType<T>(fieldName, _Factory.CreateFromRange((T)low, (T)high), _ByteConverter);
        }
    }
}
