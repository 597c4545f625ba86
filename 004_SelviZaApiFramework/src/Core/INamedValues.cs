namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// A container that stores several values indexed by identifiers (implemented by
	/// <see cref="NVNamedValues"/>).
	/// </summary>
	public interface INamedValues
	{
	}
}
