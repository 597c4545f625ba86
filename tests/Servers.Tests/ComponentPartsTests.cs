using System.IO;
using System.Linq;
using SelviZa.ApiFramework.ComponentParts.Iterators;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using Xunit;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace Servers.Tests
{
    /// <summary>
    /// A codec's server-side iterator over a stream of packed records (005), read value by value
    /// and through the local iterator's stream.
    /// </summary>
    public class ComponentPartsTests
    {
        [Fact]
        public void StreamIteratorHandsOutValuesAndTheLocalStreamTheRemainingRecords()
        {
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D));
            MemoryStream packed = new MemoryStream();
            PrimitiveNamedValuesSerializer serializer = new PrimitiveNamedValuesSerializer(packed);
            for (int i = 1; i <= 3; i++)
            {
                NVDouble3D value = new NVDouble3D();
                value.X = i;
                value.Y = -i;
                value.Z = i / 2.0;
                value.Serialize(serializer);
            }
            serializer.Flush();
            byte[] records = packed.ToArray();
            int recordSize = type.GetBytePackingSize();

            StreamUniformIterator<NVDouble3D> remote =
                new StreamUniformIterator<NVDouble3D>(new PropertyStreamWrapper(new MemoryStream(records), type));
            NVDouble3D first = (NVDouble3D)remote.GetNext();
            Assert.Equal(new[] { 1.0, -1.0, 0.5 }, new[] { first.X, first.Y, first.Z });

            LocalStreamUniformIterator<NVDouble3D> local = new LocalStreamUniformIterator<NVDouble3D>(remote);
            byte[] rest = new byte[records.Length];
            int read = 0;
            using (PropertyStream stream = local.GetStream())
            {
                for (int n; (n = stream.Read(rest, read, rest.Length - read)) > 0; )
                    read += n;
            }
            Assert.Equal(2 * recordSize, read);
            Assert.Equal(records.Skip(recordSize), rest.Take(read));
        }
    }
}
