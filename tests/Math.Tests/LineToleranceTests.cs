using System.Collections.Generic;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class LineToleranceTests
    {
        [Fact]
        public void EqualLinesWithAnotherOriginAndReversedDirectionAreFoundInAHashSet()
        {
            var line = new Line3D(new Point3D(0, 0, 0), new Vector3D(1, 0, 0));
            var same = new Line3D(new Point3D(5, 0, 0), new Vector3D(-1, 0, 0));
            var set = new HashSet<Line3D> { line };

            Assert.True(line.Equals(same));
            Assert.Contains(same, set);

            var line2D = new Line2D(new Point2D(0, 0), new Vector2D(1, 0));
            var same2D = new Line2D(new Point2D(5, 0), new Vector2D(-1, 0));
            Assert.True(line2D.Equals(same2D));
            Assert.Contains(same2D, new HashSet<Line2D> { line2D });
        }

        [Fact]
        public void LineEqualsAndIsCollinearWithADiagonalLineThroughAnotherOfItsPoints()
        {
            var line = new Line3D(new Point3D(0, 0, 0), new Vector3D(1, 1, 1));
            var same = new Line3D(new Point3D(2, 2, 2), new Vector3D(-1, -1, -1));

            Assert.True(line.Equals(same));
            Assert.True(line.IsCollinear(same));
            Assert.False(line.Equals(new Line3D(new Point3D(2, 2, 2.1), new Vector3D(1, 1, 1))));
        }

        [Fact]
        public void ParallelLinesWhoseDirectionsDifferByRoundingGiveFiniteClosestPoints()
        {
            // (1, 2, 3) and (0.2, 0.4, 0.6) normalize to unit vectors that differ in the last bit.
            var line = new Line3D(new Point3D(0, 0, 0), new Vector3D(1, 2, 3));
            var other = new Line3D(new Point3D(0, 1, 0), new Vector3D(0.2, 0.4, 0.6));
            Assert.True(line.Direction != other.Direction);

            var onOther = new Point3D();
            Point3D onLine = line.ClosestPointToLine(other, out onOther);

            Assert.True(line.DistanceTo(onLine) < 1e-9);
            Assert.True(other.DistanceTo(onOther) < 1e-9);
            Assert.Equal(line.DistanceTo(other.Point), onLine.DistanceTo(onOther), 9);
            Assert.True(line.IsCoplanar(other));

            var line2D = new Line2D(new Point2D(0, 0), new Vector2D(1, 3));
            var other2D = new Line2D(new Point2D(0, 1), new Vector2D(0.3, 0.9));
            Assert.True(line2D.Direction != other2D.Direction);
            var onOther2D = new Point2D();
            Point2D onLine2D = line2D.ClosestPointToLine(other2D, ref onOther2D);
            Assert.Equal(line2D.DistanceTo(other2D.Point), onLine2D.DistanceTo(onOther2D), 9);
        }

        [Fact]
        public void IntersectingDiagonalLinesAreReportedAsIntersectingAndCoplanar()
        {
            var direction = new Vector3D(0.3, 0.7, 1.1);
            var meet = new Point3D(0.1, 0.2, 0.3) + 2.5 * direction;
            var line = new Line3D(new Point3D(0.1, 0.2, 0.3), direction);
            var other = new Line3D(meet, new Vector3D(1.3, -0.4, 0.2));
            var hit = new Point3D();

            Assert.True(line.Intersects(other, out hit));
            Assert.True(hit.DistanceTo(meet) < 1e-9);
            Assert.True(line.IsCoplanar(other));
            Assert.False(line.Intersects(new Line3D(meet + new Vector3D(0, 0, 0.01), new Vector3D(1.3, -0.4, 0.2))));
        }
    }
}
