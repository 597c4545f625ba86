using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Analyses.ColumnStream;
using SelviZa.PrivateUtilities.Collections;
using Xunit;

namespace Analyses.Tests
{
    public class ColumnStreamTests
    {
        private const int RowCount = 3;
        private const int ColumnCount = 10;

        /// <summary>
        /// For each centre column, notes what its window of three columns holds: the column a
        /// neighbour's points and intensities came from, or why there is none.
        /// </summary>
        private class WindowRecorder : IColumnBasedAlgorithm
        {
            public readonly ConcurrentDictionary<int, string> Windows = new ConcurrentDictionary<int, string>();

            public ICollection<FieldDescription> InputFields
            {
                get { return new List<FieldDescription> { WellKnownFields.Location3DProperty, WellKnownFields.IntensityProperty }; }
            }

            public int StartWidth { get { return 3; } }
            public int MaxWidth { get { return 3; } }

            public int Run(int centerColumn, CenterListProvider centerListProvider)
            {
                ICenterList<Point3D[]> points = centerListProvider.GetLocation3D();
                ICenterList<short[]> intensities = centerListProvider.GetIntensity();
                var window = new List<string>();
                for (int offset = -1; offset <= 1; offset++)
                {
                    Point3D[] columnPoints;
                    short[] columnIntensities;
                    // Location and intensity must report the same status at each offset, or the
                    // window notes the mismatch.
                    CenterListItemStatus status = points.TryGetValue(offset, out columnPoints);
                    if (status != intensities.TryGetValue(offset, out columnIntensities))
                        window.Add("streams disagree");
                    else
                        window.Add(status == CenterListItemStatus.Valid ? Source(columnPoints, columnIntensities) : status.ToString());
                }
                // TryAdd keeps the first window recorded for a centre, so a centre run twice
                // cannot change the result.
                Windows.TryAdd(centerColumn, string.Join(" ", window));
                return MaxWidth;
            }

            private static string Source(Point3D[] columnPoints, short[] columnIntensities)
            {
                // The column is read from X of row 0. Each row must then hold (column, row, 0) and
                // intensity 10 × column + row; column 3, row 2 gives (3, 2, 0) and 32.
                int column = (int)columnPoints[0].X;
                for (int row = 0; row < RowCount; row++)
                {
                    if (columnPoints[row] != new Point3D(column, row, 0) || columnIntensities[row] != 10 * column + row)
                        return "garbled";
                }
                return column.ToString();
            }
        }

        /// <summary>
        /// One thread uses the 6-column cache, two threads use one cache entry per column, so both
        /// cache rules are covered.
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public async Task EachCentreSeesItsNeighboursAndTheColumnsThatNeverCame(int threadCount)
        {
            // Columns 4 and 9 never arrive; the sequential cache holds only 6 of the 10 columns.
            var recorder = new WindowRecorder();
            var type = SyntheticScan.RecordType();
            IColumnStreamProcessor processor = AfterLicenceCheck.BuildColumnStreamProcessor(RowCount, ColumnCount, type,
                threadCount, recorder);

            Task stream = Task.Run(() =>
            {
                for (int column = 0; column < ColumnCount; column++)
                {
                    if (column != 4 && column != 9)
                        processor.Add(column, SyntheticScan.LabelledColumn(type, RowCount, column));
                }
                processor.EndAdd();
            });
            // A stalled stream fails after 10 s instead of hanging the run. The await then
            // rethrows any exception from the stream.
            Assert.True(await Task.WhenAny(stream, Task.Delay(10000)) == stream, "the stream stalled");
            await stream;
            // Parallel runs may still be going when EndAdd returns.
            var clock = Stopwatch.StartNew();
            // Waits until every centre has a window or 10 s pass. Missing centres then show up in
            // the comparison below.
            while (recorder.Windows.Count < ColumnCount && clock.ElapsedMilliseconds < 10000)
                await Task.Delay(10);

            // Offsets -1, 0 and +1 per centre. Column 0 has no left neighbour and column 9 no
            // right one (OutOfRange). Columns 4 and 9 were never added (Missing), yet still run as
            // centres.
            var expected = new Dictionary<int, string>
            {
                { 0, "OutOfRange 0 1" }, { 1, "0 1 2" }, { 2, "1 2 3" }, { 3, "2 3 Missing" },
                { 4, "3 Missing 5" }, { 5, "Missing 5 6" }, { 6, "5 6 7" }, { 7, "6 7 8" },
                { 8, "7 8 Missing" }, { 9, "8 Missing OutOfRange" },
            };
            // Copied into a plain dictionary so the contents, not the collection types, are
            // compared.
            Assert.Equal(expected, new Dictionary<int, string>(recorder.Windows));
        }
    }
}
