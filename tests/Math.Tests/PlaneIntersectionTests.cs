using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class PlaneIntersectionTests
    {
        [Fact]
        public void CoincidentPlanesGiveNoIntersectionLine()
        {
            var floor = new Plane(new Point3D(0, 0, 1), Vector3D.ZAxis);
            var sameFloor = new Plane(new Point3D(4, -3, 1), Vector3D.ZAxis);
            var line = new Line3D();

            Assert.False(floor.Intersects(sameFloor, ref line));
        }
    }
}
