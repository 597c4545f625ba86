using System;
using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;
using Xunit;

namespace ApiFramework.Tests
{
    public class CopyUtilitiesTests
    {
        private struct Point
        {
            public double X, Y, Z;
        }

        [Fact]
        public void StructuresAndTheirBytesConvertBothWays()
        {
            var points = new[] { new Point { X = 1, Y = 2, Z = 3 }, new Point { X = -4, Y = 5.5, Z = 6 } };
            var converter = new ValueTypeArrayConverter<Point>();
            // 2 points × 3 doubles × 8 bytes = 48 bytes.
            var bytes = new byte[48];
            var back = new Point[2];

            converter.ToBytes(points, bytes, 2);
            converter.FromBytes(bytes, back, 2);

            Assert.Equal(24, CopyUtilities<Point>.Sizeof());
            // The second point's X starts at byte 24: elements are packed without padding, fields
            // in declared order.
            Assert.Equal(BitConverter.GetBytes(-4.0), new ArraySegment<byte>(bytes, 24, 8));
            Assert.Equal(points, back);
        }

        [Fact]
        public void CopiesStartAtTheGivenOffsets()
        {
            var bytes = new byte[10];
            short value = 0x0102;
            CopyUtilities<short>.CopyFrom(ref value, bytes, 6);
            var shorts = new short[3];

            // Copies one short from byte offset 6 into element 2 of the array.
            CopyUtilities<short>.CopyTo(bytes, 6, shorts, 2, 1);

            // 0x0102 lands as 2, 1: least significant byte first, which holds on a little-endian
            // machine.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 2, 1, 0, 0 }, bytes);
            Assert.Equal(new short[] { 0, 0, 0x0102 }, shorts);
        }
    }
}
