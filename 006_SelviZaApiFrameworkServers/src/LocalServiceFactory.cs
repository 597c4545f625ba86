/*
 * Binds the generic factory to local services: the service type is ILocalService, descriptions are
 * ILocalServiceDescription and the interface is a CLR Type. The public members pass straight
 * through to the locked, dispose-checked base accessors, and the lists they return are new List
 * instances built on each call.
 */
using System;
using System.Collections.Generic;
using log4net;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Servers
{
  internal class LocalServiceFactory :
    GenericServiceFactory<ILocalService, ILocalServiceDescription, Type>,
    ILocalServiceFactory
  {
    #region Public Constructors

    public LocalServiceFactory(
      Type serviceType,
      OrderedIdentifiers servicesOfType)
      : base(serviceType, servicesOfType)
    {
    }

    #endregion Public Constructors
    #region Public Properties

    public ICollection<ILocalServiceDescription> AvailableLocalServices
    {
      get
      {
        return InnerAvailableServices;
      }
    }

    public Type LocalServiceInterface
    {
      get
      {
        return InnerServiceInterface;
      }
    }

    #endregion Public Properties
    #region Public Methods

    public ILocalService GetLocalServiceById(
      Identifier id)
    {
      return InnerServiceById(id);
    }

    public ICollection<ILocalService> GetLocalServicesByType(
      Identifier type)
    {
      return InnerServicesByType(type);
    }

    #endregion Public Methods
    #region Protected Methods

    protected override ILocalServiceDescription GetDescription(
      ILocalService service)
    {
      return service.LocalServiceDescription;
    }

    /// <summary>
    /// Reads the implementation type name through the service's description; GetLocalServicesByType
    /// compares this value against the requested type.
    /// </summary>
    protected override Identifier GetImplementationType(
      ILocalService service)
    {
      return service.LocalServiceDescription.Implementation.ImplementationTypeName;
    }

    /// <summary>
    /// A fresh list on each call, so callers may change the result without affecting later reads.
    /// </summary>
    protected override IList<ILocalServiceDescription> BuildDescriptionCollection()
    {
      return new List<ILocalServiceDescription>();
    }

    protected override IList<ILocalService> BuildServiceCollection()
    {
      return new List<ILocalService>();
    }

    #endregion Protected Methods
  }
}
