using System.Collections.Generic;
using SelviZa.PointCloudEngine.PointClouds;

namespace CsUtility
{
	/// <summary>
	/// Caches PCE URLs (the WCF converted URLs of the file) to their properties. Since clouds are immutable, we can cache the results
	/// of a cloud by URL and use them from multiple service instances as there is no model resolution or repository.
	/// </summary>
	public class PhoenixPceUrlCache
	{
		/// <summary>
		/// Holds clones that this cache owns and disposes; callers keep ownership of what they pass
		/// in.
		/// </summary>
		private Dictionary<string, IRProperties3D> _Handles = new Dictionary<string, IRProperties3D>();

		/// <summary>
		/// Clears all URLs in the cache.
		/// </summary>
		public void Clear()
		{
			foreach (var prop in _Handles)
				prop.Value.Dispose();
			_Handles.Clear();
		}

		/// <summary>
		/// Removes a url from the cache
		/// </summary>
		public void Remove(string url)
		{
			// Get returns the cached instance itself, so it is disposed here before removal.
			var prop = Get(url);
			if (prop != null)
			{
				prop.Dispose();
				_Handles.Remove(url);
			}
		}
		/// <summary>
		/// Adds a URL to the cache.
		/// </summary>
		/// <param name="url">The URL used as the cache key.</param>
		/// <param name="mapTo">The properties to cache; a clone is stored.</param>
		public void Add(string url, IRProperties3D mapTo)
		{
			// The first entry for a URL wins; later adds are ignored without cloning or disposing
			// the argument.
			if(!_Handles.ContainsKey(url))
				_Handles.Add(url, (IRProperties3D)mapTo.Clone());
		}

		/// <summary>
		/// Gets a URL fom the cache. Returns null if the URL is not a key in the cache.
		/// </summary>
		/// <param name="url">The URL to look up.</param>
		/// <returns>The cached properties, or null.</returns>
		public IRProperties3D Get(string url)
		{
			IRProperties3D ret;
			if (_Handles.TryGetValue(url, out ret))
				return ret;
			return null;
		}
	}
}
