namespace SelviZa.PrivateUtilities.Collections
{
	/// <summary>
	/// Values stored by index.
	/// </summary>
	public interface IIndexValueStore<T>
	{
		/// <summary>
		/// Gives the value at <paramref name="index"/>; false when there is none.
		/// </summary>
		bool TryGetValue(int index, out T value);
	}
}
