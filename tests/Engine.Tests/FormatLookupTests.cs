using System;
using System.Collections.Generic;
using System.Linq;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;
using SelviZa.PrivateUtilities;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// PropertyPolicy's choice of reader for a location. The policy gets its reader factory from
    /// ServiceContext, whose service manager checks the licence when it is built; this test starts
    /// behind that check. The codecs are registered from App.config by AlrinorServices.Initialize,
    /// the factory is built as RemotableServiceManager.GetRemotableServiceFactory builds it
    /// (ServiceTracker's ids of IRReader, StandardServiceFactory), and the readers are chosen as
    /// PropertyPolicy.GetReaders chooses them.
    /// </summary>
    public class FormatLookupTests
    {
        private static IRRemotableServiceFactory ReaderFactory()
        {
            AlrinorServices.Terminate();
            AlrinorServices.Initialize();

            Type tracker = typeof(AlrinorServices).Assembly.GetType("SelviZa.ApiFramework.Servers.ServiceTracker", true);
            Type factory = typeof(AlrinorServices).Assembly.GetType("SelviZa.ApiFramework.Servers.StandardServiceFactory", true);
            TypeInfo readerType = TypeInfoFactory.GetTypeInfo(typeof(IRReader));
            object ids = tracker.GetMethod("GetUniqueIdsOfTypeInfo").Invoke(null, new object[] { readerType });
            return (IRRemotableServiceFactory)Activator.CreateInstance(factory, readerType, ids);
        }

        /// <summary>The selection loop of PropertyPolicy.GetReaders (no reader filter).</summary>
        private static List<IRReader> ReadersFor(IRRemotableServiceFactory readerFactory, string path)
        {
            Identifier locationUrl = (Identifier)UrlFileName.FileNameToAbsoluteUrl(path);
            List<IRReader> result = new List<IRReader>();
            foreach (NVRemotableServiceDescription description in readerFactory.AvailableRemotableServices)
            {
                NVDataManagementServiceDescription dm = description as NVDataManagementServiceDescription;
                if (dm != null && ServiceStringMatcher.IsComponentReadMatch(locationUrl, dm))
                    result.Add((IRReader)readerFactory.GetRemotableServiceById(dm.UniqueId));
            }
            return result;
        }

        [Fact]
        public void ReaderLookupPicksTheCodecOfTheExtensionAndNoneForAnUnknownOne()
        {
            IRRemotableServiceFactory readerFactory = ReaderFactory();

            IRReader scod = Assert.Single(ReadersFor(readerFactory, "/data/cloud.scod"));
            Assert.IsType<SelviZa.PointCloudEngine.Codecs.Sample.Service>(scod);
            Assert.Equal((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", scod.RemotableServiceDescription.UniqueId);

            Assert.IsType<SelviZa.PointCloudEngine.Codecs.Sdb.SdbReader>(Assert.Single(ReadersFor(readerFactory, "/data/scan.sdb")));

            Assert.Empty(ReadersFor(readerFactory, "/data/cloud.xyz"));
        }
    }
}
