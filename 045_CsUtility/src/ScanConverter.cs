/*
 * Converts a gridded scan point cloud, whose records carry a two-int grid index and three location
 * doubles, into an output cloud. It can fence the cloud to an azimuth/elevation window, subsample
 * rows and columns, estimate normals and locate targets. Setters fill instance state first;
 * Convert(int) or the public Convert(container) then picks a path: a direct save when nothing is
 * filtered, or ExtractData followed by a column-by-column rewrite. ExtractData detects the row
 * direction, optionally queries the source through polar and subsample filters, and hands the
 * records to GetFencedStream, which regroups them into a ScanlineStream of whole columns with
 * range statistics. The private Convert reads that stream one column at a time, feeds the target
 * finder, renumbers kept rows and columns, and streams them to a writer whose metadata
 * MakeOutputParams rebuilds.
 */
using System;

using SelviZa.LinearAlgebra;
using SelviZa.Geometry;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client;
using SelviZa.PointCloudEngine.Images;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PointCloudEngine.Analyses.TargetFinder;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.PointCloudEngine.Codecs.Pcs.Client;
using SelviZa.Grids;
using SelviZa.PrivateUtilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.MutableTypes;


using SelviZa.PointCloudEngine.Codecs.Categorization.Client;
using SelviZa.Exceptions;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;

using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;


namespace CsUtility
{

    /// <summary>
    /// One instance holds the settings given through the Set methods and is reused across
    /// conversions; _Messages keeps growing across runs, while _Targets is replaced by each run
    /// that builds a target finder.
    /// </summary>
    public class ScanConverter
    {
        //----------------- Private Fields -----------------------------------//

        private string                      _SrcFpath;
        /// <summary>
        /// Passed with _SrcFpath to PropertyUtility.Open in Convert(int); both stay null until
        /// SetSource, so Convert(int) needs SetSource first.
        /// </summary>
        private NVElementaryNamedValues     _SrcHints;
            
        /// <summary>
        /// Fallback polar bounds, read by GetScanInfo only when the source metadata has no
        /// polar-bounds field; all-zero values mean unknown. With _Algorithm 2 the private Convert
        /// overwrites their angles from a grid estimate.
        /// </summary>
        private PolarPoint                  _KnownMinPolar;
        private PolarPoint                  _KnownMaxPolar;

        /// <summary>
        /// Selects the extraction strategy: 0 uses the GetFencedStream overload that converts each
        /// record to polar angles, any other value uses the overload that works from estimated
        /// column edges, and 2 also estimates polar bounds from the grid before extracting.
        /// </summary>
        private int                         _Algorithm;

        /// <summary>
        /// Fence corners in radians, X for azimuth and Y for elevation; both null means no fence
        /// (see HasPolarFence). SetPolarFence creates them once and then mutates them in place.
        /// </summary>
        private NVDouble2D                  _FenceMin;
        private NVDouble2D                  _FenceMax; 
        /// <summary>
        /// Step applied to both grid dimensions; 1 means no subsampling, and values below 1 are
        /// rejected by SetSubsample.
        /// </summary>
        private int                         _Subsample;
        private bool                        _EstimateNormals;
        /// <summary>
        /// Passed as the normal estimator option only when normals are on and this is above 0.
        /// </summary>
        private int                         _NormalEstWindow;

        /// <summary>
        /// When true, the public Convert takes the filtering path even with no fence or subsample,
        /// because targets are found while columns are read back from the ScanlineStream.
        /// </summary>
        private bool                        _FindTargets;
        /// <summary>
        /// Radius checked against the target finder factory's resolution; 0 skips the check.
        /// </summary>
        private double                      _TargetFinderRadius;

        /// <summary>
        /// Created on the first AddMessage and never cleared, so messages from several runs on one
        /// instance accumulate; null means none yet.
        /// </summary>
        private IList<string>               _Messages;
        /// <summary>
        /// Replaced by a new list each time a run has a target finder; null until then.
        /// </summary>
        private List<TargetCenterInfo>      _Targets;
        //----------------- Constructors -----------------------------------//

        public ScanConverter()
        {
            _SrcFpath 		    = null;
            _SrcHints           = null;
            
            // Both bounds start as one zero point, which the rest of the class reads as unknown
            // polar bounds.
            _KnownMinPolar      = _KnownMaxPolar = new PolarPoint(0.0, 0.0, 0.0);

            _Algorithm          = 0;

            // No fence, no subsampling, no normals and no target finding: by default the public
            // Convert takes a direct-save path.
            _FenceMin = _FenceMax = null;
            _Subsample          = 1;
            _EstimateNormals    = _FindTargets = false;
            _NormalEstWindow    = 0;
            _TargetFinderRadius = 0.0;

            _Messages 		    = null;
            _Targets            = null;
        }

        //----------------- Area -----------------------------------//
        
        public string SourceFilepath
        {
            get { return _SrcFpath; }
        }
        
        public NVElementaryNamedValues SourceHints
        {
            get { return _SrcHints; }
        }
        
        public PolarPoint KnownMinPolar
        {
            get { return _KnownMinPolar; }
        }
        public PolarPoint KnownMaxPolar
        {
            get { return _KnownMaxPolar; }
        }
        
        public NVDouble2D FenceMin
        {
            get { return _FenceMin; }
        }
        public NVDouble2D FenceMax
        {
            get { return _FenceMax; }
        }

        public int Subsample
        {
            get { return _Subsample; }
        }
        public bool IsEstimateNormals
        {
            get { return _EstimateNormals; }
        }
        public int NormalEstimatorWindow
        {
            get { return _NormalEstWindow; }
        }

        public bool IsFindTargets
        {
            get { return _FindTargets; }
        }
        public double TargetFinderRadius
        {
            get { return _TargetFinderRadius; }
        }

        /// <summary>
        /// The fence is active only when both corners exist; SetPolarFence always sets or clears
        /// them together.
        /// </summary>
        public bool HasPolarFence
        {
            get { return _FenceMin != null && _FenceMax != null; }
        }

        /// <summary>
        /// True when points must be dropped. Target finding alone does not make this true but still
        /// routes Convert to the filtering path, where SubsampleAndRenumber runs only if this is
        /// true.
        /// </summary>
        public bool HasFilter
        {
            get { return _Subsample > 1 || HasPolarFence; }
        }

        // --------------- PackageScope --------------------------//

        const double RAD360 = 6.283185307179586;
        /// <summary>
        /// Angles in this class are radians; these are π and π/2, with RAD360 above being 2π.
        /// </summary>
        const double RAD180 = 3.141592653589793;
        const double RAD90  = 1.5707963267948966;

        /// <summary>
        /// Maps an azimuth to the first grid column starting at or after it, after clamping az to
        /// [azMin, azMax]. The tolerance is subtracted before Math.Ceiling so a value lying on a
        /// column boundary, or a hair above it from rounding, maps to that column rather than the
        /// next. Example: azMin 0, azMax 2π, 360 columns, az π gives ceil(180 − tiny) = 180.
        /// </summary>
        static int CalcStartingCol(double azMin, double azMax, int nCols, double az)
        {
            if (az < azMin)
                az = azMin;
            if (az > azMax)
                az = azMax;

            double tol = 1.7453292519943295E-8; // 0.000001 degrees ( BUT BETTER NOT TO USE NUMERIC LITERALS !!! )

            return (int) Math.Ceiling( (double)nCols * (az - tol  - azMin) / (azMax - azMin)); 
        }

        /// <summary>
        /// Maps an azimuth to the last column ending at or before it, forming an inclusive range
        /// with CalcStartingCol. Example: azMin 0, azMax 2π, 360 columns, az π gives floor(180 − 1)
        /// = 179, so a fence from π/2 to π covers columns 90 to 179.
        /// </summary>
        static int CalcEndingCol(double azMin, double azMax, int nCols, double az)
        {
            if (az < azMin)
                az = azMin;
            if (az > azMax)
                az = azMax;

            return (int) Math.Floor((double)nCols * (az - azMin) / (azMax - azMin) - 1); 
        }
       
        /// <summary>
        /// Rows count downward from the top elevation, so row 0 sits at elMax. Returns the first
        /// row at or below el, with the same boundary tolerance as CalcStartingCol. Example:
        /// elevation −π/2 to π/2 over 180 rows, el 0 gives ceil(90 − tiny) = 90.
        /// </summary>
        static int CalcStartingRow(double elMin, double elMax, int nRows, double el)
        {
            if (el < elMin)
                el = elMin;
            if (el > elMax)
                el = elMax;

            // This may be :-  
            // Zero when (el == elMax), 
            // Entire rows amount (nRows) when (el == elMin)
            double tol = 1.7453292519943295E-8; // 0.000001 degrees ( BUT BETTER NOT TO USE NUMERIC LITERALS !!! )
            return (int) Math.Ceiling((double)nRows * (elMax - el - tol) / (elMax - elMin)); 
        }

        /// <summary>
        /// Last row at or above el, counted from the top. With the same grid, el 0 gives floor(90 −
        /// 1) = 89, so an elevation fence from 0 to π/2 spans rows 0 to 89, since
        /// EstimateFencedEdges passes elMax to the starting and elMin to the ending function.
        /// </summary>
        static int CalcEndingRow(double elMin, double elMax, int nRows, double el)
        {
            if (el < elMin)
                el = elMin;
            if (el > elMax)
                el = elMax;

            return (int) Math.Floor((double)nRows * (elMax - el) / (elMax - elMin) - 1); 
        }

        

        // --------------- Private-scope --------------------------//

        void AddMessage(string msg)
        {
            // Lazy creation keeps GetMessages returning null while nothing has been reported.
            if (_Messages == null)
                _Messages = new List<string>();
            _Messages.Add(msg);
        }
        
        
        /// <summary>
        /// The output type is the source's record type, plus the normal field when normals are to
        /// be estimated.
        /// </summary>
        TypeInfo MakeOutputType(IRPropertyContainer source)
        {
            return MakeOutputType(source.PropertyType);            
        }
        /// <summary>
        /// Clones before adding the normal field so the source TypeInfo is left as it was; the
        /// Contains check avoids adding the field twice when the source already carries normals.
        /// </summary>
        TypeInfo MakeOutputType(TypeInfo sourceType)
        {
            TypeInfo outType = (TypeInfo) sourceType.Clone();
            if (_EstimateNormals && !outType.Fields.Contains(WellKnownFields.NormalProperty))
                outType.AddField(WellKnownFields.NormalProperty);
            return outType;
        }

