using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.Queries
{
    /// <summary>
    /// Remotable query factory service.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.QueryFactory", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRQueryFactory : IRRemotableService
    {
        /// <summary>
        /// Create a query that can be used to retrieve results based on the given container.
        /// </summary>
        /// <param name="target">Container the query will be run against.</param>
        IRQuery CreateQuery(IRPropertyContainer target);
    }
}
