using System;
using System.Configuration;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;

namespace Servers.Tests
{
    /// <summary>A local service interface, registered by Type.</summary>
    public interface ITestLocalService : ILocalService
    {
    }

    /// <summary>A local service with the constructor the services configuration needs.</summary>
    public class TestLocalService : ITestLocalService
    {
        public TestLocalService(Identifier uniqueId, ConfigurationElement config)
        {
            UniqueId = uniqueId;
            Config = config;
        }

        public Identifier UniqueId { get; }

        public ConfigurationElement Config { get; }

        public ILocalServiceDescription LocalServiceDescription
        {
            get { return new LocalServiceDescription(UniqueId, "test", (Identifier)"TestLocalService", (Identifier)"1"); }
        }
    }

    /// <summary>A remotable service, registered by the TypeInfo of its interfaces.</summary>
    public class TestRemotableService : MarshalByRefObject, IRRemotableService
    {
        private readonly Identifier _UniqueId;

        public TestRemotableService(Identifier uniqueId, ConfigurationElement config)
        {
            _UniqueId = uniqueId;
        }

        public NVRemotableServiceDescription RemotableServiceDescription
        {
            get
            {
                NVImplementationIdentifier implementation = new NVImplementationIdentifier();
                implementation.ImplementationTypeName = (Identifier)"TestRemotableService";
                implementation.ImplementationVersion = (Identifier)"1";
                NVRemotableServiceDescription description = new NVRemotableServiceDescription();
                description.UniqueId = _UniqueId;
                description.Implementation = implementation;
                description.Description = "test";
                return description;
            }
        }
    }

    /// <summary>A service class without the (Identifier, ConfigurationElement) constructor.</summary>
    public class NoConstructorService : ILocalService
    {
        public ILocalServiceDescription LocalServiceDescription
        {
            get { return null; }
        }
    }

    /// <summary>A class with the constructor but no service interface.</summary>
    public class NotAService
    {
        public NotAService(Identifier uniqueId, ConfigurationElement config)
        {
        }
    }
}
