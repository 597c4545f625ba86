using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class PolarWedgeContainmentTests
    {
        private static readonly PolarWedge Narrow = new PolarWedge(new PolarPoint(0.5, -0.2, 1), new PolarPoint(1.0, 0.2, 10));

        [Fact]
        public void APartialWedgeDoesNotContainTheFullWedge()
        {
            var full = new PolarWedge(new PolarPoint(PolarWedge.ThetaMin, PolarWedge.PhiMin, PolarWedge.RMin),
                new PolarPoint(PolarWedge.ThetaMax, PolarWedge.PhiMax, PolarWedge.RMax));

            Assert.True(full.IsFull);
            Assert.False(Narrow.Contains(full));
            Assert.True(full.Contains(Narrow));
        }

        [Fact]
        public void AWedgeWhoseEndsWrapIntoTheRangeButWhichGoesAroundIsNotContained()
        {
            // Theta from 0.6 round to 0.55 + 2PI: both ends fall in [0.5, 1.0] modulo 2PI.
            var aroundTheCircle = new PolarWedge(new PolarPoint(0.6, -0.1, 2), new PolarPoint(0.55 + PolarWedge.TwoPi, 0.1, 5));
            var within = new PolarWedge(new PolarPoint(0.6 + PolarWedge.TwoPi, -0.1, 2), new PolarPoint(0.9 + PolarWedge.TwoPi, 0.1, 5));

            Assert.False(Narrow.Contains(aroundTheCircle));
            Assert.Equal(IntersectionType.Overlaps, Narrow.Intersect(aroundTheCircle));
            Assert.True(Narrow.Contains(within));
            Assert.Equal(IntersectionType.Inside, Narrow.Intersect(within));
        }

        [Fact]
        public void NormalizeThetaWrapsAnAngleThatLandsOnARangeEnd()
        {
            Assert.Equal(0.5, PolarWedge.NormalizeTheta(0.5 + PolarWedge.TwoPi, 0.5, 1.0), 9);
            Assert.Equal(1.0, PolarWedge.NormalizeTheta(1.0 - PolarWedge.TwoPi, 0.5, 1.0), 9);
        }
    }
}
