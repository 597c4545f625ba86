using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.Queries
{
    /// <summary>
    /// Represents a <see cref="IRQuery"/> that has side effects limited to loading caches.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.CacheLoadingQuery", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRCacheLoadingQuery : IRQuery
    {
        /// <summary>
        /// Executes a cache-loading query.
        /// </summary>
        /// <returns>Progress monitor on which to check progress of query execution.</returns>
        /// <seealso cref="IRQuery.Execute"/>
        IVProgressMonitor ExecuteSilently();
    }
}
