using System;
using System.Collections.Generic;
using SelviZa.Exceptions;

namespace SelviZa.Grids
{
	/// <summary>
	/// Specifies a one-dimensional subsampling of indexes by offset and step.
	/// </summary>
	public struct SubsampleInt1D
	{
		/// <summary>
		/// Encapsulates a <see cref="SubsampleInt1D"/> with a subsample of 1 and offset 0.
		/// </summary>
		public static readonly SubsampleInt1D FullDimension = new SubsampleInt1D(0, 1);

		/// <summary>
		/// Offset is always kept in [0, Subsample - 1] and Subsample is always at least 1, so the
		/// arithmetic below never divides by zero.
		/// </summary>
		private readonly int _Offset;
		private readonly int _Subsample;

		/// <summary>
		/// Constructs a default instance.
		/// </summary>
		/// <param name="offset">The offset. Values outside the range of [0,(subsample - 1)] are wrapped into that range.</param>
		/// <param name="subsample">The subsample.</param>
		public SubsampleInt1D(int offset, int subsample)
		{
			// The sign of the step is dropped, so -3 and 3 mean the same pattern. Math.Abs throws
			// OverflowException for int.MinValue.
			subsample = Math.Abs(subsample);
			if (subsample < 1)
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("rowSubsample");
			// The C# % operator keeps the sign of the dividend, so a negative offset is shifted up
			// by one step. For example, offset -1 with step 3 gives -1 % 3 = -1, which becomes 2.
			offset %= subsample;
			if (offset < 0)
				offset += subsample;

			_Offset = offset;
			_Subsample = subsample;
		}

		/// <summary>
		/// The offset, modulo the subsample.
		/// </summary>
		public int Offset
		{
			get { return _Offset; }
		}