        /// <summary>
        /// Builds the intrinsic metadata of the written cloud by copying each source field and
        /// rewriting those that filtering changes. nRows and nCols are the output grid size, stored
        /// as grid range X and Y respectively, matching GetScanInfo, where grid range X counts
        /// rows.
        /// </summary>
        NVElementaryNamedValuesEx MakeOutputParams(NVElementaryNamedValues src_meta, ScanlineStream scanStream, int nRows, int nCols)
        {

            int splitRow = scanStream.SplitRow;

            bool hasSplitRow = false;
            // A split row counts only when positive and inside the rows the ScanlineStream holds.
            // With subsampling it is rescaled by ceiling division, e.g. split row 10 with step 4
            // becomes (10 + 3) / 4 = 3.
            if (splitRow > 0 && scanStream.BottomRow <= splitRow && splitRow <= scanStream.TopRow)
            {
                hasSplitRow = true;
                if (_Subsample > 1)
                {
                    splitRow = ((splitRow + _Subsample - 1) / _Subsample);
                }
            }

            NVElementaryNamedValuesEx output_meta = new NVElementaryNamedValuesEx();
            foreach (FieldDescription field in src_meta.TypeInfo.Fields)
            {
                if (field.Equals(WellKnownFields.GridRangeMetadata))
                {
                    // The output grid starts at 0,0 because SubsampleAndRenumber renumbers kept
                    // rows and columns from zero.
                    NVIntBox2D gridRange = new NVIntBox2D();
                    gridRange.Min = new NVInt2D() { X = 0, Y = 0 };
                    gridRange.Max = new NVInt2D() { X = nRows - 1, Y = nCols - 1 };
                    output_meta.AddField(WellKnownFields.GridRangeMetadata, gridRange);
                }
                else if (HasPolarFence && field.Equals(WellKnownFields.PolarBoundsMetadata))
                {
                    // Keeps the third component of the source bounds and replaces only the angular
                    // corners with the fence, so the metadata describes the fenced window.
                    NVBox3D pbox1 = (NVBox3D)src_meta.GetValueByName(WellKnownFields.PolarBoundsMetadataName);
                    NVBox3D pbox2 = (NVBox3D)pbox1.Clone();
                    pbox2.Min.X = _FenceMin.X;
                    pbox2.Min.Y = _FenceMin.Y;
                    pbox2.Max.X = _FenceMax.X;
                    pbox2.Max.Y = _FenceMax.Y;
                    output_meta.AddField(WellKnownFields.PolarBoundsMetadata, pbox2);
                }
                else if (field.Equals(WellKnownFields.RasterOrderMetadata))
                {
                    // * We need to determine what will be the raster order in case RowBottomUp or RowSplit after applying all (or not any applicable) filters.
                    ApiEnum rasterOrd = (ApiEnum)src_meta.GetValueByName(WellKnownFields.RasterOrderMetadataName);
                    // The cast expects the ApiEnum's integer value to match a RasterOrder member.
                    RasterOrder rasterOrder = (RasterOrder)rasterOrd.Value;
                    if (rasterOrder == RasterOrder.RowBottomUp)
                    {
                        rasterOrder = RasterOrder.ColL2R;      // ColL2R substitutes RowBottomUp.
                    }
                    else if (rasterOrder == RasterOrder.RowSplit)
                    {
                        rasterOrder = hasSplitRow ? RasterOrder.RowSplit : RasterOrder.ColL2R;  // ColL2R substitutes RowSplit when no split row remains.
                    }
                    rasterOrd = new ApiEnum((int)rasterOrder);
                    output_meta.AddField(WellKnownFields.RasterOrderMetadata, rasterOrd);
                }
                else if (field.Equals(WellKnownFields.SplitColumnIndexMetadata))
                {
                    // The split column index is dropped from the output metadata in every case.
                    continue;
                }
                else if (field.Equals(WellKnownFields.SplitRowIndexMetadata))
                {
                    // * Submitted only when a valid split-row index exist within the scan-line range after applying all filters.
                    if (hasSplitRow)
                    {
                        // Written as the rescaled value computed above, not the source value.
                        output_meta.AddField(WellKnownFields.SplitRowIndexMetadata, splitRow);
                    }
                }
                else
                {
                    // Any other field, including polar bounds when no fence is set, is copied
                    // unchanged by name.
                    output_meta.AddField(field, src_meta.GetValueByName(field.Name));
                }
            }

            return output_meta;
        }
        

        /// <summary>
        /// Creates a target finder sized to the extracted stream, passing rows (Dims.Y) before
        /// columns (Dims.X) to the factory. Returns null when the finder cannot be built from the
        /// data or when the data is too coarse for the requested radius.
        /// </summary>
        ITargetFinder BuildTargetFinder(ScanlineStream scanStream)
        {
            TypeInfo typeInfo   = scanStream.RecordType;
            int nDim1   = scanStream.Dims.X;
            int nDim2   = scanStream.Dims.Y;

            int splitCol        = scanStream.SplitCol;
            int splitRow        = scanStream.SplitRow;
            int primaryWindow   = scanStream.PrimaryWindow;

            TargetFinderFactory tfFactory = new TargetFinderFactory();
            ITargetFinder targetFinder;

            // Known polar bounds (min differs from max) let the finder work from an angular wedge;
            // otherwise the else branch measures angular steps from the data.
            if (!scanStream.MinPolar.Equals(scanStream.MaxPolar))
            {

                PolarPoint knownMinPolar    = new PolarPoint(scanStream.MinPolar.X, scanStream.MinPolar.Y, scanStream.MinPolar.Z);
                PolarPoint knownMaxPolar    = new PolarPoint(scanStream.MaxPolar.X, scanStream.MaxPolar.Y, scanStream.MaxPolar.Z);
                // Elevation is clamped to ±π/2 before the wedge is built, so bounds slightly past
                // the poles still form a valid wedge.
                if (knownMinPolar.Phi < -RAD90)
                    knownMinPolar.Phi = -RAD90;
                if (knownMaxPolar.Phi > RAD90)
                    knownMaxPolar.Phi = RAD90;
                PolarWedge knownWedge   = new PolarWedge(knownMinPolar, knownMaxPolar);

                // A split row takes precedence over a split column; with neither, a plain finder
                // is built.
                if (splitRow > 0)
                    targetFinder = tfFactory.BuildSplitRow(nDim2, nDim1, splitRow, primaryWindow, typeInfo, knownWedge);
                else if (splitCol > 0)
                    targetFinder = tfFactory.BuildSplitColumn(nDim2, nDim1, splitCol, typeInfo, knownWedge);
                else 
                    targetFinder = tfFactory.Build(nDim2, nDim1, typeInfo, knownWedge);
            }
            else
            {
                if (_Dbg.TraceInfo)
                    _Dbg.SetScanlineInfo(typeInfo);

                int recSize     = typeInfo.GetBytePackingSize();

                int fiRowIdx    = typeInfo.Fields.IndexOf(WellKnownFields.GridIndex2DProperty);
                // Offset of the second int in the grid index, the value the other methods here
                // treat as the column index; it is compared with splitCol below.
                int offsetToRow = typeInfo.GetBytePackingOffsetByIndex(fiRowIdx) + sizeof(int);

                ResolutionFinder resFinder  = new ResolutionFinder(nDim2, nDim1, typeInfo);

                // Rewinds before sampling and again after, so later readers find the stream at its
                // start whatever sampling consumed.
                scanStream.Rewind();

                byte[] buffer   = new byte[recSize];
                int n           = 0;
                int rowIdx;

                // Samples until 16 records are accepted or the stream ends; when a split column
                // exists, records at or past it are read but not counted.
                while (n < 16 && scanStream.ReadL2R(recSize, buffer) > 0)
                {
                    rowIdx = BitConverter.ToInt32(buffer, offsetToRow);

                    if (splitCol <= 0 || rowIdx < splitCol)
                    {
                        resFinder.AddColumn(rowIdx, recSize, buffer);
                        n++;
                    }   
                }

                scanStream.Rewind();

                resFinder.EndAdd();

                // With two or fewer sampled records no finder is built; null is returned without
                // adding a message, and Convert then records no targets.
                if (n <= 2)
                    return null;

                double azInterval = resFinder.GetAzimuthInterval();
                double elInterval = resFinder.GetElevationInterval();


                if (splitRow > 0)
                    targetFinder = tfFactory.BuildSplitRow(nDim2, nDim1, splitRow, primaryWindow, typeInfo, azInterval, elInterval);
                else if (splitCol > 0)
                    targetFinder = tfFactory.BuildSplitColumn(nDim2, nDim1, splitCol, typeInfo, azInterval, elInterval);
                else 
                    targetFinder = tfFactory.Build(nDim2, nDim1, typeInfo, azInterval, elInterval);

            }

            // The resolution check runs only for a positive radius; on failure the finder is
            // discarded and a message naming the source file and radius is queued for GetMessages.
            if (_TargetFinderRadius > 0.0 && !tfFactory.CanFindTargetWithin(_TargetFinderRadius))
            {
                targetFinder = null;
                AddMessage( "Target finding was not performed\non " + _SrcFpath + 
                        "\nbecause the data resolution (at " + _TargetFinderRadius + " m) is too low.");
            }

            return targetFinder;
        }

        // --------------- Public-scope --------------------------//

