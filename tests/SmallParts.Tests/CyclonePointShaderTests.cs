using CsUtility;
using SelviZa.ApiFramework.Core;
using SelviZa.Toolkits.Rendering;
using Xunit;

namespace SmallParts.Tests
{
    public class CyclonePointShaderTests
    {
        [Fact]
        public void AnEmptyBlockMakesAShaderThatDrawsNothing()
        {
            // A block with no points still carries a tag for the block.
            var buffers = new[] { new FieldBuffer(new byte[0], 0), new FieldBuffer(new byte[2], 0), new FieldBuffer(new byte[0], 0) };

            using (var shader = new CyclonePointShader(0.1f, false, new byte[0], buffers, new ProcessedBlockHeaderInfo(), 0))
            {
                Assert.Equal(0, shader.PointCount);
                shader.Draw(null, default(SelviZa.LinearAlgebra.Point3D), null);
            }
        }
    }
}
