using CsUtility;
using SelviZa.ApiFramework.Tuples;
using Xunit;

namespace SmallParts.Tests
{
    public class ScanlineStreamTests
    {
        [Fact]
        public void WithoutASplitColumnEveryColumnIsWrittenToTheOneStream()
        {
            var dims = new NVInt2D { X = 3, Y = 2 };
            using (var stream = new ScanlineStream(0, ScanRecords.RecordType(), dims, new NVDouble3D(), new NVDouble3D(), 3, -1, 0, 0))
            {
                stream.Write(0, 2, new byte[] { 1, 2 });
                stream.Write(2, 1, new byte[] { 3 });
                stream.Rewind();

                var buffer = new byte[4];
                Assert.Equal(2, stream.ReadL2R(4, buffer));
                Assert.Equal(new byte[] { 1, 2 }, new[] { buffer[0], buffer[1] });
                Assert.Equal(1, stream.ReadL2R(4, buffer));
                Assert.Equal(3, buffer[0]);
                Assert.Equal(0, stream.ReadL2R(4, buffer));
            }
        }
    }
}