        public void SetTrace(int level, String logfile)
        {
            // Takes the first Debug listener as the default trace listener; file logging is
            // switched through its LogFileName.
            DefaultTraceListener dtl
                = Debug.Listeners[0] as DefaultTraceListener;

            // TraceLevel values below Info (Off, Error, Warning) stop file logging by clearing the
            // log file name; the tracer level is still updated.
            if (level < (int) TraceLevel.Info)
            {   // stop logging
                if (!String.IsNullOrEmpty(dtl.LogFileName))
                    dtl.LogFileName = "";
                _Dbg.Level = (TraceLevel) level;
            }
            else  // start/continue logging
            {
                // null means logging without a file, an empty string picks a timestamped file in
                // the temp folder, and any other string is used as given.
                if (logfile == null)
                    logfile = "";
                else if (logfile == "")
                {
                    String tempLogFileName = "ScanConverter-" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".log";
                    logfile = Path.Combine(Path.GetTempPath(), tempLogFileName);
                }

                dtl.LogFileName = logfile;
                _Dbg.Level = (TraceLevel) level;
                // AutoFlush makes each trace line reach the file immediately.
                Debug.AutoFlush = true;
            }
        }


        public void SetDebugDump(String fpath)
        {
            // An empty path is replaced by a timestamped file in the temp folder; null is passed
            // on unchanged to the tracer.
            if (fpath != null && fpath == "")
            {
                String tempLogFileName = "ScanConverter-" + DateTime.Now.ToString("yyMMdd-HHmmss") + ".log";
                fpath = Path.Combine(Path.GetTempPath(), tempLogFileName);
            }

            _Dbg.SetDumpFile(fpath);
        }

        public void DebugDump()
        {
        }


        public String GetTraceLogFilepath()
        {
            // The path comes from the static tracer, shared by all instances.
            return DbgTracer.GetLogFilepath();
        }

        public void SetSource(String fpath, NVElementaryNamedValues hints)
        {
            // Only stores the values; the file is opened in Convert(int).
            _SrcFpath = fpath;
            _SrcHints = hints;
        }

        // default is unknown
        public void SetKnownPolarBounds(PolarPoint knownMinPolar, PolarPoint knownMaxPolar)
        {
            // Read by GetScanInfo only when the source metadata has no polar bounds; when a fence
            // is set and these stay zero, ExtractData throws NoSuchValueException.
            _KnownMinPolar = knownMinPolar;
            _KnownMaxPolar = knownMaxPolar;
        }
        public void SetAlgorithm(int algorithm)
        {
            _Algorithm = algorithm;
            // Algorithm 2 derives the bounds itself in Convert, so any previously supplied bounds
            // are reset to unknown.
            if (algorithm == 2)
                _KnownMinPolar = _KnownMaxPolar = new PolarPoint(0d, 0d, 0d); // i.e. unknown
        }

        // zero everywhere (default) means "unset" (i.e. no polar-fence).
        // az range can be specified up to a full circle (360 degrees), except  when zero (unset).
        // el range can be up to 180 degrees except when zero (unset).
        // all values are in radians.
        // return false if the new values do not specify a valid range, and the current values are left unchanged.
        public bool SetPolarFence(double azMin, double azMax, double elMin, double elMax)
        {                                   
            // All four zero clears the fence, so a fence cannot be exactly zero in every value.
            if ( (azMin == 0) && (azMax == 0) && (elMin == 0) && (elMax == 0) )
            {
                _FenceMin = _FenceMax = null;
                return true;
            }

            // Checks order, span and limits: azimuth span at most 2π with azMin ≥ −π and azMax ≤
            // 3π, so a window may run past 2π, e.g. 5.5 to 7.0 rad; elevation span at most π
            // inside ±π/2.
            if ( azMax < azMin || (azMax - azMin) > RAD360       || azMin < - RAD180 || azMax > 3.0 * RAD180
              || elMax < elMin || (elMax - elMin) > RAD180       || elMin < -RAD90  || elMax >       RAD90)
            {
                return false;
            }
            // Existing corner objects are reused and mutated, so a reference taken earlier from
            // FenceMin or FenceMax sees the new values.
            if (_FenceMin == null)
                _FenceMin = new NVDouble2D();
            if (_FenceMax == null)
                _FenceMax = new NVDouble2D();

            _FenceMin.X = azMin;
            _FenceMax.X = azMax;
            _FenceMin.Y = elMin;
            _FenceMax.Y = elMax;
            return true;

        }

        public void SetSubsample(int subsample)
        {
            // Values below 1 throw instead of returning false as the other setters do.
            if (subsample < 1)
                throw new IllegalArgumentException("subsample");
            _Subsample = subsample;
        }

        public bool SetEstimateNormals(bool yes, int estWindow)
        {
            // A negative window is rejected with state unchanged; when normals are off the window
            // is forced to 0.
            if (estWindow < 0)
                return false;
            _EstimateNormals  = yes;
            _NormalEstWindow  = yes ? estWindow : 0;
            return true;
        }

        public void SetFindTargets(bool yes, double radius)
        {
            _FindTargets          = yes;
            // The radius is kept only when target finding is on and the radius positive; otherwise
            // 0, which skips the resolution check in BuildTargetFinder.
            _TargetFinderRadius   = (yes && radius > 0) ? radius : 0.0;
        }
        public void SetFindTargets(bool yes)
        {
            SetFindTargets(yes, 0.0);
        }
        // clients can request the "actual" sub-cloud of a source-set using this utility function, i.e. passing in a
        // non-negative index requests the respective member from the source-set. index is ignored when the source is a simple cloud.
        static public IRPropertyContainer GetActualCloud(IRPropertyContainer sourceset, int index)
        {
            // A plain cloud ignores index. A group returns its member at a non-negative index. In
            // both cases a clone is returned, and the caller owns it.
            IRPropertyContainer clone = sourceset;

            // A negative index on a group clones the whole group rather than a member.
            IRPropertyContainerGroup group = sourceset as IRPropertyContainerGroup;
            if (group != null && index >= 0)
            {
                NVPropertyContainerInAggregate member = (NVPropertyContainerInAggregate) group.Aggregated[index];
                clone = (IRPropertyContainer) member.Container;
            }

            return (IRPropertyContainer)clone.Clone();
        }


        static public void GetScanInfo(IRPropertyContainer source, NVElementaryNamedValues src_meta, PolarPoint knownMinPolar, PolarPoint knownMaxPolar,
                                          out NVInt2D dims, out NVDouble3D minPolar, out NVDouble3D maxPolar,
                                          out int colCount, out int splitCol, out int splitRow, out int primaryWindow)
        {
            // Grid range X spans rows and Y spans columns, so dims.X gets the column count and
            // dims.Y the row count. Example: range (0,0)-(99,359) gives 360 columns by 100 rows.
            NVIntBox2D gridRang = (NVIntBox2D) src_meta.GetValueByName(WellKnownFields.GridRangeMetadataName);
            dims           = new NVInt2D();
            dims.X         = gridRang.Max.Y - gridRang.Min.Y + 1;
            dims.Y         = gridRang.Max.X - gridRang.Min.X + 1;
            minPolar       = new NVDouble3D() { X = 0.0, Y = 0.0, Z = 0.0 };
            maxPolar       = new NVDouble3D() { X = 0.0, Y = 0.0, Z = 0.0 };

            // Polar bounds in the source metadata win; the caller's known bounds are used only
            // when the field is absent, with Theta going to X, Phi to Y and R to Z.
            if (src_meta.HasNamedField(WellKnownFields.PolarBoundsMetadataName))
            {
                NVBox3D polarBox = (NVBox3D)src_meta.GetValueByName(WellKnownFields.PolarBoundsMetadataName);
                minPolar    = (NVDouble3D) polarBox.GetValueByIndex(0);
                maxPolar    = (NVDouble3D) polarBox.GetValueByIndex(1);
            }
            else
            {
                minPolar.X  = knownMinPolar.Theta;
                minPolar.Y  = knownMinPolar.Phi;
                minPolar.Z  = knownMinPolar.R;
                maxPolar.X  = knownMaxPolar.Theta;
                maxPolar.Y  = knownMaxPolar.Phi;
                maxPolar.Z  = knownMaxPolar.R;
            }

            // Split column, split row and primary window default to 0 when absent, which later
            // code reads as none.
            splitCol        = 0;
            if (src_meta.HasNamedField(WellKnownFields.SplitColumnIndexMetadataName))
            {
                splitCol    = src_meta.GetIntByName(WellKnownFields.SplitColumnIndexMetadataName);
            }

            splitRow        = 0;
            if (src_meta.HasNamedField(WellKnownFields.SplitRowIndexMetadataName))
            {
                splitRow    = src_meta.GetIntByName(WellKnownFields.SplitRowIndexMetadataName);
            }

            primaryWindow   = 0;
            if (src_meta.HasNamedField(WellKnownFields.PrimaryWindowMetadataName))
            {
                primaryWindow    = src_meta.GetIntByName(WellKnownFields.PrimaryWindowMetadataName);
            }

            // colCount is the highest column index plus one, so unlike dims.X it does not subtract
            // a non-zero grid minimum.
            colCount             = ((NVIntBox2D) src_meta.GetValueByName(WellKnownFields.GridRangeMetadataName)).Max.Y + 1;
        }


