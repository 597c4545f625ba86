/*
 * Remotable counterpart of the local manager, keyed by TypeInfo instead of Type: it caches one
 * StandardServiceFactory per remote service interface, built on first request from
 * ServiceTracker's ids for that TypeInfo. Deriving from MarshalByRefObject lets it be called
 * across remoting boundaries, and its lease is disabled. It follows the same locking, disposed
 * check, license validation and dispose rules as LocalServiceManager.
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
    internal class RemotableServiceManager : MarshalByRefObject, IRRemotableServiceManager, IDisposable {
        private Boolean _Disposed;
        private Object _Lock = new Object ();
        private IDictionary <TypeInfo, IRRemotableServiceFactory> _Factories = new Dictionary <TypeInfo, IRRemotableServiceFactory> ();

        public RemotableServiceManager () {
            LicenseManager.CurrentContext = LicenseUtilities.License;

            using (LicenseManager.Validate (GetType (), this)) {

            }
        }

        public ICollection <TypeInfo> RemotableServiceInterfaces {
            get {
                lock (_Lock) {
                    CheckDisposed ();
                    return ServiceTracker.RemoteServiceInterfaces;
                }
            }
        }

        public ICollection <IRRemotableServiceFactory> RemotableServiceFactories {
            get {
                lock (_Lock) {
                    CheckDisposed ();

                    // The result collection is created by ValueTypeCollectionBuilder from the
                    // TypeInfo of ICollection of IRRemotableServiceFactory and cast back, instead
                    // of a plain List.
                    ICollection <IRRemotableServiceFactory> factories = (ICollection <IRRemotableServiceFactory>) ValueTypeCollectionBuilder.CreateCollection (TypeInfoFactory.GetTypeInfo (typeof (ICollection<IRRemotableServiceFactory>)));
                    foreach (TypeInfo type in RemotableServiceInterfaces) {
                        factories.Add (GetRemotableServiceFactory (type));
                    }

                    return factories;
                }
            }
        }

        public IRRemotableServiceFactory GetRemotableServiceFactory (TypeInfo type) {
            lock (_Lock) {
                CheckDisposed ();

                IRRemotableServiceFactory factory;
                if (!_Factories.TryGetValue (type, out factory)) {
                    OrderedIdentifiers ids = ServiceTracker.GetUniqueIdsOfTypeInfo (type);
                    if (ids != null) {
                        // The cache key and the new factory get a clone of the caller's TypeInfo,
                        // not the instance passed in; when no ids exist nothing is cached and null
                        // is returned.
                        TypeInfo safeType = (TypeInfo) type.Clone ();
                        factory = new StandardServiceFactory (safeType, ids);
                        _Factories [safeType] = factory;
                    }
                }
                return factory;
            }
        }

        ~RemotableServiceManager () {
            if (!_Disposed)
                Dispose (false);
        }

        public void Dispose () {
            lock (_Lock) {
                if (!_Disposed)
                    Dispose (true);
                _Disposed = true;
            }
        }

        protected virtual void Dispose (Boolean isDisposing) {
            if (isDisposing) {
                foreach (IRRemotableServiceFactory remotableServiceFactory in _Factories.Values) {
                    IDisposable disposableRemotableServiceFactory = remotableServiceFactory as IDisposable;
                    if (disposableRemotableServiceFactory != null)
                        disposableRemotableServiceFactory.Dispose ();
                }
                _Factories.Clear ();

                GC.SuppressFinalize (this);
            }
        }

        protected void CheckDisposed () {
            if (_Disposed)
                throw SyroNo<ObjectClosedException>.ConstructFromResource (StringTable.ObjectClosed);
        }

        public override Object InitializeLifetimeService () {
            // A null lease tells remoting never to expire this object, so remote proxies are not
            // cut off by a lease timeout.
            return null;
        }
    }
}
