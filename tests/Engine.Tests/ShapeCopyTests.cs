using System;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.Images;
using SelviZa.PointCloudEngine.Mesh;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// Shapes, filters, viewports and mesh records as their constructors leave them: copied with
    /// Clone, and read in place from the binary form.
    /// </summary>
    public class ShapeCopyTests
    {
        [Theory]
        [InlineData(typeof(NVBox3D))]
        [InlineData(typeof(NVIntBox2D))]
        [InlineData(typeof(NVCircle))]
        [InlineData(typeof(NVCircularFence))]
        [InlineData(typeof(NVCone))]
        [InlineData(typeof(NVInfiniteCone))]
        [InlineData(typeof(NVCylinder))]
        [InlineData(typeof(NVExtruded2DShape))]
        [InlineData(typeof(NVPlane))]
        [InlineData(typeof(NVSlicePlane))]
        [InlineData(typeof(NVSphere))]
        [InlineData(typeof(NVTorus))]
        [InlineData(typeof(NVPolarWedgeFilter))]
        [InlineData(typeof(NVGridSubsampleFilter))]
        [InlineData(typeof(NVPlaneWithBasis))]
        [InlineData(typeof(NVViewport))]
        [InlineData(typeof(NVPerspectiveViewport))]
        public void NewInstancesClone(Type type)
        {
            NVNamedValues original = (NVNamedValues)Activator.CreateInstance(type);

            object copy = original.Clone();

            Assert.IsType(type, copy);
            Assert.NotSame(original, copy);
        }

        [Theory]
        [InlineData(typeof(NVBox3D))]
        [InlineData(typeof(NVIntBox2D))]
        [InlineData(typeof(NVCircle))]
        [InlineData(typeof(NVCone))]
        [InlineData(typeof(NVInfiniteCone))]
        [InlineData(typeof(NVCylinder))]
        [InlineData(typeof(NVPlane))]
        [InlineData(typeof(NVSlicePlane))]
        [InlineData(typeof(NVSphere))]
        [InlineData(typeof(NVTorus))]
        [InlineData(typeof(NVPlaneWithBasis))]
        [InlineData(typeof(NVViewport))]
        [InlineData(typeof(NVPerspectiveViewport))]
        [InlineData(typeof(NVTriangleIndexes))]
        [InlineData(typeof(NVMeshTriangle))]
        public void NewInstancesReadTheirBinaryFormInPlace(Type type)
        {
            NVPrimitiveNamedValues written = NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(TypeInfoFactory.GetTypeInfo(type));
            double next = 1;
            Fill(written, ref next);

            ReadInPlace(written, (NVPrimitiveNamedValues)Activator.CreateInstance(type));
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
            NVMeshTriangle read = new NVMeshTriangle(triangleType);

            ReadInPlace(written, read);
            Assert.Equal(written, read.Clone());
        }

        /// <summary>
        /// Writes the record and a marker, reads the record into the given one and checks that it
        /// equals the written one and that the marker follows it.
        /// </summary>
        private static void ReadInPlace(NVPrimitiveNamedValues written, NVPrimitiveNamedValues read)
        {
            MemoryStream stream = new MemoryStream();
            PrimitiveNamedValuesSerializer serializer = new PrimitiveNamedValuesSerializer(stream);
            serializer.Write(written);
            serializer.Write(-7);

            PrimitiveNamedValuesDeserializer deserializer = new PrimitiveNamedValuesDeserializer(stream.ToArray());
            deserializer.Read(read);

            Assert.Equal(written, read);
            Assert.Equal(-7, deserializer.ReadInt32());
        }

        [Fact]
        public void ViewportAndSlicePlaneCloneWithTheirPlaneSetToNull()
        {
            NVViewport viewport = new NVViewport();
            viewport.ImagePlane = null;
            NVSlicePlane slice = new NVSlicePlane();
            slice.Plane = null;

            Assert.Null(((NVViewport)viewport.Clone()).ImagePlane);
            Assert.Null(((NVSlicePlane)slice.Clone()).Plane);
        }

        /// <summary>
        /// Gives every double and int field, nested ones too, its own value.
        /// </summary>
        private static void Fill(NVNamedValues values, ref double next)
        {
            for (int i = 0; i < values.TypeInfo.Fields.Count; i++)
            {
                Type type = values.TypeInfo.Fields[i].Type.DotNetType;
                if (type == typeof(double))
                    values.SetDoubleByIndex(i, next++);
                else if (type == typeof(int))
                    values.SetIntByIndex(i, (int)next++);
                else if (values.GetValueByIndex(i) is NVNamedValues)
                    Fill((NVNamedValues)values.GetValueByIndex(i), ref next);
            }
        }
    }
}
