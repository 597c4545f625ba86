using System.Collections.Generic;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.ReferenceRenderer;
using Xunit;

namespace Rendering.Tests
{
    public class BlockCacheTests
    {
        private static BlockId Id(byte b)
        {
            return new BlockId(new byte[] { 7, b });
        }

        [Fact]
        public void KeepsItsPointCountLimitByDroppingTheLeastRecentlyDrawnBlocks()
        {
            // The cache holds 10 points, so two blocks of 4 (8 points) fit, and a third block (12
            // points) forces one block out.
            var cache = new RenderableBufferCache(10);
            cache.AddOrSet(Id(1), new PointRenderableBuffers(), 4);
            cache.AddOrSet(Id(2), new PointRenderableBuffers(), 4);
            PointRenderableBuffers found;
            // An equal BlockId built from the same bytes finds block 1, and the lookup marks it as
            // the most recently drawn.
            Assert.True(cache.TryGetValue(new BlockId(new byte[] { 7, 1 }), out found));

            cache.AddOrSet(Id(3), new PointRenderableBuffers(), 4);

            Assert.True(cache.ContainsKey(Id(1)));
            Assert.False(cache.ContainsKey(Id(2)));
            Assert.True(cache.ContainsKey(Id(3)));

            // Lowering the capacity to 4 points leaves room only for the newest block.
            cache.SetCapacity(4);
            Assert.False(cache.ContainsKey(Id(1)));
            Assert.True(cache.ContainsKey(Id(3)));
        }
    }
}
