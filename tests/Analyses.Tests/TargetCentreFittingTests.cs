using System;
using System.Collections.Generic;
using System.Reflection;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.Analyses.TargetFinder;
using Xunit;

namespace Analyses.Tests
{
    public class TargetCentreFittingTests
    {
        /// <summary>
        /// The 41 by 41 points around a checkerboard target hanging straight ahead on a wall, as the
        /// scan of <see cref="SyntheticScan"/> has them, with intensities from 0 (black) to 255
        /// (white) and the grey of a return that covers both.
        /// </summary>
        private static void TargetNeighbourhood(List<Point3D> points, List<float> intensities)
        {
            // 40 steps of 5 mm span about 0.2 m, more than the 0.1524 m target, so a wall border
            // surrounds it.
            for (int row = 0; row < 41; row++)
            {
                for (int column = 0; column < 41; column++)
                {
                    double x, z;
                    SyntheticScan.WallPoint(row, column, 41, 41, out x, out z);
                    points.Add(new Point3D(x, SyntheticScan.Range, z));
                    // The wall reads 190 here, between black (0) and white (255).
                    intensities.Add((float)SyntheticScan.BeamAverage(x, z, 0, 190, 255, 0));
                }
            }
        }

        [Fact]
        public void FitsTheCentreOfATargetWhoseIntensitiesRunFrom0To255()
        {
            var points = new List<Point3D>();
            var intensities = new List<float>();
            TargetNeighbourhood(points, intensities);

            // Passing true makes GetType throw if the class is not found under this name, instead
            // of returning null.
            Type type = typeof(ITargetFinder).Assembly.GetType("SelviZa.PointCloudEngine.Analyses.TargetFinder.TargetCenterFinding", true);
            object finding = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { new Point3D(0.001, SyntheticScan.Range, 0.002) }, null);
            // Slots 2 and 3 are filled by the call and read back from this array afterwards.
            var arguments = new object[] { points, intensities, null, null };
            bool found = (bool)type.GetMethod("FindTargetCenter").Invoke(finding, arguments);

            Assert.True(found);
            var centre = (Point3D)arguments[2];
            Assert.True(centre.DistanceTo(new Point3D(0, SyntheticScan.Range, 0)) < 0.002,
                "centre found at " + centre.X + ", " + centre.Y + ", " + centre.Z);
            // The fourth argument, filled by the call, must come back between 0.9 and 1.0.
            Assert.InRange((double)arguments[3], 0.9, 1.0);
        }
    }
}
