using System;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.Mesh;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// Mesh triangles and triangle corner records as their constructors leave them: written and
    /// read in place from the binary form.
    /// </summary>
    public class MeshRecordReadTests
    {
        [Fact]
        public void NewTriangleIndexesReadTheirCornersInPlace()
        {
            NVTriangleIndexes corners = new NVTriangleIndexes();
            corners.Vertexes[0] = 4;
            corners.Vertexes[1] = 5;
            corners.Vertexes[2] = 6;

            Assert.Equal(corners, RoundTrip(corners, new NVTriangleIndexes()));
        }

        [Fact]
        public void NewTriangleOfAVertexTypeReadsItsVertexesInPlace()
        {
            TypeInfo vertexType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            vertexType.AddField(SelviZa.PointCloudEngine.WellKnownFields.Location3DProperty);
            TypeInfo triangleType = SelviZa.PointCloudEngine.Mesh.WellKnownFields.GetVertexesProperty(vertexType).Type;
            NVPrimitiveNamedValues written = NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(triangleType);
            double next = 1;
            Fill(written, ref next);

            NVMeshTriangle read = RoundTrip(written, new NVMeshTriangle(triangleType));

            Assert.Equal(written, read);
            Assert.Equal(written, read.Clone());
        }

        /// <summary>
        /// Writes the record and a marker, reads the record into the given one and checks that the
        /// marker follows it.
        /// </summary>
        private static T RoundTrip<T>(NVPrimitiveNamedValues written, T read) where T : NVPrimitiveNamedValues
        {
            MemoryStream stream = new MemoryStream();
            PrimitiveNamedValuesSerializer serializer = new PrimitiveNamedValuesSerializer(stream);
            serializer.Write(written);
            serializer.Write(-7);

            PrimitiveNamedValuesDeserializer deserializer = new PrimitiveNamedValuesDeserializer(stream.ToArray());
            deserializer.Read(read);

            Assert.Equal(-7, deserializer.ReadInt32());
            return read;
        }

        /// <summary>
        /// Gives every double field, nested ones too, its own value.
        /// </summary>
        private static void Fill(NVNamedValues values, ref double next)
        {
            for (int i = 0; i < values.TypeInfo.Fields.Count; i++)
            {
                if (values.TypeInfo.Fields[i].Type.DotNetType == typeof(double))
                    values.SetDoubleByIndex(i, next++);
                else if (values.GetValueByIndex(i) is NVNamedValues)
                    Fill((NVNamedValues)values.GetValueByIndex(i), ref next);
            }
        }
    }
}
