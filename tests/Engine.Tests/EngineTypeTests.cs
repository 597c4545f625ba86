using System;
using System.Linq;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.PointCloudEngine.Images;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The engine's NamedValues types as the framework describes them: a field list from their
    /// [Field] members, and truncation to the nearest type another side knows.
    /// </summary>
    public class EngineTypeTests
    {
        [Theory]
        [InlineData(typeof(NVSphere), 2)]
        [InlineData(typeof(NVBox3D), 2)]
        [InlineData(typeof(NVTorus), 4)]
        [InlineData(typeof(NVViewport), 5)]
        [InlineData(typeof(NVGridSubsampleFilter), 2)]
        [InlineData(typeof(NVRgba), 4)]
        public void EngineNamedValuesHaveTheirFields(Type type, int fieldCount)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(type);

            Assert.Equal(TypeCategory.NamedValues, typeInfo.TypeCategory);
            Assert.Equal(fieldCount, typeInfo.Fields.Count);
            // The by-name lookups of each class are built from this list when it is first used.
            Assert.NotNull(Activator.CreateInstance(type));
        }

        [Fact]
        public void RgbaTruncatesToTheExtendedRgb()
        {
            TypeInfo rgba = TypeInfoFactory.GetTypeInfo(typeof(NVRgba));

            Assert.Equal(new[] { "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.Rgba",
                                 "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.RgbEx",
                                 "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx" },
                         rgba.TruncationTypes.Split(',').Take(3));
            Assert.Equal(typeof(NVRgbEx), TypeInfoFactory.GetTypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.RgbEx").DotNetType);
        }
    }
}
