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
        private const double Range = 5.0;
        private const double Step = 0.001;
        private const double TargetHalfSide = 0.0762;
        private const double BeamRadius = 0.003;

        /// <summary>
        /// The 41 by 41 points around a checkerboard target hanging straight ahead on a wall, as the
        /// scan of <see cref="SyntheticScan"/> has them, with intensities from 0 (black) to 255
        /// (white) and the grey of a return that covers both.
        /// </summary>
        private static void TargetNeighbourhood(List<Point3D> points, List<float> intensities)
        {
            for (int row = -20; row <= 20; row++)
            {
                for (int column = -20; column <= 20; column++)
                {
                    double azimuth = column * Step;
                    double elevation = row * Step;
                    double scale = Range / (Math.Cos(azimuth) * Math.Cos(elevation));
                    double x = Math.Sin(azimuth) * Math.Cos(elevation) * scale;
                    double z = Math.Sin(elevation) * scale;

                    double sum = 0;
                    int count = 0;
                    for (double u = -BeamRadius + 0.0005; u < BeamRadius; u += 0.001)
                    {
                        for (double v = -BeamRadius + 0.0005; v < BeamRadius; v += 0.001)
                        {
                            if (u * u + v * v > BeamRadius * BeamRadius)
                                continue;
                            bool onTarget = Math.Abs(x + u) < TargetHalfSide && Math.Abs(z + v) < TargetHalfSide;
                            sum += !onTarget ? 190 : (x + u) * (z + v) > 0 ? 255 : 0;
                            count++;
                        }
                    }
                    points.Add(new Point3D(x, Range, z));
                    intensities.Add((float)(sum / count));
                }
            }
        }

        [Fact]
        public void FitsTheCentreOfATargetWhoseIntensitiesRunFrom0To255()
        {
            var points = new List<Point3D>();
            var intensities = new List<float>();
            TargetNeighbourhood(points, intensities);

            Type type = typeof(ITargetFinder).Assembly.GetType("SelviZa.PointCloudEngine.Analyses.TargetFinder.TargetCenterFinding", true);
            object finding = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { new Point3D(0.001, Range, 0.002) }, null);
            var arguments = new object[] { points, intensities, null, null };
            bool found = (bool)type.GetMethod("FindTargetCenter").Invoke(finding, arguments);

            Assert.True(found);
            var centre = (Point3D)arguments[2];
            Assert.True(centre.DistanceTo(new Point3D(0, Range, 0)) < 0.002,
                "centre found at " + centre.X + ", " + centre.Y + ", " + centre.Z);
            Assert.InRange((double)arguments[3], 0.9, 1.0);
        }
    }
}
