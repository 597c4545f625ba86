/*
 * Shared base for service factories. It holds the ordered ids of the services for one interface
 * and answers lookups by resolving each id through ServiceTracker on every call, so nothing is
 * cached and ids the tracker returns null for are skipped. Subclasses supply how to read a
 * description and an implementation type from a service, and which list type to fill. Every
 * accessor takes _Lock and throws ObjectClosedException once Dispose has run.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Servers
{
  internal abstract class GenericServiceFactory<PT, DT, TT> :
    IDisposable
    where PT :
    class
  {
    #region Private Fields

    /// <summary>
    /// Ids of the services for this interface; every result list follows their enumeration order.
    /// </summary>
    private readonly OrderedIdentifiers _ServicesOfType;
    private readonly TT _ServiceInterface;
    private readonly object _Lock = new object();

    private bool _Disposed;

    #endregion Private Fields
    #region Protected Methods

    protected abstract DT GetDescription(
      PT service);

    protected abstract Identifier GetImplementationType(
      PT service);

    protected abstract IList<DT> BuildDescriptionCollection();
    protected abstract IList<PT> BuildServiceCollection();
    #endregion Protected Methods
    #region Constructors

    public GenericServiceFactory(
      TT serviceInterface,
      OrderedIdentifiers servicesOfType)
    {
      _ServiceInterface = serviceInterface;
      _ServicesOfType = servicesOfType;
    }

    #endregion Constructors
    #region Protected Properties

    protected TT InnerServiceInterface
    {
      get
      {
        lock (_Lock)
        {
          CheckDisposed();

          return _ServiceInterface;
        }
      }
    }

    protected IList<DT> InnerAvailableServices
    {
      get
      {
        lock (_Lock)
        {
          CheckDisposed();

          IList<DT> descriptions = BuildDescriptionCollection();

          foreach (Identifier id in _ServicesOfType)
          {
            // The cast throws InvalidCastException if the tracker holds an object that is not PT
            // under this id, while a null lookup is simply left out.
            PT service = (PT)ServiceTracker.GetServiceById(id);

            if (service != null)
            {
              descriptions.Add(GetDescription(service));
            }
          }

          return descriptions;
        }
      }
    }

    #endregion Protected Properties
    #region Public Methods

    public bool HasServiceById(
      Identifier id)
    {
      lock (_Lock)
      {
        CheckDisposed();

        return _ServicesOfType.Contains(id);
      }
    }

    #endregion Public Methods
    #region Protected Methods

    protected PT InnerServiceById(
      Identifier id)
    {
      lock (_Lock)
      {
        CheckDisposed();

        // HasServiceById takes _Lock again, which does not deadlock because C# locks are reentrant
        // on the same thread. An id not in the list yields null without asking the tracker.
        return HasServiceById(id) ?
          (PT)ServiceTracker.GetServiceById(id) :
          null;
      }
    }

    #endregion Protected Methods
    #region Protected Methods

    protected IList<PT> InnerServicesByType(
      Identifier type)
    {
      lock (_Lock)
      {
        CheckDisposed();

        IList<PT> services = BuildServiceCollection();

        foreach (Identifier id in _ServicesOfType)
        {
          PT service = (PT)ServiceTracker.GetServiceById(id);

          // Keeps only services whose implementation type name equals type. For example, tracked
          // services with names A and B and a type of A give a one-element list.
          if ((service != null) && GetImplementationType(service).Equals(type))
          {
            services.Add(service);
          }
        }

        return services;
      }
    }

    #endregion Protected Methods
    #region Vtable-only Protected Methods

    /// <summary>
    /// Only sets the flag and releases nothing; every later call through CheckDisposed then fails.
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
      lock (_Lock)
      {
        _Disposed = true;
      }
    }

    protected void CheckDisposed()
    {
      if (_Disposed)
      {
        throw SyroNo<ObjectClosedException>.
          ConstructFromResource(StringTable.ObjectClosed);
      }
    }

    #endregion Vtable-only Protected Methods

    #region IDisposable Members

    /// <summary>
    /// Runs Dispose(false) only if Dispose was never called, since Dispose also suppresses
    /// finalization.
    /// </summary>
    ~GenericServiceFactory()
    {
      if (!_Disposed)
      {
        Dispose(false);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion IDisposable Members
  }
}
