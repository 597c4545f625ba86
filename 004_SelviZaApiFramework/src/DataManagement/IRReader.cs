/*
 * Declares a remotable data management service, marked as a remotable interface in its type
 * information, that opens the resource at an identified location.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.DataManagement
{
    /// <summary>
    /// Remote representation of a reader.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.Reader", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRReader : IRDataManagementService, IRRemotableService
    {
        /// <summary>
        /// Returns the opened resource as a remotable located object, with hints passed as named
        /// values.
        /// </summary>
        IRLocated Read(Identifier location, NVElementaryNamedValues hints);

        bool CanRead(Identifier location);
    }
}
