using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class PerspectiveViewportTests
    {
        [Fact]
        public void FastProjectedAreaIsMeasuredInPixels()
        {
            // Eye at the origin, a 2 by 2 image plane at distance 1 over 200 by 200 pixels.
            var viewport = new PerspectiveViewport(new Point3D(0, 0, 0), new Plane(new Point3D(0, 0, -1), Vector3D.ZAxis),
                Vector3D.XAxis, new Vector2D(2, 2), 200, 200);
            // A 2-unit face about 100 away covers 0.02 units on the image plane, which is about 2
            // pixels across.
            var box = new Box3D(new Point3D(-1, -1, -101), new Point3D(1, 1, -99));

            double radius = viewport.ProjectedPixelRadius(box);
            double area = viewport.FastProjectedPixelArea(box);

            // The fast area must be within 20% of a disc of that radius.
            Assert.InRange(area, 0.8 * System.Math.PI * radius * radius, 1.2 * System.Math.PI * radius * radius);
        }
    }
}
