using System.Collections.Generic;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class FenceBoundTests
    {
        [Fact]
        public void ACircularFenceContainsABoxWellInsideIt()
        {
            // Looking down -Z: the circle of radius 10 extruded from z = -1 to z = -21.
            var fence = new CircularExtrudedFenceBound3D(new Circle(new Point2D(0, 0), 10), Transform.Identity, 1, 21, false);
            var inside = new Box3D(new Point3D(-1, -1, -12), new Point3D(1, 1, -10));
            // Spans x from 9 to 11, across the circle's edge at x = 10.
            var straddling = new Box3D(new Point3D(9, -1, -12), new Point3D(11, 1, -10));

            Assert.Equal(IntersectionType.Inside, fence.IntersectsBox(inside));
            Assert.True(fence.Contains(inside));
            Assert.Equal(IntersectionType.Overlaps, fence.IntersectsBox(straddling));
            Assert.False(fence.Contains(straddling));
        }

        [Fact]
        public void APolygonalFenceCanBeBuiltWithoutPoints()
        {
            // An empty point list must not throw, and the fence then contains nothing.
            var fence = new PolygonalExtrudedFenceBound3D(new List<Point2D>(), Transform.Identity, 1, 21, false);

            Assert.False(fence.Contains(new Point3D(0, 0, -10)));
        }
    }
}
