using System;
using SelviZa.Exceptions;

namespace SelviZa.Grids
{
	/// <summary>
	/// Class that specifies a range of positive <see cref="GridIndex"/>s in a grid.
	/// </summary>
	public class GridRange : IBoundingGridRange
	{
		/// <summary>
		/// A grid range that spans the entire positive grid area.
		/// </summary>
		public static readonly GridRange FullGrid = new GridRange(new GridIndex(0, 0), new GridIndex(int.MaxValue, int.MaxValue));

		/// <summary>
		/// Together these describe a half-open rectangle: Min is inclusive and Max is exclusive on
		/// both axes.
		/// </summary>
		private readonly GridIndex _Max;
		private readonly GridIndex _Min;

		/// <summary>
		/// Constructs an instance.
		/// </summary>
		/// <param name="minRow">Minimum row of the range, inclusive. Use value of the maximum row if constructing an empty range.</param>
		/// <param name="minColumn">Minimum column of the range, inclusive. Use value of the maximum column if constructing an empty range.</param>
		/// <param name="maxRow">Maximum row of the range, exclusive.</param>
		/// <param name="maxColumn">Maximum column of the range, exclusive.</param>
		public GridRange(int minRow, int minColumn, int maxRow, int maxColumn)
			: this(new GridIndex(minRow, minColumn), new GridIndex(maxRow, maxColumn))
		{
		}

		/// <summary>
		/// Constructs an instance.
		/// </summary>
		/// <param name="min">Minimum <see cref="GridIndex"/> of the range, inclusive. Use value of the previously specified maximum grid index if constructing an empty range.</param>
		/// <param name="max">Maximum <see cref="GridIndex"/> of the range, exclusive.</param>
		public GridRange(GridIndex min, GridIndex max)
		{
			if (min == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("min");
			if (max == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("max");
			// Min equal to Max on either axis is allowed and gives an empty range. Only an
			// inverted range is rejected, so Max never lies above or left of Min.
			if (min.Row > max.Row || min.Column > max.Column)
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("min");

			_Min = min;
			_Max = max;
		}

		/// <summary>
		/// The bounding range of this object.
		/// </summary>
		public GridRange BoundingGridRange
		{
			// A range is its own bounding range, so callers can treat ranges and other bounded
			// objects the same way.
			get { return this; }
		}

		/// <summary>
		/// The minimum <see cref="GridIndex"/> of this range, inclusive.
		/// </summary>
		public GridIndex Min
		{
			get { return _Min; }
		}

		/// <summary>
		/// The maximum <see cref="GridIndex"/> of this range, exclusive.
		/// </summary>
		public GridIndex Max
		{
			get { return _Max; }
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
			var result = obj as GridRange;
			if (result == null)
				return false;

			if (ReferenceEquals(result, this))
				return true;

			// Two distinct instances are equal when both corners match by value.
			return Min.Equals(result.Min) && Max.Equals(result.Max);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="GridRange"/>.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// Equal ranges have equal corners, so they produce equal hashes. The subtraction wraps
			// in the default unchecked context rather than throwing.
			return Max.GetHashCode() - Min.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified row index lies within this instances range of rows.
		/// </summary>
		/// <param name="rowIndex">The row index.</param>
		/// <returns>true if within the grid range, false otherwise.</returns>
		public bool ContainsRow(int rowIndex)
		{
			// The upper bound is exclusive. With Min.Row 2 and Max.Row 5, rows 2, 3 and 4 are
			// contained.
			return rowIndex >= Min.Row && rowIndex < Max.Row;
		}

		/// <summary>
		/// Determines whether the specified column index lies within this instances range of columns.
		/// </summary>
		/// <param name="columnIndex">The column index.</param>
		/// <returns>true if within the grid range, false otherwise.</returns>
		public bool ContainsColumn(int columnIndex)
		{
			return columnIndex >= Min.Column && columnIndex < Max.Column;
		}

		/// <summary>
		/// Determines whether the specified <see cref="GridIndex"/> is contained within the bounds of this instance.
		/// </summary>
		/// <param name="other">The grid index to test for containment.</param>
		/// <returns>
		/// true if this contains the specified index; otherwise, false.
		/// </returns>
		public bool Contains(GridIndex other)
		{
			return ContainsRow(other.Row) && ContainsColumn(other.Column);
		}

		/// <summary>
		/// Determines whether the specified <see cref="GridRange"/> is contained within the bounds of this instance.
		/// </summary>
		/// <param name="other">The grid range to test for containment.</param>
		/// <returns>
		/// true if this contains the specified range; otherwise, false.
		/// </returns>
		public bool Contains(GridRange other)
		{
			// Corners are compared on each axis on their own. Because Max is exclusive on both
			// ranges, a range contains itself.
			return other.Min.Row >= Min.Row && other.Min.Column >= Min.Column &&
				other.Max.Row <= Max.Row && other.Max.Column <= Max.Column;
		}

		/// <summary>
		/// Determines whether the specified <see cref="GridRange"/> intersects with this instance.
		/// </summary>
		/// <param name="other">The grid range to test for intersection.</param>
		/// <returns>
		/// true if this intersects with the specified range; otherwise, false.
		/// </returns>
		public bool Intersects(GridRange other)
		{
			// Every bound is compared with < or >, so ranges whose edges only touch do not count
			// as intersecting.
			return
				other.Min.Row < Max.Row && other.Min.Column < Max.Column &&
				other.Max.Row > Min.Row && other.Max.Column > Min.Column;
		}
	}
}
