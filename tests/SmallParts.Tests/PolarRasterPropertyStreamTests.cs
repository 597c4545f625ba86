using System.Collections.Generic;
using System.IO;
using CsUtility;
using SelviZa.ApiFramework.ComponentParts.Iterators;
using SelviZa.ApiFramework.Core;
using Xunit;

namespace SmallParts.Tests
{
    public class PolarRasterPropertyStreamTests
    {
        private static byte[] ReadAll(PropertyStream stream, int chunk)
        {
            var all = new MemoryStream();
            var buffer = new byte[chunk];
            int read;
            while ((read = stream.Read(buffer, 0, chunk)) > 0)
                all.Write(buffer, 0, read);
            return all.ToArray();
        }

        [Fact]
        public void AColumnPastTheSplitReadsTheSameInSmallPiecesAsInOne()
        {
            // Rows 5 to 8 of column 0 lie past the split row 5, so they come out as column 1, with
            // mirrored rows, last record first.
            TypeInfo type = ScanRecords.RecordType();
            var input = new List<double[]>();
            var expected = new List<double[]>();
            for (int row = 5; row < 9; row++)
                input.Add(new double[] { row, 10 + row, 20 + row, row, 0 });
            for (int row = 8; row >= 5; row--)
                expected.Add(new double[] { row, 10 + row, 20 + row, 9 - row, 1 });
            byte[] data = ScanRecords.Pack(type, input);

            byte[] whole = ReadAll(new PolarRasterPropertyStream(new StreamWrapper(new MemoryStream(data), type), 1, 5, 9, 4), 4096);
            byte[] byteByByte = ReadAll(new PolarRasterPropertyStream(new StreamWrapper(new MemoryStream(data), type), 1, 5, 9, 4), 1);

            Assert.Equal(ScanRecords.Pack(type, expected), whole);
            Assert.Equal(whole, byteByByte);
        }
    }
}
