/*
 * Combines several remotable service factories that share one service interface into a single
 * factory, and also exposes those member factories as an editable list. Queries fan out over the
 * members in list order. Lookups by type and the available-service listing join every member's
 * results, while lookup by id stops at the first member that returns a non-null service. Each list
 * operation and query holds one private lock and first checks the disposed flag, so after disposal
 * any call other than Dispose throws an object-closed exception. Deriving from MarshalByRefObject
 * lets callers in other AppDomains use the aggregate by reference.
 */
using System;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Servers {
  public class AggregatedRemotableServiceFactory : MarshalByRefObject, IRRemotableServiceFactory, IList<IRRemotableServiceFactory>, IDisposable {
    /// <summary>
    /// Set once at construction. Add and Insert reject any factory whose interface does not equal
    /// this one.
    /// </summary>
    private readonly TypeInfo _RemotableServiceInterface;

    public AggregatedRemotableServiceFactory(TypeInfo remotableServiceInterface) {
      _RemotableServiceInterface = remotableServiceInterface;
    }

    public TypeInfo RemotableServiceInterface {
      get {
        TypeInfo result;

        lock(_Lock) {
          CheckClosed();
          result = _RemotableServiceInterface;
        }

        return result;
      }
    }
                              
    /// <summary>
    /// Builds a new list on each call, so callers may change it without touching the members.
    /// Entries follow factory order, and duplicates across factories are kept.
    /// </summary>
    public IList<NVRemotableServiceDescription> AvailableRemotableServices {
      get {
        List<NVRemotableServiceDescription> result;
        int index;
        IList<NVRemotableServiceDescription> temp;
                            
        lock(_Lock) {
          CheckClosed();
          result = new List<NVRemotableServiceDescription>();

          for(index = 0; index < _Factories.Count; index++) {
            temp = _Factories[index].AvailableRemotableServices;
            result.AddRange(temp);
          }
        }

        return result;
      }
    }

    public IRRemotableService GetRemotableServiceById(Identifier id) {
      IRRemotableService result;
      int index;

      lock(_Lock) {
        CheckClosed();
        result = null;

        // The null test runs before each call, so the loop ends right after the first non-null
        // answer. With three factories where only the second knows the id, factory 0 returns null,
        // factory 1 returns the service, and factory 2 is never asked. An empty list or no match
        // leaves null.
        for(index = 0; result == null && index < _Factories.Count; result = _Factories[index].GetRemotableServiceById(id), index++);
      }

      return result;
    }

    public IList<IRRemotableService> GetRemotableServicesByType(Identifier type) {
      List<IRRemotableService> result;
      int index;
      IList<IRRemotableService> temp;

      lock(_Lock) {
        CheckClosed();
        result = new List<IRRemotableService>();

        for(index = 0; index < _Factories.Count; index++) {
          temp = _Factories[index].GetRemotableServicesByType(type);
          result.AddRange(temp);
        }
      }

      return result;
    }

    public void Add(IRRemotableServiceFactory item) {
      lock(_Lock) {
        CheckClosed();

        // Reading the property takes the same lock again. C# monitors are re-entrant on the owning
        // thread, so this does not deadlock.
        if(!item.RemotableServiceInterface.Equals(RemotableServiceInterface)) {
          throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("item");
        }

        _Factories.Add(item);
      }
    }

    public void Clear() {
      lock(_Lock) {
        CheckClosed();
        _Factories.Clear();
      }
    }

    public bool Contains(IRRemotableServiceFactory item) {
      bool result;

      lock(_Lock) {
        CheckClosed();
        result = _Factories.Contains(item);
      }

      return result;
    }

    public void CopyTo(IRRemotableServiceFactory[] array, int arrayIndex) {
      lock(_Lock) {
        CheckClosed();
        _Factories.CopyTo(array, arrayIndex);
      }
    }

    public int Count {
      get {
        int result;

        lock(_Lock) {
          CheckClosed();
          result = _Factories.Count;
        }

        return result;
      }
    }

    /// <summary>
    /// Always false, but like every other member it still throws once the object is disposed.
    /// </summary>
    public bool IsReadOnly {
      get {
        bool result;

        lock(_Lock) {
          CheckClosed();
          result = false;
        }

        return result;
      }
    }

    public bool Remove(IRRemotableServiceFactory item) {
      bool result;

      lock(_Lock) {
        CheckClosed();
        result = _Factories.Remove(item);
      }

      return result;
    }

    public IEnumerator<IRRemotableServiceFactory> GetEnumerator() {
      IEnumerator<IRRemotableServiceFactory> result;

      lock(_Lock) {
        CheckClosed();
        result = _Factories.GetEnumerator();
      }

      return result;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return this.GetEnumerator();
    }                                              

    /// <summary>
    /// Only the call that flips the flag from false to true gets past the early return and clears
    /// the member list. A second call from Dispose or from the finalizer returns at once. Despite
    /// its name, the local is true only for that first call.
    /// </summary>
    protected virtual void Dispose(bool isDisposing) {
      bool wasDisposed;

      lock(_Lock) {
        wasDisposed = !_IsDisposed;
        _IsDisposed = true;
      }

      if(!wasDisposed) {
        return;
      }

      _Factories.Clear();
    }

    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~AggregatedRemotableServiceFactory() {
      this.Dispose(false);
    }
            
    public int IndexOf(IRRemotableServiceFactory item) {
      int result;

      lock(_Lock) {
        CheckClosed();
        result = _Factories.IndexOf(item);
      }

      return result;
    }

    public void Insert(int index, IRRemotableServiceFactory item) {
      lock(_Lock) {
        CheckClosed();

        if(!item.RemotableServiceInterface.Equals(RemotableServiceInterface)) {
          throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("item");
        }

        _Factories.Insert(index, item);
      }
    }

    public void RemoveAt(int index) {
      lock(_Lock) {
        CheckClosed();
        _Factories.RemoveAt(index);
      }
    }

    public IRRemotableServiceFactory this[int index] {
      get {
        IRRemotableServiceFactory result;

        lock(_Lock) {
          CheckClosed();
          result = _Factories[index];
        }

        return result;
      }
      set {
        lock(_Lock) {
          CheckClosed();
          _Factories[index] = value;
        }
      }
    }

    /// <summary>
    /// Every public member calls this while holding the lock. The exception carries the runtime
    /// type name, so a subclass reports its own name.
    /// </summary>
    protected void CheckClosed() {
      if(_IsDisposed) {
        throw ObjectClosedExceptionFactory.ConstructFromClassName(this.GetType().Name);
      }
    }

    /// <summary>
    /// Guards both the factory list and the disposed flag.
    /// </summary>
    private readonly object _Lock = new object();
    private readonly IList<IRRemotableServiceFactory> _Factories = new List<IRRemotableServiceFactory>();
    private bool _IsDisposed;

    // These objects could be used across AppDomains!
    // We have to overwrite the InitializeLifetimeService to hold on to the objects:
    public override object InitializeLifetimeService() {
      return null;
    }
  }
}
