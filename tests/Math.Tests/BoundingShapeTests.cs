using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class BoundingShapeTests
    {
        [Fact]
        public void UnionWithAnEmptyBoxLeavesTheBoxAsItWas()
        {
            var box = new Box3D(new Point3D(0, 0, 0), new Point3D(1, 2, 3));

            // A default Box3D is empty and must leave both corners unchanged.
            box.Union(new Box3D());

            Assert.True(box.Min.DistanceTo(new Point3D(0, 0, 0)) < 1e-12);
            Assert.True(box.Max.DistanceTo(new Point3D(1, 2, 3)) < 1e-12);
        }

        [Fact]
        public void BoundingBoxOfATiltedConeEnclosesBothCapCircles()
        {
            var axis = new Vector3D(1, 1, 1).UnitVector();
            var cone = new Cone(1, 2, 5, new Point3D(0, 0, 0), axis);
            Box3D box = cone.BoundingBox;

            // Points on the two cap circles in the direction that leaves each one fastest along X.
            Vector3D widest = (Vector3D.XAxis - axis.Dot(Vector3D.XAxis) * axis).UnitVector();
            // Centre of the far cap, 5 along the unit axis; the radius is 1 at the origin and 2
            // there.
            Point3D end = new Point3D(0, 0, 0) + 5 * axis;
            foreach (Point3D p in new[] { new Point3D(0, 0, 0) + widest, new Point3D(0, 0, 0) - widest, end + 2 * widest, end - 2 * widest })
            {
                Assert.True(box.Contains(p, -1e-9), p + " outside " + box.Min + " - " + box.Max);
            }
        }

        [Fact]
        public void ACloneKeepsItsOwnBoundingPlanesAfterTheOriginalIsReshaped()
        {
            var cone = new Cone(1, 1, 4, new Point3D(0, 0, 0), Vector3D.ZAxis);
            var nearOrigin = new Box3D(new Point3D(-0.2, -0.2, 1), new Point3D(0.2, 0.2, 2));
            var farAway = new Box3D(new Point3D(9.8, -0.2, 1), new Point3D(10.2, 0.2, 2));
            Assert.True(cone.Intersects(nearOrigin));

            cone.Origin = new Point3D(0, 0, 0);
            var clone = (Cone)cone.Clone();
            // Moving the original must not move the clone's planes, so they cannot be shared.
            cone.Origin = new Point3D(10, 0, 0);

            Assert.True(cone.Intersects(farAway));
            Assert.True(clone.Intersects(nearOrigin));
            // Checked again after the clone's query, which must not disturb the original's planes.
            Assert.True(cone.Intersects(farAway));
            Assert.False(cone.Intersects(nearOrigin));
        }
    }
}
