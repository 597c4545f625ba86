using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;
using Xunit;

namespace Servers.Tests
{
    /// <summary>
    /// AlrinorServices.Initialize() with this assembly's config (Servers.Tests.dll.config, which
    /// OpenExeConfiguration(None) opens in the test host). The registrations are read from
    /// ServiceTracker (internal) as Initialize leaves them; the managers stop at the licence check.
    /// </summary>
    [Collection(AlrinorServicesCollection.Name)]
    public class AlrinorServicesTests
    {
        private static readonly Type _Tracker =
            typeof(AlrinorServices).Assembly.GetType("SelviZa.ApiFramework.Servers.ServiceTracker", true);

        private static List<Identifier> IdsOfType(Type type)
        {
            return Ids(_Tracker.GetMethod("GetUniqueIdsOfType").Invoke(null, new object[] { type }));
        }

        private static List<Identifier> IdsOfTypeInfo(TypeInfo type)
        {
            return Ids(_Tracker.GetMethod("GetUniqueIdsOfTypeInfo").Invoke(null, new object[] { type }));
        }

        private static List<Identifier> Ids(object orderedIds)
        {
            return orderedIds == null ? new List<Identifier>() : ((IEnumerable<Identifier>)orderedIds).ToList();
        }

        private static object ServiceById(string id)
        {
            return _Tracker.GetMethod("GetServiceById").Invoke(null, new object[] { (Identifier)id });
        }

        /// <summary>Starts from a clean tracker and returns the error reports of Initialize().</summary>
        private static List<string> Initialize()
        {
            AlrinorServices.Terminate();
            return InitializeAgain();
        }

        private static List<string> InitializeAgain()
        {
            List<string> reports = new List<string>();
            EventHandler handler = (sender, e) => reports.Add(e.ToString());
            AlrinorServices.Error += handler;
            try
            {
                AlrinorServices.Initialize();
            }
            finally
            {
                AlrinorServices.Error -= handler;
            }
            return reports;
        }

        [Fact]
        public void InitializeRegistersEachConfiguredServiceUnderItsInterfaces()
        {
            Initialize();

            // From the <service/> list and from a single-service section in a child group.
            Assert.Equal(new[] { (Identifier)"test-local", (Identifier)"test-nested" }, IdsOfType(typeof(ITestLocalService)));
            Assert.Contains((Identifier)"test-local", IdsOfType(typeof(ILocalService)));
            Assert.Equal(new[] { (Identifier)"test-remotable" }, IdsOfTypeInfo(TypeInfoFactory.GetTypeInfo(typeof(IRRemotableService))));

            // Built on first request, once, from its id and its own config element.
            TestLocalService service = Assert.IsType<TestLocalService>(ServiceById("test-local"));
            Assert.Equal((Identifier)"test-local", service.UniqueId);
            Assert.Equal("test-local", ((IServiceConfigurationElement)service.Config).UniqueId);
            Assert.Same(service, ServiceById("test-local"));
        }

        [Fact]
        public void InitializeReportsAndSkipsEntriesThatAreNoUsableService()
        {
            List<string> reports = Initialize();

            Assert.Equal(3, reports.Count);
            Assert.Contains(reports, r => r.Contains("no-ctor") && r.Contains(typeof(NoConstructorService).FullName));
            Assert.Contains(reports, r => r.Contains("not-a-service") && r.Contains(typeof(NotAService).FullName));
            Assert.Contains(reports, r => r.Contains("unknown") && r.Contains("Servers.Tests.NoSuchService"));
            foreach (string id in new[] { "no-ctor", "not-a-service", "unknown" })
            {
                Assert.Null(ServiceById(id));
                Assert.DoesNotContain((Identifier)id, IdsOfType(typeof(ILocalService)));
            }
        }

        [Fact]
        public void ServiceManagersRefuseWithoutLicenceAndStartNone()
        {
            Initialize();

            Assert.Throws<LicensingException>(() => AlrinorServices.GetRemotableServiceManager());
            Assert.Throws<LicensingException>(() => AlrinorServices.GetLocalServiceManager());
            // ServiceContext hands out the managers of the worker the config names (AlrinorServices').
            Assert.Throws<LicensingException>(() => ServiceContext.RemotableServiceManager);
            Assert.Throws<LicensingException>(() => ServiceContext.LocalServiceManager);

            // No manager was kept, so a second Initialize is still accepted; the ids it names
            // again are reported and the first registrations stay.
            List<string> reports = InitializeAgain();
            Assert.Contains(reports, r => r.Contains("test-local"));
            Assert.Equal(new[] { (Identifier)"test-local", (Identifier)"test-nested" }, IdsOfType(typeof(ITestLocalService)));
        }

        /// <summary>
        /// The stretch behind the managers' licence check: the factories a manager makes for an
        /// interface from the tracker's ids (LocalServiceManager / RemotableServiceManager
        /// .Get*ServiceFactory), used as 041 and PropertyPolicy use them.
        /// </summary>
        [Fact]
        public void ServiceFactoriesHandOutTheRegisteredServices()
        {
            Initialize();
            Assembly servers = typeof(AlrinorServices).Assembly;

            object localIds = _Tracker.GetMethod("GetUniqueIdsOfType").Invoke(null, new object[] { typeof(ITestLocalService) });
            ILocalServiceFactory local = (ILocalServiceFactory)Activator.CreateInstance(
                servers.GetType("SelviZa.ApiFramework.Servers.LocalServiceFactory", true), typeof(ITestLocalService), localIds);
            Assert.Equal(new[] { (Identifier)"test-local", (Identifier)"test-nested" }, local.AvailableLocalServices.Select(d => d.UniqueId));
            Assert.Same(ServiceById("test-nested"), local.GetLocalServiceById((Identifier)"test-nested"));
            Assert.Null(local.GetLocalServiceById((Identifier)"test-remotable"));

            TypeInfo remotableType = TypeInfoFactory.GetTypeInfo(typeof(IRRemotableService));
            object remotableIds = _Tracker.GetMethod("GetUniqueIdsOfTypeInfo").Invoke(null, new object[] { remotableType });
            IRRemotableServiceFactory remotable = (IRRemotableServiceFactory)Activator.CreateInstance(
                servers.GetType("SelviZa.ApiFramework.Servers.StandardServiceFactory", true), remotableType, remotableIds);
            NVRemotableServiceDescription description = Assert.Single(remotable.AvailableRemotableServices);
            Assert.Equal((Identifier)"test-remotable", description.UniqueId);
            Assert.Same(ServiceById("test-remotable"), remotable.GetRemotableServiceById(description.UniqueId));
            Assert.Single(remotable.GetRemotableServicesByType((Identifier)"TestRemotableService"));
            Assert.Empty(remotable.GetRemotableServicesByType((Identifier)"Other"));
        }

        [Fact]
        public void TerminateClearsTheRegistrations()
        {
            Initialize();
            ServiceById("test-local");

            AlrinorServices.Terminate();

            Assert.Empty(IdsOfType(typeof(ITestLocalService)));
            Assert.Null(ServiceById("test-local"));
        }
    }
}
