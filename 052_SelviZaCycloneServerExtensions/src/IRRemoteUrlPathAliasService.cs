/*
 * Defines the remotable contract for URL path aliases, which lets a caller list alias/path pairs,
 * resolve an alias to its path, add or remove an alias, and have the service generate a new alias
 * for a path.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;
using System.Collections.Generic;
using System.Net.Sockets;

namespace SelviZa.CycloneServerExtensions
{
    [TypeInfo("com.SelviZa.CycloneServerExtensions.RemoteUrlPathAliasService",
        TypeCategory.RemotableInterface,
        "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")
    ]
    public interface IRRemoteUrlPathAliasService : IRDataManagementService
    {
        IEnumerable<KeyValuePair<Identifier, string>> PathAliases { get; }

        /// <summary>
        /// In the implementation shown, the generated alias is also registered against the path
        /// before being returned.
        /// </summary>
        Identifier SynthesizeAlias(string path);

        string PathFor(Identifier alias);

        void Add(Identifier alias, string path);

        void Remove(Identifier alias);
    }
}