        /// <summary>
        /// Estimates row direction by votes: each record whose row differs from the first record's
        /// row compares its Phi with the first record's Phi. A larger row with larger Phi, or a
        /// smaller row with smaller Phi, votes −1; other cases vote +1. colDir stays 0 here.
        /// </summary>
        static public void DetectScanDirection(PropertyStream pstream, out int colDir, out int rowDir)
        {
            colDir = 0;
            rowDir = 0;
            PolarConverter polarConverter = new PolarConverter();

            // The row index is the first int of the grid index; the three doubles after the
            // location offset are passed in order to ToPolarPoint.
            TypeInfo strmType = pstream.StreamedType;
            int recSize    = strmType.GetBytePackingSize();
            int fiRowIdx   = strmType.Fields.IndexOf(WellKnownFields.GridIndex2DProperty);
            int offRowIdx  = strmType.GetBytePackingOffsetByIndex(fiRowIdx);

            int fiPolar    = strmType.Fields.IndexOf(WellKnownFields.Location3DProperty);
            int offPolar   = strmType.GetBytePackingOffsetByIndex(fiPolar);
            int offAzimuth = offPolar + sizeof(double);
            int offElev    = offAzimuth + sizeof(double);


            // Reads eight records per call, so the vote check below runs after every eight
            // records.
            const int nrecsToTry  = 8;
            int       bufSize     = recSize * nrecsToTry;
            byte[]    buffer      = new byte[bufSize];


            int fromRow = -1;
            double azim = 0.0;

            int nBytes;
            while ((nBytes = pstream.Read(buffer, 0, bufSize)) > 0)
            {
                int iByte = 0;
                while (iByte < nBytes)
                {
                    int rowIdx      = BitConverter.ToInt32(buffer, iByte + offRowIdx);
                    double theta    = BitConverter.ToDouble(buffer, iByte + offPolar);
                    double phi      = BitConverter.ToDouble(buffer, iByte + offAzimuth);
                    double r        = BitConverter.ToDouble(buffer, iByte + offElev);

                    PolarPoint pp   = polarConverter.ToPolarPoint(theta, phi, r);

                    // fromRow is set once from the first record and never moved, so every vote
                    // compares against that first record.
                    if (rowIdx != fromRow)
                    {
                        if (fromRow < 0)
                        {
                            fromRow = rowIdx;
                            azim = pp.Phi;
                            
                        }
                        else if (rowIdx > fromRow)
                        {
                            if (pp.Phi > azim)
                                rowDir--;
                            else
                                rowDir++;
                        }
                        else
                        {
                            if (pp.Phi < azim)
                                rowDir--;
                            else
                                rowDir++;
                        }
                    }

                    iByte += recSize;
                }

                // Stops once four net votes agree; checked only after each chunk, so up to eight
                // more records may be counted.
                if (Math.Abs(rowDir) >= 4)
                    break;
            }

            // Normalises to −1 or +1; a total of 0 or ±1 is kept as is. A negative result makes
            // GetFencedStream mirror row indices.
            if (Math.Abs(rowDir) > 1)
                rowDir = rowDir / Math.Abs(rowDir);
        }


        /// <summary>
        /// Opens its own iterator and stream, so direction detection is a separate pass over the
        /// source before extraction.
        /// </summary>
        static void DetectScanDirection(IRPropertyContainer source, IWrapPropertyStream streamFactory, out int colDir, out int rowDir)
        {
            using (IVUniformIterator<NVPrimitiveNamedValuesEx> iter = source.GetProperties())
            using (PropertyStream pstream = streamFactory.Wrap(iter.GetStream()))
                DetectScanDirection(pstream, out colDir, out rowDir);
        }

        // returns "false" when target area doesn't overlap with source area (after fencing)
        static public bool EstimateFencedEdges(NVInt2D dims, NVDouble3D minPolar, NVDouble3D maxPolar, 
                                               NVDouble2D fenceMin, NVDouble2D fenceMax, 
                                               out int colBeg, out int colEnd, out int rowBeg, out int rowEnd)
        {
            // Outputs inclusive column and row ranges of the grid covered by the fence. Without a
            // fence, or with unknown polar bounds (min equals max), the whole grid is returned.
            colBeg = colEnd = 0;
            rowBeg = rowEnd = 0;

            if (fenceMin==null || fenceMax==null || minPolar.Equals(maxPolar))
            {
            	colEnd = dims.X - 1;
            	rowEnd = dims.Y - 1;
            	return true;
            }

            
            double az0  = minPolar.X;
            double az1  = maxPolar.X;
            double el0  = minPolar.Y;
            double el1  = maxPolar.Y;
            // Equal azimuth bounds with differing elevation mean a full turn, so the scan spans
            // az0 to az0 + 2π.
            if (az1 == az0 && el1 != el0)
                az1 = az0 + RAD360;

            double azMin = fenceMin.X;
            double azMax = fenceMax.X;
            double elMin = fenceMin.Y;
            double elMax = fenceMax.Y;

            // Elevation windows that only touch or miss the scan give no overlap.
            if (elMin >= el1 || elMax <= el0)
                return false;

            // Azimuth misses when the fence lies wholly after the scan but before its next turn,
            // or wholly before it with its next turn starting after the scan ends.
            if ((azMin >= az1 && azMax <= az0 + RAD360)
              || (azMax <= az0 && azMin + RAD360 >= az1))
            {
            	return false;
            }

            // A fence of a full turn, or one covering the scan span directly or shifted by ±2π,
            // keeps all columns; only rows are limited.
            if (azMax - azMin >= RAD360
              || (azMin <= az0 && az1 <= azMax)
              || (azMin + RAD360 <= az0 && az1 <= azMax + RAD360)
              || (azMin - RAD360 <= az0 && az1 <= azMax - RAD360) )
            {
            	colEnd = dims.X - 1;
                rowBeg = CalcStartingRow(el0, el1, dims.Y, elMax);
                rowEnd = CalcEndingRow(el0, el1, dims.Y, elMin);
                return true;
            }

     // Caution: bit involved here...

            if (az0 < azMin && azMin <= az1)
            	colBeg = CalcStartingCol(az0, az1, dims.X, azMin);
            else if (az0 < RAD360+azMin && RAD360+azMin <= az1)
                colBeg = CalcStartingCol(az0, az1, dims.X, RAD360 + azMin);
            else if (az0 < azMin-RAD360 && azMin-RAD360 <= az1)
                colBeg = CalcStartingCol(az0, az1, dims.X, azMin - RAD360);

            // azMin and azMax are each tried as given and shifted by ±2π until one falls in (az0,
            // az1]. If azMin never does, colBeg stays 0; if azMax never does, colEnd is the last
            // column. colBeg may exceed colEnd for a wrapping range: scan 0 to 2π over 360 columns
            // with fence −π/2 to π/2 gives colBeg 270 (from 3π/2) and colEnd 89.
            if (az0 < azMax && azMax <= az1)
            	colEnd = CalcEndingCol(az0, az1, dims.X, azMax);
            else if (az0 < RAD360+azMax && RAD360+azMax <= az1)
            	colEnd = CalcEndingCol(az0, az1, dims.X, RAD360 + azMax);
            else if (az0 < azMax-RAD360 && azMax-RAD360 <= az1)
            	colEnd = CalcEndingCol(az0, az1, dims.X, azMax - RAD360);
            else
            	colEnd = dims.X-1;

            // Rows follow the fence elevation: the top row from elMax, the bottom row from elMin.
            rowBeg = CalcStartingRow(el0, el1, dims.Y, elMax);
            rowEnd = CalcEndingRow(el0, el1, dims.Y, elMin);

            return true;
        }

