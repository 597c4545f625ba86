using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SelviZa.PrivateUtilities;
using SelviZa.PrivateUtilities.Collections;
using SelviZa.LinearAlgebra;
using SelviZa.Geometry;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Analyses.ColumnStream;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
	/// <summary>
	/// class that takes an unsorted list of row-arrays of 3D points and
	/// calculates the angular interval using the values: mean angle difference
	/// between the outermost columns.
	/// </summary>
	public class ResolutionFinder
	{
        /* variables to contain member scope variables */
        private readonly Point3D[][] _Points;
        private readonly Decompressor _Decompressor;
        private readonly Int32 _RowCount;
        private readonly TypeInfo _Type;
        private Double _AzimuthInterval;
        private Double _ElevationInteval;

        /// <summary>
        /// constructor setup the sizes of the points list as well as the
        /// vertices decompressor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResolutionFinder (Int32 rowCount, Int32 columnCount, TypeInfo typeInfo)
        {
            _RowCount = rowCount;
            _Type = typeInfo;
            
            _Decompressor = new DecompressorFactory().Build(_RowCount, columnCount, _Type);

            _Points = new Point3D[columnCount][];

            for (Int32 i = 0; i < _Points.Length; ++i)
                _Points[i] = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddColumn(Int32 columnIndex, Byte[] columnData)
        {
            Point3D[] locationPoints = new Point3D[_RowCount];

            // Starts at the byte offset of the location property inside the first packed point
            // record.
            Int32 width = _Type.GetBytePackingOffsetByName((Identifier)"PointCloudEngine.Property.Location3D");
            // Each point record is this many bytes long, so the offset moves by one record for
            // every row.
            Int32 gap = _Type.GetBytePackingSize();

            for (int i = 0; i < _RowCount; ++i)
            {
                // Copies one Point3D from the packed buffer into row i of this column.
                CopyUtilities<Point3D>.CopyTo(columnData, width, locationPoints, i, 1);
                width += gap;
            }

            _Points[columnIndex] = locationPoints;
        }

        /// <summary>
        /// decompressed the given column data and adds it to the points
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddColumn(Int32 columnIndex, Int32 lengthInBytes, Byte[] columnData)
        {
             // The decompressor reuses its own buffer, so each column is copied out before the
             // next one is decompressed.
             _Decompressor.Decompress(columnData, lengthInBytes);

            AddColumn(columnIndex, _Decompressor.DecompressedBuffer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndAdd()
        {
            ResolutionFinderInternal finderInt = new ResolutionFinderInternal();

            // Intervals are computed only here; the getters return 0 until EndAdd has run.
            _AzimuthInterval = finderInt.GetAzimuthInterval(_Points, _RowCount);
            _ElevationInteval = finderInt.GetElevationInterval(_Points, _RowCount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double GetAzimuthInterval()
        {
            return _AzimuthInterval;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double GetElevationInterval()
        {
            return _ElevationInteval;
        }

	} // ResolutionFinder

    class TargetFinderSubsample : ITargetFinderInner
    {
        private readonly ITargetFinderInner _TargetFinder;
        private readonly SelviZa.PointCloudEngine.Analyses.ColumnStream.Subsampler _Subsampler;

        /// <summary>
        /// Thin object wrapper to subsample the set of points parsed into it before sending to
        /// the supplied TargetFinder object, which returns the results of its analysis.
        /// </summary>
        /// <param name="targetFinder">The TargetFinder object to which we are wrapping.</param>
        /// <param name="subsampler">The Subsampler object, used to subsample the points.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetFinderSubsample(ITargetFinderInner targetFinder, SelviZa.PointCloudEngine.Analyses.ColumnStream.Subsampler subsampler)
        {
            _TargetFinder = targetFinder;
            _Subsampler = subsampler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddColumn(Int32 columnIndex, Byte[] columnData)
        {
            // check to see whether the column is contained within the subsampled range
            if (!_Subsampler.Contains(columnIndex))
                return;// do nothing with it
            
            // subsample the columndata
            _Subsampler.Subsample(columnData);

            // pass the subsampled column data, with the subsampled column index to the targetfinder
            Int32 subsampledColumnIndex = _Subsampler.GetSubsampledIndex(columnIndex);
            // The inner finder gets the compacted index, so its column numbering runs over
            // subsampled columns only.
            _TargetFinder.AddColumn(subsampledColumnIndex, _Subsampler.SubsampledBuffer);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndAdd()
        {
            _TargetFinder.EndAdd();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<TargetCenterInfo> GetTargets()
        {
            return _TargetFinder.GetTargets();
        }
    }

    /// <summary>
    /// Class that handles the analysis of a supplied pointcloud to determine what
    /// the native resolution of the scanner is like. 
    /// </summary>
    class ResolutionFinderInternal
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PointToAngles(Point3D point, out Double Azimuth, out Double Elevation)
        {
            if (point.Invalid)
            {
                // Invalid points map to zero angles rather than throwing.
                Azimuth = 0.0d;
                Elevation = 0.0d;

                return;
            }

            const Double Pi = (Double)System.Math.PI;
            const Double PiDiv2 = Pi / 2.0d;

            Double x = point[0];
            Double y = point[1];
            Double z = point[2];

            Vector3D vertical = new Vector3D(0.0d, 0.0d, 1.0d);
            Vector3D pointvector = new Vector3D(x, y, z);

            pointvector = pointvector.UnitVector();

            Double elevation = vertical.Dot(pointvector);
            // The dot product with +Z is the cosine of the angle from vertical; subtracting its
            // arccos from pi/2 gives elevation above the horizon, e.g. a horizontal point gives 0
            // and a point straight up gives pi/2.
            Elevation = PiDiv2 - Math.Acos(elevation);
                                   
            // Removes the vertical component so only the horizontal direction is left for the
            // azimuth.
            Vector3D azimuth = pointvector - (vertical * elevation);

            // Atan2 takes X first and Y second, so azimuth is measured from the +Y axis toward +X,
            // in the range (-pi, pi].
            Azimuth = Math.Atan2(azimuth.X,azimuth.Y);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double GetAzimuthInterval(IList<Point3D[]> points, Int32 rowCount)
        {
            // Returns -1 as a sentinel when there is no data, and also when fewer than two columns
            // hold a valid point.
            if (points == null)
                return -1.0d;

            Point3D topCenter = new Point3D(), bottomCenter = new Point3D();

            Int32 colCount = points.Count;

            Int32 indexFromTop = -1;

            // Finds the first column from the start that has any valid point; the first valid row
            // in that column is used as its sample.
            for (Int32 x = 0; x < colCount; ++x)
            {
                for (Int32 y = 0; y < rowCount; ++y)
                    if (points[x] != null)
                        if (!points[x][y].Invalid)
                        {
                            topCenter = points[x][y];
                            indexFromTop = x;
                            break;
                        }

                if (indexFromTop != -1)
                    break;
            }

            if (indexFromTop == -1)
                return -1.0d;

            Int32 indexFromBottom = -1;

            // Searches backwards only down to just past the first valid column, so the two columns
            // always differ and the divisor below is at least 1.
            for(Int32 x = colCount - 1; x > indexFromTop; --x)
            {
                for(Int32 y = 0; y < rowCount; ++y)
                    if (points[x] != null)
                        if (!points[x][y].Invalid)
                        {
                            bottomCenter = points[x][y];
                            indexFromBottom = x;
                            break;
                        }

                if (indexFromBottom != -1)
                    break;
            }

            if (indexFromBottom == -1)
                return -1.0d;

            Double topAzimuth, topElevation;
            PointToAngles(topCenter, out topAzimuth, out topElevation);

            Double bottomAzimuth, bottomElevation;
            PointToAngles(bottomCenter, out bottomAzimuth, out bottomElevation);

            Double azimuthDif = (bottomAzimuth - topAzimuth);

            // Adds a full turn when the azimuth wraps past +pi; e.g. -3.0 minus 3.0 gives -6.0,
            // which becomes about 0.28 rad.
            if(azimuthDif < 0)
                azimuthDif +=  2 * Math.PI;

            Int32 columns = indexFromBottom - indexFromTop;

            // Mean angular step per column; e.g. 0.28 rad across 280 columns gives 0.001 rad per
            // column.
            return (azimuthDif / columns);                  
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double GetElevationInterval(IList<Point3D[]> points, Int32 rowCount)
        {
            // Elevation currently uses the same column-based calculation as azimuth.
            return GetAzimuthInterval(points, rowCount);
        }


    }   // class ResolutionFinderInternal

    /// <summary>
    /// Class to do the actual work of finding the centers of a whole bunch of targets in a whole bunch of ways.
    /// </summary>
    class TargetCenterFinding
    {
        // Worst possible fit score
        const Double _CrossTargetMaxScore = 1.0;

        const Double _CrossTargetMaxRadius = 0.10794999999999999;

        // Distance (in meters) between two cross-target sample centers.
        const Double _CrossTargetCandidateSpacing = 0.0127;

        /// <summary>
        /// Half the physical target radius, used as the search radius while candidates are scored.
        /// </summary>
        const Double _CrossTargetFineScanRadius = TargetCenterFinding._CrossTargetActualRadius / 2.0f;

        const Double _CrossTargetActualRadius = 0.07619999999999999;

        // Good score - don't recompute the fit if we already have a score less than this
        const Double _CrossTargetGoodScore = 0.040;

        const Int32 _CrossTargetMinPoints = 20;

        // Level of search for angle improvement
        const Single _CrossAngularSearchStepSize = 10.0f;

        // Value used for direct degrees -> radians conversion
        const Double _RadsPerDegree = Math.PI / 180.0f;

        // Tolerances for geometry tests
        const Double _DistanceTolerance = 1e-6;
        const Double _AngleTolerance = 1e-6;

        // Beam width (6mm) in meters.
        const Single _BeamWidth = (Single)(0.006);

        private readonly Double _CrossTargetFinalRadius;
        private readonly Point3D _ScannerCenter;

        // Intensity LUT relating to fraction of a pixel covered by
        // a beam.
        private Single[] _MPercentOfBeamLut;

        // Related scale factor
        private Single _MPercentOfBeamLutScale;


        private readonly Point3D _GuessCenter;
        private Double _Radius;

        // Cached search parameters
        private CrossTargetParams _MSearchParamsStart;

        // Cached pixel-centers used by the refinement search
        private Point3D[] _MCachedPoints;
        private Single[] _MCachedIntensities;
        private Int32 _MCachedPointNumber;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="guessCenter">The geometric center (Point3D)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetCenterFinding(Point3D guessCenter)
        {
            // Shrinks the final radius by half the diagonal of one candidate cell, about 0.0762 -
            // 0.0090 = 0.0672 m.
            _CrossTargetFinalRadius = _CrossTargetActualRadius
                - (_CrossTargetCandidateSpacing * Math.Sqrt(2.0f) / 2.0f);

            _ScannerCenter = new Point3D(0);

            _GuessCenter = guessCenter;
            _Radius = _CrossTargetFineScanRadius;

            // Cache-related initializations
            _MCachedPoints = null;
            _MCachedIntensities = null;
            _MCachedPointNumber = -1;
            _MSearchParamsStart = null;

            InitBeamOverlapLUT();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="rOther"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetCenterFinding(TargetCenterFinding rOther)
        {
            _CrossTargetFinalRadius = _CrossTargetActualRadius
                - (_CrossTargetCandidateSpacing * Math.Sqrt(2.0f) / 2.0f);

            _ScannerCenter = new Point3D(0);

            _GuessCenter = rOther._GuessCenter;
            _Radius = rOther._Radius;
            // The lookup table is shared rather than copied; it is only written in
            // InitBeamOverlapLUT.
            _MPercentOfBeamLut = rOther._MPercentOfBeamLut;
            _MPercentOfBeamLutScale = rOther._MPercentOfBeamLutScale;

            _MCachedPointNumber = rOther._MCachedPointNumber;

            if(rOther._MSearchParamsStart != null)
                _MSearchParamsStart = new CrossTargetParams(rOther._MSearchParamsStart);

            // A count of -1 means nothing is cached yet, so there are no arrays to copy.
            if (_MCachedPointNumber != -1)
            {
                _MCachedPoints = new Point3D[_MCachedPointNumber];
                _MCachedIntensities = new Single[_MCachedPointNumber];

                for (Int32 i = 0; i < _MCachedPointNumber; i++)
                {
                    _MCachedPoints[i] = rOther._MCachedPoints[i];
                    _MCachedIntensities[i] = rOther._MCachedIntensities[i];
                }
            }
        }

        /// <summary>
        /// External trigger function for center fitting.
        /// </summary>
        /// <param name="ngbrPointCloud">Candidate points</param>
        /// <param name="ngbrPointIntensities">Candidate point intensities</param>
        /// <param name="realCenter">The fit-computed center, in 3-space</param>
        /// <param name="fitScore">The fit score</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean FindTargetCenter(IList<Point3D> ngbrPointCloud, IList<Single> ngbrPointIntensities, out Point3D realCenter, out Double fitScore)
        {
            // The box reaches twice the maximum target radius on every axis around the guessed
            // centre.
            Vector3D _vCenterGuessMask = new Vector3D(_CrossTargetMaxRadius * 2.0);

            Point3D a = _GuessCenter - _vCenterGuessMask;
            Point3D b = _GuessCenter + _vCenterGuessMask;
            Box3D box = new Box3D(a, b);

            List<Point3D> ngbrPoints = new List<Point3D>();
            List<Single> ngbrIntensities = new List<Single>();

            var count = ngbrPointCloud.Count;

            for (var i = 0; i < count; ++i)
            {
                var xTempPoint = ngbrPointCloud[i];
                // Uses X from the local copy and Y and Z from the list; with a list of structs
                // these are the same point.
                var point = new Point3D(xTempPoint.X, ngbrPointCloud[i].Y, ngbrPointCloud[i].Z);

                if (box.Contains(point))
                {
                    ngbrPoints.Add(point);
                    ngbrIntensities.Add(ngbrPointIntensities[i]);
                }
            }

            // If the number of points is abnormally huge, reduce it to a random subset,
            // since sorting tens of millions of Point3D structs slows down the center
            // computations enormously.

            if (ngbrPoints.Count > 40000)
            {
                // if this loop is hit then we need to gut the number of points while in memory

                Random random = new Random((Int32)DateTime.Now.Ticks);

                for (int i = 0; i < 40000; ++i)
                {
                    // Picks an index in [i, Count-2] for a partial Fisher-Yates shuffle, so after
                    // 40000 swaps the first 40000 slots hold a random subset; the intensity list
                    // gets the same swaps so each intensity stays paired with its point.
                    int shuffle = (int)Math.Floor(random.NextDouble() * (ngbrPoints.Count - 1 - i)) + i;
                    Point3D pointToSwapPoint = ngbrPoints[i];
                    ngbrPoints[i] = ngbrPoints[shuffle];
                    ngbrPoints[shuffle] = pointToSwapPoint;

                    Single intensityToSwapPoint = ngbrIntensities[i];
                    ngbrIntensities[i] = ngbrIntensities[shuffle];
                    ngbrIntensities[shuffle] = intensityToSwapPoint;
                }

                // Both lists are trimmed by the same amount so points and intensities keep
                // matching indices for LocateAndScore.
                ngbrPoints.RemoveRange(40000, ngbrPoints.Count - 40000);
                ngbrIntensities.RemoveRange(40000, ngbrIntensities.Count - 40000);
            }

            // The search runs on a copy because LocateAndScore and RefineLocation overwrite
            // _Radius, the cached points and the start parameters; this instance keeps its
            // starting state for the next call.
            TargetCenterFinding findCopy = new TargetCenterFinding(this);

            fitScore = findCopy.LocateAndScore(ngbrPoints, ngbrIntensities, out realCenter);

            // A centre exactly at the origin is taken as no result, since the origin is the
            // scanner position used for every ray.
            if (realCenter == new Point3D(0.0d, 0.0d, 0.0d))
                return false;

            if (realCenter.Invalid)
                return false;

            // A score of 1.0 or more means no candidate was scored, the fit was penalized or the
            // refinement failed.
            if (fitScore >= _CrossTargetMaxScore)
                return false;

            // Flips the error into a quality value where higher is better; an error of 0.04
            // becomes 0.96.
            fitScore = 1.0f - fitScore;
            
            return true;
        }

        /// <summary>
        /// Public function to return the score of a cross-target, given the delta parameters
        /// in rParams.
        /// </summary>
        /// <param name="rParams"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double TargetError(IList<Double> rParams)
        {
            // Each trial starts from the cached start parameters, so the deltas are always offsets
            // from that one position, not cumulative.
            CrossTargetParams targetParams = new CrossTargetParams(_MSearchParamsStart);

            targetParams.DeltaUpdate(rParams);

            return EvaluateCandidate(targetParams, _MCachedPoints, _MCachedIntensities, _MCachedPointNumber);
        }

        /// <summary>
        /// Returns a LUT of pixel-ratios that should receive intensity-returns given an offset (0->1) on the
        /// two axes of a cross-target. Useful for when we are trying to locate/fit a cross target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitBeamOverlapLUT()
        {
            _MPercentOfBeamLut = new Single[100];
            // Maps a distance in metres to an index: 100 entries cover 0 to 0.003 m (the beam
            // radius), so one entry spans 30 micrometres.
            _MPercentOfBeamLutScale = 100 / 0.003f;

            Single outputScale = 1 / _MPercentOfBeamLutScale;

            for (Int32 i = 0; i < 100; ++i)
            {

                Single a = i * outputScale;
                // Area of the circular segment of a 3 mm radius beam cut by a line at distance a
                // from its centre, using r squared = 0.000009.
                Single p1 = (Single)(0.000009f * Math.Acos(a / 0.003f) - a *
                           Math.Sqrt((0.000009f - a * a)));

                // 2.8274335e-05 is the full beam disc area pi times r squared, so the entry is the
                // fraction of the beam not in that segment; at a = 0 it is 0.5.
                Single arginc = (2.8274335e-05f - p1) /
                                 2.8274335e-05f;

                _MPercentOfBeamLut[i] = arginc;
            }
        }

        /// <summary>
        /// Given a set of candidate points and intensities try to locate a cross target.
        /// </summary>
        /// <param name="rPoints"></param>
        /// <param name="rIntensities"></param>
        /// <param name="realCenter"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Double LocateAndScore(IList<Point3D> rPoints, List<Single> rIntensities, out Point3D realCenter)
        {
            Int32 rCandidateNumber = rPoints.Count;

            // Candidate thinning can be expensive, so avoid it if the number
            // of points is relatively small
            List<CrossTargetCandidate> candidateList = new List<CrossTargetCandidate>(rCandidateNumber);

            // The guessed centre is always the first candidate, with distance 0, so it is tried
            // first after sorting.
            CrossTargetCandidate initialCandidate = new CrossTargetCandidate();
            initialCandidate._Point = _GuessCenter;
            initialCandidate._SqrDistanceToGuess = 0.0;
            candidateList.Add(initialCandidate);

            // With fewer than 2000 points every point within the maximum radius becomes a
            // candidate; above that, candidates are thinned.
            if (rCandidateNumber < 2000)
            {
                for (Int32 i = 0; i < rCandidateNumber; i++)
                {
                    CrossTargetCandidate tempCandidate = new CrossTargetCandidate();
                    tempCandidate._Point = rPoints[i];
                    tempCandidate._SqrDistanceToGuess = (rPoints[i] - _GuessCenter).LengthSquared;
                    if (tempCandidate._SqrDistanceToGuess < _CrossTargetMaxRadius * _CrossTargetMaxRadius)
                        candidateList.Add(tempCandidate);
                }
            }
            else
            {
                // Let's try and do some point-thinning
                Double sqrtCandRad = (_CrossTargetCandidateSpacing / 2.0f);
                // Squared so it compares directly with LengthSquared; points closer than half the
                // candidate spacing to a kept candidate are skipped.
                sqrtCandRad *= sqrtCandRad;

                for (Int32 i = 0; i < rCandidateNumber; i++)
                {
                    Double dist = (rPoints[i] - _GuessCenter).LengthSquared;
                    if (dist > _CrossTargetMaxRadius * _CrossTargetMaxRadius)
                        continue;

                    Boolean alreadySeen = false;
                    // Stops before index 0 so the guessed centre never blocks nearby points from
                    // becoming candidates.
                    for (Int32 j = candidateList.Count - 1; j >= 1; j--)
                    {
                        if ((rPoints[i] - candidateList[j]._Point).LengthSquared < sqrtCandRad)
                        {
                            alreadySeen = true;
                            break;
                        }
                    }

                    if (!alreadySeen)
                    {
                        CrossTargetCandidate xTempCandidate = new CrossTargetCandidate();
                        xTempCandidate._Point = rPoints[i];
                        xTempCandidate._SqrDistanceToGuess = dist;
                        candidateList.Add(xTempCandidate);
                    }
                }
            }

            // Sort by nearness to the estimated center
            candidateList.Sort();

            // Brute force through candidates, keep best solution
            Double bestGuess = Double.MaxValue;
            CrossTargetParams bestTarget = new CrossTargetParams();
            Int32 candidateNumber = candidateList.Count;

            // Sized to the full input because PreprocessCandidate can keep at most every input
            // point.
            Point3D[] filteredPoints = new Point3D[rCandidateNumber];
            Single[] filteredIntensities = new Single[rCandidateNumber];
            for (Int32 rCandidateIndex = 0; rCandidateIndex < candidateNumber; rCandidateIndex++)
            {
                // The point to be used is the closest to (and in plane with) the target

                Point3D rCenter = candidateList[rCandidateIndex]._Point;

                Int32 filteredPointCountTemp;
                Plane fitPlane;
                if (!PreprocessCandidate(rCenter, rPoints, rIntensities,
                      filteredPoints, filteredIntensities, out fitPlane, out filteredPointCountTemp))
                    continue;

                // Tries rotations 0, 10, ... 80 degrees; a cross pattern repeats every 90 degrees,
                // so this covers every orientation.
                for (Single i = 0; i < 90; i += _CrossAngularSearchStepSize)
                {
                    Double angle = _RadsPerDegree * i;

                    CrossTargetParams paramsTemp = new CrossTargetParams
                        (
                            rCenter,            // Point
                            fitPlane.Normal,    // Normal
                            angle               // Angle
                        );

                    Double candidateError = EvaluateCandidate(paramsTemp,
                                                filteredPoints, filteredIntensities,
                                                filteredPointCountTemp);

                    // Keep the best guess
                    if (candidateError < bestGuess)
                    {
                        bestGuess = candidateError;
                        bestTarget = paramsTemp;
                    }
                    
                    // Have we found a good enough guess?
                    if (candidateError < _CrossTargetGoodScore || candidateError >= 1.0f)
                        break;
                }

                // Is this a good enough result to skip ranking against the
                // remaining candidates?
                if (bestGuess < _CrossTargetGoodScore)
                    break;
            }

            // Refinement starts from the best brute-force candidate; if none scored, bestTarget is
            // still a default CrossTargetParams.
            bestGuess = RefineLocation(bestTarget, rPoints, rIntensities);

            // Return the results
            realCenter = bestTarget._Center;

            return bestGuess;
        }

        /// <summary>
        /// Given the starting guess (in rCrossTargetParams), progressively improve the solution
        /// via a hooke-jeeves non-derivative minimizer.
        /// </summary>
        /// <param name="rTargetParams"></param>
        /// <param name="rPoints"></param>
        /// <param name="rIntensities"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Double RefineLocation(CrossTargetParams rTargetParams, IList<Point3D> rPoints, List<Single> rIntensities)
        {
            Int32 pointNumber = rPoints.Count;
            
            _MCachedPoints = new Point3D[pointNumber];
            _MCachedIntensities = new Single[pointNumber];

            // Use a tighter search for the final point selection
            Double searchRad = _CrossTargetFinalRadius;

            // Make sure it's wider than it needs to be in case we are subpixel
            // offset on each of X,Y
            Double tempRad = searchRad + (_CrossTargetCandidateSpacing * Math.Sqrt(2.0f) / 2.0f);
            _Radius = tempRad;

            // Get a temporary set of candidate points
            Plane fitPlane;
            if (!PreprocessCandidate(rTargetParams._Center, rPoints, rIntensities, _MCachedPoints, _MCachedIntensities, out fitPlane, out _MCachedPointNumber))
                return Double.MaxValue;

            // And set the radius back to what it should be
            _Radius = searchRad;

            // Fix up the target params - we'll not be able to "DeltaUpdate"
            // if the plane position isn't sync'd
            rTargetParams._Center = fitPlane.ClosestPointTo(rTargetParams._Center);

            // Cache the current parameters since we may converge to a
            // different result by the end of the routine.
            _MSearchParamsStart = rTargetParams;

            // Can't avoid using an object here - so we need to pack the
            // cached points together with the intensities and pass that in.
            // The new one pops the current determination parameters out between
            // the points and intensities as we search.
            CrossTargetFunctor targetError = new CrossTargetFunctor(this);

            // Search
            List<Double> resultDelta = new List<Double>(3);
            List<Double> testDelta = new List<Double>(3);
            for (Int32 i = 0; i < 3; i++)
            {
                resultDelta.Add(0);
                testDelta.Add(0);
            }
            // Starting at 1.0 means only offsets that score better than the too-few-points value
            // replace the zero delta.
            Double minGuess = 1.0f;
            Double constant = _CrossTargetCandidateSpacing / 10;
            // Grid search of +/-12.7 mm in 1.27 mm steps on both axes, about 21 by 21 trials, to
            // give the minimizer a good start.
            for(Double x = -_CrossTargetCandidateSpacing; 
                x <= _CrossTargetCandidateSpacing; 
                x += constant)
                for(Double y = -_CrossTargetCandidateSpacing;
                    y <= _CrossTargetCandidateSpacing; 
                    y += constant)
                {
                    testDelta[0] = x;
                    testDelta[1] = y;

                    Double guess = TargetError(testDelta);

                    if (guess < minGuess)
                    {
                        resultDelta[0] = x;
                        resultDelta[1] = y;
                        minGuess = guess;
                    }
                }
           


            MinimizerHookeJeeves minimizer = new MinimizerHookeJeeves(targetError);
            // Any nonzero minimizer result gives the worst possible score; FindTargetCenter then
            // treats that as a failed fit.
            if(minimizer.Minimize(resultDelta) != 0)
                return Double.MaxValue;

            rTargetParams.DeltaUpdate(resultDelta);
            Double guessResult = EvaluateCandidate(rTargetParams, _MCachedPoints,  _MCachedIntensities, _MCachedPointNumber);

            return guessResult;
        }

        /// <summary>
        /// Project the candidate points back onto a plane they roughly share and return
        /// fit information about that plane.
        /// </summary>
        /// <param name="rCenterGuess"></param>
        /// <param name="rPointSet"></param>
        /// <param name="rIntensities"></param>
        /// <param name="rFilteredPoints"></param>
        /// <param name="rFilteredIntensities"></param>
        /// <param name="rFitPlane"></param>
        /// <param name="pointCount"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean PreprocessCandidate(Point3D rCenterGuess, IList<Point3D> rPointSet, List<Single> rIntensities, 
            Point3D[] rFilteredPoints, Single[] rFilteredIntensities, out Plane rFitPlane, out Int32 pointCount)
        {
            rFitPlane = null;
            pointCount = rPointSet.Count;

            Single minIntensity = Single.MaxValue, maxIntensity = Single.MinValue;

            Double totalRadiusSqr = (_Radius * _Radius);

            // Cache any points close enough, resetting the count along the way
            Int32 iceeCache = 0;
            for (Int32 i = 0; i < pointCount; i++)
            {
                Point3D candidatePoint = rPointSet[i];

                // Skip invalid points
                if (candidatePoint.Invalid)
                    continue;

                Vector3D centerVec = (candidatePoint - rCenterGuess);

                if (centerVec.LengthSquared <= totalRadiusSqr)
                {
                    rFilteredPoints[iceeCache] = candidatePoint;

                    Single tempIntensity = rIntensities[i];
                    rFilteredIntensities[iceeCache] = tempIntensity;

                    minIntensity = Math.Min(minIntensity, tempIntensity);
                    maxIntensity = Math.Max(maxIntensity, tempIntensity);

                    iceeCache++;
                }
            }

            // Update the potentially reduced total point count
            pointCount = iceeCache;

            // Not enough points to get a good fit, we'll pass.
            if (pointCount < 3)
                return false;

            Single intensityRange = 0;
            // When every intensity is equal the scale stays 0 and all intensities become 0.
            if(maxIntensity != minIntensity)
                intensityRange = 1f / (maxIntensity - minIntensity);

            // Renormalize the intensities to (0,1)
            for (Int32 i = 0; i < pointCount; ++i)
            {
                rFilteredIntensities[i] = (rFilteredIntensities[i] - minIntensity) * intensityRange;
            }

            try
            {
                // Cache the candidate points above the median intensity
                Int32 iceeCachex = 0;
                Point3D[] cachedPoints = new Point3D[pointCount];
                // Midpoint of the normalised range, matching the 0..1 values compared with it.
                Double medianIntensity = ((maxIntensity - minIntensity) * intensityRange) / 2.0f;

                for (Int32 i = 0; i < pointCount; i++)
                {
                    if (rFilteredIntensities[i] > medianIntensity)
                        cachedPoints[iceeCachex++] = rFilteredPoints[i];
                }

                Double fitError = 0;

                // Find the best plane that fits the measured points
                if (!FitPlane(cachedPoints, iceeCachex, out rFitPlane, out fitError))
                    return false;

                // Update the candidate positions to be points
                // intersected onto the plane.
                for (Int32 i = 0; i < pointCount; i++)
                {
                    // Each point is moved along its ray from the scanner origin onto the fitted
                    // plane, which removes range noise but keeps direction.
                    Line3D scannerLine = new Line3D(rFilteredPoints[i], _ScannerCenter);

                    Point3D intersect = new Point3D();
                    rFitPlane.Intersects(scannerLine, ref intersect, _DistanceTolerance, _AngleTolerance);

                    rFilteredPoints[i] = intersect;
                }

                return true;
            }
            catch
            {
                return false;
            }

        }
        

        /// <summary>
        /// predict given a pre-computed set of candidate points to see how well a candidate
        /// model explains the measurements.
        /// </summary>
        /// <param name="rTargetParams"></param>
        /// <param name="rPointSet"></param>
        /// <param name="rIntensities"></param>
        /// <param name="pointCount"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Double EvaluateCandidate(CrossTargetParams rTargetParams, Point3D[] rPointSet, Single[] rIntensities, Int32 pointCount)
        {
            Int32 iceeUse = pointCount;

            // 1.0 is the worst score; too few points cannot support a fit.
            if (iceeUse < _CrossTargetMinPoints)
            {
                return 1.0f;
            }

            Double estimateMeanSqrError = 0;
            Double estimateMeanError = 0;

            Point3D center = rTargetParams._Center;

            Vector3D uVector = rTargetParams._UAxis;
            Vector3D vVector = rTargetParams._VAxis;

            Double maximalRadiusSqr = (_Radius * _Radius);

            // Count how many points are in each quadrant of the pattern
            Int32[] quadCount = new Int32[4] { 0, 0, 0, 0 };

            for (Int32 i = 0; i < iceeUse; i++)
            {
                Vector3D currentPoint = rPointSet[i] - center;

                Vector2D pixelCoord = new Vector2D(
                    currentPoint.Dot(uVector), currentPoint.Dot(vVector));

                // Points outside the current search radius in the target plane are ignored, so the
                // radius change in RefineLocation affects scoring.
                if (pixelCoord.LengthSquared > maximalRadiusSqr)
                    continue;

                Single intState, ipState;

                PredictIntensity(pixelCoord, out intState, out ipState);

                // Which quadrant are we in?
                if (pixelCoord[0] > 0)
                {
                    if (pixelCoord[1] > 0)
                        quadCount[0]++;
                    else
                        quadCount[1]++;
                }
                else
                {
                    if (pixelCoord[1] > 0)
                        quadCount[2]++;
                    else
                        quadCount[3]++;
                }

                // The two sums score the same points against the pattern and its inverse; the
                // smaller one is returned, so either colouring of the checkerboard fits.
                Double diff = intState - rIntensities[i];
                estimateMeanSqrError = estimateMeanSqrError + (diff * diff);

                diff = ipState - rIntensities[i];
                estimateMeanError = estimateMeanError + (diff * diff);
            }

            // Re-sum the number of sampled points
            iceeUse = quadCount[0] + quadCount[1] + quadCount[2] + quadCount[3];

            if (iceeUse < _CrossTargetMinPoints)
                return 1.0f;

            Int32 quadMaximum = Math.Max(quadCount[0], Math.Max(quadCount[1], Math.Max(quadCount[2], quadCount[3])));
            Int32 quadMinimum = Math.Min(quadCount[0], Math.Min(quadCount[1], Math.Min(quadCount[2], quadCount[3])));
            Single quadRelation = (quadMaximum - quadMinimum) / (Single)(iceeUse);

            // Check for systematic geometric bias, where systematic nonisotropy
            // across the quad-center indicates a bad fit location.
            Single quadAssym1 = (Single)(Math.Abs(quadCount[0] - quadCount[3]))
                / (Single)(iceeUse);
            Single quadAssym2 = (Single)(Math.Abs(quadCount[1] - quadCount[2]))
                / (Single)(iceeUse);

            // Only the diagonal imbalances are kept; the max-minus-min value computed above is
            // overwritten.
            quadRelation = Math.Max(quadAssym1, quadAssym2);

            estimateMeanSqrError /= iceeUse;
            estimateMeanError /= iceeUse;

            // A diagonal imbalance over 20% of the points adds 1 to both errors, so an off-centre
            // fit scores worse than any balanced one.
            if (quadRelation > 0.2)
            {
                estimateMeanSqrError += 1;
                estimateMeanError += 1;
            }

            return Math.Min(estimateMeanSqrError, estimateMeanError);
        }

        /// <summary>
        /// Internal function to predict intensities given a pixel-coordinate.
        /// </summary>
        /// <param name="rUvCoord"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PredictIntensity(Vector2D rUvCoord, out Single x, out Single y)
        {
            Single uCoordLocal = (Single)rUvCoord.X;
            Single vCoordLocal = (Single)rUvCoord.Y;

            // Is it a zero-point?
            if (uCoordLocal == 0 || vCoordLocal == 0)
            {
                x = 0.5f;
                y = 0.5f;
                return;
            }

            Single intState = 1.0f;
            Single ipState = 0.0f;

            // Relative signs are the same
            if ((uCoordLocal > 0 && vCoordLocal > 0) || (uCoordLocal < 0 && vCoordLocal < 0))
            {
                intState = 0.0f;
                ipState = 1.0f;
            }

            Single minVal = Math.Min(Math.Abs(uCoordLocal), Math.Abs(vCoordLocal));

            // Distance to the nearest axis picks how much of the beam reaches the other colour;
            // beyond 3 mm the beam sees only one colour.
            Int32 lutLocation = (Int32)(minVal * _MPercentOfBeamLutScale);
            if (lutLocation < 100)
            {
                Single beamPortion = _MPercentOfBeamLut[lutLocation];
                Single beamPortionInv = 1.0f - beamPortion;

                x = beamPortion * intState + beamPortionInv * ipState;
                y = beamPortionInv * intState + beamPortion * ipState;
            }
            else
            {
                x = intState;
                y = ipState;
            }
        }


        /// <summary>
        /// Least-squares fit a flat plane through a pointset.
        /// </summary>
        /// <param name="rPoints"></param>
        /// <param name="pointNumber"></param>
        /// <param name="plane"></param>
        /// <param name="error"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean FitPlane(Point3D[] rPoints, Int32 pointNumber, out Plane plane, out Double error)
        {
            plane = null;
            error = 0;

            if (pointNumber < 3)
                return false;

            Point3D centerPoint = new Point3D(0);

            // Find the center of the points
            for (Int32 pointIndex = 0; 
                    pointIndex < pointNumber; 
                    pointIndex++)
            {
                centerPoint += rPoints[pointIndex];
            }

            centerPoint /= (Double)pointNumber;

            Vector3D ptOffset = new Vector3D();

            Matrix3x3 covariance = new Matrix3x3(0);

            // Find the covariance matrix for the set of points
            for (Int32 pointIndex = 0; 
                    pointIndex < pointNumber; 
                    pointIndex++)
            {
                ptOffset = rPoints[pointIndex] - centerPoint;

                covariance[0, 0] += ptOffset.X * ptOffset.X;
                covariance[0, 1] += ptOffset.X * ptOffset.Y;
                covariance[0, 2] += ptOffset.X * ptOffset.Z;

                covariance[1, 1] += ptOffset.Y * ptOffset.Y;
                covariance[1, 2] += ptOffset.Y * ptOffset.Z;

                covariance[2, 2] += ptOffset.Z * ptOffset.Z;

                // The mirrored entries are copied on every pass, so the matrix stays symmetric
                // once the loop ends.
                covariance[1, 0] = covariance[0, 1];
                covariance[2, 0] = covariance[0, 2];
                covariance[2, 1] = covariance[1, 2];
            }

            try
            {
                // Find the minimum Eigenvector
                Vector3D eigens = covariance.Eigenvalues();
                // Equal smallest eigenvalues mean the normal direction is not defined, so no plane
                // is returned.
                if (eigens[0] == eigens[1]
                    || (Math.Abs(eigens[0] - eigens[1]) < Single.Epsilon * Math.Max(Math.Abs(eigens[0]), Math.Abs(eigens[1]))))
                    return false;

                // The eigenvector of the first eigenvalue is used as the normal, the direction of
                // least spread through the points.
                Vector3D normal = covariance.EigenvectorFromEigenvalue(eigens[0]);

                // Find the average error in the fit score
                for (Int32 i = 0; i < pointNumber; i++)
                {
                    ptOffset = rPoints[i] - centerPoint;
                    error += Math.Abs(normal.Dot(ptOffset));

                }
                // Mean absolute distance from points to the plane; it is returned but the plane is
                // accepted regardless of its size.
                error /= pointNumber;

                plane = new Plane(centerPoint, normal);
            }
            catch
            {
                return false;
            }

            return true;
        }


    }   // TargetCenterFinding
}
