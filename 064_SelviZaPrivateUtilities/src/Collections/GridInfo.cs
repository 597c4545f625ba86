using System.Collections.Generic;

namespace SelviZa.PrivateUtilities.Collections
{
	/// <summary>
	/// A line of <see cref="ExclusiveEnd"/> cells indexed from 0, with windows of cells centred on
	/// one cell. Windows are clipped at both ends; the line does not wrap.
	/// </summary>
	public class GridInfo
	{
		public GridInfo(int count)
		{
			ExclusiveEnd = count;
		}

		/// <summary>The number of cells; valid indexes are below it.</summary>
		public int ExclusiveEnd { get; private set; }

		/// <summary>
		/// The indexes of the window of <paramref name="width"/> cells centred on
		/// <paramref name="index"/> (from index - width/2 on), in ascending order, clipped to the grid.
		/// A width of 0 gives no index.
		/// </summary>
		public IEnumerable<int> CenteredRange(int index, int width)
		{
			int first;
			int end;
			GetClippedRange(index, width, out first, out end);
			for (int i = first; i < end; i++)
			{
				yield return i;
			}
		}

		/// <summary>The number of indexes <see cref="CenteredRange"/> gives.</summary>
		public int CenteredRangeCount(int index, int width)
		{
			int first;
			int end;
			GetClippedRange(index, width, out first, out end);
			return end > first ? end - first : 0;
		}

		/// <summary>
		/// Gives index + offset and whether it lies on the grid.
		/// </summary>
		public bool TryGetOffsetIndex(int index, int offset, out int offsetIndex)
		{
			offsetIndex = index + offset;
			return (offsetIndex >= 0) && (offsetIndex < ExclusiveEnd);
		}

		private void GetClippedRange(int index, int width, out int first, out int end)
		{
			first = index - width / 2;
			end = first + width;
			if (first < 0)
			{
				first = 0;
			}
			if (end > ExclusiveEnd)
			{
				end = ExclusiveEnd;
			}
		}
	}
}