        /// <summary>
        /// Regroups a filtered record stream into a ScanlineStream of whole columns for algorithms
        /// other than 0. Column and row edges come from EstimateFencedEdges and are then widened by
        /// what is actually seen; null is returned when the fence misses the scan. Progress runs
        /// from 0.05 to 0.30.
        /// </summary>
        static public ScanlineStream GetFencedStream(PropertyStream pstream, NVInt2D dims, NVDouble3D minPolar, NVDouble3D maxPolar,
                                                     int colDir, int rowDir, 
                                                     int colCount, int splitCol, int splitRow, int primaryWindow,
                                                     int subsample,
                                                     NVDouble2D fenceMin, NVDouble2D fenceMax, IProgressMonitorAdapter progressAdapter)
        {
            int colBeg, colEnd, rowBeg, rowEnd;
            if (!EstimateFencedEdges(dims, minPolar, maxPolar, fenceMin, fenceMax, out colBeg, out colEnd, out rowBeg, out rowEnd))
                return null;

            const float progressBase = 0.05f;
            const float progressFrac = 0.30f;

            float fsofar = 0.0f;
            float dfrac = 0.0f;
            if (progressAdapter != null)
            {
                if (progressAdapter.IsCancelled())
                    throw new CanceledOperationException();
                // Progress is spread over the expected column count, which for a wrapping range is
                // dims.X − colBeg + colEnd; e.g. 270 and 89 on 360 columns give 179.
                int range = colBeg <= colEnd ? colEnd - colBeg : dims.X - colBeg + colEnd;
                fsofar = progressBase;
                dfrac  = (progressFrac - progressBase) / range;
                progressAdapter.SetFractionDone(fsofar);
            }
            float pSofar = 0.0f;

            TypeInfo streamType     = pstream.StreamedType;
            int recSize             = streamType.GetBytePackingSize();
            int fiRow               = streamType.Fields.IndexOf(WellKnownFields.GridIndex2DProperty);
            int offRow              = streamType.GetBytePackingOffsetByIndex(fiRow);
            int offCol              = offRow + sizeof(int);

            if (_Dbg.TraceInfo)
                _Dbg.SetScanlineInfo(streamType);

            // The read buffer holds a whole number of records, bounded by
            // GCUtilities.SmallObjectMaxByteCount minus 16 bytes.
            int minMaxBytes         = (GCUtilities.SmallObjectMaxByteCount - 16) / recSize * recSize;
            int bufSize             = minMaxBytes;
            byte[] buffer           = new byte[bufSize];
            // Holds one column; a column must not exceed dims.Y records, otherwise
            // Buffer.BlockCopy throws.
            byte[] writeBuffer      = new byte[recSize * dims.Y];


            ScanlineStream outStrea = new ScanlineStream(minMaxBytes, streamType, dims, minPolar, maxPolar,
                                                              colCount, splitCol, splitRow, primaryWindow);
            // X of actRowRange and actColRange track the smallest and largest column seen, Y the
            // smallest and largest row seen.
            NVInt2D actRowRange     = new NVInt2D() { X = int.MaxValue, Y = int.MaxValue };
            NVInt2D actColRange     = new NVInt2D() { X = 0, Y = 0 };

            int splitterCol         = 0;
            // For a wrapping range the edges are inverted (colBeg at the last column, colEnd at
            // 0), and a splitter at their old midpoint decides which edge each seen column may
            // widen: 270 and 89 give splitter 179, so columns up to 179 raise colEnd and later
            // ones lower colBeg.
            if (colBeg > colEnd)
            {
                splitterCol         = (colEnd + colBeg) / 2;

            // swap
                colBeg              = dims.X - 1;
                colEnd              = 0;
            }
            if (subsample > 1)
            {
                // Rounds the end column down to a multiple of the step, e.g. 89 with step 4
                // becomes 88.
                colEnd = (colEnd / subsample) * subsample;
            }


            int outLen              = 0;
            int lastCol             = -1;

            int nBytes = 0;
            int iStart;
            int iByte;
            int rowIdx;
            int colIdx;
            byte[] idAsBytes;
            while ((nBytes = pstream.Read(buffer, 0, bufSize)) > 0)
            {
                iStart = 0;
                iByte = 0;
                while (iByte < nBytes)
                {
                    rowIdx = BitConverter.ToInt32(buffer, iByte + offRow);
                    colIdx = BitConverter.ToInt32(buffer, iByte + offCol);

                    // Rows are mirrored inside the record itself, e.g. with 100 rows row 0 becomes
                    // 99, so every later reader sees the corrected direction.
                    if (rowDir < 0)
                    {
                        rowIdx = dims.Y - rowIdx - 1;
                        idAsBytes = BitConverter.GetBytes(rowIdx);
                        Buffer.BlockCopy(idAsBytes, 0, buffer, iByte + offRow, sizeof(int));
                    }
                    if (colDir < 0)
                    {
                        throw new NotSupportedException("Scan column index is not left-to-right?!");
                    }

                    // coarse row statistics

                    if (rowIdx < actRowRange.Y)
                        actRowRange.Y = rowIdx;
                    if (rowIdx > actColRange.Y)
                        actColRange.Y = rowIdx;

                    // A new column index closes the previous one: its pending bytes are appended
                    // to writeBuffer and the whole column is written under lastCol. Records must
                    // therefore arrive grouped by column.
                    if (colIdx != lastCol)
                    {
                        if (colIdx < actRowRange.X)
                            actRowRange.X = colIdx;
                        if (colIdx > actColRange.X)
                            actColRange.X = colIdx;

                        if (iByte > iStart)
                        {
                            Buffer.BlockCopy(buffer, iStart, writeBuffer, outLen, iByte - iStart);
                            outLen += iByte - iStart;
                            iStart = iByte;
                        }

                        // Nothing is written when the first column starts, because outLen is still
                        // 0; the widening below uses the column that is just starting.
                        if (outLen > 0)
                        {
                            outStrea.Write(lastCol, outLen, writeBuffer);
                            outLen = 0; // reset

                            if (colBeg > colEnd)
                            {
                                if (colIdx <= splitterCol)
                                {
                                    if (colIdx > colEnd)
                                        colEnd = colIdx;
                                }
                                else
                                {
                                    if (colIdx < colBeg)
                                        colBeg = colIdx;
                                }
                            }
                        }

                        lastCol = colIdx;

            // Progress hook
            
            
                        if (progressAdapter != null)
                        {
                            if (progressAdapter.IsCancelled())
                                throw new CanceledOperationException();
                            // Progress advances once per column and is reported only after more
                            // than 0.01 has built up, limiting calls to the adapter.
                            pSofar += dfrac;
                            if (pSofar > 0.01)
                            {
                                fsofar += pSofar;
                                progressAdapter.SetFractionDone(fsofar);
                                pSofar = 0.0f;
                            }
                        }
                    }

                    iByte += recSize;
                }

                // Records left at the end of a read are buffered but not written, since their
                // column may continue in the next read; outLen carries over.
                if (iByte > iStart)
                {
                    Buffer.BlockCopy(buffer, iStart, writeBuffer, outLen, iByte - iStart);
                    outLen += iByte - iStart;
                }
            }

            // Writes the final column, which no later column change would flush.
            if (outLen > 0)
            {
                outStrea.Write(lastCol, outLen, writeBuffer);

                if (colBeg > colEnd)
                {
                    if (lastCol <= splitterCol)
                    {
                        if (lastCol > colEnd)
                            colEnd = lastCol;
                    }
                    else
                    {
                        if (lastCol < colBeg)
                            colBeg = lastCol;
                    }
                }
            }

        // restore detected column-range
            if (colBeg <= colEnd)
            {
                // For a non-wrapping range the column edges are widened to the columns actually
                // seen; rows are widened the same way in every case.
                if (colBeg > actRowRange.X)
                    colBeg = actRowRange.X;
                if (colEnd < actColRange.X)
                    colEnd = actColRange.X;
            }

            if (rowBeg > actRowRange.Y)
                rowBeg = actRowRange.Y;
            if (rowEnd < actColRange.Y)
                rowEnd = actColRange.Y;

            // Hands the observed ranges and the edge estimates to the output stream.
            outStrea.SetStats(actRowRange, actColRange, colBeg, colEnd, rowBeg, rowEnd);

            if (progressAdapter != null)
            {
                if (progressAdapter.IsCancelled())
                    throw new CanceledOperationException();
                progressAdapter.SetFractionDone(progressFrac);
            }

            return outStrea;
        }


        /// <summary>
        /// Used for algorithm 0. Instead of column estimates it converts every record to polar
        /// angles and tracks which columns hold the smallest and largest azimuth; those angles and
        /// the row range go to SetStats. EstimateFencedEdges serves only to reject a fence that
        /// misses the scan.
        /// </summary>
        static public ScanlineStream GetFencedStream(PropertyStream pstream, NVInt2D dims, NVDouble3D minPolar, NVDouble3D maxPolar,
                                                     int colDir, int rowDir, 
                                                     int colCount, int splitCol, int splitRow, int primaryWindow,
                                                     int subsample,
                                                     NVDouble2D fenceMin, NVDouble2D fenceMax,
                                                     PolarConverter polarConverter, IProgressMonitorAdapter progressAdapter)
        {
               // True when both fence corners exist and the fence spans less than a full turn;
               // only then are azimuths normalised against fenceMin and overlap checked.
               bool bFenceAngularBoundaryHasBeenCrossed = fenceMin != null && fenceMax != null && fenceMax.X - fenceMin.X < RAD360;

            int colBeg, colEnd, rowBeg, rowEnd;
            if (bFenceAngularBoundaryHasBeenCrossed && !EstimateFencedEdges(dims, minPolar, maxPolar, fenceMin, fenceMax, out colBeg, out colEnd, out rowBeg, out rowEnd))
                return null;

            // Without a converter from the caller a default one is made.
            if (polarConverter == null)
                polarConverter = new PolarConverter();

            const float progressBase = 0.05f;
            const float progressFrac = 0.30f;

            float fsofar = 0.0f;
            float dfrac = 0.0f;
            if (progressAdapter != null)
            {
                if (progressAdapter.IsCancelled())
                    throw new CanceledOperationException();
                // The expected column count is scaled by the share of the scan's azimuth span
                // inside the fence: 360 columns with a π/2 fence over a 2π scan give 90.
                int range = dims.X;
                if (bFenceAngularBoundaryHasBeenCrossed)
                    range = (int)((fenceMax.X - fenceMin.X) / (maxPolar.X - minPolar.X) * range);
                fsofar = progressBase;
                dfrac  = (progressFrac - progressBase) / range;
                progressAdapter.SetFractionDone(fsofar);
            }
            float pSofar = 0.0f;

            TypeInfo streamType     = pstream.StreamedType;
            int recSize             = streamType.GetBytePackingSize();
            int fiRow               = streamType.Fields.IndexOf(WellKnownFields.GridIndex2DProperty);
            int offRow              = streamType.GetBytePackingOffsetByIndex(fiRow);
            int offCol              = offRow + sizeof(int);

            int fiPolar             = streamType.Fields.IndexOf(WellKnownFields.Location3DProperty);
            int offPolar            = streamType.GetBytePackingOffsetByIndex(fiPolar);
            int offAzimuth          = offPolar + sizeof(double);
            int offElev             = offAzimuth + sizeof(double);

            if (_Dbg.TraceInfo)
                _Dbg.SetScanlineInfo(streamType);

            int minMaxBytes         = (GCUtilities.SmallObjectMaxByteCount - 16) / recSize * recSize;
            int bufSize             = minMaxBytes;
            byte[] buffer           = new byte[bufSize];
            byte[] writeBuffer      = new byte[recSize * dims.Y];


            ScanlineStream outStrea = new ScanlineStream(minMaxBytes, streamType, dims, minPolar, maxPolar,
                                                              colCount, splitCol, splitRow, primaryWindow);

                   // x_Min/x_Max track column indices and scan_Min/scan_Max row indices over all
                   // records; they become the observed ranges passed to SetStats.
                   int x_Min = int.MaxValue;
                   int x_Max = -1;


                   int scan_Min =  int.MaxValue;
                   int scan_Max =  -1;


            // actual col range

                   int mind =  int.MaxValue;
                   // mind and maxd are the columns holding the smallest and largest azimuth, minp
                   // and maxp those azimuths, and minRow and maxRow the row range.
                   int maxd =  -1;
                   int minRow =  int.MaxValue;
                   int maxRow =  -1;
                   double minp =  double.MaxValue;
                   double maxp =  double.MinValue;


            int lastCol             = -1;

            int outLen              = 0;
            int nBytes = 0;
            while ((nBytes = pstream.Read(buffer, 0, bufSize)) > 0)
            {
                int iStart = 0;
                int iByte = 0;
                while (iByte < nBytes)
                {
                    int rowIdx      = BitConverter.ToInt32(buffer, iByte + offRow);
                    int colIdx      = BitConverter.ToInt32(buffer, iByte + offCol);

                    if (rowDir < 0)
                    {
                        rowIdx      = dims.Y - rowIdx - 1;
                        byte[] idAsBytes = BitConverter.GetBytes(rowIdx);
                        Buffer.BlockCopy(idAsBytes, 0, buffer, iByte + offRow, sizeof(int));
                    }
                    if (colDir < 0)
                    {
                        throw new NotSupportedException("Scan column index is not left-to-right?!");
                    }

                    double theta    = BitConverter.ToDouble(buffer, iByte + offPolar);
                    double phi      = BitConverter.ToDouble(buffer, iByte + offAzimuth);
                    double r        = BitConverter.ToDouble(buffer, iByte + offElev);
                    PolarPoint pp   = polarConverter.ToPolarPoint(theta, phi, r);

                    // Azimuths more than a quarter turn below the fence start are lifted by 2π so
                    // they compare with a fence running past 2π; with a fence from 5.5 rad, a
                    // point at 0.3 rad becomes about 6.58.
                    if (bFenceAngularBoundaryHasBeenCrossed && pp.Theta + RAD90 < fenceMin.X)
                        pp.Theta += RAD360;

                    if (rowIdx < scan_Min)  scan_Min = rowIdx;
                    if (rowIdx > scan_Max)  scan_Max = rowIdx;

                    // The very first record seeds every tracker, since lastCol is −1 only then.
                    if (lastCol < 0)
                    {
                        mind = maxd = colIdx;

                        minRow  = maxRow = rowIdx;
                        minp    = maxp   = pp.Theta;
                    }
                    else
                    {
                        if (rowIdx < minRow)      minRow = rowIdx;

                        if (rowIdx > maxRow)      maxRow = rowIdx;
                    }
                    
                    // Within the current column only the min and max columns refine their angles.
                    if (colIdx == lastCol)
                    {
                        if (colIdx == mind && pp.Theta < minp)
                        {
                            minp  = pp.Theta;
                        }
                        if (colIdx == maxd)
                        {
                            // In the max column, once it lies right of the min column, a point
                            // that dropped more than a quarter turn below maxp is taken to have
                            // passed 2π and is lifted.
                            if (maxd > mind && pp.Theta + RAD90 < maxp)
                                pp.Theta += RAD360;

                            if (pp.Theta > maxp)
                                maxp  = pp.Theta;
                        }
                    }
                    else
                    {
                        if (colIdx < x_Min)      x_Min = colIdx;
                        if (colIdx > x_Max)      x_Max = colIdx;
                        
                        if (iByte > iStart)
                        {
                            Buffer.BlockCopy(buffer, iStart, writeBuffer, outLen, iByte - iStart);
                            outLen = outLen + iByte - iStart;
                            iStart = iByte;
                        }

                        if (outLen > 0)
                        {
                            outStrea.Write(lastCol, outLen, writeBuffer);
                            outLen = 0; // reset
                        }

                        // At a column change the first record of the new column decides whether it
                        // becomes the new min or max column.
                        if (lastCol >= 0)
                        {
                            if (bFenceAngularBoundaryHasBeenCrossed)
                            {
                                // With a fence, min and max go by angle whatever the column index.
                                if (pp.Theta < minp)
                                {
                                    mind  = colIdx;
                                    minp  = pp.Theta;
                                }
                                if (pp.Theta > maxp)
                                {
                                    maxd = colIdx;
                                    maxp  = pp.Theta;
                                }
                            }
                            else
                            {
                                // Without a fence they go by column index: a new leftmost column
                                // sets the minimum angle, lifting maxp by 2π if it is now below
                                // it; a new rightmost column sets the maximum, lifted past 2π when
                                // it fell by over a quarter turn, e.g. 0.05 after 6.2 becomes
                                // about 6.33.
                                if (colIdx < mind)
                                {
                                    mind  = colIdx;
                                    minp  = pp.Theta;
                                    if (maxp < minp)
                                        maxp += RAD360;
                                }
                                else if (colIdx > maxd)
                                {
                                    if (pp.Theta + RAD90 < maxp)
                                        pp.Theta += RAD360;
                                    maxd = colIdx;
                                    maxp  = pp.Theta;
                                }
                            }
                        }

                        lastCol = colIdx;

            // Progress hook
            
            
                        if (progressAdapter != null)
                        {
                            if (progressAdapter.IsCancelled())
                                throw new CanceledOperationException();
                            pSofar += dfrac;
                            if (pSofar > 0.01)
                            {
                                fsofar += pSofar;
                                progressAdapter.SetFractionDone(fsofar);
                                pSofar = 0.0f;
                            }
                        }
                    }

                    iByte += recSize;
                }

                // The unwritten tail of a read stays in writeBuffer for the next read, as in the
                // other overload.
                if (iByte > iStart)
                {
                    Buffer.BlockCopy(buffer, iStart, writeBuffer, outLen, iByte - iStart);
                    outLen = outLen + iByte - iStart;
                }
            }

            if (outLen > 0)
            {
                outStrea.Write(lastCol, outLen, writeBuffer);            
            }

            // Observed ranges use the same layout as the other overload: X for columns, Y for
            // rows.
            NVInt2D actRowRange     = new NVInt2D() { X = x_Min, Y = scan_Min };
            NVInt2D actColRange     = new NVInt2D() { X = x_Max, Y = scan_Max };
            // Angular extremes, not column edges, are passed to this SetStats overload.
            outStrea.SetStats(actRowRange, actColRange, minRow, maxRow, minp, maxp);

            if (progressAdapter != null)
            {
                if (progressAdapter.IsCancelled())
                    throw new CanceledOperationException();
                progressAdapter.SetFractionDone(progressFrac);
            }

            return outStrea;
        }


