using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.PrivateUtilities;
using Xunit;

namespace ApiFramework.Tests
{
    public class LocationMatchTests
    {
        /// <summary>A reader description as a codec publishes it: one format, one version.</summary>
        private static NVDataManagementServiceDescription Reader(string format, string template, string extension)
        {
            // Each collection is built from its TypeInfo by ValueTypeCollectionBuilder, as a
            // published description would hold it.
            var version = new NVPersistentFormatVersion
            {
                VersionId = "1.0.0.0",
                LocationTemplates = (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>))),
                Extensions = (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>)))
            };
            version.LocationTemplates.Add(template);
            version.Extensions.Add(extension);
            var type = new NVPersistentFormatType
            {
                FormatName = format,
                SupportedVersions = (ICollection<NVPersistentFormatVersion>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPersistentFormatVersion>)))
            };
            type.SupportedVersions.Add(version);
            var description = new NVDataManagementServiceDescription
            {
                ReadableFormats = (ICollection<NVPersistentFormatType>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPersistentFormatType>)))
            };
            description.ReadableFormats.Add(type);
            return description;
        }

        [Fact]
        public void LocationTemplatePicksTheReaderOfTheFileExtension()
        {
            // Both readers share one template; only the extension tells them apart.
            NVDataManagementServiceDescription scod = Reader("scod", "file:///**/*.*", "scod");
            NVDataManagementServiceDescription sdb = Reader("sdb", "file:///**/*.*", "sdb");
            // The file name holds a space, so the match has to work on the URL made from this
            // path.
            var location = new Identifier(UrlFileName.FileNameToAbsoluteUrl("/data/scans/cloud one.scod"));

            Assert.True(ServiceStringMatcher.IsComponentReadMatch(location, scod));
            Assert.False(ServiceStringMatcher.IsComponentReadMatch(location, sdb));
        }

        [Theory]
        [InlineData("file:///a.scod", true)]              // "**/" stands for no directory too
        [InlineData("file:///data/deep/A.SCOD", true)]    // extensions ignore case
        [InlineData("file:///data/a.scod.bak", false)]
        [InlineData("mem:///data/a.scod", false)]         // another scheme
        [InlineData("file://server/data/a.scod", false)]  // another host
        public void FileWildcardTemplateMatchesFilesWithTheExtensions(string url, bool matches)
        {
            Assert.Equal(matches, LocationServices.IsLocationMatch(url, "file:///**/*.*", new[] { "scod" }));
        }

        [Fact]
        public void SingleStarStaysWithinOneDirectory()
        {
            Assert.True(LocationServices.IsLocationMatch("tcp://host/alias/a.pcg", "tcp://host/alias/*.*", new[] { "pcg" }));
            Assert.False(LocationServices.IsLocationMatch("tcp://host/alias/sub/a.pcg", "tcp://host/alias/*.*", new[] { "pcg" }));
        }

        [Fact]
        public void FileFilterListsAllSupportedTypesFirst()
        {
            var formats = new List<FormatLocationPattern>
            {
                new FormatLocationPattern("scod", new List<LocationPattern> { new LocationPattern(new[] { "file:///**/*.*" }, new[] { "scod" }) }),
                new FormatLocationPattern("sdb", new List<LocationPattern> { new LocationPattern(new[] { "file:///**/*.*" }, new[] { "sdb" }) })
            };

            // Pairs of "label|patterns" joined by "|": one combined entry first, then one per
            // format in list order.
            Assert.Equal("All supported types (*.scod;*.sdb)|*.scod;*.sdb|scod (*.scod)|*.scod|sdb (*.sdb)|*.sdb",
                LocationServices.AllSupportedTypesFileFilter(formats));
        }
    }
}
