using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using Xunit;

namespace Engine.Tests
{
    public class RenderingWellKnownFieldsTests
    {
        [Fact]
        public void EncodingFieldsAreNeitherLocationsNorNormals()
        {
            // This field carries the normal-encoding name, yet the normal check must still reject
            // it.
            FieldDescription normalEncoding = new FieldDescription(
                new Identifier(RenderingWellKnownFields.NormalPropertyGraphicsEncodingName),
                TypeInfoFactory.GetTypeInfo(typeof(FieldDescription)),
                false);

            Assert.True(RenderingWellKnownFields.IsGraphicsLocationField(RenderingWellKnownFields.Location3DGraphicsShortProperty));
            Assert.True(RenderingWellKnownFields.IsGraphicsLocationField(RenderingWellKnownFields.Location3DGraphicsDoubleProperty));
            // The encoding field describes how locations are stored and is not itself a location.
            Assert.False(RenderingWellKnownFields.IsGraphicsLocationField(RenderingWellKnownFields.Location3DPropertyGraphicsEncoding));
            Assert.True(RenderingWellKnownFields.IsGraphicsNormalField(RenderingWellKnownFields.NormalGraphicsShortProperty));
            Assert.False(RenderingWellKnownFields.IsGraphicsNormalField(normalEncoding));
        }
    }
}
