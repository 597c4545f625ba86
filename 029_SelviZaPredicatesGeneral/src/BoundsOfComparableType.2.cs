/*
 * Models bounds over comparable values in three forms: a single value, a sorted list and an
 * inclusive low-to-high range. Each form answers Contains for one value and ContainmentTest
 * against another bounds, giving ContainmentResult flags from this instance's point of view.
 * ContainmentTest picks a helper by the other's concrete type. If the type is not handled and
 * inversion is allowed, it asks the other side to test against this one with inversion turned off,
 * then inverts that answer. Otherwise it throws.
 */
using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.Predicates;
using StringTable = SelviZa.Predicates.General.Res.StringTable;

namespace SelviZa.Predicates.General
{
    public class BoundsSingleComparableValue<T> : IBoundsOfType<T>
        where T : IComparable<T>, IEquatable<T>
    {
        #region Private members

        private readonly T _Value;

        #endregion

        #region Construction

        public BoundsSingleComparableValue(T value)
        {
            _Value = value;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Return the value stored in this instance.
        /// </summary>
        public T Value
        {
            get { return _Value; }
        }

        public bool Contains(T value)
        {
            // Membership here uses Equals rather than CompareTo, so it depends on T's equality
            // matching its ordering.
            return value.Equals(Value);
        }

        #endregion

        #region IBounds Members

        public ContainmentResult ContainmentTest(IBounds other)
        {
            // The public entry point always allows inversion, so an unhandled pair gets one chance
            // to be handled from the other side.
            return ContainmentTest(other, true);
        }

        public ContainmentResult ContainmentTest(IBounds other, bool allowEvalByInversion)
        {
            BoundsSingleComparableValue<T> sa = other as BoundsSingleComparableValue<T>;
            if (sa != null)
            {
                return ContainmentTestVsSingle(sa);
            }

            // The other side is called with false, so if it does not handle this type either it
            // throws instead of calling back here forever.
            if (allowEvalByInversion)
                return other.ContainmentTest(this, false).Invert();

            // Reached when the other type is not handled and inversion is disabled, which is the
            // case on the second leg of an inversion.
            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("other");
        }
        #endregion

        #region Containment Test Helpers

        private ContainmentResult ContainmentTestVsSingle(BoundsSingleComparableValue<T> sv)
        {
            // Two single values can only be equal or disjoint, so intersection flags never arise
            // here.
            if (!sv.Value.Equals(Value))
            {
                return ContainmentResult.None;
            }
            return ContainmentResult.ThisEqualsOther;
        }
        #endregion
    }

    /// <summary>
    /// Assumes the input comparable values are sorted from small to large value.
    /// Does not assume the values are discrete.  That is, it is assumed that there are no missing output
    /// values since they are within the Min-Max of the in values.
    /// </summary>
    public class BoundsSortedComparableList<T> : BoundsOfComparableType<T>
       where T : IComparable<T>, IEquatable<T>
    {
        #region Private members

        /// <summary>
        /// The caller's list is stored by reference, not copied, so later changes to it affect
        /// every test. BinarySearch needs it in ascending order with no duplicates.
        /// </summary>
        private readonly List<T> _SortedValueList;
        private List<T> SortedValueList
        {
            get { return _SortedValueList; }
        }

        #endregion

        #region Construction
        public BoundsSortedComparableList(List<T> sortedList)
        {
            // An empty list is rejected, so index 0 and Count - 1 are always valid in the range
            // test.
            if (sortedList.Count == 0)
            {
                LGException bdae =
                    SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.EmptyEnumeration);

                throw bdae;
            }

            _SortedValueList = sortedList;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Lists handle single values, ranges and other lists directly. Anything else goes through
        /// inversion.
        /// </summary>
        public override ContainmentResult ContainmentTest(IBounds other, bool allowEvalByInversion)
        {
            BoundsSingleComparableValue<T> sa = other as BoundsSingleComparableValue<T>;
            if (sa != null)
            {
                return ContainmentTestVsSingle(sa);
            }

            BoundsOfComparableRange<T> r = other as BoundsOfComparableRange<T>;
            if (r != null)
            {
                return ContainmentTestVsRange(r);
            }
            BoundsSortedComparableList<T> e = other as BoundsSortedComparableList<T>;
            if (e != null)
            {
                return ContainmentTestVsEnumerated(e);
            }

            if (allowEvalByInversion)
                return other.ContainmentTest(this, false).Invert();

            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("other");
        }

        public override bool Contains(T value)
        {
            // BinarySearch returns a non-negative index only when the value is found.
            return SortedValueList.BinarySearch(value) >= 0;
        }

        #endregion

        #region Containment Test Helpers
        private ContainmentResult ContainmentTestVsSingle(BoundsSingleComparableValue<T> first)
        {
            T value = first.Value;
            List<T> sortedValueList = SortedValueList;

            ContainmentResult result = ContainmentResult.None;

            int index = sortedValueList.BinarySearch(value);

            // A found value is contained. It counts as equal only when the list holds exactly that
            // one value. For example, {5} against 5 gives ThisEqualsOther, while {3,5} against 5
            // gives ThisContainsOther.
            if (index >= 0)
            {
                if (sortedValueList.Count == 1)
                {
                    result = ContainmentResult.ThisEqualsOther;
                }
                else
                {
                    result = ContainmentResult.ThisContainsOther;
                }
            }

            return result;
        }

        /// <summary>
        /// Triage is required based on:
        /// Discreteness of first
        /// Does value(s) in second match discreteness
        /// </summary>
        protected ContainmentResult ContainmentTestVsRange(BoundsOfComparableRange<T> first)
        {
            T firstLow = first.Low;
            T firstHigh = first.High;

            List<T> sortedValueList = SortedValueList;
            // A negative result is the bitwise complement of the insertion point, which is decoded
            // below.
            int lowIndex = sortedValueList.BinarySearch(firstLow);
            int highIndex = sortedValueList.BinarySearch(firstHigh);

            // not bitwise complement means that the value was in the list
            ContainmentResult result = ContainmentResult.None;

            // For a discrete range with both ends in the list, the list holds every value of the
            // range when the count of integers from low to high equals the number of list entries
            // between the two indices. For example, list {1,2,3,5} with range 1..3 gives range 3
            // and size 3, so this contains other. Range 1..5 gives 5 against 4, so it does not.
            if (first.IsDiscrete && lowIndex >= 0 && highIndex >= 0)
            {
                // Convert.ToInt64 needs a value convertible to a 64-bit integer, so this path
                // assumes an integral T.
                long low = Convert.ToInt64(firstLow);
                long high = Convert.ToInt64(firstHigh);
                long range = (high - low) + 1;
                long size = highIndex - lowIndex + 1;

                if (range == size)
                {
                    result = ContainmentResult.ThisContainsOther;
                }

            }

            // A range reaching below the first entry and above the last entry covers the whole
            // list.
            if (Lte(firstLow, sortedValueList[0]) && Gte(firstHigh, sortedValueList[sortedValueList.Count - 1]))
            {
                result = result.Or(ContainmentResult.OtherContainsThis);
            }


            // The overlap checks run only when no containment was found.
            if (result == ContainmentResult.None)
            {
                // An endpoint found in the list is a shared value.
                if (lowIndex >= 0 || highIndex >= 0)
                {
                    result = ContainmentResult.ThisIntersectsOther;
                }
                else
                {
                    int lowComplement = ~lowIndex;
                    int highComplement = ~highIndex;

                    // lowComplement equal to Count means every entry lies below low.
                    // highComplement equal to 0 means every entry lies above high. Equal
                    // complements mean no entry falls between the ends. For example, list {2,4,6}
                    // with range 3..5 gives insertion points 1 and 2, so 4 is shared and the
                    // result is an intersection.
                    if (lowComplement != sortedValueList.Count && highComplement != 0 && lowComplement != highComplement)
                    {
                        result = ContainmentResult.ThisIntersectsOther;
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Implements a classic "merge" containment test of two sorted, unique lists. Returns a score that indicates the containment of second with respect to first.
        /// For example, returns ContainmentResult.ThisConainsOther assuming the wildcard is second meaning that every element of second can be found in first.
        /// </summary>
        protected
            ContainmentResult ContainmentTestVsEnumerated(BoundsSortedComparableList<T> second)
        {
            List<T> firstList = SortedValueList;
            List<T> secondList = second.SortedValueList;

            EnumAdapter first = new EnumAdapter(firstList.GetEnumerator());
            EnumAdapter elementEnum = new EnumAdapter(secondList.GetEnumerator());

            int onLeftCount = 0; // num on the left
            int onRightCount = 0; // num on the right

            // This is a merge walk: the side holding the smaller current value advances, and on a
            // match both sides advance and both counters rise. It stops when either list runs out.
            while (first.Valid && elementEnum.Valid)
            {
                int eq = first.Current.CompareTo(elementEnum.Current);

                if (eq == 0)
                {
                    onLeftCount++;
                    first.Advance();
                    onRightCount++;
                    elementEnum.Advance();
                }
                else if (eq < 0)
                {
                    first.Advance();
                }
                else
                {
                    elementEnum.Advance();
                }
            }

            ContainmentResult result = ContainmentResult.None;

            // if (there are elements that match then there is an intersection
            if (onLeftCount > 0 || onRightCount > 0)
            {
                result = ContainmentResult.ThisIntersectsOther;
            }

            // If every entry of this list matched, the other list contains this one. Both flags
            // can be set. For example, {1,2,3} against {2,3} matches twice, which gives
            // ThisIntersectsOther plus ThisContainsOther.
            if (onLeftCount == firstList.Count)
            {
                result = result.Or(ContainmentResult.OtherContainsThis);
            }

            if (onRightCount == secondList.Count)
            {
                result = result.Or(ContainmentResult.ThisContainsOther);
            }

            return result;
        }

        // Abstraction to enabe traversal through collections
        private class EnumAdapter
        {

            /// <summary>
            /// Current is only meaningful while Valid is true. Once the enumerator ends, the last
            /// value is kept.
            /// </summary>
            private bool _CurrentValid = false;
            private T _Current = default(T);

            private readonly IEnumerator<T> _Enum;

            public EnumAdapter(IEnumerator<T> e)
            {
                _Enum = e;
                // Advancing once in the constructor primes the adapter, so Valid and Current
                // describe the first element straight away.
                Advance();
            }

            public void Advance()
            {
                _CurrentValid = _Enum.MoveNext();
                if (_CurrentValid)
                {
                    _Current = _Enum.Current;
                }
            }

            public T Current
            {
                get { return _Current; }
            }

            public bool Valid
            {
                get { return _CurrentValid; }
            }
        }

        #endregion
    }

    /// <summary>
    /// Models bounds that are the contiguous set between Low and High inclusive.
    /// Caller specifies if the entries are descrete or continuous.
    /// Low can be equal to High.  It cannot be greater than High.
    /// </summary>
    public class BoundsOfComparableRange<T> : BoundsOfComparableType<T>
        where T : IComparable<T>, IEquatable<T>
    {
        #region Private members
        private readonly T _Low;
        private readonly T _High;
        private readonly bool _IsDiscrete;
        #endregion

        #region Construction
        public BoundsOfComparableRange(T low, T high, bool isDiscrete)
        {
            // Low equal to high is allowed and gives a single-value range. Low above high is
            // rejected, with "high" named as the bad argument.
            if (low.CompareTo(high) > 0)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("high");
            }

            _Low = low;
            _High = high;
            _IsDiscrete = isDiscrete;
        }
        #endregion

        #region Public members
        public T Low
        {
            get { return _Low; }
        }
        public T High
        {
            get { return _High; }
        }

        public bool IsDiscrete
        {
            get { return _IsDiscrete; }
        }

        #endregion

        #region IBoundsOfComparableType Methods

        public override bool Contains(T value)
        {
            // Both ends are inclusive.
            return value.CompareTo(Low) >= 0 && value.CompareTo(High) <= 0;
        }

        /// <summary>
        /// Lists are not handled here. Against a list, this falls to inversion, and the list's
        /// range test runs with its result inverted.
        /// </summary>
        public override ContainmentResult ContainmentTest(IBounds other, bool allowEvalByInversion)
        {
            BoundsSingleComparableValue<T> sa = other as BoundsSingleComparableValue<T>;
            if (sa != null)
            {
                return ContainmentTestVsSingle(sa);
            }

            BoundsOfComparableRange<T> r = other as BoundsOfComparableRange<T>;
            if (r != null)
            {
                return ContainmentTestVsRange(r);
            }

            if (allowEvalByInversion)
                return other.ContainmentTest(this, false).Invert();

            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("other");
        }
        #endregion

        #region Containment Test Helpers
        private ContainmentResult ContainmentTestVsSingle(BoundsSingleComparableValue<T> first)
        {
            T value = first.Value;
            ContainmentResult result = ContainmentResult.None;
            if (Gte(value, _Low) && Lte(value, _High))
            {
                // A degenerate range whose low equals high is equal to a matching single value.
                // Otherwise the value is only contained.
                result = _Low.Equals(_High) ? ContainmentResult.ThisEqualsOther : ContainmentResult.ThisContainsOther;

            }

            return result;

        }

        private ContainmentResult ContainmentTestVsRange(BoundsOfComparableRange<T> second)
        {

            // Ranges that do not touch give None. For example, 1..3 against 5..8 does not overlap.
            if (Lt(_High, second.Low) || Gt(_Low, second.High))
            {
                return ContainmentResult.None;
            }

            // Any overlap gives an intersection, and containment flags are added to it. For
            // example, 2..4 against 1..5 gives ThisIntersectsOther plus OtherContainsThis.
            // Identical ranges get both containment flags.
            ContainmentResult result = ContainmentResult.ThisIntersectsOther;

            if (Lte(_High, second.High) && Gte(_Low, second.Low))
            {
                result = result.Or(ContainmentResult.OtherContainsThis);
            }

            if (Lte(second.High, _High) && Gte(second.Low, _Low))
            {
                result = result.Or(ContainmentResult.ThisContainsOther);
            }
            return result;
        }
        #endregion
    }
}
