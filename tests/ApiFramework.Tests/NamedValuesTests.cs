using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using Xunit;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace ApiFramework.Tests
{
    public class NamedValuesTests
    {
        private static T RoundTrip<T>(T value)
        {
            // The copy is a new object graph, so the asserts below compare values, not references.
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void NamedValuesSurviveSerializeAndDeserialize()
        {
            var values = new NVElementaryNamedValuesEx();
            // One field of each kind — bool, char, byte, short, double, struct, identifier and
            // collection — so the round trip covers each.
            values.AddField((Identifier)"Flag", true);
            values.AddField((Identifier)"Code", 'c');
            values.AddField((Identifier)"Level", (byte)7);
            values.AddField((Identifier)"Intensity", (short)-12);
            values.AddField((Identifier)"Scale", 2.5);
            values.AddField((Identifier)"Origin", TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)),
                new NVDouble3D { X = 1, Y = 2, Z = 3 });
            values.AddField((Identifier)"Name", TypeInfoFactory.GetTypeInfo(typeof(Identifier)), (Identifier)"a b");
            TypeInfo listType = TypeInfoFactory.GetTypeInfo(typeof(ICollection<Identifier>));
            var extensions = (ICollection<Identifier>)ValueTypeCollectionBuilder.CreateCollection(listType);
            extensions.Add("scod");
            extensions.Add("sdb");
            values.AddField((Identifier)"Extensions", listType, extensions);

            NVElementaryNamedValuesEx copy = RoundTrip(values);

            // Equality covers every field, including the nested point and the list.
            Assert.Equal(values, copy);
            Assert.True(copy.GetBooleanByName("Flag"));
            Assert.Equal('c', copy.GetCharByName("Code"));
            // Level was added as a byte, yet reads back through GetIntByName.
            Assert.Equal(7, copy.GetIntByName("Level"));
            Assert.Equal(-12, copy.GetShortByName("Intensity"));
            Assert.Equal(2.0, ((NVDouble3D)copy.GetValueByName("Origin")).Y);
            Assert.Equal("a b", ((Identifier)copy.GetValueByName("Name")).Id);
            Assert.Equal(new Identifier[] { "scod", "sdb" }, (ICollection<Identifier>)copy.GetValueByName("Extensions"));
        }

        [Fact]
        public void PrimitiveRecordPacksItsFieldsAndReadsThemBack()
        {
            var record = new NVPrimitiveNamedValuesEx(new List<FieldDescription>
            {
                new FieldDescription("Location3D", TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false),
                new FieldDescription("Intensity", TypeInfoFactory.GetTypeInfo(typeof(short)), false)
            });
            record.SetValueByName("Location3D", new NVDouble3D { X = 1.5, Y = -2, Z = 4 });
            record.SetShortByName("Intensity", 300);

            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                new PrimitiveNamedValuesSerializer(stream).Write(record);
                bytes = stream.ToArray();
            }
            // The blank record comes from the same TypeInfo, so it has the layout the bytes were
            // written in.
            var blank = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(record.TypeInfo);
            new PrimitiveNamedValuesDeserializer(bytes).Read(blank);

            // 3 doubles (24 bytes) plus a short (2 bytes) = 26: no header and no padding.
            Assert.Equal(26, bytes.Length);
            Assert.Equal(record.TypeInfo.GetBytePackingSize(), bytes.Length);
            Assert.Equal(record, blank);
            Assert.Equal(-2.0, ((NVDouble3D)blank.GetValueByName("Location3D")).Y);
        }

        [Fact]
        public void ClonedRecordsDoNotShareNestedValues()
        {
            var record = new NVPrimitiveNamedValuesEx(new List<FieldDescription>
            {
                new FieldDescription("Location3D", TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false)
            });
            record.SetValueByName("Location3D", new NVDouble3D());

            var copy = (NVPrimitiveNamedValuesEx)record.Clone();
            ((NVDouble3D)copy.GetValueByName("Location3D")).X = 9;

            Assert.Equal(0.0, ((NVDouble3D)record.GetValueByName("Location3D")).X);
        }

        [Fact]
        public void FieldOfAnotherTypeRefusesTheValue()
        {
            var values = new NVElementaryNamedValuesEx();
            values.AddField((Identifier)"Intensity", (short)1);

            // 70000 does not fit a short (max 32767). Note this is the framework's
            // InvalidCastException, not System's.
            Assert.ThrowsAny<SelviZa.Exceptions.InvalidCastException>(() => values.SetIntByName("Intensity", 70000));
            // Reading with another type throws instead of converting.
            Assert.ThrowsAny<NoSuchValueException>(() => values.GetBooleanByName("Intensity"));
        }
    }
}
