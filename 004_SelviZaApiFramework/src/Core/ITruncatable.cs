namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Marks a class whose serialized instances can be read back as the type it truncates to when
	/// the receiver does not know the class itself.
	/// </summary>
	public interface ITruncatable
	{
	}
}
