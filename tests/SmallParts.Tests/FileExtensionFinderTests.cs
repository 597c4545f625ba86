using CsUtility;
using Xunit;

namespace SmallParts.Tests
{
    public class FileExtensionFinderTests
    {
        [Fact]
        public void NamesWithoutADotInTheFileNameGetTheEndingAppended()
        {
            var finder = new FileExtensionFinder();

            Assert.Equal("scan.abcx", finder.AugmentationFromLocation("scan.abc"));
            Assert.Equal("scanx", finder.AugmentationFromLocation("scan"));
            Assert.Equal("scant", finder.CategorizationFromLocation("scan"));
            Assert.Equal("/data/site.v2/scanx", finder.AugmentationFromLocation("/data/site.v2/scan"));
        }
    }
}
