/*
 * Estimates how a point cloud's 2D grid indices map to polar angles, with row indices tied to phi
 * and column indices tied to theta. Records holding a 3D location and a grid index are read from a
 * property stream. GetColumns reduces them to the phi extremes paired with row indices and to each
 * column's theta bounds. A straight line of theta against column index is then fitted by random
 * two-point trials, each refined by least squares. The public GridBest and the two GridEstimate
 * methods differ in how many records they read and how the fitted line is cut into GridAngle
 * results; the grid's index bounds are read from the metadata on every access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Images;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.Toolkits.Rendering;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.PrivateUtilities;

namespace CsUtility
{
    /// <summary>
    /// Disposing this object disposes the cloud passed to the constructor.
    /// </summary>
    public class ColumnRange : IDisposable
    {
        /// <summary>
        /// Applied to the iterator stream only by the parameterless GridEstimate; the other scans
        /// read their streams directly.
        /// </summary>
        private readonly IWrapPropertyStream _PropertyStreamWrapper;
        private readonly IRProperties3D _Cloud;
        /// <summary>
        /// Source of the grid index bounds that GridRange reads.
        /// </summary>
        private readonly NVElementaryNamedValues _Metadata;

        /// <summary>
        /// Takes the grid bounds from the cloud's own intrinsic metadata.
        /// </summary>
        public ColumnRange(IRProperties3D cloud) : this(cloud, cloud.IntrinsicMetadata)
        {
        }

        /// <summary>
        /// Uses a PassThroughStreamFactory as the stream wrapper.
        /// </summary>
        public ColumnRange(IRProperties3D cloud, NVElementaryNamedValues metadata)
            : this(cloud, metadata, new PassThroughStreamFactory())
        {
        }

        public ColumnRange(IRProperties3D cloud, NVElementaryNamedValues metadata, IWrapPropertyStream propertyStreamWrapper)
        {
            this._Cloud = cloud;
            this._Metadata = metadata;
            this._PropertyStreamWrapper = propertyStreamWrapper;
        }

        /// <summary>
        /// Looked up by name and cast on each access. X bounds limit row indices and Y bounds limit
        /// column indices in the methods below.
        /// </summary>
        private NVIntBox2D GridRange { get { return (NVIntBox2D)this._Metadata.GetValueByName("PointCloudEngine.Metadata.GridRange"); } }

        public void Dispose()
        {
            this._Cloud.Dispose();
        }

        /// <summary>
        /// Largest gap in radians (about 0.314) allowed between an entry's angle and a trial line
        /// for the entry to count as an inlier in FitIteration.
        /// </summary>
        private const double KeepTol = System.Math.PI / 10;

        /// <summary>
        /// Shared generator for the random point pairs drawn in FitIteration.
        /// </summary>
        private readonly Random _Random = new Random();

        /// <summary>
        /// Returns only whole records. After the first read it keeps reading until the byte count
        /// is a multiple of recordSize, and throws EndOfStreamException if the stream ends inside a
        /// record. It returns 0 at end of stream. Example: with recordSize 40, a first read of 100
        /// bytes leaves 20 missing, so reading continues until the total is, say, 120 or 160.
        /// </summary>
        private int ReadBuffer(Stream s, byte[] buffer, int recordSize)
        {
            var limit = s.Read(buffer, 0, buffer.Length);
            while ((limit % recordSize) != 0)
            {
                var y = s.Read(buffer, limit, buffer.Length - limit);
                if (y == 0) throw new EndOfStreamException();

                limit += y;
            }

            return limit;
        }
        
        /// <summary>
        /// Makes one pass over every record and returns null when the stream holds none. Each
        /// location is converted to polar angles. Phi is tracked against the row index ix and theta
        /// against the column index iy.
        /// </summary>
        private ScanResult GetColumns(Stream s, TypeInfo streamedType)
        {
            // All four trackers hold (row index, phi) pairs: two for the smallest and largest row,
            // two for the smallest and largest phi.
            var minIndexPhi = new IndexAngle(Int32.MaxValue, 0);
            var maxIndexPhi = new IndexAngle(Int32.MinValue, 0);
            var minAngleTheta = new IndexAngle(0, Double.MaxValue);
            var maxAngleTheta = new IndexAngle(0, Double.MinValue);
            // Holds the smallest and largest theta seen for each column index; being sorted, it
            // lets GetRangeList emit columns in ascending order.
            var grr = new SortedDictionary<int, MinMaxAngle>();

            int recordLength = streamedType.GetBytePackingSize();
            // The buffer holds as many whole records as fit in SmallObjectMaxByteCount less 64
            // bytes, which keeps the array below that size.
            int recordCount = (GCUtilities.SmallObjectMaxByteCount - 64) / recordLength;

            // Byte offsets within one packed record: three doubles x, y, z at the first offset and
            // two ints, row then column, at the second. BitConverter reads them in the machine's
            // byte order.
            int xLocationOfs = streamedType.GetBytePackingOffsetByName("PointCloudEngine.Property.Location3D");
            int indexLocationOfs = streamedType.GetBytePackingOffsetByName("PointCloudEngine.Property.GridIndex2D");

            var buffer = new byte[recordCount*recordLength];
            var limit = ReadBuffer(s, buffer, recordLength);
            while (limit!=0)
            {
                for (int i = 0; i < limit; i += recordLength)
                {
                    double x = BitConverter.ToDouble(buffer, i + xLocationOfs);
                    double y = BitConverter.ToDouble(buffer, i + xLocationOfs + 8);
                    double z = BitConverter.ToDouble(buffer, i + xLocationOfs + 16);
                    int ix = BitConverter.ToInt32(buffer, i + indexLocationOfs);
                    int iy = BitConverter.ToInt32(buffer, i + indexLocationOfs + 4);

                    var location = new Point3D(x, y, z);
                    var polar = location.ToPolar();
                    double theta = polar.Theta;
                    double phi = polar.Phi;
                    // True when phi has so far risen with the row index. It steers the tie-breaks
                    // below so that a phi extreme keeps the row at the matching end of the grid.
                    bool thetaid = minIndexPhi.Angle < maxIndexPhi.Angle;

                    if (phi > maxAngleTheta.Angle || (phi == maxAngleTheta.Angle && (thetaid && ix > maxAngleTheta.Index || !thetaid && ix < maxAngleTheta.Index)))
                    {
                        maxAngleTheta = new IndexAngle(ix, phi);
                    }

                    if (phi < minAngleTheta.Angle || (phi == minAngleTheta.Angle && (thetaid && ix < minAngleTheta.Index || !thetaid && ix > minAngleTheta.Index)))
                    {
                        minAngleTheta = new IndexAngle(ix, phi);
                    }

                    if (ix > maxIndexPhi.Index || (ix == maxIndexPhi.Index && (thetaid && phi > maxIndexPhi.Angle || !thetaid && phi < maxIndexPhi.Angle)))
                    {
                        maxIndexPhi = new IndexAngle(ix, phi);
                    }

                    if (ix < minIndexPhi.Index || (ix == minIndexPhi.Index && (thetaid && phi < minIndexPhi.Angle || !thetaid && phi > minIndexPhi.Angle)))
                    {
                        minIndexPhi = new IndexAngle(ix, phi);
                    }
                   
                    // A new column takes its first theta as both bounds. A later value can widen
                    // only one bound, since a value below Min cannot also exceed Max.
                    MinMaxAngle mima;
                    if (!grr.TryGetValue(iy, out mima))
                    {
                        grr.Add(iy, new MinMaxAngle(theta, theta));
                    }
                    else if (mima.Min > theta)
                    {
                        grr[iy] = mima.ReplaceMin(theta);
                    }
                    else if (mima.Max < theta)
                    {
                        grr[iy] = mima.ReplaceMax(theta);
                    }
                }

                limit = ReadBuffer(s, buffer, recordLength);
            }

            // Pairs each phi extreme with the row extreme at the matching end. Example: if phi
            // falls from 0.8 at row 0 to −0.5 at row 999, MinPhi becomes (999, −0.5) and MaxPhi
            // becomes (0, 0.8), two points on the row-to-phi line.
            if (minIndexPhi.Angle < maxIndexPhi.Angle)
            {
                minAngleTheta = new IndexAngle(minIndexPhi.Index, minAngleTheta.Angle);
                maxAngleTheta = new IndexAngle(maxIndexPhi.Index, maxAngleTheta.Angle);
            }
            else
            {
                minAngleTheta = new IndexAngle(maxIndexPhi.Index, minAngleTheta.Angle);
                maxAngleTheta = new IndexAngle(minIndexPhi.Index, maxAngleTheta.Angle);
            }

            return grr.Count <= 0 ? null 
                : new ScanResult(minAngleTheta, maxAngleTheta, grr);
        }

        /// <summary>
        /// Runs one random trial. It draws two entries, which may be the same, and takes the line
        /// through them. It keeps every entry that lies within KeepTol of that line, either as
        /// given or after a shift of +2π, −2π, +4π or −4π, so that theta which wrapped past ±π
        /// still counts. The shifted angle is what gets stored.
        /// </summary>
        private IterationResult FitIteration(IList<IndexAngle> columns)
        {
            var rnd = _Random;
            var k = rnd.Next(columns.Count);
            var begin = columns[k];
            k = rnd.Next(columns.Count);
            var end = columns[k];

            double slope = (end.Angle - begin.Angle) / (end.Index - begin.Index);
            double intercept = end.Angle - slope * end.Index;

            var keep = new List<IndexAngle>(columns.Count);
            for (int i = 0; i < columns.Count; i++)
            {
                var iangl = columns[i];
                var fit = slope * iangl.Index + intercept;

                double angl = iangl.Angle;
                double err = iangl.Angle - fit;

                // Example with slope 0.01 and intercept 0: entry (300, −3.0) has fit 3.0 and error
                // −6.0. Adding 2π gives 3.283 with error 0.283, which is under KeepTol, so (300,
                // 3.283) is kept.
                if (Math.Abs(err) > KeepTol)
                {
                    angl = angl + 2 * Math.PI;
                    err = angl - fit;
                }

                if (Math.Abs(err) > KeepTol)
                {
                    angl = iangl.Angle - 2 * Math.PI;
                    err = angl - fit;
                }

                if (Math.Abs(err) > KeepTol)
                {
                    angl = iangl.Angle + 4*Math.PI;
                    err = angl - fit;
                }

                if (Math.Abs(err) > KeepTol)
                {
                    angl = iangl.Angle - 4*Math.PI;
                    err = angl - fit;
                }

                // Strict comparison, so an error exactly equal to KeepTol drops the entry.
                if (Math.Abs(err) < KeepTol)
                {
                   keep.Add(new IndexAngle(iangl.Index, angl));
                }
            }

            // Fewer than half kept rejects the trial. Example: 100 entries need at least 50 kept;
            // otherwise the least-squares result over the kept entries is returned.
            if (keep.Count*2 < columns.Count) return null;

            return new IterationResult(keep);
        }

        /// <summary>
        /// Runs up to 20 random trials and keeps the result with the smallest Error, stopping early
        /// once one keeps more than 95% of the entries. It needs at least two entries and returns
        /// null when every trial failed.
        /// </summary>
        private IterationResult Fit(IList<IndexAngle> columns)
        {
            if (columns.Count<2) return null;

            IterationResult ir = null;

            for (int iter=0;iter<20;iter++)
            {
                var result = FitIteration(columns);
                // While nothing is held, any trial outcome is taken, even null. After that, only a
                // non-null result with a lower Error replaces it.
                if ((ir == null) || (result != null && result.Error < ir.Error)) ir = result;

                if (ir != null && ir.Columns.Count > 0.95*columns.Count) return ir;
            }

            return ir;
        }

        /// <summary>
        /// Builds the whole-cloud GridAngle from a scan. The row ends are the scanned phi extremes,
        /// and the column ends come from the fitted line at the first and last column index. A
        /// single column (exactly two entries) skips fitting and uses that column's theta bounds
        /// directly.
        /// </summary>
        private GridAngle GetGridAngle(ScanResult sr)
        {
            if (sr == null) return null;

            var range2 = sr.GetRangeList();

            if (range2.Count == 2)
            {
                return new GridAngle(sr.MinPhi,range2[0],sr.MaxPhi,range2[1]);
            }

            IterationResult ir = Fit(range2);
            if (ir == null) return null;

            // Uses the fitted intercept, which IterationResult has already moved into [−π, π].
            double minA = ir.Slope * range2[0].Index + ir.Intercept;
            double maxA = ir.Slope * range2[range2.Count - 1].Index + ir.Intercept;

            return new GridAngle(sr.MinPhi, new IndexAngle(range2[0].Index, minA), sr.MaxPhi, new IndexAngle(range2[range2.Count - 1].Index, maxA));
        }

        /// <summary>
        /// Moves a phi end point to the row where the line through the two points reaches wedgePhi.
        /// The row is rounded by adding 0.5 and truncating, then clamped into the grid's row
        /// bounds; the point keeps wedgePhi even when clamped. It returns limitPhi unchanged for a
        /// shared row or a flat line. Example: (0, 0.2) and (1000, 1.2) give slope 0.001, so
        /// wedgePhi 0.7 gives row 500.
        /// </summary>
        private IndexAngle GetPhi(IndexAngle limitPhi, IndexAngle otherPhi, double wedgePhi)
        {
            NVIntBox2D gridRange = GridRange;

            if (limitPhi.Index != otherPhi.Index)
            {
                double slope = (otherPhi.Angle - limitPhi.Angle) / (otherPhi.Index - limitPhi.Index);
                double intercept = otherPhi.Angle - slope * otherPhi.Index;


                if (slope != 0)
                {
                    int row = (int)((wedgePhi - intercept) / slope + 0.5);
                    if (row < gridRange.Min.X) row = gridRange.Min.X;
                    if (row > gridRange.Max.X) row = gridRange.Max.X;
                    limitPhi = new IndexAngle(row, wedgePhi);
                }
            }

            return limitPhi;
        }

        /// <summary>
        /// Evaluates the phi line through the two points at the given row and clamps the result
        /// into [−π, π]. Example: (0, 0.2) and (1000, 1.2) at row 2000 give 2.2. With both points
        /// on one row there is no line, so only the row changes.
        /// </summary>
        private IndexAngle GetPhi(IndexAngle limitPhi, IndexAngle otherPhi, int row)
        {
            NVIntBox2D gridRange = GridRange;

            if (limitPhi.Index != otherPhi.Index)
            {
                double slope = (otherPhi.Angle - limitPhi.Angle) / (otherPhi.Index - limitPhi.Index);
                double intercept = otherPhi.Angle - slope * otherPhi.Index;

                double phi = slope * row + intercept;
                if (phi > +Math.PI) phi = +Math.PI;
                if (phi < -Math.PI) phi = -Math.PI;
                
                limitPhi =   new IndexAngle(row, phi);
                
                return limitPhi;
            }

            return new IndexAngle(row, limitPhi.Angle);
        }

        /// <summary>
        /// Cuts out the wedge's columns before the wrap column. When the wedge's minimum theta
        /// exceeds π, the line is lifted by 2π so both are compared in the same turn, and the
        /// angles are lowered back by 2π at the end. Columns are solved from the line, rounded, and
        /// clamped to the grid's first column and endCol. It returns null when the wedge starts
        /// past endCol or ends before the grid. Angles are clamped into the wedge's theta limits.
        /// </summary>
        private GridAngle GetUnwrappedGridAngle(IterationResult ir, IndexAngle minRow, IndexAngle maxRow, int endCol, PolarWedge wedge)
        {
            NVIntBox2D gridRange = GridRange;

            double theta0 = ir.Intercept;
            bool wrap = false;
            if (wedge.Min.Theta > Math.PI)
            {
                theta0 += 2 * Math.PI;
                wrap = true;
            }

            int minCol = (int)((wedge.Min.Theta - theta0) / ir.Slope + 0.5);
            if (minCol < gridRange.Min.Y) minCol = gridRange.Min.Y;
            if (minCol > endCol) return null;
 
            int maxCol = (int)((wedge.Max.Theta - theta0) / ir.Slope + 0.5);
            if (maxCol < gridRange.Min.Y) return null;
            if (maxCol > endCol) maxCol = endCol;

            double minAngl = theta0 + ir.Slope*minCol;
            if (minAngl < wedge.Min.Theta) minAngl = wedge.Min.Theta;

            double maxAngl = theta0 + ir.Slope*maxCol;
            if (maxAngl > wedge.Max.Theta) maxAngl = wedge.Max.Theta;

            if (wrap)
            {
                minAngl -= 2 * Math.PI;
                maxAngl -= 2 * Math.PI;
            }

            return new GridAngle(minRow, new IndexAngle(minCol, minAngl), maxRow, new IndexAngle(maxCol,maxAngl));
        }

        /// <summary>
        /// Cuts the fitted line for a wedge. Rows are moved to the wedge's phi limits, the second
        /// move using the already moved first point. Columns are split at wrapCol, derived from
        /// where the fitted theta reaches 2π. Up to two pieces result, before and after wrapCol, or
        /// null if neither meets the wedge.
        /// </summary>
        private IList<GridAngle> GetGridAngle(IterationResult ir, IndexAngle minRow, IndexAngle maxRow, int colMin, int colMax, PolarWedge wedge)
        {
            minRow = GetPhi(minRow, maxRow, wedge.Min.Phi);
            maxRow = GetPhi(maxRow, minRow, wedge.Max.Phi);

            // A flat line yields one piece spanning colMin to colMax at the intercept angle.
            if (ir.Slope == 0)
            {
                var col1 = new IndexAngle(colMin, ir.Intercept);
                var col2 = new IndexAngle(colMax, ir.Intercept);

                return new[] { new GridAngle(maxRow, col1, maxRow, col2) };
            }

            NVIntBox2D gridRange = GridRange;

            // Truncated, not rounded. Example: intercept 0 and slope 0.001 give wrapCol 6283.
            int wrapCol = (int)((2*Math.PI - ir.Intercept)/ir.Slope);

            // Inside the grid, wrapCol is pushed on by the column at which the line reaches the
            // wedge's minimum theta, taken in that theta's turn. Continuing the example with a
            // wedge minimum theta of 1.0 and a grid past column 6283, wrapCol becomes 6283 + 1000
            // = 7283.
            if (wrapCol < gridRange.Max.Y)
            {
                wrapCol += wedge.Min.Theta > Math.PI ? (int)((wedge.Min.Theta - ir.Intercept - 2 * Math.PI) / ir.Slope) : (int)((wedge.Min.Theta - ir.Intercept) / ir.Slope);
            }

            var result = new List<GridAngle>();
            GridAngle gr = GetUnwrappedGridAngle(ir, minRow, maxRow, wrapCol < gridRange.Max.Y ? wrapCol : gridRange.Max.Y, wedge);
            if (gr != null) result.Add(gr);

            if (wrapCol < gridRange.Max.Y)
            {
                gr = GetWrappedGridAngle(ir, minRow, maxRow, wrapCol, wedge);
                if (gr != null) result.Add(gr);
            }

            return result.Count == 0 ? null : result;
        }

        /// <summary>
        /// Cuts the fitted line over the whole grid. Rows are moved to the grid's first and last
        /// row along the phi line, and columns span the full column range. Both column angles are
        /// shifted by the same multiple of 2π until the first lies in [−π, π], so the span is kept
        /// and the last may exceed π. Example: 4.0 and 10.0 become −2.283 and 3.717.
        /// </summary>
        private GridAngle GetGridAngle(IterationResult ir, IndexAngle minRow, IndexAngle maxRow)
        {
            NVIntBox2D gridRange = GridRange;

            minRow = GetPhi(minRow, maxRow, gridRange.Min.X);
            maxRow = GetPhi(maxRow, minRow, gridRange.Max.X);

            if (ir.Slope == 0)
            {
                var col1 = new IndexAngle(gridRange.Min.Y, ir.Intercept);
                var col2 = new IndexAngle(gridRange.Max.Y, ir.Intercept);

                return new GridAngle(minRow, col1, maxRow, col2);
            }

            double minAngle = ir.Slope * gridRange.Min.Y + ir.Intercept;
            double maxAngle = ir.Slope * gridRange.Max.Y + ir.Intercept;

            while (minAngle > Math.PI)
            {
                minAngle -= 2 * Math.PI;
                maxAngle -= 2 * Math.PI;
            }

            while (minAngle < -Math.PI)
            {
                minAngle += 2 * Math.PI;
                maxAngle += 2 * Math.PI;
            }

            var col1b = new IndexAngle(gridRange.Min.Y, minAngle);
            var col2b = new IndexAngle(gridRange.Max.Y, maxAngle);

            return new GridAngle(minRow, col1b, maxRow, col2b);
        }

        /// <summary>
        /// Cuts out the wedge's columns after wrapCol, where theta has started a new turn. After
        /// the same lift as GetUnwrappedGridAngle, the line is lowered by 2π, so a wedge angle maps
        /// to the column of its second pass. The first column is forced past wrapCol and the last
        /// clamped to the grid. It returns null when the wedge falls wholly at or before wrapCol or
        /// beyond the grid.
        /// </summary>
        private GridAngle GetWrappedGridAngle(IterationResult ir, IndexAngle minRow, IndexAngle maxRow, int wrapCol, PolarWedge wedge)
        {
            NVIntBox2D gridRange = GridRange;

            bool wrap = wedge.Min.Theta > Math.PI;
            double theta0 = wrap ? ir.Intercept + 2 * Math.PI : ir.Intercept;

            theta0 -= 2 * Math.PI;
            int minCol = (int)((wedge.Min.Theta - theta0) / ir.Slope + 0.5);
            int maxCol = (int)((wedge.Max.Theta - theta0) / ir.Slope + 0.5);

            if (minCol <= wrapCol) minCol = wrapCol + 1;
            if (minCol > gridRange.Max.Y) return null;
            if (maxCol <= wrapCol) return null;
            if (maxCol > gridRange.Max.Y) maxCol = gridRange.Max.Y;

            double minAngl = theta0 + ir.Slope * minCol;
            if (minAngl < wedge.Min.Theta) minAngl = wedge.Min.Theta;

            double maxAngl = theta0 + ir.Slope * maxCol;
            if (maxAngl > wedge.Max.Theta) maxAngl = wedge.Max.Theta;

            if (wrap)
            {
                minAngl -= 2 * Math.PI;
                maxAngl -= 2 * Math.PI;
            }
     

            return new GridAngle(minRow, new IndexAngle(minCol, minAngl), maxRow, new IndexAngle(maxCol, maxAngl));
        }

        /// <summary>
        /// Streams every record of the cloud, with no stream wrapper and no record limit set, then
        /// fits. The query is disposed before fitting. It returns null for an empty cloud or a
        /// failed fit.
        /// </summary>
        public GridAngle GridBest()
        {
            ScanResult sr;
            using (var query1 = _Cloud.GetProperties())
            {
                var initial = query1.GetStream();
                var iteratedType = query1.IteratedType;

                sr = GetColumns(initial, iteratedType);
            }

            return GetGridAngle(sr);
        }

        /// <summary>
        /// Initial record limit of the sampling queries in both GridEstimate overloads.
        /// </summary>
        private const int ColumnFitSize = 1024;

        /// <summary>
        /// Samples at most rec records, asking only for location and grid index, scans them through
        /// the stream wrapper and fits. Each failure quadruples the limit, so tries run at 1024,
        /// 4096, 16384, 65536 and 262144 records. After the last failure, a single-column scan
        /// still yields a result with its phi ends moved to the grid's row bounds; anything else
        /// gives null.
        /// </summary>
        public GridAngle GridEstimate()
        {
            int rec = ColumnFitSize;

            IterationResult ir;
            ScanResult sr;
            IList<IndexAngle> range;
            using (var query = PointCloudUtility.CreateQuery(this._Cloud))
            {
                var qc = new NVElementaryNamedValuesEx();

                qc.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.RecordLimitQueryConstraint, rec);
                query.SetConstraints(qc);

                query.SetResultPropertyFields(new List<FieldDescription>
                {
                    SelviZa.PointCloudEngine.WellKnownFields.Location3DProperty,
                    SelviZa.PointCloudEngine.WellKnownFields.GridIndex2DProperty
                });

                while (true)
                {
                    var running = query.Execute();
                    var iterator = running.Iterator;
                    using (iterator)
                    {
                        ((IDisposable)running.Monitor).Dispose();
                        // The monitor is disposed before the stream is read, while the iterator
                        // stays open until the scan ends.
                        sr = GetColumns(_PropertyStreamWrapper.Wrap(iterator.GetStream()), iterator.IteratedType);
                    }

                    if (sr != null)
                    {
                        range = sr.GetRangeList();
                        ir = Fit(range);
                    }
                    else
                    {
                        ir = null;
                        range = null;
                    }

                    if (ir != null) break;

                    // Checked after a failed attempt, so the 262144-record try is the last one.
                    if (rec > 128*1024)
                    {
                        if (range != null && range.Count == 2)
                        {
                            var angle1 = this.GetPhi(sr.MinPhi, sr.MaxPhi, GridRange.Min.X);
                            var angle2 = GetPhi(sr.MaxPhi, sr.MinPhi, GridRange.Max.X);
                            return new GridAngle(angle1, range[0], angle2, range[1]);
                        }
                        return null;
                        
                    }

                    rec *= 4;
                    // Index 0 is the record-limit field, the only field added to qc.
                    qc.SetIntByIndex(0, rec);
                }
            }

            // Reached only after a successful fit, so sr and ir are both set.
            return GetGridAngle(ir, sr.MinPhi, sr.MaxPhi);
        }

        /// <summary>
        /// Runs the same sampling loop restricted by a polar wedge filter, without the stream
        /// wrapper. The result is split at the theta wrap into one or two pieces, or is a single
        /// piece from the two-entry fallback.
        /// </summary>
        public IList<GridAngle> GridEstimate(PolarWedge wedge)
        {
            // Filter frame: the azimuth axis is −Y, the polar axis is +Z, and the origin is the
            // coordinate origin.
            var axis = new NVDouble3D { X = 0, Y = -1, Z = 0 };
            var zero = new NVDouble3D { X = 0, Y = 0, Z = 1 };
            var center = new NVDouble3D { X = 0, Y = 0, Z = 0 };

            // The wedge limits are packed into a box with theta in X, phi in Y and radius in Z.
            var wedgeMin = new NVDouble3D { X = wedge.Min.Theta, Y = wedge.Min.Phi, Z = wedge.Min.R };
            var wedgeMax = new NVDouble3D { X = wedge.Max.Theta, Y = wedge.Max.Phi, Z = wedge.Max.R };
            var wedgeLimits = new NVBox3D { Min = wedgeMin, Max = wedgeMax };

            var filter = new NVPolarWedgeFilter { AzimuthAxis = axis, Origin = center, PolarAxis = zero, WedgeLimits = wedgeLimits };

            int rec = ColumnFitSize;

            IterationResult ir;
            ScanResult sr;
            IList<IndexAngle> range;

            using (var query = PointCloudUtility.CreateQuery(this._Cloud))
            {
                query.SetFilter(filter);

                var qc = new NVElementaryNamedValuesEx();

                qc.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.RecordLimitQueryConstraint, rec);
                query.SetConstraints(qc);

                query.SetResultPropertyFields(new List<FieldDescription>
                {
                    SelviZa.PointCloudEngine.WellKnownFields.Location3DProperty,
                    SelviZa.PointCloudEngine.WellKnownFields.GridIndex2DProperty
                });

                while (true)
                {
                    var running = query.Execute();
                    var iterator = running.Iterator;
                    using (iterator)
                    {
                        ((IDisposable)running.Monitor).Dispose();
                        sr = GetColumns(iterator.GetStream(), iterator.IteratedType);
                    }

                    if (sr != null)
                    {
                        range = sr.GetRangeList();
                        ir = Fit(range);
                    }
                    else
                    {
                        ir = null;
                        range = null;
                    }

                    if (ir != null) break;

                    if (rec > 128 * 1024)
                    {
                        if (range != null && range.Count == 2)
                        {
                            var angle1 = this.GetPhi(sr.MinPhi, sr.MaxPhi, wedge.Min.Phi);
                            var angle2 = GetPhi(sr.MaxPhi, sr.MinPhi, wedge.Max.Phi);
                            return new GridAngle[] { new GridAngle(angle1, range[0], angle2, range[1]) };
                        }
                        return null;
                    }

                    rec *= 4;
                    qc.SetIntByIndex(0, rec);
                }
            }

            // Column limits are the first and last scanned column indices, since range is in
            // ascending column order.
            return GetGridAngle(ir, sr.MinPhi, sr.MaxPhi, range[0].Index, range[range.Count - 1].Index, wedge);
        }

        /// <summary>
        /// Fits an ordinary least-squares line of angle against column index, plus a spread value
        /// that Fit uses to rank trials.
        /// </summary>
        private class IterationResult
        {
            public IterationResult(IList<IndexAngle> columns)
            {
                double sumXX = 0;
                double sumXY = 0;
                double sumYY = 0;
                double sumX = 0;
                double sumY = 0;

                double n = (double)(columns.Count);
                for (int i = 0; i < columns.Count; i++)
                {
                    sumXX += columns[i].Index * columns[i].Index;
                    sumXY += columns[i].Index * columns[i].Angle;
                    sumYY += columns[i].Angle * columns[i].Angle;
                    sumX += columns[i].Index;
                    sumY += columns[i].Angle;
                }

                // Example: entries (0, 0.1) and (10, 0.2) give slope 0.01 and intercept 0.1.
                this.Slope = (n * sumXY - sumY * sumX) / (n * sumXX - sumX * sumX);
                this.Intercept = (sumY - this.Slope * sumX) / n;

                // The intercept is moved into [−π, π] in whole turns, counted by k. The same turns
                // are added to every entry so they stay on the moved line; the list passed in is
                // changed in place.
                int k = 0;
                while (this.Intercept > Math.PI)
                {
                    this.Intercept -= 2 * Math.PI;
                    k--;
                }

                while (this.Intercept < -Math.PI)
                {
                    this.Intercept += 2 * Math.PI;
                    k++;
                }

                if (k != 0)
                {
                    var adj = k*2*Math.PI;
                    for (int i = 0; i < columns.Count; i++)
                    {
                        columns[i] = new IndexAngle(columns[i].Index, columns[i].Angle + adj);
                    }
                }
                
                // Uses the sums taken before the shift. A constant shift of every angle leaves
                // these differences unchanged, so the value also holds for the shifted entries.
                this.Error = Math.Sqrt(n * sumYY - sumY * sumY - this.Slope * this.Slope * (n * sumXX - sumX * sumX)) / (n * (n - 2));
                this.Columns = columns;
            }

            public double Error { get; private set; }
            public double Slope { get; private set; }
            public double Intercept { get; private set; }
            public IList<IndexAngle> Columns { get; private set; }
        }

        /// <summary>
        /// Immutable theta bounds of one column. The Replace methods return new instances, which is
        /// why GetColumns writes them back into the dictionary.
        /// </summary>
        private class MinMaxAngle
        {
            public MinMaxAngle(double min, double max)
            {
                this.Min = min;
                this.Max = max;
            }

            public double Min { get; private set; }
            public double Max { get; private set; }

            public double Mean {get { return (Min + Max)/2; }}

            public MinMaxAngle ReplaceMin(double min)
            {
                return new MinMaxAngle(min, Max);
            }

            public MinMaxAngle ReplaceMax(double max)
            {
                return new MinMaxAngle(Min, max);
            }
        }

        /// <summary>
        /// Holds the scan output: the two phi end points tied to row indices, and the theta bounds
        /// of each column.
        /// </summary>
        private class ScanResult
        {
            public ScanResult(IndexAngle minPhi, IndexAngle maxPhi, SortedDictionary<int, MinMaxAngle> columnAngles)
            {
                MinPhi = minPhi;
                MaxPhi = maxPhi;
                _ColumnAngles = columnAngles;
            }

            public IndexAngle MinPhi { get; private set; }
            public IndexAngle MaxPhi { get; private set; }

            private readonly SortedDictionary<int, MinMaxAngle> _ColumnAngles;


            /// <summary>
            /// Flattens the column bounds into two entries per column, minimum then maximum theta,
            /// in ascending column order. One column thus gives exactly two entries, the case that
            /// callers handle apart.
            /// </summary>
            public List<IndexAngle> GetRangeList()
            {
                var list = new List<IndexAngle>(2*_ColumnAngles.Count);
                foreach (var kv in _ColumnAngles)
                {
                    list.Add(new IndexAngle(kv.Key, kv.Value.Min));
                    list.Add(new IndexAngle(kv.Key, kv.Value.Max));
                }

                return list;
            }
        }
    }
}
