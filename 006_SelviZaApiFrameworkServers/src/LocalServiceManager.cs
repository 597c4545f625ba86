/*
 * Hands out one cached local service factory per service interface type, building each on first
 * request from the identifiers ServiceTracker reports for that type. The properties and
 * GetLocalServiceFactory take the shared lock and call CheckDisposed first, so they throw once the
 * manager is disposed. The constructor validates a license for the class. Dispose disposes every
 * cached factory that implements IDisposable and empties the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.Licensing;

namespace SelviZa.ApiFramework.Servers {
    [LicenseProvider(typeof(AuthorizationComponent))]
    internal class LocalServiceManager : ILocalServiceManager, IDisposable {
        private Boolean _Disposed;
        /// <summary>
        /// Guards _Factories and _Disposed; C# locks are reentrant, so LocalServiceFactories can
        /// call the other locked members while holding it.
        /// </summary>
        private Object _Lock = new object ();
        private IDictionary<Type, ILocalServiceFactory> _Factories = new Dictionary<Type, ILocalServiceFactory> ();

        public LocalServiceManager () {
            // The license context is set before Validate, which throws when no valid license is
            // granted; the returned license is disposed at once.
            LicenseManager.CurrentContext = LicenseUtilities.License;

            using (LicenseManager.Validate (GetType (), this)) {

            }
        }

        public ICollection<Type> LocalServiceInterfaces {
            get {
                lock (_Lock) {
                    CheckDisposed ();
                    return ServiceTracker.LocalServiceInterfaces;
                }
            }
        }

        public ICollection <ILocalServiceFactory> LocalServiceFactories {
            get {
                lock (_Lock) {
                    CheckDisposed ();

                    ICollection <ILocalServiceFactory> factories = new List <ILocalServiceFactory> ();
                    foreach (Type type in LocalServiceInterfaces) {
                        factories.Add (GetLocalServiceFactory (type));
                    }

                    return factories;
                }
            }
        }

        public ILocalServiceFactory GetLocalServiceFactory (Type type) {
            lock (_Lock) {
                CheckDisposed ();

                ILocalServiceFactory factory;
                // When ServiceTracker has no ids for the type, nothing is cached and null is
                // returned, so a later call repeats the lookup.
                if (!_Factories.TryGetValue (type, out factory)) {
                    OrderedIdentifiers ids = ServiceTracker.GetUniqueIdsOfType(type);
                    if (ids != null) {
                        factory = new LocalServiceFactory(type, ids);
                        _Factories [type] = factory;
                    }
                }
                return factory;
            }
        }

        ~LocalServiceManager () {
            // The finalizer passes false, which releases nothing; only an explicit Dispose
            // disposes the factories.
            if (!_Disposed)
                Dispose (false);
        }

        public void Dispose () {
            lock (_Lock) {
                if (!_Disposed)
                    Dispose (true);
                // Set after the first Dispose so repeated calls do nothing and later member calls
                // fail in CheckDisposed.
                _Disposed = true;
            }
        }

        protected virtual void Dispose (Boolean isDisposing) {
            if (isDisposing) {
                foreach (ILocalServiceFactory localServiceFactory in _Factories.Values) {
                    IDisposable disposableLocalServiceFactory = localServiceFactory as IDisposable;
                    if (disposableLocalServiceFactory != null)
                        disposableLocalServiceFactory.Dispose ();
                }
                _Factories.Clear ();

                GC.SuppressFinalize (this);
            }
        }

        protected void CheckDisposed () {
            if (_Disposed)
                throw SyroNo<ObjectClosedException>.ConstructFromResource (StringTable.ObjectClosed);
        }
    }
}
