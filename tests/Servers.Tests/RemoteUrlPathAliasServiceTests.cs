using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;
using SelviZa.CycloneServerExtensions;
using Xunit;

namespace Servers.Tests
{
    /// <summary>
    /// 052's RemoteUrlPathAliasService on the server's local alias service (the stand-in, registered
    /// in this assembly's config as "url-aliases"), behind the local service manager's licence check.
    /// </summary>
    [Collection(AlrinorServicesCollection.Name)]
    public class RemoteUrlPathAliasServiceTests
    {
        [Fact]
        public void RemoteCallsAddFindListSynthesizeAndRemoveAliasesInTheLocalService()
        {
            AlrinorServices.Terminate();
            AlrinorServices.Initialize();
            // AlrinorServices.GetLocalServiceManager() as it is once `new LocalServiceManager()`
            // passed its licence check: the manager with its field initializers, kept as the root.
            Type managerType = typeof(AlrinorServices).Assembly.GetType("SelviZa.ApiFramework.Servers.LocalServiceManager", true);
            object manager = FormatterServices.GetUninitializedObject(managerType);
            BindingFlags instance = BindingFlags.Instance | BindingFlags.NonPublic;
            managerType.GetField("_Lock", instance).SetValue(manager, new object());
            managerType.GetField("_Factories", instance).SetValue(manager, new Dictionary<Type, ILocalServiceFactory>());
            typeof(AlrinorServices).GetField("mRootLocalManager", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, manager);
            try
            {
                RemoteUrlPathAliasService service = new RemoteUrlPathAliasService((Identifier)"remote-url-aliases", null);

                service.Add((Identifier)"scans", "/data/scans");
                service.Add((Identifier)"models", "/data/models");
                Assert.Equal("/data/scans", service.PathFor((Identifier)"scans"));
                Assert.Equal("/data/models", service.PathFor((Identifier)"models"));
                Assert.Equal(
                    new Dictionary<Identifier, string> { { (Identifier)"scans", "/data/scans" }, { (Identifier)"models", "/data/models" } },
                    service.PathAliases.ToDictionary(a => a.Key, a => a.Value));

                Identifier synthetic = service.SynthesizeAlias("/data/site");
                Assert.StartsWith("Synthetic", synthetic.ToString());
                Assert.Equal("/data/site", service.PathFor(synthetic));
                Assert.Contains(new KeyValuePair<Identifier, string>(synthetic, "/data/site"), service.PathAliases);

                service.Remove((Identifier)"scans");
                Assert.Null(service.PathFor((Identifier)"scans"));
                Assert.Equal(
                    new Dictionary<Identifier, string> { { (Identifier)"models", "/data/models" }, { synthetic, "/data/site" } },
                    service.PathAliases.ToDictionary(a => a.Key, a => a.Value));
            }
            finally
            {
                // Disposes and drops the planted manager and clears the registrations.
                AlrinorServices.Terminate();
            }
        }
    }
}
