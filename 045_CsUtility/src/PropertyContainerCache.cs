using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework;

namespace CsUtility
{
    /// <summary>
    /// Generic cache of Disposable objects, backed by some loader class.  Provides a mechanism to clear the cache
    /// via "Flush" or "Remove" operations.
    /// Each object uses the Clone method to retrieve instances.
    /// This is meant to be embedded in a Data class.
    /// </summary>
    /// <typeparam name="CachedType">The type which is cloneable and also disposable</typeparam>
    public class PropertyContainerCache<CachedType> : IDisposable where CachedType : class, IDisposable, ICloneable
    {
        /// <summary>
        /// Delegate type which can load a container
        /// </summary>
        /// <param name="key">The name of the resource</param>
        /// <returns>The container object with the resource</returns>
        public delegate CachedType LoaderDelegate(Identifier key);

        /// <summary>
        /// Delegate used to load the resource
        /// </summary>
        private readonly LoaderDelegate _Loader;

        /// <summary>
        /// Loaded object cache
        /// </summary>
        Dictionary<Identifier, CachedType> _Cache = new Dictionary<Identifier, CachedType>();

        /// <summary>
        /// Construct a cache with a delegate which knows how to load a resource
        /// </summary>
        /// <param name="loader"></param>
        public PropertyContainerCache(LoaderDelegate loader)
        {
            if (loader == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("loader");
            _Loader = loader;
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~PropertyContainerCache()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        /// <summary>
        /// returns the set of all object keys that have been loaded and cached within this class
        /// </summary>
        public IEnumerable<Identifier> ActiveKeys
        {
            get
            {
                return _Cache.Keys;
            }
        }

        /// <summary>
        /// Retrieve a previously cached element or else load it from the container
        /// </summary>
        /// <param name="key">Name of the object to retrieve</param>
        /// <returns>Object of the given name</returns>
        public CachedType GetOrMakeElement(Identifier key)
        {
            // Callers always get a clone. The cached instance stays owned by the cache and is
            // disposed only by Flush or Remove.
            CachedType element;
            if (!_Cache.TryGetValue(key, out element))
            {
                element = _Loader(key);
                // A null from the loader is not cached, so the next request calls the loader
                // again.
                if (element != null)
                    _Cache[key] = element;
                else
                    return null;
            }
            return (CachedType)element.Clone();
        }

        /// <summary>
        /// Flush out all of the cached values.  For each element cached, the object is "disposed"
        /// and also removed from the cache.
        /// </summary>
        public void Flush()
        {
            // The null check covers a Flush called after Dispose has already
            // cleared the cache.
            if (_Cache != null)
            {
                foreach (KeyValuePair<Identifier, CachedType> value in _Cache)
                {
                    // Disposes every cached element before the cache is cleared. Clones already
                    // handed to callers are not touched.
                    CachedType element = value.Value;
                    (element as IDisposable).Dispose();
                }
                _Cache.Clear();
            }
        }

        /// <summary>
        /// Remove a single object corresponding to a name from the cache
        /// </summary>
        /// <param name="key"></param>
        public void Remove(Identifier key)
        {
            CachedType value;
            if (!_Cache.TryGetValue(key, out value))
                return;

            ((IDisposable)value).Dispose();
            _Cache.Remove(key);
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Implementation of the disposable pattern
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Flushes only when disposing is true. When run from the finalizer, cached objects
            // are not touched, as they may already have been finalized.
            if (disposing)
                Flush();
            _Cache = null;
        }
        #endregion
    }
}
