using System;
using System.Linq;
using SelviZa.LinearAlgebra;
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

        [Fact]
        public void FindsATargetTurnedByThirtyDegrees()
        {
            var type = SyntheticScan.RecordType();
            ITargetFinder finder = AfterLicenceCheck.BuildTargetFinder(Count, Count, type, SyntheticScan.Step, SyntheticScan.Step);
            for (int column = 0; column < Count; column++)
            {
                byte[] data = SyntheticScan.CompressedColumn(type, Count, Count, column, true, 30 * Math.PI / 180);
                finder.AddColumn(column, data.Length, data);
            }
            finder.EndAdd();

            var targets = finder.GetTargets().ToList();
            Assert.Single(targets);
            Assert.True(targets[0].Center.DistanceTo(new Point3D(0, SyntheticScan.Range, 0)) < 0.005);
        }
    }
}
