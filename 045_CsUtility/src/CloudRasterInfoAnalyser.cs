/*
 * Works out raster layout metadata for a point cloud and picks a matching stream wrapper. Each
 * constructor validates the input, then tries to copy raster order and split fields already
 * present in the cloud metadata. Failing that, it reads one buffer of records from the property
 * stream and tests it for column-major order, then row-major order. For column-major data it fits
 * a line of elevation angle against row number over one column to find a split row; if one is
 * found, it widens the grid range and chooses a polar stream wrapper. Results are stored during
 * construction and exposed through two read-only properties.
 */
using System;
using System.Linq;
using System.IO;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Images;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Grids;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace CsUtility
{
    /// <summary>
    /// Produce metadata for raster information about a CloudProperty.
    /// This may involve reading from the PropertyStream of the CloudProperty
    /// (e.g. for Polar Rasters, checking whether continuity of gridIndex and
    /// phi manifests itself)
    /// </summary>
    public class CloudRasterInfoAnalyser
    {
        /// <summary>
        /// Constructor.  The cloud property will be queried for its
        /// raster metadata and a PropertyStream will be accessed if
        /// further inspection is needed 
        /// </summary>
        /// <param name="cloud">cloud property with raster metadata</param>
        public CloudRasterInfoAnalyser(IRPropertyContainer cloud)
        {
            // Validation runs first, so the metadata read below is known to be non-null and to
            // carry a grid range, which TryDirectBuild and StreamBuild both read without checking.
            CheckInput(cloud);
            NVElementaryNamedValues metadata = cloud.IntrinsicMetadata;
            // Unless the metadata holds a raster order plus a split index, the cloud's stream is
            // opened and analysed.
            if (!TryDirectBuild(metadata))
            {
                // The stream is disposed at the end of the using block, so none stays open once
                // construction ends.
                using (PropertyStream stream = cloud.GetProperties().GetStream())
                {
                    StreamBuild(stream, metadata);
                }
            }
        }

        /// <summary>
        /// Constructor useful in cases where the caller already has an
        /// open PropertyStream and has pointMetadata arguments. This
        /// facilitates finer control of resource usage
        /// </summary>
        /// <param name="stream">Stream pointing to a cloud with
        /// RasterGridPointMetadata to be analysed</param>
        /// <param name="cloudMetadata">Cloud metadata containing at
        /// least GridRange</param>
        public CloudRasterInfoAnalyser(PropertyStream stream, NVElementaryNamedValues cloudMetadata)
        {
            // The null check has to come before the using block, because the validation below
            // dereferences stream.StreamedType.
            if (stream == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("stream");
            }
            // This constructor takes ownership of the stream. The caller's stream is disposed when
            // construction ends, whether or not it was read, and also when validation throws.
            using (stream)
            {
                CheckInput(cloudMetadata, stream.StreamedType);
                if (!TryDirectBuild(cloudMetadata))
                {
                    StreamBuild(stream, cloudMetadata);
                }
            }
        }

        /// <summary>
        /// Fills both state fields from stream analysis. A result that carries a split column index
        /// field also carries a split row index and gets a polar wrapper; any other result gets a
        /// pass-through wrapper.
        /// </summary>
        private void StreamBuild(PropertyStream stream, NVElementaryNamedValues cloudMetadata)
        {
            // The grid range is known to exist because CheckInput ran first; the cast assumes it
            // is stored as an NVIntBox2D.
            RasterResult rResult = AscertainOtherRasterMetadata(
                stream, (NVIntBox2D)cloudMetadata.GetValueByName(WellKnownFields.GridRangeMetadata.Name));
            if (rResult.Meta.HasNamedField(WellKnownFields.SplitColumnIndexMetadata.Name))
            {
                NVIntBox2D scannedMaxRange = (NVIntBox2D)rResult.Meta.GetValueByName(WellKnownFields.GridRangeMetadata.Name);

                NVIntBox2D originalMaxRange = (NVIntBox2D)cloudMetadata.GetValueByName(WellKnownFields.GridRangeMetadata.Name);

                // SplitIndex is non-null here because CheckColumnMajor sets it in the same branch
                // that adds the split column field. The last argument is the width of the
                // rewritten row range, e.g. Min.X 0 and new Max.X 500 give 501, while
                // originalMaxRange.Max.X keeps the pre-split row maximum.
                _PropertyStreamWrapper = new PolarRasterStreamFactory(
                    rResult.Meta.GetIntByName(WellKnownFields.SplitColumnIndexMetadata.Name),
                     rResult.SplitIndex.Value, originalMaxRange.Max.X, scannedMaxRange.Max.X - scannedMaxRange.Min.X + 1);
            }
            else
            {
                _PropertyStreamWrapper = new PassThroughStreamFactory();
            }
            _RasterMetadata = rResult.Meta;
        }

        /// <summary>
        /// Direct build relies on the Cloud already knowing the raster
        /// metadata.
        /// PCLs that have split columns will have the field
        /// WellKnownFields.SplitColumnIndex field in their metadata and they will also
        /// have a propertyStreamWrapper that modifies the gridranges in accordance
        /// with the presence of the split column
        /// </summary>
        private bool TryDirectBuild(NVElementaryNamedValues cloudMetadata)
        {
            bool isBigDoughnut = false;
            // Returns true only when the metadata has a raster order and also one of the two split
            // index fields. A raster order alone still returns false, so such clouds go through
            // stream analysis.
            if (cloudMetadata.HasNamedField(WellKnownFields.RasterOrderMetadata.Name))
            {
                NVElementaryNamedValuesEx ret = new NVElementaryNamedValuesEx();
                // Builds a new collection holding only grid range, raster order and split index;
                // the grid range lookup relies on CheckInput having confirmed it exists.
                ret.AddField(WellKnownFields.GridRangeMetadata, cloudMetadata.GetValueByName(WellKnownFields.GridRangeMetadata.Name));
                ret.AddField(WellKnownFields.RasterOrderMetadata, cloudMetadata.GetValueByName(WellKnownFields.RasterOrderMetadata.Name));
                if (cloudMetadata.HasNamedField(WellKnownFields.SplitColumnIndexMetadata.Name))
                {
                    ret.AddField(WellKnownFields.SplitColumnIndexMetadata, cloudMetadata.GetValueByName(WellKnownFields.SplitColumnIndexMetadata.Name));
                    isBigDoughnut = true;
                }
                else if (cloudMetadata.HasNamedField(WellKnownFields.SplitRowIndexMetadata.Name))
                {
                    // A split row index is stored under the split column index name, so readers of
                    // RasterMetadata find the split under one field name whichever of the two the
                    // cloud carried.
                    ret.AddField(WellKnownFields.SplitColumnIndexMetadata, cloudMetadata.GetValueByName(WellKnownFields.SplitRowIndexMetadata.Name));
                    isBigDoughnut = true;
                }
                if (isBigDoughnut)
                {
                    // State is written only on success. On false both fields stay unset and the
                    // constructor falls back to StreamBuild.
                    _RasterMetadata = ret;
                    _PropertyStreamWrapper = new PassThroughStreamFactory();
                }
                return isBigDoughnut;
            }
            return false;
        }

        /// <summary>
        /// Rejects input that cannot be analysed. The streamed type must have both the 3D location
        /// and 2D grid index fields, since byte offsets are later looked up for both, and the
        /// metadata must carry a grid range. Failures throw before any stream is read.
        /// </summary>
        private void CheckInput(NVElementaryNamedValues metadata, TypeInfo type)
        {
            if (metadata == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("metadata");
            }
            if (type == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("metadata");
            }
            if (!type.Fields.Contains(WellKnownFields.Location3DProperty))
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("cloud");
            }
            if (!type.Fields.Contains(WellKnownFields.GridIndex2DProperty))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.GridIndexFieldUnavailable);
            }
            if (!metadata.HasNamedField(WellKnownFields.GridRangeMetadata.Name))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.GridRangeUnavailable);
            }
        }

        /// <summary>
        /// Checks the cloud itself for null before reading its metadata and property type, then
        /// applies the shared checks.
        /// </summary>
        private void CheckInput(IRPropertyContainer cloud)
        {
            if (cloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("cloud");
            }
            CheckInput(cloud.IntrinsicMetadata, cloud.PropertyType);
        }

        /// <summary>
        /// Set during construction. It holds the grid range and raster order and, for split clouds,
        /// the split column index.
        /// </summary>
        public NVElementaryNamedValues RasterMetadata
        {
            get
            {
                return _RasterMetadata;
            }
        }

        /// <summary>
        /// Pass-through unless stream analysis found a split column, in which case it is a polar
        /// wrapper configured from the split row and the rewritten grid range.
        /// </summary>
        public IWrapPropertyStream PropertyStreamWrapper
        {
            get
            {
                return _PropertyStreamWrapper;
            }
        }

        /// <summary>
        /// Fits three variants of the same three samples and keeps the model with the smallest Err,
        /// skipping nulls; it returns null only if all three fits fail. The variants mirror first
        /// the last phi value, then the last two, about π/2 (phi + (π/2 − phi)·2 = π − phi, so 1.2
        /// becomes about 1.94). This lets samples whose angle folds back after passing π/2 still
        /// line up with the rest. The array needs at least three entries.
        /// </summary>
        private SplitRowModel EstimateRowNumberAtSplit(PhiRowNumThetaTuple[] pointsToFit)
        {
            SplitRowModel retVal = InnerEstimateRowNumberAtSplit(pointsToFit);
            
            PhiRowNumThetaTuple[] alternator = new PhiRowNumThetaTuple[]
            {
                pointsToFit[0],
                pointsToFit[1],
                new PhiRowNumThetaTuple(
                    pointsToFit[2].Phi + (Math.PI/2 - pointsToFit[2].Phi) * 2,
                    pointsToFit[2].RowNum,
                    pointsToFit[2].Theta)
            };
            SplitRowModel model = InnerEstimateRowNumberAtSplit(alternator);
            // Strict less-than keeps the earlier model on a tie.
            if (retVal == null || (model != null && model.Err < retVal.Err))
            {
                retVal = model;
            }

            PhiRowNumThetaTuple[] alternator2 = new PhiRowNumThetaTuple[]
            {
                pointsToFit[0],
                new PhiRowNumThetaTuple(
                    pointsToFit[1].Phi + (Math.PI/2 - pointsToFit[1].Phi) * 2,
                    pointsToFit[1].RowNum,
                    pointsToFit[1].Theta),
                new PhiRowNumThetaTuple(
                    pointsToFit[2].Phi + (Math.PI/2 - pointsToFit[2].Phi) * 2,
                    pointsToFit[2].RowNum,
                    pointsToFit[2].Theta)
            };
            model = InnerEstimateRowNumberAtSplit(alternator2);
            if (retVal == null || (model != null && model.Err < retVal.Err))
            {
                retVal = model;
            }
            return retVal;
        }

        /// <summary>
        /// Treats phi as linear in row number through the first and last samples. The fit is
        /// accepted only if the middle sample lies within a tenth of the phi span of that line.
        /// Example: phi 0.0, 0.5 and 1.0 at rows 0, 10 and 20 give deltaPhi 0.05, tolerance 0.1 and
        /// verification error 0, so a model is returned.
        /// </summary>
        private static SplitRowModel InnerEstimateRowNumberAtSplit(PhiRowNumThetaTuple[] pointsToFit)
        {
            double phiRange = pointsToFit[2].Phi - pointsToFit[0].Phi;
            int rowRange = pointsToFit[2].RowNum - pointsToFit[0].RowNum;
            // If the first and last rows are equal, deltaPhi is infinite or NaN, err becomes NaN,
            // the comparison below is false and null is returned.
            double deltaPhi = phiRange / rowRange;
            // Equals |phiRange| / 10, since rowRange times deltaPhi is phiRange.
            double err = Math.Abs(((double)rowRange / 10) * deltaPhi);
            int rowGap = pointsToFit[1].RowNum - pointsToFit[0].RowNum;
            double maybeZeroElev = pointsToFit[0].Phi + (rowGap * deltaPhi);
            double verificationErr = Math.Abs(maybeZeroElev - pointsToFit[1].Phi);
            if (verificationErr < err)
            {
                // shiftDown is the phi distance from the first sample up to π/2; with a falling
                // phi a further π/2 is added before dividing by the negative step.
                double shiftDown = (Math.PI/2) - pointsToFit[0].Phi;
                if (deltaPhi < 0)
                {
                    shiftDown += Math.PI/2;
                }
                // In the example, 1.5708 / 0.05 = 31.4 truncates to 31. The check below then gives
                // 1.5708 − (0 + 0.05 · 31) = 0.0208 ≥ 0, so splitRowNum becomes 32.
                int splitRowNum = pointsToFit[0].RowNum + (int)(shiftDown / deltaPhi);
                if (Math.PI/2 - (pointsToFit[0].RowNum + deltaPhi * splitRowNum) >= 0)
                {
                    splitRowNum++;
                }

                // Extrapolates phi back to row zero, then folds it into [−π/2, π/2]: a value above
                // π/2 becomes π minus it, and one below −π/2 becomes −π minus it. In the example
                // row0Elev is 0.
                double row0Elev = pointsToFit[0].Phi - (deltaPhi * pointsToFit[0].RowNum);

                if (row0Elev < -Math.PI / 2)
                {
                    row0Elev = -Math.PI - row0Elev;
                }
                if (row0Elev > Math.PI / 2)
                {
                    row0Elev = Math.PI - row0Elev;
                }

                //      Now for the another calc to try and determine the number of rows
                //      at the split -- this time using the row 0 elevation

                deltaPhi = Math.Abs(deltaPhi);
                // The row whose phi mirrors row zero's about π/2 lies at π − row0Elev, and the row
                // count to it is rounded to nearest, e.g. (π − 0) / 0.05 + 0.5 = 63.3 gives 63.
                // Err is the middle sample's miss expressed in rows.
                double upperLimit = Math.PI - row0Elev;
                int rowsAtSplit = (int)((upperLimit - row0Elev) / deltaPhi + 0.5);
                return new SplitRowModel(splitRowNum, rowsAtSplit, Math.Abs(verificationErr/deltaPhi));
            }
            return null;
        }

        /// <summary>
        /// Classifies one step between consecutive grid indices. A row change in the same column
        /// means column-major, a column change in the same row means row-major, and anything else
        /// is not applicable. It writes into _RasterMetadata, which must already be set.
        /// </summary>
        private void SetPreliminaryRasterOrderMetadata(int lastRow, int lastColumn, GridIndex gridIndex)
        {
            if (lastRow != gridIndex.Row && lastColumn == gridIndex.Column)
            {
                _RasterMetadata.SetValueByName(WellKnownFields.RasterOrderMetadata.Name, WellKnownRasterOrderEnums.ColumnMajor);
            }
            else if (lastRow == gridIndex.Row && lastColumn != gridIndex.Column)
            {
                _RasterMetadata.SetValueByName(WellKnownFields.RasterOrderMetadata.Name, WellKnownRasterOrderEnums.RowMajor);
            }
            else
            {
                _RasterMetadata.SetValueByName(WellKnownFields.RasterOrderMetadata.Name, WellKnownRasterOrderEnums.NotApplicable);
            }
        }

        /// <summary>
        /// When the metadata argument doesn't already provide RasterOrder. In this case, we must analyse
        /// the data
        /// </summary>
        private RasterResult AscertainOtherRasterMetadata(PropertyStream stream, NVIntBox2D gridRange)
        {
            // Only the first buffer of records is examined. A single Read fills at most capacity
            // bytes, and bytesRead can be smaller, including zero.
            TypeInfo type = stream.StreamedType;
            int recordSize = type.GetBytePackingSize();
            int gridOffset = type.GetBytePackingOffsetByName(WellKnownFields.GridIndex2DProperty.Name);
            int locationOffset = type.GetBytePackingOffsetByName(WellKnownFields.Location3DProperty.Name);

            //  find out how many complete records the byte buffer can fit. we need this in order
            //  to read off the bytes into the buffer
            int	recordCapacity = (GCUtilities.SmallObjectMaxByteCount - 16) / recordSize;
            // capacity is a whole multiple of recordSize, so a full buffer never ends mid-record.
            int capacity = recordCapacity * recordSize;

            byte[] pointByteBuffer = new byte[capacity];
            int bytesRead = stream.Read(pointByteBuffer, 0, capacity);

            // Column-major is tested first, so data passing both tests is reported as
            // column-major. With an empty stream the column test passes trivially, no split is
            // fitted, and the result is plain column-major with the original range.
            RasterResult retVal = CheckColumnMajor(
                pointByteBuffer, bytesRead, recordSize, gridOffset, locationOffset,
                gridRange);
            if (retVal == null)
            {
                retVal = CheckRowMajor(pointByteBuffer, bytesRead, recordSize, gridOffset, gridRange);
            }
            if (retVal == null)
            {
                // Thrown when the sampled records fit neither order, e.g. when both a column index
                // and a row index go back to an earlier value.
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.CantDetermineRasterOrder);
            }
            return retVal;
        }

        /// <summary>
        /// Accepts the buffer when columns never decrease and no grid index repeats back to back.
        /// Every step within a column must also move rows in one direction, fixed by the first such
        /// step anywhere in the buffer. Example: (column, row) pairs (0,0), (0,1), (1,0), (1,1)
        /// pass with rows rising; adding (1,0) after (1,1) fails on direction.
        /// </summary>
        private RasterResult CheckColumnMajor(byte[] pointByteBuffer, int bytesRead, int recordSize,
                                              int gridIndexOffset, int locationOffset, NVIntBox2D gridRange)
        {
            // The −1 start values make the first record count as a step within a column only if
            // its own column is −1.
            int lastRow = -1;
            int lastColumn = -1;
            bool? change = null;
            bool flag = true;
            for (int k = 0; k < bytesRead; k += recordSize)
            {
                GridIndex currentGridIdx = _RecordParser.GridIndexFromRecord(k + gridIndexOffset, pointByteBuffer);
                if (currentGridIdx.Column < lastColumn)
                {
                    flag = false;
                    break;
                }
                // change records whether rows rise. An equal row in the same column evaluates as
                // not rising, so it also fails here when rows had been rising.
                if (change.HasValue && currentGridIdx.Column == lastColumn && (change != (currentGridIdx.Row - lastRow > 0)))
                {
                    flag = false;
                    break;
                }
                if (currentGridIdx.Column == lastColumn && currentGridIdx.Row == lastRow)
                {
                    flag = false;
                    break;
                }
                if (!change.HasValue && currentGridIdx.Column == lastColumn)
                {
                    change = currentGridIdx.Row - lastRow > 0;
                }
                lastRow = currentGridIdx.Row;
                lastColumn = currentGridIdx.Column;
            }

            if (flag)
            {
                //  if this is a polar cloud we'll suffer some early test failures
                //  but eventually we'll splice out a split column
                SplitRowModel model = CheckForSplitColumn(
                        pointByteBuffer, bytesRead, recordSize, gridIndexOffset, locationOffset, gridRange);
                NVElementaryNamedValuesEx metaData = new NVElementaryNamedValuesEx();

                // A model exists only when CheckForSplitColumn fitted and verified one on a single
                // column's samples.
                if (model != null)
                {
                    // The mirrored row count must not fall more than 20 rows short of the range's
                    // maximum row. For example, Max.X 999 rejects a model row of 978 by throwing
                    // rather than falling back to plain column-major.
                    if (model.RowAtSameElevationAsRowZero < gridRange.Max.X - 20)
                    {
                        throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.CantDetermineRasterOrder);
                    }

                    int maxRow = gridRange.Max.X;
                    int splitRowNum = model.SplitRowNum;
                    // Only a model row more than 20 beyond Max.X replaces it as maxRow; otherwise
                    // the range's maximum is kept.
                    if (model.RowAtSameElevationAsRowZero > gridRange.Max.X + 20)
                    {
                        maxRow = model.RowAtSameElevationAsRowZero;
                    }
                    //  Round it off - because the split can be key if we compare it to the number of columns
                    if (((maxRow / 2) - 20 < splitRowNum) && ((maxRow / 2) + 20 > splitRowNum))
                    {
                        // Snaps a split within 20 rows of the midpoint to maxRow / 2: maxRow 999
                        // gives 499, and a fitted split of 491 satisfies 479 < 491 < 519, so it
                        // becomes 499.
                        splitRowNum = maxRow / 2;
                    }

                    NVIntBox2D newRange = new NVIntBox2D();
                    newRange.Min = (NVInt2D)gridRange.Min.Clone();
                    NVInt2D max = new NVInt2D();
                    // The rewritten range keeps rows up to the larger of the two pieces on either
                    // side of the split and doubles the columns. With split 499, Max.X 999 and
                    // Max.Y 359 this gives Max.X = max(498, 500) = 500 and Max.Y 719.
                    max.X = Math.Max(splitRowNum - 1, gridRange.Max.X - splitRowNum);
                    max.Y = gridRange.Max.Y * 2 + 1;
                    newRange.Max = max;
                    metaData.AddField(WellKnownFields.GridRangeMetadata, newRange);                    
                    metaData.AddField(WellKnownFields.RasterOrderMetadata, WellKnownRasterOrderEnums.ColumnMajorSplit);
                    // Split columns are numbered from one past the original last column, 360 in
                    // the example.
                    metaData.AddField(WellKnownFields.SplitColumnIndexMetadata, (int)gridRange.Max.Y + 1);
                    // The split row goes with the metadata for StreamBuild's polar wrapper; maxRow
                    // is kept as MaxScanned.
                    return new RasterResult(metaData, splitRowNum, maxRow);
                }
                else
                {
                    // No split was found, so the original grid range is passed on unchanged.
                    metaData.AddField(WellKnownFields.GridRangeMetadata, gridRange);
                    metaData.AddField(WellKnownFields.RasterOrderMetadata, WellKnownRasterOrderEnums.ColumnMajor);
                    return new RasterResult(metaData, null, null);
                }
            }
            return null;
        }

        /// <summary>
        /// The same test as CheckColumnMajor with rows and columns swapped: rows never decrease,
        /// and column steps within a row keep one direction. No split search is made, so the grid
        /// range is returned unchanged.
        /// </summary>
        private RasterResult CheckRowMajor(byte[] pointByteBuffer, int bytesRead, int recordSize,
                                           int gridIndexOffset, NVIntBox2D gridRange)
        {
            int lastRow = -1;
            int lastColumn = -1;
            bool? change = null;
            bool flag = true;
            for (int k = 0; k < bytesRead; k += recordSize)
            {
                GridIndex currentGridIdx = _RecordParser.GridIndexFromRecord(k + gridIndexOffset, pointByteBuffer);
                if (currentGridIdx.Row < lastRow)
                {
                    flag = false;
                    break;
                }
                if (change.HasValue && currentGridIdx.Row == lastRow && (change != (currentGridIdx.Column - lastColumn > 0)))
                {
                    flag = false;
                    break;
                }
                if (currentGridIdx.Row == lastRow && currentGridIdx.Column == lastColumn)
                {
                    flag = false;
                    break;
                }
                if (!change.HasValue && currentGridIdx.Row == lastRow)
                {
                    change = currentGridIdx.Column - lastColumn > 0;
                }
                lastRow = currentGridIdx.Row;
                lastColumn = currentGridIdx.Column;
            }

            if (flag)
            {
                NVElementaryNamedValuesEx metaData = new NVElementaryNamedValuesEx();
                metaData.AddField(WellKnownFields.GridRangeMetadata, gridRange);
                metaData.AddField(WellKnownFields.RasterOrderMetadata, WellKnownRasterOrderEnums.RowMajor);
                return new RasterResult(metaData, null, null);
            }
            return null;
        }

        /// <summary>
        /// Holds one sampled record's polar angles and its row; values are fixed at construction.
        /// </summary>
        private class PhiRowNumThetaTuple
        {
            internal PhiRowNumThetaTuple(double phi, int rowNum, double theta)
            {
                Phi = phi;
                RowNum = rowNum;
                Theta = theta;
            }

            public double Phi { get; private set; }
            public int RowNum { get; private set; }
            public double Theta { get; private set; }
        }

        /// <summary>
        /// Takes the first run of more than three records sharing a column and samples its first,
        /// middle and last records. It fits a split model twice: once on points read with
        /// PointFromRecord's last argument false (alpha) and once with it true (beta), passing the
        /// same flag to the checks as isYUp. Returns the first model that passes the checks, else
        /// null.
        /// </summary>
        private CloudRasterInfoAnalyser.SplitRowModel CheckForSplitColumn(byte[] pointByteBuffer, int bytesRead, int recordSize,
                                                                          int gridIndexOffset, int locationOffset, NVIntBox2D gridRange)

        {
            PhiRowNumThetaTuple[] alpha = new PhiRowNumThetaTuple[3];
            PhiRowNumThetaTuple[] beta = new PhiRowNumThetaTuple[3];

            int startIndexOffset = 0;

            int simpleAtStart = -1;
            int simpleSizeStart = -1;

            int lastBufferReadPosition = 0;

            GridIndex currentGridIndex = new GridIndex(-1, -1);

            int lastCol = -1;

            // Each column change measures the run just ended; the first change, at record zero,
            // measures a run of 0. On a run of four or more records, simpleAtStart marks the first
            // byte after the run while startIndexOffset still marks its start.
            for (; lastBufferReadPosition < bytesRead; lastBufferReadPosition += recordSize)
            {
                currentGridIndex = _RecordParser.GridIndexFromRecord(gridIndexOffset + lastBufferReadPosition, pointByteBuffer);
                if (currentGridIndex.Column != lastCol) // this batch of records represents one column
                {
                    simpleSizeStart = (lastBufferReadPosition - startIndexOffset) / recordSize;
                    if (simpleSizeStart > 3)            // To be obvious / identifiable
                    {
                        simpleAtStart = lastBufferReadPosition;   // we can guess at the pattern
                        break;
                    }
                    lastCol = currentGridIndex.Column;
                    startIndexOffset = lastBufferReadPosition;
                }
            }

            // If the buffer ended inside a column, the final run is judged the same way. If no
            // column reaches 4 records, no split model is fitted.
            if (simpleAtStart < 0)
            {
                // Here lastBufferReadPosition has reached bytesRead, so the final run is measured
                // up to the buffer end.
                simpleSizeStart = (lastBufferReadPosition - startIndexOffset) / recordSize;
                if (simpleSizeStart > 3)            // To be obvious / identifiable
                {
                    simpleAtStart = lastBufferReadPosition;   // we can guess at the pattern. Edge case where we got to end of array
                }
                else
                {
                    return null;
                }
            }

            // Rewinds to the start of the chosen run before sampling.
            lastBufferReadPosition = startIndexOffset;

            currentGridIndex = _RecordParser.GridIndexFromRecord(gridIndexOffset + lastBufferReadPosition, pointByteBuffer);
            Point3D currentLocation = _RecordParser.PointFromRecord(locationOffset + lastBufferReadPosition, pointByteBuffer, false);
            PolarPoint currentPolarLocation = currentLocation.ToPolar();

            //      Reading Points
            //       -- be aware that we may not know whether this is a YUp or a ZUp, but that we do know that we're on the equator
            //          hence the choice of rows to read

            alpha[0] = new PhiRowNumThetaTuple(currentPolarLocation.Phi, currentGridIndex.Row, currentPolarLocation.Theta);

            currentLocation = _RecordParser.PointFromRecord(locationOffset + lastBufferReadPosition, pointByteBuffer, true);
            currentPolarLocation = currentLocation.ToPolar();
            beta[0] = new PhiRowNumThetaTuple(currentPolarLocation.Phi, currentGridIndex.Row, currentPolarLocation.Theta);

            // Middle sample. For example, a 10-record run at byte 0 with 32-byte records samples
            // records 0, 5 and 9, at bytes 0, 160 and 288.
            lastBufferReadPosition = startIndexOffset + ((simpleSizeStart / 2) * recordSize);
            currentGridIndex = _RecordParser.GridIndexFromRecord(gridIndexOffset + lastBufferReadPosition, pointByteBuffer);
            currentLocation = _RecordParser.PointFromRecord(locationOffset + lastBufferReadPosition, pointByteBuffer, false);
            currentPolarLocation = currentLocation.ToPolar();

            alpha[1] = new PhiRowNumThetaTuple(currentPolarLocation.Phi, currentGridIndex.Row, currentPolarLocation.Theta);

            currentLocation = _RecordParser.PointFromRecord(locationOffset + lastBufferReadPosition, pointByteBuffer, true);
            currentPolarLocation = currentLocation.ToPolar();
            beta[1] = new PhiRowNumThetaTuple(currentPolarLocation.Phi, currentGridIndex.Row, currentPolarLocation.Theta);

            // The last record of the run lies one record before simpleAtStart.
            lastBufferReadPosition = simpleAtStart - recordSize;
            currentGridIndex = _RecordParser.GridIndexFromRecord(gridIndexOffset + lastBufferReadPosition, pointByteBuffer);
            currentLocation = _RecordParser.PointFromRecord(locationOffset + lastBufferReadPosition, pointByteBuffer, false);
            currentPolarLocation = currentLocation.ToPolar();

            alpha[2] = new PhiRowNumThetaTuple(currentPolarLocation.Phi, currentGridIndex.Row, currentPolarLocation.Theta);

            currentLocation = _RecordParser.PointFromRecord(locationOffset + lastBufferReadPosition, pointByteBuffer, true);
            currentPolarLocation = currentLocation.ToPolar();
            beta[2] = new PhiRowNumThetaTuple(currentPolarLocation.Phi, currentGridIndex.Row, currentPolarLocation.Theta);

            // alpha is tried first; beta is fitted only when the alpha model is null or fails the
            // checks.
            SplitRowModel result = EstimateRowNumberAtSplit(alpha);

            if (ModelSatisfiesChecks(result, pointByteBuffer, recordSize, simpleSizeStart, locationOffset,
                                        gridIndexOffset, gridRange, false))
            {
                return result;
            }
            result = EstimateRowNumberAtSplit(beta);
            if (ModelSatisfiesChecks(result, pointByteBuffer, recordSize, simpleSizeStart, locationOffset,
                                        gridIndexOffset, gridRange, true))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Accepts a model only if all four conditions hold: it is non-null, and its split row lies
        /// inside the grid range's row span. The Y and Z trends around that row must also check
        /// out, and the split must sit strictly inside the middle 60% of the row span. Example:
        /// rows 0 to 999 accept split rows 200 through 799 (199.8 &lt; half &lt; 799.2).
        /// </summary>
        private bool ModelSatisfiesChecks(SplitRowModel model, byte[] pointByteBuffer, int recordSize,
            int numRecords, int locationOffset, int gridIndexOffset, NVIntBox2D gridRange, bool isYUp)
        {
            bool verified = false;
            int half = 0;

            if (model != null)
            {
                half = model.SplitRowNum;

                // This inclusive range check gates the trend check, which reads records from the
                // buffer.
                if (half >= gridRange.Min.X && half <= gridRange.Max.X)
                {
                    if (VerifyYZTrendsShownByModel(model, pointByteBuffer, recordSize, numRecords, locationOffset, gridIndexOffset, isYUp))
                    {
                        var diff = gridRange.Max.X - gridRange.Min.X;

                        if (half > gridRange.Min.X + (.2 * diff) && (half < gridRange.Max.X - (.2 * diff)))
                        {
                            verified = true;
                        }
                    }
                }
            }
            return verified;
        }

        /// <summary>
        /// Static, so every instance shares it. It reads grid indices and points at given byte
        /// offsets.
        /// </summary>
        private static readonly RecordParser _RecordParser = new RecordParser();
        /// <summary>
        /// Assigned during construction by TryDirectBuild or StreamBuild.
        /// </summary>
        private NVElementaryNamedValues _RasterMetadata;
        private IWrapPropertyStream _PropertyStreamWrapper;

        /// <summary>
        /// Walks a window of up to 20 records centred on the first record whose row equals the
        /// split row. Returns true only if Z's step changes sign somewhere in the window and Y
        /// changes sign somewhere in it too.
        /// </summary>
        private bool VerifyYZTrendsShownByModel(SplitRowModel model, byte[] pointByteBuffer, int recordSize,
            int numRecords, int locationOffset, int gridIndexOffset, bool isYUp)
        {
            // count ends as the smaller of 20 and numRecords; a 12-record run gives 12 and a
            // window starting 6 records before the split record.
            int count = 20;
            while (numRecords < count)
            {
                count--;
            }

            int splitRecPos = FindOffsetOfSplitLocationRecord(model, pointByteBuffer,
                                                              recordSize, numRecords, gridIndexOffset);

            // Centres the window on the split record. Near the buffer's start the window begins at
            // the first record.
            int start = Math.Max(0, splitRecPos - (count / 2 * recordSize));
            //  we want to prove that the y goes from positive to negative and that
            //  we get smaller and smaller negative z as y gets bigger
            bool foundNegativeY = false;
            bool foundZAscent = false;
            Point3D lastLoc = new Point3D();
            double lastZDiff = 0;
            for (int k = 0; k < count; k++, start += recordSize)
            {
                //  With the current method this check is not fool-proof. Abort
                //  if we fail, can be dealt with at a later date.
                //  If we don't depend on this check, then we have to figure out
                //  whether SplitRowNum is positive - and we can't depend on rows
                //  to get as close to 90 as we want.
                if (locationOffset + start >= pointByteBuffer.Length)
                {
                    // Stops at the end of the buffer, so a window near the end checks fewer
                    // records.
                    break;
                }

                Point3D loc = _RecordParser.PointFromRecord(locationOffset + start, pointByteBuffer, isYUp);
                double zDiff = 0;
                if (k > 0)
                {
                    zDiff = loc.Z - lastLoc.Z;
                    // A record with Z exactly zero is skipped. Its zDiff becomes lastZDiff but
                    // lastLoc is not updated, so the next step is measured from the record before
                    // it and no Y crossing is tested for it.
                    if (loc.Z == 0)
                    {
                        lastZDiff = zDiff;
                        continue;
                    }
                    if (k > 1)
                    {
                        // Needs k > 1 so that lastZDiff is a real step; a zero step on either side
                        // never counts as a sign change.
                        if ((zDiff < 0 && lastZDiff > 0) || (zDiff > 0 && lastZDiff < 0))
                        {
                            foundZAscent = true;
                        }
                    }
                    // Y reaching exactly zero does not count; it has to go from one strict sign to
                    // the other between compared records.
                    if ((loc.Y < 0 && lastLoc.Y > 0) || (loc.Y > 0 && lastLoc.Y < 0))
                    {
                        foundNegativeY = true;
                    }
                }
                lastLoc = loc;
                lastZDiff = zDiff;
            }
            // Both trends are required; a Y crossing without a Z turn still fails.
            if (foundZAscent)
            {
                return foundNegativeY;
            }
            return false;
        }

        /// <summary>
        /// Scans the first numRecords records from the buffer's start, not from the sampled run,
        /// and returns the byte offset of the first one in the split row. If none matches, it
        /// returns numRecords × recordSize, e.g. 320 for 10 records of 32 bytes.
        /// </summary>
        private int FindOffsetOfSplitLocationRecord(SplitRowModel model, byte[] pointByteBuffer, int recordSize,
                                                    int numRecords, int gridIndexOffset)
        {
            int bufOffset = 0;
            for (int k = 0; k < numRecords; k++)
            {
                GridIndex candidate = _RecordParser.GridIndexFromRecord(bufOffset + gridIndexOffset, pointByteBuffer);

                if (candidate.Row == model.SplitRowNum)
                {
                    return bufOffset;
                }
                bufOffset += recordSize;
            }
            return bufOffset;
        }

        /// <summary>
        /// A container with the raster metadata, the split row index and the maximum scanned row
        /// </summary>
        private class RasterResult
        {
            /// <summary>
            /// SplitIndex and MaxScanned are both null for unsplit results and are set together in
            /// the split case.
            /// </summary>
            internal RasterResult(NVElementaryNamedValues meta, int? splitIndex, int? maxScanned)
            {
                Meta = meta;
                SplitIndex = splitIndex;
                MaxScanned = maxScanned;
            }

            public NVElementaryNamedValues Meta { get; private set; }
            public int? SplitIndex { get; private set; }
            public int? MaxScanned { get; private set; }
        }

        /// <summary>
        /// Err is the middle sample's miss from the fitted line, in rows, which
        /// EstimateRowNumberAtSplit compares to pick among variants.
        /// </summary>
        private class SplitRowModel
        {            
            public int SplitRowNum {get; private set;}
            public int RowAtSameElevationAsRowZero {get; private set;}
            public double Err { get; private set; }
            public SplitRowModel(int splitRowNum, int rowAtSameElevationAsRowZero, double err)
            {
                SplitRowNum = splitRowNum;
                RowAtSameElevationAsRowZero = rowAtSameElevationAsRowZero;
                Err = err;
            }
        }
    }
}
