/*
 * Remotable factory for one service interface. StandardServiceFactory is a MarshalByRefObject, so
 * remote callers reach it by reference. It forwards every call to a private InnerFactory, which
 * holds the interface's TypeInfo and ordered service ids and does the locked, dispose-checked
 * lookups of the generic base. After Dispose, each forwarded call throws ObjectClosedException
 * from the inner factory.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Servers
{
  internal class StandardServiceFactory :
    MarshalByRefObject,
    IRRemotableServiceFactory,
    IDisposable
  {
    /// <summary>
    /// Specializes the generic factory for remotable services, with TypeInfo as the interface type.
    /// </summary>
    private class InnerFactory :
      GenericServiceFactory<IRRemotableService, NVRemotableServiceDescription, TypeInfo>,
      IRRemotableServiceFactory
    {
      #region Constructors

      public InnerFactory(
        TypeInfo serviceType,
        OrderedIdentifiers servicesOfType)
        : base(serviceType, servicesOfType)
      {
      }
      #endregion Constructors

      #region IRRemotableServiceFactory implementation
      #region Public properties

      public IList<NVRemotableServiceDescription> AvailableRemotableServices
      {
        get
        {
          return InnerAvailableServices;
        }
      }
      public TypeInfo RemotableServiceInterface
      {
        get
        {
          return InnerServiceInterface;
        }
      }
      #endregion Public properties

      #region Public methods

      public IRRemotableService GetRemotableServiceById(
        Identifier id)
      {
        return InnerServiceById(id);
      }

      public IList<IRRemotableService> GetRemotableServicesByType(
        Identifier type)
      {
        return InnerServicesByType(type);
      }
      #endregion Public methods
      #endregion IRRemotableServiceFactory implementation
      #region Protected methods

      protected override NVRemotableServiceDescription GetDescription(
        IRRemotableService service)
      {
        return service.RemotableServiceDescription;
      }

      protected override Identifier GetImplementationType(
        IRRemotableService service)
      {
        // This name is what GetRemotableServicesByType compares with its type argument.
        return service.RemotableServiceDescription.Implementation.ImplementationTypeName;
      }

      protected override IList<NVRemotableServiceDescription> BuildDescriptionCollection()
      {
        // The description list comes from ValueTypeCollectionBuilder, given the TypeInfo of
        // IList<NVRemotableServiceDescription>, rather than from a plain new List. The cast
        // requires that the builder return an IList of that element type.
        return (IList<NVRemotableServiceDescription>)ValueTypeCollectionBuilder.CreateCollection(
          TypeInfoFactory.GetTypeInfo(typeof(IList<NVRemotableServiceDescription>)));
      }
      protected override IList<IRRemotableService> BuildServiceCollection()
      {
        return (IList<IRRemotableService>)ValueTypeCollectionBuilder.CreateCollection(
          TypeInfoFactory.GetTypeInfo(typeof(IList<IRRemotableService>)));
      }

      #endregion Protected methods
    }
    #region Private Fields

    /// <summary>
    /// Created once in the constructor; the outer class keeps no other state.
    /// </summary>
    private InnerFactory _Factory;

    #endregion
    #region Constructors

    public StandardServiceFactory(
      TypeInfo serviceType,
      OrderedIdentifiers servicesOfType)
    {
      _Factory = new InnerFactory(serviceType, servicesOfType);
    }

    #endregion Constructors
    #region Public Properties
    #region IRRemotableServiceFactory implementation
    
    public IList<NVRemotableServiceDescription> AvailableRemotableServices
    {
      get
      {
        return _Factory.AvailableRemotableServices;
      }
    }
   
    public TypeInfo RemotableServiceInterface
    {
      get
      {
        return _Factory.RemotableServiceInterface;
      }
    }

    #endregion
    #endregion Public Properties

    #region Public Methods 
    #region IRRemotableServiceFactory implementation
    public IRRemotableService GetRemotableServiceById(
      Identifier id)
    {
      return _Factory.GetRemotableServiceById(id);
    }

    public IList<IRRemotableService> GetRemotableServicesByType(
      Identifier type)
    {
      return _Factory.GetRemotableServicesByType(type);
    }

    #endregion 
    #endregion Public Methods


    #region from IDisposable
    /// <summary>
    /// Marks the inner factory disposed. The outer class has no finalizer, while the inner one has
    /// one through its base.
    /// </summary>
    public void Dispose()
    {
      _Factory.Dispose();
    }
    #endregion 

    /// <summary>
    /// A null lease means Remoting never times out this object, so remote references to it stay
    /// valid for the life of the app domain.
    /// </summary>
    public override Object InitializeLifetimeService()
    {
      return null;
    }

  }
}
