using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.Queries
{
    /// <summary>
    /// Represents a query that has no side effects on the target container.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.Query", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRQuery : IRQuerySetup
    {
        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <returns>Running query.</returns>
        NVRunningQuery Execute();
    }
}
