using System.Linq;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.Analyses.TargetFinder;
using Xunit;

namespace Analyses.Tests
{
    public class TargetFinderTests
    {
        private const int RowCount = 61;
        private const int ColumnCount = 61;

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void FindsTheCheckerboardTargetInAScanOfColumns(bool withTarget, int expectedTargets)
        {
            var type = SyntheticScan.RecordType();
            // Both angular steps equal the scan's Step, as the points were made.
            ITargetFinder finder = AfterLicenceCheck.BuildTargetFinder(RowCount, ColumnCount, type,
                SyntheticScan.Step, SyntheticScan.Step);

            for (int column = 0; column < ColumnCount; column++)
            {
                byte[] data = SyntheticScan.CompressedColumn(type, RowCount, ColumnCount, column, withTarget);
                // Columns are added in order, but the rows inside each column come last row first.
                finder.AddColumn(column, data.Length, data);
            }
            finder.EndAdd();

            var targets = finder.GetTargets().ToList();
            // Without a target, the speckle and the uniform wall must yield no target at all.
            Assert.Equal(expectedTargets, targets.Count);
            foreach (TargetCenterInfo target in targets)
            {
                Assert.True(target.Center.DistanceTo(new Point3D(0, SyntheticScan.Range, 0)) < 0.005,
                    "centre found at " + target.Center.X + ", " + target.Center.Y + ", " + target.Center.Z);
                // 2π / 0.001 = 6283.18…, which gives 6283.
                Assert.Equal(6283, target.ScanHorizontalResolution);
            }
        }
    }
}
