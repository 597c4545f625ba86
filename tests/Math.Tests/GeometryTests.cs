using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void PlaneFitTakesTheEigenvectorOfTheSmallestScatter()
        {
            // Points on z = 0.5x + 0.25y + 1, fitted as the sample application does: scatter
            // matrix about the centroid, then its eigen decomposition.
            var points = new List<Point3D>();
            for (int i = -2; i <= 2; i++)
                for (int j = -1; j <= 1; j++)
                    points.Add(new Point3D(i, 2 * j, 0.5 * i + 0.5 * j + 1));
            var centroid = new Point3D(0);
            foreach (var p in points) centroid += (Vector3D)p;
            centroid /= points.Count;
            var scatter = new Matrix3x3(0);
            foreach (var p in points) scatter += (p - centroid).OuterProduct(p - centroid);

            // eigen[0] holds the eigenvalues, smallest first, and eigen[1] is the eigenvector of
            // the smallest.
            Vector3D[] eigen = scatter.EigenvaluesAndEigenvectors();
            var plane = new Plane(centroid, eigen[1]);

            // The points lie exactly on a plane, so the smallest scatter is zero and the next one
            // is not.
            Assert.True(eigen[0][0] < 1e-9 && eigen[0][1] > 1e-3);
            // (0.5, 0.25, -1) is normal to z = 0.5x + 0.25y + 1, and being parallel allows either
            // sign.
            Assert.True(eigen[1].IsParallel(new Vector3D(0.5, 0.25, -1).UnitVector(), 1e-9));
            foreach (var p in points)
                Assert.True(plane.DistanceTo(p) < 1e-9);
        }

        [Fact]
        public void PlanesMeetInALineAndTheLineMeetsAThirdPlane()
        {
            var floor = new Plane(new Point3D(0, 0, 1), Vector3D.ZAxis);
            var wall = new Plane(new Point3D(2, 0, 0), Vector3D.XAxis);
            var side = new Plane(new Point3D(0, 3, 0), Vector3D.YAxis);
            var line = new Line3D();
            var hit = new Point3D();

            // z = 1 and x = 2 meet in the line along Y through (2, 0, 1).
            Assert.True(floor.Intersects(wall, ref line));
            Assert.True(line.Direction.IsParallel(Vector3D.YAxis, 1e-9));
            Assert.True(side.Intersects(line, ref hit));
            // That line meets y = 3 at (2, 3, 1).
            Assert.True(hit.DistanceTo(new Point3D(2, 3, 1)) < 1e-9);
            // Parallel planes give no line.
            Assert.False(floor.Intersects(new Plane(new Point3D(0, 0, 5), Vector3D.ZAxis), ref line));
        }

        [Fact]
        public void BoxContainsPointsAndBoxesAndIsClippedByAPlane()
        {
            var box = new Box3D(new Point3D(0, 0, 0), new Point3D(2, 2, 2));

            Assert.True(box.Contains(new Point3D(1, 1, 1)));
            // A point on a face counts as inside.
            Assert.True(box.Contains(new Point3D(2, 0, 1)));
            Assert.False(box.Contains(new Point3D(1, 2.1, 1)));
            Assert.True(box.Contains(new Box3D(new Point3D(0.5, 0.5, 0.5), new Point3D(1, 1, 1))));
            // Reaching x = 3 goes beyond the box.
            Assert.False(box.Contains(new Box3D(new Point3D(1, 1, 1), new Point3D(3, 1, 1))));
            Assert.True(box.Intersects(new Box3D(new Point3D(1, 1, 1), new Point3D(3, 3, 3))));
            // Apart along X, since this box starts at 3 and the first ends at 2.
            Assert.False(box.Intersects(new Box3D(new Point3D(3, 0, 0), new Point3D(4, 1, 1))));

            // Keeps the part on the interior side of the plane x = 1.5.
            var plane = new Plane(new Point3D(1.5, 0, 0), -Vector3D.XAxis);
            var clipped = (Box3D)box.Clone();
            // The clipped box keeps 0 to 1.5 along X, with Y and Z left whole.
            clipped.IntersectWith(plane);
            Assert.True(clipped.Max.DistanceTo(new Point3D(1.5, 2, 2)) < 1e-9);
            Assert.True(clipped.Min.DistanceTo(new Point3D(0, 0, 0)) < 1e-9);
        }

        [Fact]
        public void FloatCornersEncloseTheDoubleBoxAndLeaveRoundingAsItWas()
        {
            var box = new Box3D(new Point3D(0.1, -0.1, 1.0 / 3), new Point3D(0.7, 1e-3, 2.0 / 3));

            // The float corners round outwards, min down and max up, by less than 1e-6.
            Point3DFloat min = box.MinPointFloat;
            Point3DFloat max = box.MaxPointFloat;

            for (int k = 0; k < 3; k++)
            {
                Assert.True(min[k] <= box.Min[k] && min[k] > box.Min[k] - 1e-6);
                Assert.True(max[k] >= box.Max[k] && max[k] < box.Max[k] + 1e-6);
            }
            // Back to nearest: 0.1 rounds up and 0.7 down again.
            double tenth = box.Min.X, sevenTenths = box.Max.X;
            Assert.True((float)tenth > tenth && (float)sevenTenths < sevenTenths);
        }

        [Fact]
        public void PolarWedgeContainsPointsWithinItsRangesAcrossTheThetaWrap()
        {
            // Theta runs from 0.5 to 1.0, phi from -0.2 to 0.2 and R from 1 to 10.
            var wedge = new PolarWedge(new PolarPoint(0.5, -0.2, 1), new PolarPoint(1.0, 0.2, 10));

            Assert.True(wedge.Contains(new PolarPoint(0.7, 0, 5)));
            // Theta is compared modulo 2π, so 0.7 - 2π is inside too.
            Assert.True(wedge.Contains(new PolarPoint(0.7 - 2 * System.Math.PI, 0, 5)));
            Assert.False(wedge.Contains(new PolarPoint(1.2, 0, 5)));
            Assert.False(wedge.Contains(new PolarPoint(0.7, 0.3, 5)));
            Assert.False(wedge.Contains(new PolarPoint(0.7, 0, 11)));
            // A default wedge contains nothing.
            Assert.False(new PolarWedge().Contains(new PolarPoint(0.7, 0, 5)));

            // Converting through StandardPolarWedge and back keeps the ranges.
            PolarWedge back = new StandardPolarWedge(wedge).ToPolarWedge();
            Assert.Equal(0.5, back.Min.Theta, 12);
            Assert.Equal(1.0, back.Max.Theta, 12);
            Assert.Equal(-0.2, back.Min.Phi, 12);
            Assert.Equal(10, back.Max.R, 12);
        }

        [Fact]
        public void Vector2DArithmeticPlacesPointsOnLinesAndPolygons()
        {
            var line = new Line2D(new Point2D(0, 0), new Vector2D(2, 2));
            // The foot of the perpendicular from (2, 0) onto y = x is (1, 1).
            Point2D foot = line.ClosestPointTo(new Point2D(2, 0));
            Assert.Equal(1, foot.X, 12);
            Assert.Equal(1, foot.Y, 12);

            var other = new Line2D(new Point2D(0, 4), new Point2D(4, 0));
            var onOther = new Point2D();
            // y = x meets x + y = 4 at (2, 2), which is the closest point on both lines.
            Point2D onLine = line.ClosestPointToLine(other, ref onOther);
            Assert.Equal(2, onLine.X, 12);
            Assert.Equal(2, onOther.Y, 12);

            var square = new Polygon2D(new List<Point2D>
            {
                new Point2D(0, 0), new Point2D(2, 0), new Point2D(1, 1), new Point2D(2, 2), new Point2D(0, 2)
            });
            // (1, 1) is a notch in the right side, so the hull is the 2 by 2 square, with area 4.
            Polygon2D hull = square.ConvexHull();
            Assert.Equal(4, hull.Size());
            Assert.Equal(4, hull.Area, 12);
            Assert.True(hull.IsCCW());
            Assert.True(square.Contains(new Point2D(0.5, 1)));
            // (1.8, 1) lies in the notch, outside the polygon but inside its hull.
            Assert.False(square.Contains(new Point2D(1.8, 1)));
        }

        [Fact]
        public void MatrixSolvesForVectorsAndRejectsASingularSystem()
        {
            var a = new Matrix(3, 3, new double[] { 2, 1, 0, 1, 3, 1, 0, 1, 4 });
            var b = new Vector(new double[] { 3, 5, 5 });

            // Checked by multiplying back, so any correct solution passes.
            Vector x = a.Solve(b);
            Vector ax = a * x;
            for (int i = 0; i < 3; i++)
                Assert.Equal(b[i], ax[i], 12);

            // The second row is twice the first, so the matrix has no inverse.
            var singular = new Matrix(2, 2, new double[] { 1, 2, 2, 4 });
            var e = Assert.Throws<SingularityException>(() => singular.Solve(new Vector(new double[] { 1, 1 })));
            Assert.Equal("The matrix is singular.", e.Message);
        }
    }
}
