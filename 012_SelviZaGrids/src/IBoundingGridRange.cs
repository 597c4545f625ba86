namespace SelviZa.Grids
{
	/// <summary>
	/// An object containing a <see cref="GridRange"/>.
	/// </summary>
	public interface IBoundingGridRange
	{
		/// <summary>
		/// The bounding range of this object.
		/// </summary>
		GridRange BoundingGridRange { get; }
	}
}
