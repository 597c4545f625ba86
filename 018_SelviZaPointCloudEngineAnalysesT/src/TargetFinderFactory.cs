using System;
using System.ComponentModel;
using SelviZa.ApiFramework.Core;
using SelviZa.Geometry;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Analyses.ColumnStream;
using SelviZa.Licensing;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    /// <summary>
    /// Factory class for target finders
    /// </summary>
    [LicenseProvider(typeof(AuthorizationComponent))]
    public class TargetFinderFactory
    {
        /// <summary>
        /// The start and maximum widths are equal, so the algorithm is always given one fixed
        /// window width of 41.
        /// </summary>
        private const int _StartWidth = 41;
        private const int _MaxWidth = 41;
        /// <summary>
        /// These hold zero until a public Build overload runs, so CanFindTargetWithin on a fresh
        /// factory computes a sample size of zero and returns false for any positive distance.
        /// </summary>
        private int _ScanHorizontalResolution = 0;
        private int _ScanVerticalResolution = 0;
        /// <summary>
        /// 0.1524 m is six inches.
        /// </summary>
        private const double _TARGET_SIZE = 0.1524; // in meters (6 inch)
        private const int _MIN_WINDOW_SIZE = 11;

        /// <summary>
        /// Constructor for factory
        /// </summary>
        public TargetFinderFactory()
        {
            // Setting the license context before Validate is required, because Validate checks
            // against whatever context is current.
            LicenseManager.CurrentContext = LicenseUtilities.License;
            // Validate throws if the license check fails, so an unlicensed factory is never
            // constructed; the empty using block only disposes the returned license.
            using (LicenseManager.Validate(GetType(), this))
            {
            }
        }

        /// <summary>
        /// Determines if at particular distance (in m) a target can be found
        /// </summary>
        /// <param name="distanceInMeter">Distance in m</param>
        /// <returns></returns>
        public bool CanFindTargetWithin(double distanceInMeter)
        {
            // sample size = target size * sqrt(2) * HorizontalResolution / (4pi * distanceInMeter)
            double sampleSize = _TARGET_SIZE * Math.Sqrt(2.0) * (double)_ScanHorizontalResolution / (4.0 * Math.PI * distanceInMeter);
            // Worked example: at 40000 columns per turn and 10 m the sample size is 0.1524 * 1.414
            // * 40000 / 125.66, about 68.6, which passes; at 60 m it is about 11.4, just above the
            // 11 minimum. A distance of zero gives infinity and returns true.
            return sampleSize >= _MIN_WINDOW_SIZE;
        }

        /// <summary>
        /// Picks the column subsampling step that brings the horizontal resolution down to roughly
        /// 20000 columns per full turn.
        /// </summary>
        private static int GetColumnInterval(int resolution)
        {
            // The float comparison with 20000.5 keeps 20000 itself on the step-of-1 side.
            if (resolution < 20000.5f)
            {
                return 1;
            }
            else // resolution > 20000
            {
                // Adding 0.5 before truncation rounds to the nearest step: 30000 gives 1.5 + 0.5 =
                // 2, while 29999 gives 1.99995 and truncates to 1.
                float interval = (((float)resolution) * 1f / 20000f) + 0.5f;
                return (int)interval;
            }
        }

        /// <summary>
        /// A columnCount of zero gives an infinite or NaN interval rather than throwing, since this
        /// is floating-point division.
        /// </summary>
        private static double GetAzimuthInterval(int columnCount, PolarWedge polarBounds)
        {  
            return polarBounds.ThetaSpan / columnCount;
        }

        private static int GetHorizontalResolution(double azimuthInterval)
        {  
            // Converts radians per column into columns per full turn, truncated: an interval of
            // 2*pi/40000 gives 40000, or 39999 if rounding lands just below.
            int horizontalResolution = (int)((2.0 * Math.PI) / azimuthInterval);
            return horizontalResolution;
        }

        private static double GetElevationInterval(int rowCount, PolarWedge polarBounds)
        {
            return polarBounds.PhiSpan / rowCount;
        }

        private static int GetVerticalResolution(double elevationInterval)
        {
            // Measured over a full 2*pi turn, like the horizontal resolution, not over half a
            // turn.
            int verticalResolution = (int)((2.0 * Math.PI) / elevationInterval);
            return verticalResolution;
        }

        /// <summary>
        /// Build target finder
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="scanHorizontalResolution">HOrizontal scan resolution in columns</param>
        /// <param name="scanVerticalResolution">Vertical scan resolution in rows</param>
        /// <returns></returns>
        private ITargetFinderInner BuildUncompressed(int rowCount, int columnCount, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution)
        {
            // The algorithm is added before Build, so the processor it produces already includes
            // it.
            var builder = new ColumnStreamProcessorBuilder(rowCount, columnCount, typeInfo);
            // The consumer is shared by the algorithm and the returned finder, so targets found
            // during streaming are the ones GetTargets later reports.
            var consumer = new TargetConsumer(scanHorizontalResolution, scanVerticalResolution);
            var algorithm = new TargetFindingAlgorithm(_StartWidth, _MaxWidth, scanHorizontalResolution, consumer);
            builder.AddAlgorithm(algorithm);

            IColumnStreamProcessor processor = builder.Build();

            return new TargetFinder(processor, consumer);
        }

        private ITargetFinder BuildInner(int rowCount, int columnCount, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution)
        {
            // Build the target finder
            ITargetFinderInner targetFinder = BuildUncompressed(rowCount, columnCount, typeInfo, scanHorizontalResolution, scanVerticalResolution);

            // Build a decompressor
            Decompressor decompressor = new DecompressorFactory().Build(rowCount, columnCount, typeInfo);

            // The decompressor is built for the same row and column counts as the inner finder
            // here, since no subsampling takes place.
            return new TargetFinderCompressed(targetFinder, decompressor);
        }

        /// <summary>
        /// Build a target finder
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="scanHorizontalResolution">HOrizontal scan resolution in columns</param>
        /// <param name="scanVerticalResolution">Vertical scan resolution in rows</param>
        /// <param name="subsample">Subsampling factor</param>
        /// <returns></returns>
        internal ITargetFinder Build(int rowCount, int columnCount, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution, int subsample)
        {
            // A step of 1 skips the subsampler completely, so nothing needs to be rescaled.
            if (subsample == 1)
            {
                return BuildInner(rowCount, columnCount, typeInfo, scanHorizontalResolution, scanVerticalResolution);
            }

            // Create a subsampler
            Subsampler subsampler = new Subsampler(rowCount, typeInfo.GetBytePackingSize(), subsample);

            // Compute the modified counts
            int subsampledRows = subsampler.GetSubsampledCount(rowCount);
            int subsampledColumns = subsampler.GetSubsampledCount(columnCount);
            // The resolutions are mapped as indices while the row and column counts are mapped as
            // counts, so the subsampled finder sees the reduced angular resolution.
            int subsampledScanHorizontalResolution = subsampler.GetSubsampledIndex(scanHorizontalResolution);
            int subsampledScanVerticalResolution = subsampler.GetSubsampledIndex(scanVerticalResolution);

            // Build a target finder
            ITargetFinder targetFinder = BuildInner(subsampledRows, subsampledColumns, typeInfo, subsampledScanHorizontalResolution, subsampledScanVerticalResolution);

            // Build subsampled wrapper
            TargetFinderSubsample subsampledTargetFinder = new TargetFinderSubsample(targetFinder, subsampler);

            // Build a decompressor
            Decompressor decompressor = new DecompressorFactory().Build(rowCount, columnCount, typeInfo);

            // The decompressor uses the full, unsubsampled counts, because it runs ahead of the
            // subsampler on the raw input.
            return new TargetFinderCompressed(subsampledTargetFinder, decompressor);
        }

        /// <summary>
        /// The subsampling step comes only from the horizontal resolution, and the same step is
        /// also applied to rows.
        /// </summary>
        internal ITargetFinder Build(int rowCount, int columnCount, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution)
        {
            int columnStep = GetColumnInterval(scanHorizontalResolution);

            return Build(rowCount, columnCount, typeInfo, scanHorizontalResolution, scanVerticalResolution, columnStep);
        }

        /// <summary>
        /// Build a target finder
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="azimuthInterval">Interval in radians per column in azimuth angle</param>
        /// <param name="elevationInterval">Interval in radians per row in elevation angle</param>
        public ITargetFinder Build(int rowCount, int columnCount, TypeInfo typeInfo, double azimuthInterval, double elevationInterval)
        {
            // These overloads store the resolutions on the factory, so later CanFindTargetWithin
            // calls reflect the most recent build. The factory is therefore stateful and is not
            // meant to be shared across concurrent builds.
            _ScanHorizontalResolution = GetHorizontalResolution(azimuthInterval);
            _ScanVerticalResolution = GetVerticalResolution(elevationInterval);

            return Build(rowCount, columnCount, typeInfo, _ScanHorizontalResolution, _ScanVerticalResolution);
        }

        /// <summary>
        /// Build a target finder
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="polarBounds">Polar bounds object provides a mapping between image rows, columns to
        /// elevation and azimuth angle</param>
        /// <returns></returns>
        public ITargetFinder Build(int rowCount, int columnCount, TypeInfo typeInfo, PolarWedge polarBounds)
        {
            // Each interval is the wedge span divided by the grid count, then scaled up to a full
            // turn to give a resolution.
            double azimuthInterval = GetAzimuthInterval(columnCount, polarBounds);
            _ScanHorizontalResolution = GetHorizontalResolution(azimuthInterval);
            double elevationInterval = GetElevationInterval(rowCount, polarBounds);
            _ScanVerticalResolution = GetVerticalResolution(elevationInterval);

            return Build(rowCount, columnCount, typeInfo, _ScanHorizontalResolution, _ScanVerticalResolution);
        }

        /// <summary>
        /// Rows below splitRow go to the first finder and the remaining rowCount - splitRow rows go
        /// to the second; splitRow must lie between 0 and rowCount.
        /// </summary>
        private ITargetFinderInner BuildSplitRowInner(int rowCount, int columnCount, int splitRow, int primaryWindow, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution)
        {
            // Build target finders for each subcomponent
            ITargetFinderInner[] targetFinders = new ITargetFinderInner[2];
            targetFinders[0] = BuildUncompressed(splitRow, columnCount, typeInfo, scanHorizontalResolution, scanVerticalResolution);
            targetFinders[1] = BuildUncompressed(rowCount - splitRow, columnCount, typeInfo, scanHorizontalResolution, scanVerticalResolution);

            // Build splitter
            var primaryIndexOffset = typeInfo.GetBytePackingOffsetByName((Identifier)"PointCloudEngine.Property.GridIndex2D");
            // The splitter needs the packed record size and the byte offset of the 2D grid index,
            // so it can read and re-route each point by its row.
            return new TargetFinderSplitRow(targetFinders, splitRow, primaryWindow, typeInfo.GetBytePackingSize(), rowCount, primaryIndexOffset);
        }

        internal ITargetFinder BuildSplitRow(int rowCount, int columnCount, int splitRow, int primaryWindow, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution, int subsample)
        {
            if (subsample == 1)
            {
                // Build the target finder
                ITargetFinderInner innerTargetFinder = BuildSplitRowInner(rowCount, columnCount, splitRow, primaryWindow, typeInfo, scanHorizontalResolution, scanVerticalResolution);

                // Build a decompressor
                Decompressor innerDecompressor = new DecompressorFactory().Build(rowCount, columnCount, typeInfo);

                return new TargetFinderCompressed(innerTargetFinder, innerDecompressor);
            }
            // Create a subsampler
            Subsampler subsampler = new Subsampler(rowCount, typeInfo.GetBytePackingSize(), subsample);

            // Compute the modified counts
            int subsampledRows = subsampler.GetSubsampledCount(rowCount);
            int subsampledColumns = subsampler.GetSubsampledCount(columnCount);
            // The split row is scaled the same way as the counts, which keeps the boundary
            // consistent with the subsampled row count.
            int subsampledSplitRow = subsampler.GetSubsampledCount(splitRow);
            int subsampledScanHorizontalResolution = subsampler.GetSubsampledIndex(scanHorizontalResolution);
            int subsampledScanVerticalResolution = subsampler.GetSubsampledIndex(scanVerticalResolution);

            // Build the target finder
            ITargetFinderInner targetFinder = BuildSplitRowInner(subsampledRows, subsampledColumns, subsampledSplitRow, 
                primaryWindow, typeInfo, subsampledScanHorizontalResolution, subsampledScanVerticalResolution);

            // Build wrapper
            TargetFinderSubsample subsampledTargetFinder = new TargetFinderSubsample(targetFinder, subsampler);

            // Build a decompressor
            Decompressor decompressor = new DecompressorFactory().Build(rowCount, columnCount, typeInfo);

            // As in Build, the decompressor is sized from the original counts because it sits
            // outermost.
            return new TargetFinderCompressed(subsampledTargetFinder, decompressor);
        }

        internal ITargetFinder BuildSplitRow(int rowCount, int columnCount, int splitRow, int primaryWindow, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution)
        {
            int columnStep = GetColumnInterval(scanHorizontalResolution);

            return BuildSplitRow(rowCount, columnCount, splitRow, primaryWindow, typeInfo, scanHorizontalResolution, scanVerticalResolution, columnStep);
        }

        /// <summary>
        /// Build a target finder that examines the top and bottom halves of the image independently
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="splitRow">Row within the image that forms the split between the bottom and top of the image</param>
        /// <param name="primaryWindow">Starting sampling window for finding targets</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="azimuthInterval">Angular step size in azimuth in radians per column</param>
        /// <param name="elevationInterval">Angular step size in elevation in radians per row</param>
        /// <returns></returns>
        public ITargetFinder BuildSplitRow(int rowCount, int columnCount, int splitRow, int primaryWindow, TypeInfo typeInfo, double azimuthInterval, double elevationInterval)
        {
            _ScanHorizontalResolution = GetHorizontalResolution(azimuthInterval);
            _ScanVerticalResolution = GetVerticalResolution(elevationInterval);

            return BuildSplitRow(rowCount, columnCount, splitRow, primaryWindow, typeInfo, _ScanHorizontalResolution, _ScanVerticalResolution);
        }

        /// <summary>
        /// Build a target finder that examines the top and bottom halves of the image independently
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="splitRow">Row within the image that forms the split between the bottom and top of the image</param>
        /// <param name="primaryWindow">Starting sampling window for finding targets</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="polarBounds">PolarWedge to determine resolution</param>
        /// <returns></returns>
        public ITargetFinder BuildSplitRow(int rowCount, int columnCount, int splitRow, int primaryWindow, TypeInfo typeInfo, PolarWedge polarBounds)
        {
            double azimuthInterval = GetAzimuthInterval(columnCount, polarBounds);
            _ScanHorizontalResolution = GetHorizontalResolution(azimuthInterval);

            double elevationInterval = GetElevationInterval(rowCount, polarBounds);
            _ScanVerticalResolution = GetVerticalResolution(elevationInterval);

            return BuildSplitRow(rowCount, columnCount, splitRow, primaryWindow, typeInfo, _ScanHorizontalResolution, _ScanVerticalResolution);
        }

        /// <summary>
        /// The first finder covers columns before splitColumn and the second covers the rest;
        /// unlike the row split, this one needs no index offset.
        /// </summary>
        private ITargetFinderInner BuildSplitColumnInner(int rowCount, int columnCount, int splitColumn, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution)
        {
            // Build target finders for each subcomponent
            ITargetFinderInner[] targetFinders = new ITargetFinderInner[2];
            //Build Target Finders for inner and outer swath
            targetFinders[0] = BuildUncompressed(rowCount, splitColumn, typeInfo, scanHorizontalResolution, scanVerticalResolution);
            targetFinders[1] = BuildUncompressed(rowCount, columnCount - splitColumn, typeInfo, scanHorizontalResolution, scanVerticalResolution);

            return new TargetFinderSplitColumn(targetFinders, splitColumn);
        }

        /// <summary>
        /// This has the same layering as BuildSplitRow: decompressor, then optional subsampler,
        /// then the split column finders.
        /// </summary>
        internal ITargetFinder BuildSplitColumn(int rowCount, int columnCount, int splitColumn, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution, int subsample)
        {
            if (subsample == 1)
            {
                ITargetFinderInner innerTargetFinder = BuildSplitColumnInner(rowCount, columnCount, splitColumn, typeInfo, scanHorizontalResolution, scanVerticalResolution);

                Decompressor innerDecompressor = new DecompressorFactory().Build(rowCount, columnCount, typeInfo);

                return new TargetFinderCompressed(innerTargetFinder, innerDecompressor);
            }

            // Create a subsampler
            Subsampler subsampler = new Subsampler(rowCount, typeInfo.GetBytePackingSize(), subsample);

            // Compute the modified counts
            int subsampledRows = subsampler.GetSubsampledCount(rowCount);
            int subsampledColumns = subsampler.GetSubsampledCount(columnCount);
            // The split column is scaled as a count, consistent with subsampledColumns.
            int subsampledSplitColumn = subsampler.GetSubsampledCount(splitColumn);
            int subsampledScanHorizontalResolution = subsampler.GetSubsampledIndex(scanHorizontalResolution);
            int subsampledScanVerticalResolution = subsampler.GetSubsampledIndex(scanVerticalResolution);

            ITargetFinderInner targetFinder = BuildSplitColumnInner(subsampledRows, subsampledColumns, subsampledSplitColumn,
                typeInfo, subsampledScanHorizontalResolution, subsampledScanVerticalResolution);

            TargetFinderSubsample subsampledTargetFinder = new TargetFinderSubsample(targetFinder, subsampler);

            Decompressor decompressor = new DecompressorFactory().Build(rowCount, columnCount, typeInfo);

            return new TargetFinderCompressed(subsampledTargetFinder, decompressor);
        }

        internal ITargetFinder BuildSplitColumn(int rowCount, int columnCount, int splitColumn, TypeInfo typeInfo, int scanHorizontalResolution, int scanVerticalResolution)
        {
            int columnStep = GetColumnInterval(scanHorizontalResolution);

            return BuildSplitColumn(rowCount, columnCount, splitColumn, typeInfo, scanHorizontalResolution, scanVerticalResolution, columnStep);
        }

        /// <summary>
        /// Build a target finder that examines the inner and outer halves of the image independently
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="splitColumn">Column within the image that forms the split between the bottom and top of the image</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="azimuthInterval">Angular step size in azimuth in radians per column</param>
        /// <param name="elevationInterval">Angular step size in elevation in radians per row</param>
        /// <returns></returns>
        public ITargetFinder BuildSplitColumn(int rowCount, int columnCount, int splitColumn, TypeInfo typeInfo, double azimuthInterval, double elevationInterval)
        {
            _ScanHorizontalResolution = GetHorizontalResolution(azimuthInterval);
            _ScanVerticalResolution = GetVerticalResolution(elevationInterval);

            return BuildSplitColumn(rowCount, columnCount, splitColumn, typeInfo, _ScanHorizontalResolution, _ScanVerticalResolution);
        }

        /// <summary>
        /// Build a target finder that examines the inner and outer halves of the image independently
        /// </summary>
        /// <param name="rowCount">Row count</param>
        /// <param name="columnCount">Column count</param>
        /// <param name="splitColumn">Column within the image that forms the split between the bottom and top of the image</param>
        /// <param name="typeInfo">Target finder type; provides the distance</param>
        /// <param name="polarBounds">PolrWedge to determine resolution</param>
        /// <returns></returns>
        public ITargetFinder BuildSplitColumn(int rowCount, int columnCount, int splitColumn, TypeInfo typeInfo, PolarWedge polarBounds)
        {
            double azimuthInterval = GetAzimuthInterval(columnCount, polarBounds);
            _ScanHorizontalResolution = GetHorizontalResolution(azimuthInterval);

            double elevationInterval = GetElevationInterval(rowCount, polarBounds);
            _ScanVerticalResolution = GetVerticalResolution(elevationInterval);

            return BuildSplitColumn(rowCount, columnCount, splitColumn, typeInfo, _ScanHorizontalResolution, _ScanVerticalResolution);
        }
    }
}
