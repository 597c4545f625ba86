namespace SelviZa.PrivateUtilities.Collections
{
	/// <summary>
	/// What a <see cref="ICenterList{T}"/> found at an offset.
	/// </summary>
	public enum CenterListItemStatus
	{
		/// <summary>The value is there.</summary>
		Valid,
		/// <summary>The offset lies on the grid and in the window, but the store holds no value there.</summary>
		Missing,
		/// <summary>The offset lies outside the window or off the grid.</summary>
		OutOfRange
	}

	/// <summary>
	/// Marks the center lists of any item type, so lists of different types can be kept together.
	/// </summary>
	public interface ICenterListTag
	{
	}

	/// <summary>
	/// The values in a window around a center index, read by offset from the center.
	/// </summary>
	public interface ICenterList<T> : ICenterListTag
	{
		CenterListItemStatus TryGetValue(int offset, out T value);
	}

	/// <summary>
	/// The window of <c>width</c> cells centred on <c>center</c> (offsets -width/2 to width/2 for an
	/// odd width), read from an index value store.
	/// </summary>
	public class CenterList<T> : ICenterList<T>
	{
		private readonly int _Center;
		private readonly IIndexValueStore<T> _Store;
		private readonly GridInfo _GridInfo;
		private readonly int _First;
		private readonly int _Width;

		public CenterList(int center, IIndexValueStore<T> store, GridInfo gridInfo, int width)
		{
			_Center = center;
			_Store = store;
			_GridInfo = gridInfo;
			_Width = width;
			_First = -(width / 2);
		}

		public CenterListItemStatus TryGetValue(int offset, out T value)
		{
			int index;
			if ((offset < _First) || (offset >= _First + _Width) ||
				!_GridInfo.TryGetOffsetIndex(_Center, offset, out index))
			{
				value = default(T);
				return CenterListItemStatus.OutOfRange;
			}
			if (!_Store.TryGetValue(index, out value))
			{
				return CenterListItemStatus.Missing;
			}
			return CenterListItemStatus.Valid;
		}
	}
}
