namespace SelviZa.Grids
{
	/// <summary>
	/// A class that specifies a positive grid index value.
	/// </summary>
	public class GridIndex
	{
		private readonly int _Column;
		private readonly int _Row;

		/// <summary>
		/// Constructs an instance.
		/// </summary>
		/// <param name="row">A positive row index for this <see cref="GridIndex"/>.</param>
		/// <param name="column">A positive column index for this <see cref="GridIndex"/>.</param>
		public GridIndex(int row, int column)
		{
			// No range check is done here, so negative values are stored as given.
			_Row = row;
			_Column = column;
		}

		/// <summary>
		/// The row value.
		/// </summary>
		public int Row
		{
			get { return _Row; }
		}

		/// <summary>
		/// The column value.
		/// </summary>
		public int Column
		{
			get { return _Column; }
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
			var other = obj as GridIndex;
			if (other == null)
				return false;

			// The same instance is equal to itself without comparing fields.
			if (ReferenceEquals(other, this))
				return true;

			return Row == other.Row && Column == other.Column;
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="GridIndex"/>.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// The row goes into the high 16 bits and the column into the low bits. The addition
			// wraps unchecked. Indexes such as (0, 65536) and (1, 0) share a hash, which only
			// affects hash spread and not equality.
			return (Row << 16) + Column;
		}
	}
}