        /// <summary>
        /// Works on one column in lineBuf, compacting kept records to the front and returning their
        /// byte count; the column index is read from the first record. Kept rows are renumbered
        /// from minRow by the row step, e.g. step 4 with minRow 8 maps row 20 to 3, and every kept
        /// record gets columnIndex as its column.
        /// </summary>
        public static int SubsampleAndRenumber(byte[] lineBuf, int bufLen, int recSize,
                                                int rowOffsetBytes, int colOffsetBytes,
                                                bool bSubsampled, int columnIndex, int minRow,
                                                GridSubsample gridSubsample)
        {
            int colId               = BitConverter.ToInt32(lineBuf, colOffsetBytes);
            SubsampleInt1D colStride= gridSubsample.ColumnSubsample;
            
        // Skip the whole column on col subsample miss
            if (!bSubsampled && !colStride.Contains(colId))
                return 0;

            // When the query already subsampled (bSubsampled), every record is kept but still
            // renumbered; otherwise the row stride decides which records stay.
            byte[] colIdBytes       = BitConverter.GetBytes(columnIndex);
            int outLen              = 0;
            SubsampleInt1D rowStride= gridSubsample.RowSubsample;

            for (int i = 0; i < bufLen; i += recSize)
            {
                int rowId           = BitConverter.ToInt32(lineBuf, i + rowOffsetBytes);
             
            // Renumber the rows that are kept
                if (bSubsampled || rowStride.Contains(rowId))
                {
                    int nid = (rowId - minRow) / rowStride.Subsample;
                    rowId   = nid;
                    byte[] rowIdBytes = BitConverter.GetBytes(rowId);
                    Buffer.BlockCopy(rowIdBytes, 0, lineBuf, i + rowOffsetBytes, sizeof (Int32));
                    Buffer.BlockCopy(colIdBytes, 0, lineBuf, i + colOffsetBytes, sizeof (Int32));

                    // A record moves only after earlier ones were dropped, so the in-place copy
                    // never overwrites a record not yet read.
                    if (i != outLen)
                        Buffer.BlockCopy(lineBuf, i, lineBuf, outLen, recSize);
            
                    outLen += recSize;
                }
            }

            return outLen;
        }




        // ------------------------------------------------------------------//
        // Filters panoramic scan to specified polar bounds if any.

