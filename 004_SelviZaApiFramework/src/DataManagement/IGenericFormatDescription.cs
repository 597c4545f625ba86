namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Describes a data format handled by a <see cref="DataManagementService"/>.
	/// </summary>
	public interface IGenericFormatDescription
	{
	}
}
