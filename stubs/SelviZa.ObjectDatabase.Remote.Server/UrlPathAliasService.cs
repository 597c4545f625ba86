// Stand-in for the server's local URL alias service (IUrlPathAliasService), which belongs to the
// server that loads 052's RemoteUrlPathAliasService and is not in the tree (the name comes from
// 052's implementation type name, SelviZa.ObjectDatabase.Remote.Server.*). A service
// configuration registers it by class name; it keeps a table alias -> path in memory.
using System.Collections.Generic;
using System.Configuration;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.PointCloudEngine.Codecs.Framework;

namespace SelviZa.ObjectDatabase.Remote.Server
{
	/// <summary>
	/// The server's table of URL path aliases.
	/// </summary>
	public class UrlPathAliasService : IUrlPathAliasService
	{
		private readonly ILocalServiceDescription _Description;
		// Remote calls arrive on several threads.
		private readonly object _Lock = new object();
		private readonly Dictionary<Identifier, string> _Paths = new Dictionary<Identifier, string>();

		public UrlPathAliasService(Identifier uniqueId, ConfigurationElement configuration)
		{
			_Description = new LocalServiceDescription(uniqueId, "URL path aliases",
				(Identifier)"SelviZa.ObjectDatabase.Remote.Server.UrlPathAliasService", (Identifier)"1");
		}

		public ILocalServiceDescription LocalServiceDescription
		{
			get { return _Description; }
		}

		/// <summary>A copy of the table.</summary>
		public IEnumerable<KeyValuePair<Identifier, string>> PathAliases
		{
			get
			{
				lock (_Lock)
				{
					return new List<KeyValuePair<Identifier, string>>(_Paths);
				}
			}
		}

		/// <summary>The path of the alias, or null when the table doesn't hold it.</summary>
		public string PathFor(Identifier alias)
		{
			lock (_Lock)
			{
				string path;
				return _Paths.TryGetValue(alias, out path) ? path : null;
			}
		}

		/// <summary>Adds the alias, or gives it the new path when it is held already.</summary>
		public void Add(Identifier alias, string path)
		{
			lock (_Lock)
			{
				_Paths[alias] = path;
			}
		}

		public void Remove(Identifier alias)
		{
			lock (_Lock)
			{
				_Paths.Remove(alias);
			}
		}
	}
}