        public ScanlineStream ExtractData(IRPropertyContainer source, NVElementaryNamedValues src_meta, IWrapPropertyStream streamFactory,
                                           PolarPoint knownMin3d, PolarPoint knownMax3d, out bool bSubsampled, IProgressMonitorAdapter progressAdapter)
        {
            // Steps run in order: scan info, fence check, row direction detection, filter
            // building, then one pass through GetFencedStream. bSubsampled tells Convert whether
            // the query already removed rows and columns.
            if (progressAdapter != null)
            {
                if (progressAdapter.IsCancelled())
                    throw new CanceledOperationException();
                progressAdapter.SetMessage("Converter: Getting source/scan info");
            }

            NVInt2D  ssDims;
            NVDouble3D ssMinPolar, ssMaxPolar;

            int origColCount, origSplitCol, origSplitRow, origPrimaryWindow;

            GetScanInfo(source, src_meta, knownMin3d, knownMax3d, out ssDims, out ssMinPolar, out ssMaxPolar,
                        out origColCount, out origSplitCol, out origSplitRow, out origPrimaryWindow);

            // A fence needs angular bounds; all-zero bounds from both the metadata and
            // SetKnownPolarBounds fail here before any data is read.
            if (HasPolarFence && 
                ssMinPolar.Equals(ssMaxPolar) && 
                ssMinPolar.Equals(new NVDouble3D()))
            {
                throw new NoSuchValueException(
                        "ScanConverter.ExtractData: Missing polar-bounds!\n" + 
                        "Programming error: The scan file does not contain polar bounds, " + 
                        "which is needed when the data is to be filtered with a fence.\n" + 
                        "It must be passed in via ScanConverter.SetKnownPolarBounds() prior " +
                        "to calling the ScanConverter.Convert() function.");
            }

            int detColDir;
            int detRowDir;

            // Direction detection reads the unfiltered source, separately from the extraction pass
            // below.
            DetectScanDirection(source, streamFactory, out detColDir, out detRowDir);


            IFilterBuilder polarFilter = null;
            if (HasPolarFence)
            {
                polarFilter = new FilterPolarBounds(_FenceMin.X, _FenceMin.Y, _FenceMax.X, _FenceMax.Y);
            }

            bSubsampled          = false;
            int secondDimStride  = 1;
            IFilterBuilder subSamp = null;
            // Subsampling is left out of the query while finding targets, so the finder sees full
            // columns; SubsampleAndRenumber drops rows and columns later in Convert.
            if (_Subsample > 1 && !_FindTargets)
            {
                subSamp             = new FilterGridSubsample(_Subsample);
                bSubsampled         = true;
                secondDimStride     = _Subsample;
            }

            IFilterBuilder pointFilter = null;

            // With both filters the query keeps only points passing both.
            if (polarFilter != null && subSamp != null)
            {
                pointFilter = new FilterBooleanIntersection(new IFilterBuilder[] { polarFilter, subSamp });
            }
            else if (polarFilter != null)
            {
                pointFilter = polarFilter;
            }
            else if (subSamp != null)
            {
                pointFilter = subSamp;
            }

            ScanlineStream outStrea = null;

            // Reached with no fence and no query subsampling, e.g. target finding alone: the whole
            // source is streamed without a query.
            if (pointFilter == null)
            {
                if (progressAdapter != null)
                {
                    if (progressAdapter.IsCancelled())
                        throw new CanceledOperationException();
                    progressAdapter.SetMessage("Converter: Getting source data stream");
                }
                using (IVUniformIterator<NVPrimitiveNamedValuesEx> iter = source.GetProperties())
                using (PropertyStream pstream = streamFactory.Wrap(iter.GetStream()))
                {
                    if (progressAdapter != null)
                    {
                        if (progressAdapter.IsCancelled())
                            throw new CanceledOperationException();
                        progressAdapter.SetMessage("Converter: Extracting scan points");
                    }
                    // In this branch algorithm 0 gets null for the fence and the converter, so it
                    // builds a default converter and skips fence handling.
                    if (_Algorithm == 0)
                        outStrea = GetFencedStream(pstream, ssDims, ssMinPolar, ssMaxPolar, detColDir, detRowDir,
                                                       origColCount, origSplitCol, origSplitRow, origPrimaryWindow, secondDimStride,
                                                       null, null, null, 
                                                       progressAdapter);
                    else
                        outStrea = GetFencedStream(pstream, ssDims, ssMinPolar, ssMaxPolar, detColDir, detRowDir,
                                                       origColCount, origSplitCol, origSplitRow, origPrimaryWindow, secondDimStride,
                                                       null, null, 
                                                       progressAdapter);
                }
            }
            else
            {
                if (progressAdapter != null)
                {
                    if (progressAdapter.IsCancelled())
                        throw new CanceledOperationException();
                    progressAdapter.SetMessage("Converter: Querying & getting source data stream");
                }
                // Query, iterator and stream are disposed after GetFencedStream has written the
                // data into the ScanlineStream.
                using (IRQuery query = PropertyUtility.CreateQuery(source, pointFilter, null))
                using (IVUniformIterator<NVPrimitiveNamedValuesEx> iter = query.Execute().Iterator)
                using (PropertyStream pstream = streamFactory.Wrap(iter.GetStream()))
                {
                    if (progressAdapter != null)
                    {
                        if (progressAdapter.IsCancelled())
                            throw new CanceledOperationException();
                        progressAdapter.SetMessage("Converter: Extracting scan points");
                    }
                    if (_Algorithm == 0)
                    {
                        PolarConverter polarConverter = null;
                        // The converter is built from the source metadata only when a fence
                        // exists.
                        if (HasPolarFence)
                        {
                            polarConverter = new PolarConverter(src_meta);
                        }
                        outStrea = GetFencedStream(pstream, ssDims, ssMinPolar, ssMaxPolar, detColDir, detRowDir,
                                                       origColCount, origSplitCol, origSplitRow, origPrimaryWindow, secondDimStride,
                                                       _FenceMin, _FenceMax, 
                                                       polarConverter, progressAdapter);
                    }
                    else
                        outStrea = GetFencedStream(pstream, ssDims, ssMinPolar, ssMaxPolar, detColDir, detRowDir,
                                                       origColCount, origSplitCol, origSplitRow, origPrimaryWindow, secondDimStride,
                                                       _FenceMin, _FenceMax, 
                                                       progressAdapter);
                }
            }
        

            return outStrea;
        }


        // ------------------------------------------------------------------//
        // - Lowest level convert function. Performs no filtering nor subsampling.
        // - Preserves the raster order of the source.
        PceRunningInfo BasicConvert(IRPropertyContainer source, String urlOutput, 
                                   IProgressMonitorAdapter progressAdapter)
        {
            // The whole source goes to PropertyUtility.SaveAs with the output fields, its own
            // intrinsic metadata and the normal window option; the returned monitor tracks the
            // running save.
            TypeInfo outType        = MakeOutputType(source);

            NVElementaryNamedValuesEx iop = new NVElementaryNamedValuesEx();
            iop.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.IntrinsicMetadataOption, source.IntrinsicMetadata);
            if (_EstimateNormals && _NormalEstWindow > 0)
            {
                iop.AddField(PcsOptions.NormalEstimatorWindowWidthOption, _NormalEstWindow);
            }

            IVProgressMonitor monitor       = PropertyUtility.SaveAs(source, outType.Fields, urlOutput, iop).Monitor;
            // PceRunningInfo gets an empty list of disposables here.
            IList<IDisposable> dontCare     = new List<IDisposable>();
            PceRunningInfo pceRunningInfo   = new PceRunningInfo(monitor, dontCare);
            return pceRunningInfo;
        }


