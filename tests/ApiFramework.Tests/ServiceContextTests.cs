using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;
using Xunit;

namespace ApiFramework.Tests
{
    public class ServiceContextTests
    {
        [Fact]
        public void WithoutAConfiguredWorkerNoServiceIsReachable()
        {
            // The test configuration has no "SelviZa.ApiFramework/settings" section.
            var e = Assert.Throws<IllegalStateException>(() => ServiceContext.RemotableServiceManager);
            // The message is compared word for word.
            Assert.Equal("No component framework context is available.", e.Message);
        }

        [Fact]
        public void WorkerFinderCreatesTheWorkerTheSectionNamesElseTheDefault()
        {
            var named = typeof(ApiFrameworkConfigurationSection).GetProperty("AnyPropertyBuilderWorker");
            var unset = typeof(ApiFrameworkConfigurationSection).GetProperty("PropertyUtilityWorker");

            // The section names ValueTypeCollectionBuilderWorker for this property, which
            // overrides the default type passed in.
            Assert.IsType<ValueTypeCollectionBuilderWorker>(WorkerFinder.GetWorker(named, "WorkerFinderTests/settings", typeof(AnyPropertyBuilderWorker)));
            // A property the section leaves unset falls back to the default type.
            Assert.IsType<AnyPropertyBuilderWorker>(WorkerFinder.GetWorker(unset, "WorkerFinderTests/settings", typeof(AnyPropertyBuilderWorker)));
            // Without a section name, the default type is used even for the named property.
            Assert.IsType<AnyPropertyBuilderWorker>(WorkerFinder.GetWorker(named, typeof(AnyPropertyBuilderWorker)));
        }
    }
}
