namespace SelviZa.Grids
{
	/// <summary>
	/// An object containing a <see cref="GridSubsample"/>.
	/// </summary>
	public interface IBoundingGridSubsample
	{
		/// <summary>
		/// The bounding grid subsample of this object.
		/// </summary>
		GridSubsample GridSubsampling { get; }
	}
}
