using SelviZa.Grids;
using Xunit;

namespace Math.Tests
{
    public class GridIntersectionTests
    {
        [Fact]
        public void RangesThatOnlyTouchAtTheirExclusiveEndDoNotIntersect()
        {
            var upper = new GridRange(0, 0, 2, 3);

            // Starting exactly at the other's exclusive end of 2 is touching, not overlapping.
            Assert.False(upper.Intersects(new GridRange(2, 0, 4, 3)));
            Assert.False(upper.Intersects(new GridRange(0, 3, 2, 5)));
            Assert.True(upper.Intersects(new GridRange(1, 2, 4, 5)));
        }

        [Fact]
        public void SubsamplesIntersectOnlyWhenTheOffsetsAgreeModuloTheCommonDivisorOfTheSteps()
        {
            // Offset 0, step 4.
            var everyFourth = new SubsampleInt1D(0, 4);

            // 0, 4, 8, 12 ... and 1, 7, 13, 19 ... never meet; 0, 4, 8 ... and 2, 8, 14 ... meet at 8.
            Assert.False(everyFourth.Intersects(new SubsampleInt1D(1, 6)));
            // Checked both ways round, so the result must not depend on order.
            Assert.False(new SubsampleInt1D(1, 6).Intersects(everyFourth));
            // gcd(4, 6) = 2; offsets 0 and 2 agree modulo 2, while 0 and 1 do not.
            Assert.True(everyFourth.Intersects(new SubsampleInt1D(2, 6)));
        }
    }
}
