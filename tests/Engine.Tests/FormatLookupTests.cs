using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;
using SelviZa.PrivateUtilities;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// PropertyPolicy's choice of reader for a location and of query factory for a container. The
    /// policy gets its factories from ServiceContext, whose service manager checks the licence when
    /// it is built; these tests start behind that check. The services are registered from App.config
    /// by AlrinorServices.Initialize, the factory is built as
    /// RemotableServiceManager.GetRemotableServiceFactory builds it (ServiceTracker's ids of the
    /// service type, StandardServiceFactory), and the services are chosen as PropertyPolicy.GetReaders
    /// and GetQueryFactories choose them.
    /// </summary>
    public class FormatLookupTests
    {
        private static IRRemotableServiceFactory FactoryOf(Type serviceType)
        {
            // Terminate before Initialize, so each call registers the App.config services from
            // scratch, whatever an earlier test left behind.
            AlrinorServices.Terminate();
            AlrinorServices.Initialize();

            // With true, GetType throws if a type is renamed or moved, so the test fails at this
            // line instead of on a null later.
            Type tracker = typeof(AlrinorServices).Assembly.GetType("SelviZa.ApiFramework.Servers.ServiceTracker", true);
            Type factory = typeof(AlrinorServices).Assembly.GetType("SelviZa.ApiFramework.Servers.StandardServiceFactory", true);
            TypeInfo type = TypeInfoFactory.GetTypeInfo(serviceType);
            // GetUniqueIdsOfTypeInfo is static, so it is invoked with a null target.
            object ids = tracker.GetMethod("GetUniqueIdsOfTypeInfo").Invoke(null, new object[] { type });
            // Activator picks the constructor from the argument types, so the (type, ids) order
            // has to match StandardServiceFactory's constructor.
            return (IRRemotableServiceFactory)Activator.CreateInstance(factory, type, ids);
        }

        private static IRRemotableServiceFactory ReaderFactory()
        {
            return FactoryOf(typeof(IRReader));
        }

        /// <summary>The selection loop of PropertyPolicy.GetQueryFactories (no query factory filter).</summary>
        private static List<IRQueryFactory> QueryFactoriesFor(IRRemotableServiceFactory queryFactoryFactory, IRPropertyContainer source)
        {
            List<IRQueryFactory> result = new List<IRQueryFactory>();
            NVElementaryNamedValues metadata = source.IntrinsicMetadata;
            // A container without metadata, or without the implementation-type field, gets no
            // query factories: the result is an empty list, not an exception.
            if (metadata == null || !metadata.TypeInfo.Fields.Contains(WellKnownFields.ImplementationTypeMetadata))
                return result;
            NVImplementationIdentifier implementationType = (NVImplementationIdentifier)metadata.GetValueByName(
                (Identifier)"Standard.Metadata.ImplementationType");
            foreach (NVRemotableServiceDescription description in queryFactoryFactory.AvailableRemotableServices)
            {
                // Descriptions of other service kinds fail this cast and are skipped.
                NVQueryFactoryDescription dm = description as NVQueryFactoryDescription;
                if (dm != null && ServiceStringMatcher.IsContainerMatch(dm.SupportedContainers, implementationType))
                    result.Add((IRQueryFactory)queryFactoryFactory.GetRemotableServiceById(dm.UniqueId));
            }
            return result;
        }

        /// <summary>The selection loop of PropertyPolicy.GetReaders (no reader filter).</summary>
        private static List<IRReader> ReadersFor(IRRemotableServiceFactory readerFactory, string path)
        {
            // Matching is done on the absolute URL, so a relative path is resolved first.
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

            // Exactly one reader may claim .scod. A second codec for the same extension would fail
            // here.
            IRReader scod = Assert.Single(ReadersFor(readerFactory, "/data/cloud.scod"));
            Assert.IsType<SelviZa.PointCloudEngine.Codecs.Sample.Service>(scod);
            Assert.Equal((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", scod.RemotableServiceDescription.UniqueId);

            Assert.IsType<SelviZa.PointCloudEngine.Codecs.Sdb.SdbReader>(Assert.Single(ReadersFor(readerFactory, "/data/scan.sdb")));

            // An unknown extension gets no reader at all, with no fallback.
            Assert.Empty(ReadersFor(readerFactory, "/data/cloud.xyz"));
        }

        [Fact]
        public void AScodCloudNamesItsCodecSoTheQueryFactoryLookupFindsTheEngineQueryFactory()
        {
            // A fresh name, so runs sharing the temp folder cannot clash.
            string path = Path.Combine(Path.GetTempPath(), "query-" + Guid.NewGuid().ToString("N") + ".scod");
            // 26 zero bytes are one whole .scod record. The codec refuses files with a partial
            // record.
            File.WriteAllBytes(path, new byte[26]);
            try
            {
                IRReader scod = Assert.Single(ReadersFor(ReaderFactory(), path));
                using (IRPropertyContainer cloud = (IRPropertyContainer)scod.Read((Identifier)UrlFileName.FileNameToAbsoluteUrl(path), null))
                {
                    // The cloud's metadata names the implementation type that the engine query
                    // factory lists among its supported containers.
                    IRQueryFactory queryFactory = Assert.Single(QueryFactoriesFor(FactoryOf(typeof(IRQueryFactory)), cloud));
                    Assert.IsType<SelviZa.PointCloudEngine.Services.QueryFactory>(queryFactory);
                }
            }
            finally
            {
                // The cloud is disposed inside the try, so the file is released before it is
                // deleted, even when an assert fails.
                File.Delete(path);
            }
        }
    }
}