        // ------------------------------------------------------------------//
        // - Lowest level convert function. Performs no filtering nor subsampling.
        // - Does not preserve the raster order of the source.
        PceRunningInfo BasicConvertNoRasterOrder(IRPropertyContainer source, String urlOutput,
                                   IProgressMonitorAdapter progressAdapter)
        {
            // The analyser supplies a stream wrapper and raster metadata for a source without
            // raster order; the merged metadata becomes the output's intrinsic metadata.
            CloudRasterInfoAnalyser cloudRasterAnalyser = new CloudRasterInfoAnalyser(source);

            IWrapPropertyStream streamFactory          = cloudRasterAnalyser.PropertyStreamWrapper;
            using (PropertyStream pstream = streamFactory.Wrap(source.GetProperties().GetStream()))
            {   
                NVElementaryNamedValues origMetadata    = source.IntrinsicMetadata;
                NVElementaryNamedValues rasterMetadata  = cloudRasterAnalyser.RasterMetadata;
                NVElementaryNamedValues iMetadata       = MergeRasterMetadata(origMetadata, rasterMetadata);

                TypeInfo propertyType       = pstream.StreamedType;
                TypeInfo outPropertyType    = MakeOutputType(propertyType);

                NVElementaryNamedValuesEx iop   = new NVElementaryNamedValuesEx();
                iop.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.IntrinsicMetadataOption, iMetadata);

                if (_EstimateNormals && _NormalEstWindow > 0)
                {
                    iop.AddField(PcsOptions.NormalEstimatorWindowWidthOption, _NormalEstWindow);
                }

                // The grid range's Y span gives the column count used to scale progress.
                NVIntBox2D gridRange    = (NVIntBox2D) iMetadata.GetValueByName(WellKnownFields.GridRangeMetadataName);


                IVProgressMonitor monitor       = null;
                using (IRPropertyWriter batcher = PointCloudUtility.CreateWriter(urlOutput, source.PropertyType))
                {
                    batcher.SetTypes(source.PropertyType, outPropertyType.Fields, new FieldDescription[0], new NVPrimitiveNamedValues());
                    batcher.SetOptions(iop);
                    if (progressAdapter != null)
                    {
                        progressAdapter.SetFractionDone(0.0f);
                    }
                    batcher.Begin();
                    int recSize     = pstream.StreamedType.GetBytePackingSize();
                    // Distance from the grid index to the record end; subtracting it from the
                    // bytes read locates the grid index of the last record in the chunk, and +4
                    // reaches its column.
                    int lastAttrOfs = recSize - pstream.StreamedType.GetBytePackingOffsetByName(WellKnownFields.GridIndex2DProperty.Name);
                    int minMaxBytes = GCUtilities.SmallObjectMaxByteCount / recSize;  
                    minMaxBytes = recSize * minMaxBytes;
                    byte[] buffer   = new byte[minMaxBytes];

                    int colIdx;

                    // nRecsRead holds the byte count returned by Read; item counts divide it by
                    // recSize.
                    int nRecsRead = pstream.Read(buffer, 0, minMaxBytes);
                    while(nRecsRead > 0)
                    {
                        if (progressAdapter != null)
                        {
                            if (progressAdapter.IsCancelled())
                                throw new CanceledOperationException();
                        }

                        batcher.StreamItems(buffer, 0, nRecsRead / recSize);

                        colIdx = BitConverter.ToInt32(buffer, nRecsRead - lastAttrOfs + 4);

                        if (progressAdapter != null)
                        {
                            // Progress is the share of columns passed, held just below 1 until
                            // End: columns 0 to 359 with last column 179 give 0.999 × 180 / 360 ≈
                            // 0.50.
                            progressAdapter.SetFractionDone((0.999f * (colIdx - gridRange.Min.Y + 1)) / (gridRange.Max.Y - gridRange.Min.Y + 1));
                        }
                        nRecsRead = pstream.Read(buffer, 0, minMaxBytes);
                    }


                    if (progressAdapter != null)
                        progressAdapter.SetFractionDone(1.0f);
                    // End returns the monitor for the written cloud; the writer is disposed right
                    // after.
                    monitor = batcher.End();
                }

                IList<IDisposable> dontCare = new List<IDisposable>();
                return new PceRunningInfo(monitor, dontCare);
            }
        }


        // ------------------------------------------------------------------//
        // Converts a source without raster order, applying 
        // subsampling & filtering if desired.
        PceRunningInfo ConvertNoRasterOrder(IRPropertyContainer source, String urlOutput, 
                                   IProgressMonitorAdapter progressAdapter)
        {
            // Raster metadata is merged into the source's own before the filtering Convert, which
            // reads grid range, polar bounds and split fields from it.
            CloudRasterInfoAnalyser cloudRasterAnalyser = new CloudRasterInfoAnalyser(source);
            NVElementaryNamedValues metadata            = MergeRasterMetadata(source.IntrinsicMetadata, cloudRasterAnalyser.RasterMetadata);

            IWrapPropertyStream streamFactory           = cloudRasterAnalyser.PropertyStreamWrapper;
            return Convert(source, metadata, streamFactory, urlOutput, progressAdapter);
        }

        /// <summary>
        /// Copies every original field, then adds each raster field, overwriting an original value
        /// of the same name, so the analyser's raster values win.
        /// </summary>
        NVElementaryNamedValues MergeRasterMetadata(NVElementaryNamedValues originalMetadata, NVElementaryNamedValues rasterMetadata)
        {
            NVElementaryNamedValuesEx newMetadata  = new NVElementaryNamedValuesEx();
            for (int i = 0; i < originalMetadata.TypeInfo.Fields.Count; i++)
            {
                newMetadata.AddField(originalMetadata.TypeInfo.Fields[i], originalMetadata.GetValueByIndex(i));
            }

            for (int i = 0; i < rasterMetadata.TypeInfo.Fields.Count; i++)
            {
                FieldDescription fd = rasterMetadata.TypeInfo.Fields[i];
                if (!newMetadata.HasNamedField(fd.Name))
                    newMetadata.AddField(fd, rasterMetadata.GetValueByIndex(i));
                else
                    newMetadata.SetValueByName(fd.Name, rasterMetadata.GetValueByIndex(i));
            }

            return newMetadata;
        }


        /// <summary>
        /// Chooses a path from two facts: whether the source metadata has a raster order, and
        /// whether anything must be filtered or targets found. Raster-ordered sources go to the
        /// filtering Convert with a pass-through stream, or to BasicConvert; others go through the
        /// raster analyser first.
        /// </summary>
        public PceRunningInfo Convert(IRPropertyContainer source, String urlOutput/* may be null or "" (case when we just want analysis) */, 
                                      IProgressMonitorAdapter progressAdapter)
        {
            NVElementaryNamedValues iMetadata = source.IntrinsicMetadata;
            if (iMetadata.HasNamedField(WellKnownFields.RasterOrderMetadataName))
            {
                if (HasFilter || _FindTargets)
                    return Convert(source, iMetadata, new PassThroughStreamFactory(), urlOutput, progressAdapter);
                return BasicConvert(source, urlOutput, progressAdapter);
            }

            if (HasFilter || _FindTargets)
            {
                return ConvertNoRasterOrder(source, urlOutput, progressAdapter);
            }
            else
            {
                return BasicConvertNoRasterOrder(source, urlOutput, progressAdapter);
            }
        }
                                       



        // ------------------------------------------------------------------//
        // Performs subsampling & filtering if required.
        PceRunningInfo Convert(IRPropertyContainer source, NVElementaryNamedValues metadata, IWrapPropertyStream streamFactory, 
                               String urlOutput/* may be null or "" (case when we just want analysis) */, 
                               IProgressMonitorAdapter progressAdapter)
        {
            // Algorithm 2 replaces the known polar bounds with angles estimated from the grid of a
            // cloned source, before ExtractData reads them.
            if (_Algorithm == 2)
            {
                using (IRProperties3D sourceClone = (IRProperties3D)source.Clone())
                using (ColumnRange colRange = new ColumnRange(sourceClone, metadata, streamFactory))
                {
                    GridAngle gridAngle = colRange.GridEstimate();

                    _KnownMinPolar.Theta =  gridAngle.ColumnMin.Angle;
                    _KnownMinPolar.Phi =  gridAngle.RowMin.Angle;
                    _KnownMaxPolar.Theta =  gridAngle.ColumnMax.Angle;
                    _KnownMaxPolar.Phi =  gridAngle.RowMax.Angle;
                }
            }

            IVProgressMonitor monitor = null;
            bool bSubsampled;
            
            using (ScanlineStream extractedData = ExtractData(source, metadata, streamFactory, _KnownMinPolar, _KnownMaxPolar, out bSubsampled, progressAdapter))
            {
            	// No overlap with the fence, or no extracted records, returns null with no output
            	// and no final progress report.
            	if (extractedData == null || extractedData.Length == 0)
            		return null;

                TypeInfo origType       = extractedData.RecordType;
                int recSize             = origType.GetBytePackingSize();
                int fiRow               = origType.Fields.IndexOf(WellKnownFields.GridIndex2DProperty);
                int offRow              = origType.GetBytePackingOffsetByIndex(fiRow);
                int offCol              = offRow + sizeof(int);

 
                int        outColCount, outColMin, outCapacity, outRowCount;
                // The output grid size comes from the stream's statistics and the step; without a
                // filter the original dimensions are kept.
                extractedData.ComputeDimensions(_Subsample, out outColCount, out outColMin, out outCapacity, out outRowCount);

                if (!HasFilter)
                {
                    outCapacity = extractedData.Dims.X;
                    outRowCount = extractedData.Dims.Y;
                }

                float fsofar = 0.0f;
                float dsofar = 0.0f;

                if (progressAdapter != null)
                {
                    if (progressAdapter.IsCancelled())
                        throw new CanceledOperationException();
                    fsofar   = 0.35f;
                    // Progress runs from 0.35 to 0.90 across the output columns.
                    dsofar   = (0.90f - (0.35f))/ outColCount;
                    progressAdapter.SetFractionDone(fsofar);
                    String msg = "Converter: Creating point-cloud";
                    if (_FindTargets)
                        msg += " & finding targets";
                    progressAdapter.SetMessage(msg);
                }


                float pSofar = 0.0f;

                TypeInfo outType        = MakeOutputType(source);

                NVElementaryNamedValuesEx outMeta   = MakeOutputParams(metadata, extractedData, outRowCount, outCapacity);

                // The buffer holds one full column; each ReadL2R call below is handled as a single
                // column.
                int minMaxBytes         = origType.GetBytePackingSize() * extractedData.Dims.Y;
                byte[] buffer           = new byte[minMaxBytes];


                ITargetFinder targetFinder = null;
                if (_FindTargets)
                    targetFinder = BuildTargetFinder(extractedData);

                // An empty or null URL gives no writer, so the loop only feeds the target finder.
                using (IRPropertyWriter writer = (String.IsNullOrEmpty(urlOutput)) ? null /* analysis */ : PropertyUtility.CreateWriter(urlOutput, source.PropertyType))
                {
                    if (writer != null)
                    {
                        NVElementaryNamedValuesEx iop = new NVElementaryNamedValuesEx();
                        iop.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.IntrinsicMetadataOption, outMeta);
                        if (_EstimateNormals && _NormalEstWindow > 0)
                        {
                            iop.AddField(PcsOptions.NormalEstimatorWindowWidthOption, _NormalEstWindow);
                        }

                        writer.SetTypes(source.PropertyType, outType.Fields, new FieldDescription[0], null);
                        writer.SetOptions(iop);
                        writer.Begin();
                    }

                    // Grid subsample starting at 0,0 with the configured step;
                    // SubsampleAndRenumber uses its column and row strides.
                    GridSubsample gridSubsample             = new GridSubsample(0, 0, _Subsample);
                    extractedData.Rewind();

                    int colIdx = 0;
                    int realBytesRead;
                    int bytesRead;
                    while ((realBytesRead = extractedData.ReadL2R(minMaxBytes, buffer)) > 0)
                    {

                        // The target finder sees each column before subsampling drops or compacts
                        // records.
                        if (targetFinder != null)
                        {
                            int colId  = BitConverter.ToInt32(buffer, offCol);
                            targetFinder.AddColumn(colId, realBytesRead, buffer);
                        }
                        bytesRead = realBytesRead;

                        // colIdx counts only columns that kept records, giving consecutive output
                        // columns: if columns 1 and 3 are dropped, source columns 0, 2, 4 become
                        // 0, 1, 2.
                        if (HasFilter)
                            bytesRead = SubsampleAndRenumber(buffer, realBytesRead, recSize, offRow, offCol, bSubsampled, colIdx, extractedData.MinIndex.Y, gridSubsample);
                        if (bytesRead > 0)
                        {
                            if (writer != null)
                                writer.StreamItems(buffer, 0, bytesRead / recSize);
                            colIdx++;
                        }

            //     Progress hook

                        if (progressAdapter != null)
                        {
                            if (progressAdapter.IsCancelled())
                                throw new CanceledOperationException();
                            pSofar += dsofar;
                            if (pSofar > 0.01)
                            {
                                fsofar += pSofar;
                                progressAdapter.SetFractionDone(fsofar);
                                pSofar = 0.0f;
                            }
                        }
                    }

                    // End is called only after every column has been streamed; its monitor becomes
                    // the result.
                    if (writer != null)
                        monitor = writer.End();
                }

                if (progressAdapter != null)
                {
                    if (progressAdapter.IsCancelled())
                        throw new CanceledOperationException();
                    progressAdapter.SetFractionDone(0.95f);
                }

                if (targetFinder != null)
                {
                    if (progressAdapter != null)
                    {
                        progressAdapter.SetMessage("Converter: Collecting targets");
                    }
                    // EndAdd runs before GetTargets; the new list replaces any from a previous
                    // run.
                    targetFinder.EndAdd();
                    _Targets = new List<TargetCenterInfo>();
                    foreach (TargetCenterInfo t in targetFinder.GetTargets())
                    {
                        _Targets.Add(t);
                    }
                }
            }

        	if (progressAdapter != null)
        	{
                if (progressAdapter.IsCancelled())
                    throw new CanceledOperationException();
                progressAdapter.SetFractionDone(1.0f);
        	}
        	
            // monitor is null when no output was written.
            return new PceRunningInfo(monitor, null);
        }

 	

        /// <summary>
        /// Opens the file set by SetSource, picks a member by index through GetActualCloud and
        /// converts it; container and clone are disposed once Convert returns.
        /// </summary>
        public PceRunningInfo Convert(int iSource, String urlOutput /* may be null on "" (case when we just want analysis) */, 
                                      IProgressMonitorAdapter progressAdapter)
        {                                    
            PceRunningInfo retCode      = null;

            using (IRPropertyContainer container = PropertyUtility.Open(_SrcFpath, _SrcHints))
            using (IRPropertyContainer cloud = GetActualCloud(container, iSource))
                retCode                 = Convert(cloud, urlOutput, progressAdapter);
            
            return retCode;
        }
        
        public IList<String> GetMessages() 
        {
        	// null until a message has been added.
        	return _Messages;
        }

        public IList<TargetCenterInfo> GetTargets()
        {
            // null until a run built a target finder; otherwise the targets of the last such run.
            return _Targets;
        }

        /// <summary>
        /// Static tracer shared by all instances, so SetTrace and SetDebugDump on one instance
        /// affect every other.
        /// </summary>
        private static DbgTracer _Dbg   = new DbgTracer("ScanConverter.Trace", "Switch in .config to enable ScanConverter debug traces");
    }
}
