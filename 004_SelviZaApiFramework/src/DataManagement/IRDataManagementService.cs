using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Marks a service that reads, writes, translates or deletes persistent data; it describes
	/// the formats it handles in an <see cref="NVDataManagementServiceDescription"/> as its
	/// service description.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.DataManagementService", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRDataManagementService : IRRemotableService
	{
	}
}
