using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.Codecs.C10Image.StringTable;
using Xunit;

namespace SmallParts.Tests
{
    public class C10ImageStringTests
    {
        [Fact]
        public void DecoderCodesMapToTheirTextsEitherSignAndOthersAreRejected()
        {
            // 043 reports a failed read with -1; the reader passes native codes of either sign.
            Assert.Equal("Reading input file failed.", C10ImageString.GetErrorMessage(-1));
            Assert.Equal(C10ImageString.GetErrorMessage(3), C10ImageString.GetErrorMessage(-3));
            Assert.Equal("Bayer Pattern is invalid.", C10ImageString.GetErrorMessage(11));

            Assert.Throws<IllegalArgumentException>(() => C10ImageString.GetErrorMessage(0));
            Assert.Throws<IllegalArgumentException>(() => C10ImageString.GetErrorMessage(13));
        }
    }
}
