/*
 * Declares a remotable data management service, marked as a remotable interface in its type
 * information, that removes whatever is stored at an identified location.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.DataManagement
{
    /// <summary>
    /// Remote representation of a located deleter.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocatedDeleter", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRLocatedDeleter : IRDataManagementService, IRRemotableService
    {
        bool CanDelete(Identifier location);

        void Delete(Identifier location);

    }
}
