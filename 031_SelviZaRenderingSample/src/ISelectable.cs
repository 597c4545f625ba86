namespace SelviZa.RenderingSample
{
	/// <summary>
	/// Interface for classes which can be selected.
	/// </summary>
	public interface ISelectable
	{
		/// <summary>
		/// Gets/sets the isSelectable flag.
		/// </summary>
		/// <value>true, if this object is selectable.</value>
		bool IsSelectable { get; set; }
		/// <summary>
		/// True, if the object is selected.
		/// </summary>
		bool IsSelected { get; set; }
	}

}
