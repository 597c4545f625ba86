/*
 * Combines several remotable service managers into one: each manager added to the list contributes
 * its factories, which are grouped by service interface type into one aggregated factory per
 * interface. Each contributed factory is wrapped in a delegating factory that remembers its source
 * manager, so later calls can fetch a fresh factory from that manager after a lost connection.
 * Inside each aggregated factory, entries follow the order of their managers in the list, and
 * insertion keeps that order. All state is guarded by one lock, and once the object is disposed
 * every member throws an object-closed exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;

using System.IO;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Servers
{
    public class AggregatedRemotableServiceManager : MarshalByRefObject, IRRemotableServiceManager, IList<IRRemotableServiceManager>, IDisposable
    {
        #region Private nested class (DelegatingRemotableServiceFactory)

        /// <summary>
        /// Wraps one manager's factory for one interface; equality uses only the manager and
        /// interface, so an entry still matches after a reconnect replaces the wrapped factory.
        /// </summary>
        private class DelegatingRemotableServiceFactory : IRRemotableServiceFactory
        {
            private readonly IRRemotableServiceManager _Manager;
            private readonly TypeInfo _InterfaceType;
            private IRRemotableServiceFactory _Factory;


            private delegate object Runner();

            /// <summary>
            /// Runs the call once and, on a remoting or IO failure, asks the manager for that
            /// interface's factory again, stores it and retries exactly once; a second failure
            /// propagates to the caller.
            /// </summary>
            private object RunWithReconnect(Runner runner)
            {
                try
                {
                    return runner();
                }
                catch (RemotingException) { }/* connection to remote server lost - try re-connecting */
                catch (IOException) { }/* raised by WCF binding when closed on remote server - try re-connecting */

                _Factory = Manager.GetRemotableServiceFactory(_InterfaceType);
                return runner();
            }

            #region IRRemotableServiceFactory Members

            public TypeInfo RemotableServiceInterface
            {
                get { return _InterfaceType; }
            }

            public IList<NVRemotableServiceDescription> AvailableRemotableServices
            {
                get { return (IList<NVRemotableServiceDescription>)RunWithReconnect(delegate() { return _Factory.AvailableRemotableServices; }); }
            }

            public IRRemotableService GetRemotableServiceById(Identifier id)
            {
                return (IRRemotableService)RunWithReconnect(delegate() { return _Factory.GetRemotableServiceById(id); });
            }

            public IList<IRRemotableService> GetRemotableServicesByType(Identifier type)
            {
                return (IList<IRRemotableService>)RunWithReconnect(delegate() { return _Factory.GetRemotableServicesByType(type); });
            }

            #endregion

            #region IRRemotableServiceFactory Members

            public IRRemotableServiceManager Manager
            {
                get { return _Manager; }
            }

            #endregion

            #region Object Members

            public override bool Equals(object obj)
            {
                if (obj == this) return true;

                DelegatingRemotableServiceFactory remotableServiceFactory =
                  obj as DelegatingRemotableServiceFactory;

                if (remotableServiceFactory == null)
                    return false;

                // The wrapped factory is left out of the comparison on purpose, so RemoveFactories
                // finds entries by manager no matter how often they have reconnected.
                return Object.Equals(remotableServiceFactory.Manager, Manager) && remotableServiceFactory._InterfaceType.Equals(_InterfaceType);
            }

            public override int GetHashCode()
            {
                return Manager.GetHashCode() + _InterfaceType.GetHashCode();
            }

            #endregion

            public DelegatingRemotableServiceFactory(
              IRRemotableServiceManager manager, TypeInfo interfaceType, IRRemotableServiceFactory factory)
            {
                _Manager = manager;
                _InterfaceType = interfaceType;
                _Factory = factory;
            }
        }
        #endregion


        /// <summary>
        /// Monitor locks are re-entrant, which lets Insert, Remove and RemoveAt call Contains,
        /// IndexOf and the indexer while already holding this lock.
        /// </summary>
        private readonly object _Lock = new object();
        private readonly IDisposable _Disposable;
        private bool _IsDisposed;
        private readonly IList<IRRemotableServiceManager> _Managers = new List<IRRemotableServiceManager>();
        /// <summary>
        /// Keys are never removed by RemoveAt or Clear, so an interface stays listed with an empty
        /// aggregated factory after its last manager is gone.
        /// </summary>
        private readonly IDictionary<TypeInfo, AggregatedRemotableServiceFactory> _Factories = new Dictionary<TypeInfo, AggregatedRemotableServiceFactory>();

        /// <summary>
        /// The given object is disposed along with this manager when Dispose is called explicitly;
        /// null is allowed.
        /// </summary>
        public AggregatedRemotableServiceManager(IDisposable disposable)
        {
            _Disposable = disposable;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IRRemotableServiceManager Members

        public ICollection<TypeInfo> RemotableServiceInterfaces
        {
            get
            {
                lock (_Lock)
                {
                    CheckClosed();

                    // Built by ValueTypeCollectionBuilder from the dictionary keys instead of
                    // handing the key collection itself to callers.
                    return (ICollection<TypeInfo>)(object)ValueTypeCollectionBuilder.CreateCollection(
                      TypeInfoFactory.GetTypeInfo(typeof(ICollection<TypeInfo>)), (IEnumerable)_Factories.Keys);
                }
            }
        }

        public ICollection<IRRemotableServiceFactory> RemotableServiceFactories
        {
            get
            {
                lock (_Lock)
                {
                    CheckClosed();

                    // Sized by the number of interfaces; the result holds one aggregated factory
                    // per interface, not the per-manager delegating factories.
                    ICollection<IRRemotableServiceFactory> factories = (ICollection<IRRemotableServiceFactory>)(object)ValueTypeCollectionBuilder.
                      CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<IRRemotableServiceFactory>)), _Factories.Count);

                    foreach (IRRemotableServiceFactory factory in _Factories.Values)
                        factories.Add(factory);

                    return factories;
                }
            }
        }

        /// <summary>
        /// Returns null when no added manager supplies the interface, because TryGetValue leaves
        /// the out value at its default.
        /// </summary>
        public IRRemotableServiceFactory GetRemotableServiceFactory(TypeInfo interfaceType)
        {
            lock (_Lock)
            {
                CheckClosed();

                AggregatedRemotableServiceFactory factory;

                _Factories.TryGetValue(interfaceType, out factory);

                return factory;
            }
        }

        #endregion

        protected void CheckClosed()
        {
            if (_IsDisposed) throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().Name);
        }

        ~AggregatedRemotableServiceManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// The flag is set under the lock so that only the first call does the cleanup. The
        /// finalizer passes false and only clears the list. An explicit dispose also disposes the
        /// owned object and each aggregated factory, and it swallows their exceptions so that one
        /// failure does not stop the rest.
        /// </summary>
        protected virtual void Dispose(Boolean isDispsoing)
        {

            lock (_Lock)
            {
                if (_IsDisposed) return;

                _IsDisposed = true;
            }

            _Managers.Clear();

            if (isDispsoing)
            {
                if (_Disposable != null) try { _Disposable.Dispose(); }
                    catch { }

                foreach (AggregatedRemotableServiceFactory factory in _Factories.Values)
                    try { factory.Dispose(); }
                    catch { }
            }
        }

        /// <summary>
        /// Removes at most one entry per aggregated factory, the first whose manager equals the
        /// given one; the break is needed because the collection being enumerated has just changed.
        /// </summary>
        protected void RemoveFactories(IRRemotableServiceManager manager)
        {
            foreach (AggregatedRemotableServiceFactory factories in _Factories.Values)
            {
                foreach (DelegatingRemotableServiceFactory factory in factories)
                    if (Object.Equals(factory.Manager, manager))
                    {
                        factories.Remove(factory);
                        break;
                    }
            }
        }

        #region IList<IRRemotableServiceManager> Members

        public void Add(IRRemotableServiceManager item)
        {
            Insert(Count, item);
        }

        public void Clear()
        {
            lock (_Lock)
            {
                CheckClosed();

                // Empties each aggregated factory but keeps its dictionary key.
                foreach (AggregatedRemotableServiceFactory factories in _Factories.Values)
                    factories.Clear();

                _Managers.Clear();
            }
        }

        /// <summary>
        /// Object.Equals lets a null item be searched for without throwing.
        /// </summary>
        public bool Contains(IRRemotableServiceManager item)
        {
            lock (_Lock)
            {
                CheckClosed();

                for (Int32 i = 0; i < _Managers.Count; i++)
                    if (Object.Equals(_Managers[i], item)) return true;

                return false;
            }
        }

        public void CopyTo(IRRemotableServiceManager[] array, Int32 arrayIndex)
        {
            lock (_Lock)
            {
                CheckClosed();

                _Managers.CopyTo(array, arrayIndex);
            }
        }

        public Int32 Count
        {
            get
            {
                lock (_Lock)
                {
                    CheckClosed();

                    return _Managers.Count;
                }
            }
        }

        public Boolean IsReadOnly
        {
            get
            {
                lock (_Lock)
                {
                    CheckClosed();

                    return false;
                }
            }
        }

        public Boolean Remove(IRRemotableServiceManager item)
        {
            lock (_Lock)
            {
                Int32 index = IndexOf(item);

                if (index < 0) return false;

                RemoveAt(index);
                return true;
            }
        }

        /// <summary>
        /// Only the creation of the enumerator is locked; the enumeration itself runs over the live
        /// internal list without holding the lock.
        /// </summary>
        public IEnumerator<IRRemotableServiceManager> GetEnumerator()
        {
            lock (_Lock)
            {
                CheckClosed();

                return _Managers.GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (_Lock)
            {
                CheckClosed();

                return GetEnumerator();
            }
        }

        /// <summary>
        /// Returns -1 when the manager is absent; Insert relies on this order when placing factory
        /// entries.
        /// </summary>
        public Int32 IndexOf(IRRemotableServiceManager item)
        {
            lock (_Lock)
            {
                CheckClosed();

                for (Int32 i = 0; i < _Managers.Count; i++)
                    if (Object.Equals(_Managers[i], item)) return i;

                return -1;
            }
        }

        /// <summary>
        /// Fails with IllegalArgumentException if an equal manager is already present.
        /// </summary>
        public void Insert(Int32 index, IRRemotableServiceManager item)
        {
            lock (_Lock)
            {
                CheckClosed();

                if (Contains(item)) throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.DuplicateManager);

                // The manager goes into the list before its factories are placed, so IndexOf
                // already reports the new positions when placement is decided below.
                _Managers.Insert(index, item);

                try
                {
                    foreach (IRRemotableServiceFactory sourceFactory in item.RemotableServiceFactories)
                    {
                        TypeInfo type = sourceFactory.RemotableServiceInterface;

                        AggregatedRemotableServiceFactory factory;

                        if (!_Factories.TryGetValue(type, out factory))
                        {
                            factory = new AggregatedRemotableServiceFactory(type);
                            _Factories.Add(type, factory);
                        }

                        DelegatingRemotableServiceFactory delegatingFactory = new DelegatingRemotableServiceFactory(item, type, sourceFactory);

                        // Fast paths: appended at the end goes last, inserted at zero goes first.
                        if (index == _Managers.Count - 1) factory.Add(delegatingFactory);
                        else if (index == 0) factory.Insert(0, delegatingFactory);
                        else
                        {
                            Int32 i;
                            // Otherwise the entry goes before the first one whose manager now sits
                            // after the new index. Example: the list [A,B,C] becomes [A,D,B,C]
                            // when D is inserted at 1; the entries [A,B,C] give IndexOf(A)=0 and
                            // IndexOf(B)=2>1, so D's entry lands at position 1.
                            for (i = 0; i < factory.Count; i++)
                                if (IndexOf(((DelegatingRemotableServiceFactory)factory[i]).Manager) > index)
                                {
                                    factory.Insert(i, delegatingFactory);
                                    break;
                                }

                            // No later manager was found among the entries, so the new entry goes
                            // last.
                            if (i == factory.Count)
                                factory.Add(delegatingFactory);
                        }
                    }
                }
                catch
                {
                    // Rolls back the list entry and any delegating entries already added for this
                    // manager, then rethrows the original exception.
                    Remove(item);
                    throw;
                }
            }
        }

        public void RemoveAt(Int32 index)
        {
            lock (_Lock)
            {
                CheckClosed();

                // The indexer throws for an out-of-range index before anything is removed.
                IRRemotableServiceManager manager = this[index];

                _Managers.RemoveAt(index);

                RemoveFactories(manager);
            }
        }

        public IRRemotableServiceManager this[Int32 index]
        {
            get
            {
                lock (_Lock)
                {
                    CheckClosed();

                    return _Managers[index];
                }
            }
            set
            {
                lock (_Lock)
                {
                    CheckClosed();

                    // Replacing removes the old manager's entries and then inserts the new one at
                    // the same position, which runs the usual duplicate check and placement.
                    RemoveAt(index);
                    Insert(index, value);
                }
            }
        }

        #endregion

        /// <summary>
        /// A null lease makes this remoted object live until its application domain unloads,
        /// instead of expiring on the default remoting lease.
        /// </summary>
        public override Object InitializeLifetimeService()
        {
            return null;
        }
    }
}
