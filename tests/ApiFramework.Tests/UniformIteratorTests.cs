using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Tuples;
using Xunit;

namespace ApiFramework.Tests
{
    /// <summary>
    /// Each test wraps an in-process remote iterator in LocalUniformIterator and checks what the
    /// local side sees.
    /// </summary>
    public class UniformIteratorTests
    {
        /// <summary>The remote side of an iteration over packed NVShort2D records (4 bytes each).</summary>
        private sealed class PackedRecords : MarshalByRefObject, IRemoteUniformIterator
        {
            /// <summary>
            /// Packed records of two little-endian shorts, 4 bytes each, X first and then Y.
            /// </summary>
            private readonly byte[] _Bytes;
            private int _Position;

            public PackedRecords(params short[] values)
            {
                var stream = new MemoryStream();
                var writer = new BinaryWriter(stream);
                // BinaryWriter always writes little-endian, so the short 1 becomes the bytes 1, 0.
                foreach (short v in values) writer.Write(v);
                _Bytes = stream.ToArray();
            }

            public bool Closed;
            public bool HasNext { get { return _Position < _Bytes.Length; } }
            public void Close() { Closed = true; }

            public byte[] GetNextBytes(int count)
            {
                // Throws only when nothing is left. A request for more records than remain returns
                // the shorter tail instead.
                if (!HasNext) throw new IteratorOutOfRangeException("past the end");
                // Four bytes per record. With six shorts (12 bytes) at position 0, count 10 gives
                // Min(40, 12) = 12 bytes, which is all three records.
                int length = Math.Min(count * 4, _Bytes.Length - _Position);
                var result = new byte[length];
                Buffer.BlockCopy(_Bytes, _Position, result, 0, length);
                _Position += length;
                return result;
            }

            public object GetNext()
            {
                var record = new NVShort2D();
                record.Deserialize(new PrimitiveNamedValuesDeserializer(GetNextBytes(1)));
                return record;
            }

            public IEnumerable GetMultiNext(int count)
            {
                var list = new List<NVShort2D>();
                while (count-- > 0 && HasNext) list.Add((NVShort2D)GetNext());
                return list;
            }

            public int FillNext(IUniformValuesListBase blanksToFill)
            {
                int filled = 0;
                // Fills the blanks in order and stops when the records run out. The return value
                // says how many blanks hold data, and it can be fewer than the number of blanks.
                foreach (NVShort2D blank in (IUniformValuesList<NVShort2D>)blanksToFill)
                {
                    if (!HasNext) break;
                    blank.Deserialize(new PrimitiveNamedValuesDeserializer(GetNextBytes(1)));
                    filled++;
                }
                return filled;
            }
        }

        private static TypeInfo Short2D { get { return TypeInfoFactory.GetTypeInfo(typeof(NVShort2D)); } }

        [Fact]
        public void StreamOfAnIteratorReadsTheRecordsFieldByField()
        {
            // Six shorts make three records: (1, 2), (3, 4), (5, 6).
            var remote = new PackedRecords(1, 2, 3, 4, 5, 6);
            using (IVUniformIterator<NVShort2D> iterator = new LocalUniformIterator<NVShort2D>(Short2D, remote))
            {
                PropertyStream stream = iterator.GetStream();
                var xs = new byte[6];
                var ys = new byte[6];

                // Asks for 10 records, but only 3 exist. Each buffer receives one field of every
                // record, so xs gets the X values and ys the Y values.
                int read = stream.Read(new List<FieldBuffer> { new FieldBuffer(xs, 0), new FieldBuffer(ys, 0) }, 10);

                Assert.Equal(3, read);
                Assert.Equal(new byte[] { 1, 0, 3, 0, 5, 0 }, xs);
                Assert.Equal(new byte[] { 2, 0, 4, 0, 6, 0 }, ys);
                // Once the records are used up, a read returns 0 rather than throwing.
                Assert.Equal(0, stream.Read(new byte[4], 0, 4));
            }
            // Disposing the local iterator closes the remote one.
            Assert.True(remote.Closed);
        }

        [Fact]
        public void AlignSkipsTheRestOfAPartlyReadRecord()
        {
            using (var iterator = new LocalUniformIterator<NVShort2D>(Short2D, new PackedRecords(1, 2, 3, 4)))
            {
                PropertyStream stream = iterator.GetStream();
                var buffer = new byte[4];

                // Reading one byte leaves the first record part-read. Align drops its other 3
                // bytes, so the next 4 bytes are the whole second record (3, 4).
                Assert.Equal(1, stream.Read(buffer, 0, 1));
                stream.Align();
                Assert.Equal(4, stream.Read(buffer, 0, 4));
                Assert.Equal(new byte[] { 3, 0, 4, 0 }, buffer);
            }
        }

        [Fact]
        public void ShortFillEndsTheIteration()
        {
            using (var iterator = new LocalUniformIterator<NVShort2D>(Short2D, new PackedRecords(7, 8, 9, 10)))
            {
                IUniformValuesList<NVShort2D> blanks = iterator.CreateBlanksToFill(3);

                Assert.True(iterator.HasNext);
                // There are three blanks but only two records, so 2 are filled. blanks[1] holds
                // the second record, whose X is 9.
                Assert.Equal(2, iterator.FillNext(blanks));
                Assert.Equal(9, blanks[1].X);
                // A fill that comes up short also uses up the iterator.
                Assert.False(iterator.HasNext);
            }
        }
    }
}
