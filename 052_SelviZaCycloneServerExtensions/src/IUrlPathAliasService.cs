using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.PointCloudEngine.Codecs.Framework
{
    /// <summary>
    /// A local service that maps URL path aliases to paths; <see cref="SelviZa.CycloneServerExtensions.RemoteUrlPathAliasService"/>
    /// makes the first registered one reachable remotely.
    /// </summary>
    public interface IUrlPathAliasService : ILocalService
    {
        /// <summary>
        /// All registered aliases with their paths.
        /// </summary>
        IEnumerable<KeyValuePair<Identifier, string>> PathAliases { get; }

        /// <summary>
        /// The path registered for the alias, or null when there is none.
        /// </summary>
        string PathFor(Identifier alias);

        /// <summary>
        /// Registers a path under an alias.
        /// </summary>
        void Add(Identifier alias, string path);

        /// <summary>
        /// Removes a registered alias.
        /// </summary>
        void Remove(Identifier alias);
    }
}
