using System;
using System.Linq;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Analyses.TargetFinder;
using Xunit;

namespace Analyses.Tests
{
    /// <summary>
    /// The wall of <see cref="SyntheticScan"/> with its checkerboard target turned in the wall's
    /// plane, so that the target's lines no longer run along the scan's rows and columns.
    /// </summary>
    public class TurnedTargetTests
    {
        private const int Count = 61;
        private const double TargetHalfSide = 0.0762;
        private const double BeamRadius = 0.003;

        private static short Intensity(double x, double z, double turn)
        {
            double sum = 0;
            int count = 0;
            for (double u = -BeamRadius + 0.0005; u < BeamRadius; u += 0.001)
            {
                for (double v = -BeamRadius + 0.0005; v < BeamRadius; v += 0.001)
                {
                    if (u * u + v * v > BeamRadius * BeamRadius)
                        continue;
                    double a = Math.Cos(turn) * (x + u) + Math.Sin(turn) * (z + v);
                    double b = -Math.Sin(turn) * (x + u) + Math.Cos(turn) * (z + v);
                    bool onTarget = Math.Abs(a) < TargetHalfSide && Math.Abs(b) < TargetHalfSide;
                    sum += !onTarget ? 15000 : a * b > 0 ? 20000 : -20000;
                    count++;
                }
            }
            return (short)Math.Round(sum / count);
        }

        private static byte[] Column(TypeInfo type, int column, double turn)
        {
            int stride = type.GetBytePackingSize();
            int location = type.GetBytePackingOffsetByName(WellKnownFields.Location3DProperty.Name);
            int gridIndex = type.GetBytePackingOffsetByName(WellKnownFields.GridIndex2DProperty.Name);
            int intensity = type.GetBytePackingOffsetByName(WellKnownFields.IntensityProperty.Name);
            var data = new byte[Count * stride];
            for (int row = 0; row < Count; row++)
            {
                double azimuth = (column - (Count - 1) / 2.0) * SyntheticScan.Step;
                double elevation = (row - (Count - 1) / 2.0) * SyntheticScan.Step;
                double scale = SyntheticScan.Range / (Math.Cos(azimuth) * Math.Cos(elevation));
                double x = Math.Sin(azimuth) * Math.Cos(elevation) * scale;
                double z = Math.Sin(elevation) * scale;

                int record = row * stride;
                Buffer.BlockCopy(new[] { x, SyntheticScan.Range, z }, 0, data, record + location, 3 * sizeof(double));
                Buffer.BlockCopy(new[] { row, column }, 0, data, record + gridIndex, 2 * sizeof(int));
                Buffer.BlockCopy(BitConverter.GetBytes(Intensity(x, z, turn)), 0, data, record + intensity, sizeof(short));
            }
            return data;
        }

        [Fact]
        public void FindsATargetTurnedByThirtyDegrees()
        {
            var type = SyntheticScan.RecordType();
            ITargetFinder finder = AfterLicenceCheck.BuildTargetFinder(Count, Count, type, SyntheticScan.Step, SyntheticScan.Step);
            for (int column = 0; column < Count; column++)
            {
                byte[] data = Column(type, column, 30 * Math.PI / 180);
                finder.AddColumn(column, data.Length, data);
            }
            finder.EndAdd();

            var targets = finder.GetTargets().ToList();
            Assert.Single(targets);
            Assert.True(targets[0].Center.DistanceTo(new Point3D(0, SyntheticScan.Range, 0)) < 0.005);
        }
    }
}