		/// <summary>
		/// The step width of the subsampling.
		/// </summary>
		public int Subsample
		{
			get { return _Subsample; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="SubsampleInt1D"/> intersects with this instance.
		/// </summary>
		/// <param name="other">The dimension to test for intersection.</param>
		/// <returns>
		/// true if this intersects with the specified dimension; otherwise, false.
		/// </returns>
		public bool Intersects(SubsampleInt1D other)
		{
			// Equal offsets share index Offset itself, so the steps do not need comparing.
			if (other.Offset == Offset)
				return true;

			if (other.Subsample == Subsample)
			{
				return (other.Offset - Offset) % Subsample == 0;
			}

			// The patterns meet when the offset difference is a multiple of the greatest common divisor of the steps.
			if (other.Subsample > Subsample)
			{
				var mod = Gcd(other.Subsample, Subsample);
				return (other.Offset - Offset)%mod == 0;
			}

			var mod2 = Gcd(Subsample, other.Subsample);
			return (Offset - other.Offset) % mod2 == 0;
		}

		private static int Gcd(int a, int b)
		{
			while (b != 0)
			{
				var t = a % b;
				a = b;
				b = t;
			}
			return a;
		}

		/// <summary>
		/// Determines whether the specified index is part of this subsampling.
		/// </summary>
		/// <param name="index">The index to test for containment.</param>
		/// <returns>
		/// true if this contains the specified index; otherwise, false.
		/// </returns>
		public bool Contains(int index)
		{
			// A negative remainder here is still nonzero, so negative indexes are tested
			// correctly. With offset 2 and step 3, index -1 gives -3 % 3 = 0 and is contained.
			return (index - Offset)%Subsample == 0;
		}

		/// <summary>
		/// Determines whether the specified <see cref="SubsampleInt1D"/> is contained in this instance.
		/// </summary>
		/// <param name="other">The dimension to test for containment.</param>
		/// <returns>
		/// true if this contains the specified dimension; otherwise, false.
		/// </returns>
		public bool Contains(SubsampleInt1D other)
		{
			// This holds when every index of other is also an index of this one: other's step is a
			// multiple of this step, and the offsets agree modulo this step.
			return other.Subsample%Subsample == 0 && (other.Offset - Offset)%Subsample == 0;
		}

		/// <summary>
		/// Returns the smallest index in the pattern that is &gt;= end. Division truncates toward
		/// zero, so n may land one step low, and the following check corrects that. With offset 1
		/// and step 3, end 7 gives 7 and end 8 gives 10.
		/// </summary>
		private int GetEnd(int end)
		{
			var n = (end - Offset)/Subsample;
			var result = n*Subsample + Offset;
			if (result < end)
				result += Subsample;
			return result;
		}

		/// <summary>
		/// Gets the indexes.
		/// </summary>
		/// <param name="min">The min value.</param>
		/// <param name="max">The max.</param>
		/// <returns>The subsampled indexes from min (inclusive) to max (exclusive).</returns>
		public IList<int> GetIndexes(int min, int max)
		{
			// Both bounds are aligned to the pattern. This makes the span an exact multiple of the
			// step and keeps the exclusive upper bound out of the list.
			var start = GetEnd(min);
			var end = GetEnd(max);
			// The result is a lazy, read-only view. Indexes are computed on demand and never
			// stored. With offset 1, step 3, min 0 and max 10, the list is 1, 4, 7.
			return new Indexes(start, end, Subsample);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="SubsampleInt1D"/>.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// Offset is smaller than Subsample, so small values map to distinct hashes. Larger
			// values can overlap bits, which only affects hash spread.
			return (Offset << 16) | Subsample;
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// The unboxed value is compared by offset and step through operator ==.
			return obj is SubsampleInt1D && (SubsampleInt1D)obj == this;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="a">A.</param>
		/// <param name="b">The b.</param>
		/// <returns>
		/// The result of the operator.
		/// </returns>
		public static bool operator ==(SubsampleInt1D a, SubsampleInt1D b)
		{
			return a.Offset == b.Offset && a.Subsample == b.Subsample;
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="a">A.</param>
		/// <param name="b">The b.</param>
		/// <returns>
		/// The result of the operator.
		/// </returns>
		public static bool operator !=(SubsampleInt1D a, SubsampleInt1D b)
		{
			return a.Offset != b.Offset || a.Subsample != b.Subsample;
		}

		/// <summary>
		/// An arithmetic progression from _Start, exclusive of _End, in steps of _Subsample. Every
		/// mutating member throws NotSupportedException.
		/// </summary>
		private class Indexes : IList<int>
		{
			private readonly int _Start;
			private readonly int _End;
			private readonly int _Subsample;
			private readonly int _Count;

			public Indexes(int start, int end, int subsample)
			{
				_Start = start;
				_End = end;
				_Subsample = subsample;
				// _Start and _End are both aligned to the pattern, so this division is exact. For
				// example, (10 - 1) / 3 gives 3.
				_Count = (_End - _Start) / _Subsample;
			}

			public int IndexOf(int item)
			{
				if (item >= _Start && item < _End)
				{
					var n = (item - _Start) / _Subsample;
					// Only values that land exactly on a step from _Start are members. Their
					// position in the list is the step count n.
					return (item == (n * _Subsample) + _Start) ? n : -1;
				}

				return -1;
			}

			public void Insert(int index, int item)
			{
				throw new NotSupportedException();
			}

			public void RemoveAt(int index)
			{
				throw new NotSupportedException();
			}

			public int this[int index]
			{
				get
				{
					if (index >= Count || index < 0)
						throw new ArgumentOutOfRangeException("index");
					// Element i is derived as _Start + i * step rather than looked up.
					return _Start + (_Subsample * index);
				}
				set
				{
					throw new NotSupportedException();
				}
			}

			public void Add(int item)
			{
				throw new NotSupportedException();
			}

			public void Clear()
			{
				throw new NotSupportedException();
			}

			public bool Contains(int item)
			{
				return IndexOf(item) >= 0;
			}

			public void CopyTo(int[] array, int arrayIndex)
			{
				if (array == null)
					throw new ArgumentNullException("array");
				if (arrayIndex < 0)
					throw new ArgumentOutOfRangeException("arrayIndex");
				// The whole sequence must fit into the array from arrayIndex onward before
				// anything is written, so a failed call leaves the array untouched.
				if (array.Length < arrayIndex + Count)
					throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("array");

				foreach (var item in this)
				{
					array[arrayIndex] = item;
					++arrayIndex;
				}
			}

			public int Count
			{
				get { return _Count; }
			}

			public bool IsReadOnly
			{
				get { return true; }
			}

			public bool Remove(int item)
			{
				throw new NotSupportedException();
			}

			public IEnumerator<int> GetEnumerator()
			{
				// This yields the same values as the indexer, in ascending order.
				for (var i = _Start; i < _End; i += _Subsample)
					yield return i;
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}

	/// <summary>
	/// Class that specifies a range of subsampled <see cref="GridIndex"/>s in a grid.
	/// </summary>
	public class GridSubsample : IBoundingGridSubsample
	{
		/// <summary>
		/// A grid subsampling that spans the entire positive grid area.
		/// </summary>
		public static readonly GridSubsample FullGrid = new GridSubsample(SubsampleInt1D.FullDimension, SubsampleInt1D.FullDimension);

		/// <summary>
		/// Row and column patterns are independent. A cell belongs to the grid pattern only when
		/// both the row pattern and the column pattern accept it.
		/// </summary>
		private readonly SubsampleInt1D _Row;
		private readonly SubsampleInt1D _Column;

		/// <summary>
		/// Constructs an instance that results in a square subsample.
		/// </summary>
		/// <param name="rowOffset">The row offset. Values outside the range of [0,(verticalSubsample - 1)] will be 
		///    one complete cycle shifted inside the valid range.</param>
		/// <param name="columnOffset">The column offset. Values outside the range of [0,(horizontalSubsample - 1)] will be 
		///    one complete cycle shifted inside the valid range.</param>
		/// <param name="subsample">The subsample for rows and columns.</param>
		public GridSubsample(int rowOffset, int columnOffset, int subsample)
			: this(rowOffset, columnOffset, subsample, subsample)
		{
		}

		/// <summary>
		/// Constructs an instance.
		/// </summary>
		/// <param name="rowOffset">The row offset. Values outside the range of [0,(verticalSubsample - 1)] will be 
		///    one complete cycle shifted inside the valid range.</param>
		/// <param name="columnOffset">The column offset. Values outside the range of [0,(horizontalSubsample - 1)] will be 
		///    one complete cycle shifted inside the valid range.</param>
		/// <param name="rowSubsample">The vertical subsample.</param>
		/// <param name="columnSubsample">The horizontal subsample.</param>
		public GridSubsample(int rowOffset, int columnOffset, int rowSubsample, int columnSubsample)
			: this(
			new SubsampleInt1D(rowOffset, rowSubsample),
			new SubsampleInt1D(columnOffset, columnSubsample))
		{
		}

		/// <summary>
		/// Constructs a default instance.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="column">The column.</param>
		public GridSubsample(SubsampleInt1D row, SubsampleInt1D column)
		{
			_Row = row;
			_Column = column;
		}

		#region Implementation of IBoundingGridSubsample

		/// <summary>
		/// The bounding grid subsample of this <see cref="GridSubsample"/>.
		/// </summary>
		public GridSubsample GridSubsampling
		{
			get { return this; }
		}

		#endregion

		/// <summary>
		/// The vertical subsample.
		/// </summary>
		public SubsampleInt1D RowSubsample
		{
			get { return _Row; }
		}

		/// <summary>
		/// The horizontal subsample.
		/// </summary>
		public SubsampleInt1D ColumnSubsample
		{
			get { return _Column; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="GridSubsample"/> intersects with this instance.
		/// </summary>
		/// <param name="other">The grid subsample to test for intersection.</param>
		/// <returns>
		/// true if this intersects with the specified subsampling subsample; otherwise, false.
		/// </returns>
		public bool Intersects(GridSubsample other)
		{
			var rowSubsample = RowSubsample;
			// The column test only runs when the rows intersect; both axes must hold.
			if (rowSubsample.Intersects(other.RowSubsample))
				return ColumnSubsample.Intersects(other.ColumnSubsample);
				
			return false;
		}

		/// <summary>
		/// Determines whether the specified <see cref="GridIndex"/> is contained in this instance.
		/// </summary>
		/// <param name="other">The grid index to test for containment.</param>
		/// <returns>
		/// true if this contains the specified grid index; otherwise, false.
		/// </returns>
		public bool Contains(GridIndex other)
		{
			var rowSubsample = RowSubsample;
			// The row is tested first, and the column is only checked when the row matches.
			if (rowSubsample.Contains(other.Row))
				return ColumnSubsample.Contains(other.Column);

			return false;
		}

		/// <summary>
		/// Determines whether the specified <see cref="GridSubsample"/> is contained in this instance.
		/// </summary>
		/// <param name="other">The grid subsample to test for containment.</param>
		/// <returns>
		/// true if this contains the specified subsampling; otherwise, false.
		/// </returns>
		public bool Contains(GridSubsample other)
		{
			var rowSubsample = RowSubsample;
			if (rowSubsample.Contains(other.RowSubsample))
				return ColumnSubsample.Contains(other.ColumnSubsample);

			return false;
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="GridSubsample"/>.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			SubsampleInt1D subsample = RowSubsample;
			// XOR makes the hash symmetric, so swapping the row and column patterns gives the same
			// hash. Equality is unaffected.
			return subsample.GetHashCode() ^ ColumnSubsample.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
		public override bool Equals(object obj)
		{
			var result = obj as GridSubsample;
			if (result == null)
				return false;

			if (ReferenceEquals(result, this))
				return true;

			// Equality is by value on both axis patterns, using the struct's operator ==.
			return RowSubsample == result.RowSubsample && ColumnSubsample == result.ColumnSubsample;
		}
	}
}
