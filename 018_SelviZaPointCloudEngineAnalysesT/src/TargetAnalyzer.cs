/*
 * Decides whether a saddle point's 41 by 41 intensity neighborhood looks like a target and, if so,
 * refines its center. SetSaddlePoint rescales the raw intensities into a byte image using the
 * scan-wide minimum and maximum. IsTarget then sizes a sampling window from the saddle point's
 * range and takes the window mean. It runs a chain of checks (spread, two-class split, half-turn
 * symmetry, quarter-turn symmetry, equal dark and bright areas) and stops at the first failure.
 * GetTarget fits the center and returns it with a score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    /// <summary>
    /// One instance serves many saddle points in turn. Each SetSaddlePoint call overwrites the byte
    /// image, and each IsTarget call recomputes the window, step and mean fields, so the calls for
    /// one candidate must not interleave with another's.
    /// </summary>
    internal class TargetAnalyzer
    {
        private const int _TargetImageSize = 41; // size of the target image
        private const int _RowIndexWndCenter = 20; // center of analysis row loaction => w.r.t. the target image
        private const int _ColumnIndexWndCenter = 20; // center of column location => w.r.t. the target image

        private const int _ThresHLDeviationFactor = 5; // maximum factor for the deviation of low intensities and high intensities

        private const int _ThresCntrSymmetryNumberator = 31; // is the center symmetric ? Numerator for the threshold symmetry measure comparison/ratio
        private const int _ThresCntrSymmetryDenominator = 100; // is the center symmetric ? Denominator for the threshold symmetry measure comparison/ratio
        private const int _ThresCntrSymmetryNumberator2 = 85; // is the center symmetric ? Numerator.. around the mean intensity
        private const int _ThresCntrSymmetryDenominator2 = 100; // is the center symmetric ? Denominator.. around the mean intensity
        private const int _ThresIntensityDeviationNumberator = 2828; // Numerator for the threshold of the deviation of the intensity values from the mean intensity
        private const int _ThresIntensityDeviationDenominator = 10000; // Denominator for the threshold of the deviation of the intensity values from the mean intensity

        private const int _ThresHLDeviationDistNumberator = 15; // is there a bi-modal distr? Numerator for the threshold of the distance between low intensites and high intensites
        private const int _ThresHLDeviationDistDenominator = 10; // is there a bi-modal distr? Denominator for the threshold of the distance between low intensites and high intensites

        private const int _ThresQuandrantSymmetryNumberator = 6; // for the threshold for checking the 90 deg symmetry. Numerator
        private const int _ThresQuandrantSymmetryDenominator = 10; // for the threshold for checking the 90 deg symmetry. Denominator
        private const int _ThresBWAreaRatioNumberator = 60; // is the area of white and black about the same? Numerator of the comparison value
        private const int _ThresBWAreaRatioDenominator = 100; // is the area of white and black about the same? Denominator of the comparison value
        private const int _ThresGaussianDistrbNumberator = 55; // is it gaussian distr? Numerator of the single threshold value
        private const int _ThresGaussianDistrbDenominator = 100; // is it gaussian distr? Denominator of the single threshold value
        private const int _ThresGaussianDistrbNumberator2 = 70; // is it gaussian distr? Numerator of the threshold value for "and" combined values
        private const int _ThresGaussianDistrbDenominator2 = 100; // is it gaussian distr? Denominator of the threshold  value for "and" combined values

        /// <summary>
        /// Only half of this value is used, as the largest distance the fitted center may lie from
        /// the saddle point before the fit is discarded.
        /// </summary>
        private const double _TargetDiameter = 0.0508;

        private         float                _MeanIntensity; // Mean intensity for that target image
        private         SaddlePoint          _SaddlePoint;
        private readonly int                 _ScanHorizontalResolution;
        private readonly int                 _ScanVerticalResolution;
        /// <summary>
        /// Indexed [column, row]: SetSaddlePoint stores neighborhood element [i, j] at [j, i], and
        /// the window loops read [j, i] with i as the row.
        /// </summary>
        private readonly byte[,]             _ListIntensitiesByte;
        private         int                  _WindowSize;
        private         int                  _ComputationStep;
        private readonly short               _MinIntensity;
        private readonly short               _MaxIntensity;
        private readonly float               _DynamicWndSizeFactor;
        /// <summary>
        /// Fitting buffers allocated once and refilled in row-major order by LocateTargetCenter for
        /// every candidate.
        /// </summary>
        private readonly Point3D[]           _Points4Fitting;
        private readonly float[]             _Intensities4Fitting;

        public TargetAnalyzer(int horizontalResolution, int verticalResolution, short minIntensity, short maxIntensity)
        {
            _ScanHorizontalResolution = horizontalResolution;
            _ScanVerticalResolution   = verticalResolution;
            // The factor depends only on the horizontal resolution, so it is computed once;
            // ComupteWindowSizeAndStep divides it by each saddle point's range.
            _DynamicWndSizeFactor     = SaddlePointFinder.GetDynamicWndSizeFactor(_ScanHorizontalResolution);
            _MinIntensity             = minIntensity;
            _MaxIntensity             = maxIntensity;

            _ListIntensitiesByte      = new byte[_TargetImageSize, _TargetImageSize];

            // Equals _TargetImageSize squared, and LocateTargetCenter fills every entry.
            int numPoints = 41 * 41;
            _Points4Fitting    = new Point3D[numPoints];
            _Intensities4Fitting = new float[numPoints];
        }

        /// <summary>
        /// Maps each raw intensity linearly from the scan range onto 0..255. For example, with min
        /// 100 and max 1100, a value of 600 gives 500 * 255 / 1000 = 127.5, truncated to 127. The
        /// neighborhood must be no larger than 41 by 41 to fit the byte image.
        /// </summary>
        public void SetSaddlePoint(SaddlePoint saddlePoint)
        {
            _SaddlePoint = saddlePoint;
            var rows = saddlePoint.IntensitiesOfNeighborhood.GetLength(0);
            var cols = saddlePoint.IntensitiesOfNeighborhood.GetLength(1);

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    _ListIntensitiesByte[j, i] = (byte)((saddlePoint.IntensitiesOfNeighborhood[i, j] - _MinIntensity) * 255.0 / (_MaxIntensity - _MinIntensity));
                }
            }
        }

        /// <summary>
        /// The window size and step must be set before the mean, and the mean before every check,
        /// since all of them read those fields. IsIntensityConstant supplies the sampled
        /// intensities to IsBiModal, whose class means and deviations feed both symmetry checks.
        /// The per-pixel quadrant loop runs only for candidates that pass the earlier tests.
        /// </summary>
        public bool IsTarget()
        {
            ComupteWindowSizeAndStep();
            ComputeMeanIntensity();

            List<float> listPixelIntensities;
            if (!IsIntensityConstant(out listPixelIntensities))
                return false;

            float meanLowIntensity;
            float meanHighIntensity;
            float lowDeviation;
            float highDeviation;
            if (!IsBiModal(listPixelIntensities, out meanLowIntensity, out meanHighIntensity, out lowDeviation, out highDeviation))
                return false;

            if (!IsCenterSymmetric(meanLowIntensity, meanHighIntensity, lowDeviation, highDeviation))
                return false;

            if (!IsQuadrantSymmetric(meanLowIntensity, meanHighIntensity))
                return false;

            if (!IsBlackWhiteAreaEqual())
                return false;

            return true;
        }

        /// <summary>
        /// TargetConsumer calls this only after IsTarget has accepted the current saddle point. It
        /// passes the scan resolutions and the raw neighborhood intensities into the result
        /// alongside the fitted center.
        /// </summary>
        public TargetCenterInfo GetTarget()
        {
            Point3D accurateCenter;
            short accurateRow;
            short accurateColumn;
            double score;
            LocateTargetCenter(out accurateCenter, out accurateRow, out accurateColumn, out score);

            TargetCenterInfo targetCenterInfo = new TargetCenterInfo(accurateCenter, accurateRow, accurateColumn, score, _ScanHorizontalResolution, _ScanVerticalResolution, _SaddlePoint.IntensitiesOfNeighborhood);
            return targetCenterInfo;
        }

        /// <summary>
        /// The window size falls as R, the saddle point's distance from the origin, grows, and is
        /// snapped to 10, 20, 30 or 40. For example, a factor of 600 and R = 20 give 30, which is
        /// below 31 and so becomes 20 with step 2. Each bucket gives a half window of 5, 10, 15 or
        /// 20 around index 20, so the window stays inside the 41-pixel image. Window / step is
        /// always 10, so every stepped loop samples 11 by 11 = 121 pixels whatever the range.
        /// </summary>
        private void ComupteWindowSizeAndStep()
        {
            double R;
            var spc = _SaddlePoint.Center;
            R = Math.Sqrt(spc[0] * _SaddlePoint.Center[0] + _SaddlePoint.Center[1] * _SaddlePoint.Center[1] + _SaddlePoint.Center[2] * _SaddlePoint.Center[2]);
            _WindowSize = (int)(_DynamicWndSizeFactor / R);

            if (_WindowSize < 2 * 10 + 1)
            {
                _WindowSize = 10;
            }
            else if (_WindowSize < 2 * 15 + 1)
            {
                _WindowSize = 20;
            }
            else if (_WindowSize < _TargetImageSize)
            {
                _WindowSize = 30;
            }
            else
            {
                _WindowSize = 40;
            }

            _ComputationStep = _WindowSize / 10;
        }


        /// <summary>
        /// Averages the stepped samples of the window; total cannot be zero because each loop
        /// visits at least its start index. The result is the dividing line for the low/high split,
        /// the white/black split and the class choice in the quadrant check.
        /// </summary>
        private void ComputeMeanIntensity()
        {
            int halfWindowSize   = _WindowSize / 2;
            int rowStart         = _RowIndexWndCenter - halfWindowSize;
            int rowEnd           = _RowIndexWndCenter + halfWindowSize;
            int columnStart      = _ColumnIndexWndCenter - halfWindowSize;
            int columnEnd        = _ColumnIndexWndCenter + halfWindowSize;
            // mean intensity

            int total = 0;
            float sumIntensity = 0;

            var rowEndForStepping = rowEnd;
            var colEndForStepping = columnEnd;
            for (var i = rowStart; i <= rowEndForStepping; i += _ComputationStep)
                for (int j = columnStart; j <= colEndForStepping; j += _ComputationStep)
                {
                    var currIntensity = _ListIntensitiesByte[j, i];
                    sumIntensity += currIntensity;
                    ++total;
                }

            _MeanIntensity = sumIntensity / total;
        }

        /// <summary>
        /// Compares each sampled pixel with its mirror through the image center. The first test
        /// rejects when the mean absolute difference, set against the mean intensity, gives 1 at
        /// the 31/100 threshold. The second test looks only at pairs where both pixels lie within
        /// one deviation of either class mean. It rejects when the share of those pairs whose two
        /// sides fall in the same class gives -1 at 85/100.
        /// </summary>
        private bool IsCenterSymmetric(float meanLowIntensity, float meanHighIntensity, float lowDeviation, float highDeviation)
        {
            int halfWindowSize = _WindowSize / 2;
            int rowStart = _RowIndexWndCenter - halfWindowSize;
            int rowEnd = _RowIndexWndCenter + halfWindowSize;
            int columnStart = _ColumnIndexWndCenter - halfWindowSize;
            int columnEnd = _ColumnIndexWndCenter + halfWindowSize;

            int counter = 0;
            int total = 0;
            int counter2 = 0;
            int counter3 = 0;

            float symmetryMeasure = 0;

            var rowEndForStepping = rowEnd;
            var colEndForStepping = columnEnd;
            for (var i = rowStart; i <= rowEndForStepping; i += _ComputationStep)
            {
                int oppRow = SaddlePointFinder.Symmetry180(i, _RowIndexWndCenter);

                for (int j = columnStart; j <= colEndForStepping; j += _ComputationStep)
                {
                    int oppCol = SaddlePointFinder.Symmetry180(j, _ColumnIndexWndCenter);

                    var intensity = _ListIntensitiesByte[j, i];
                    var oppIntensity = _ListIntensitiesByte[oppCol, oppRow];

                    symmetryMeasure += Math.Abs(intensity - oppIntensity);
                    ++total;

                    if (IsInOneSigmaRange(intensity, meanLowIntensity, lowDeviation) || IsInOneSigmaRange(intensity, meanHighIntensity, highDeviation))
                    {
                        if (IsInOneSigmaRange(oppIntensity, meanLowIntensity, lowDeviation) || IsInOneSigmaRange(oppIntensity, meanHighIntensity, highDeviation))
                        {
                            // A pair close to both class means counts as low, because the low test
                            // comes first. counter counts every pair that reached here, including
                            // mixed low/high pairs that add to neither counter2 nor counter3.
                            if (IsInOneSigmaRange(intensity, meanLowIntensity, lowDeviation) && IsInOneSigmaRange(oppIntensity, meanLowIntensity, lowDeviation))
                                ++counter2;
                            else if (IsInOneSigmaRange(intensity, meanHighIntensity, highDeviation) && IsInOneSigmaRange(oppIntensity, meanHighIntensity, highDeviation))
                                ++counter3;

                            ++counter;
                        }
                    }
                }
            }

            // total is 121 here as in the other stepped loops, so this divide is never by zero.
            var symmetry = symmetryMeasure / total;
            if (SaddlePointFinder.CompareRatio(symmetry, _MeanIntensity, _ThresCntrSymmetryNumberator, _ThresCntrSymmetryDenominator) == 1)
                return false;

            if (SaddlePointFinder.CompareRatio(counter2 + counter3, counter, _ThresCntrSymmetryNumberator2, _ThresCntrSymmetryDenominator2) == -1) // around the mean intensity
                return false;

            return true;
        }

        /// <summary>
        /// The test is strict: with mean 50 and sigma 10, an intensity of 60 gives a difference of
        /// 10 and returns false. A sigma of 0 rejects every value.
        /// </summary>
        private static bool IsInOneSigmaRange(float intensity, float meanIntensity, float sigma)
        {
            var diff = Math.Abs(intensity - meanIntensity);
            var ret  = diff < sigma;

            return ret;
        }

        /// <summary>
        /// Computes the population standard deviation of the samples around the window mean. It
        /// returns false when that deviation, set against the mean, gives -1 at the 2828/10000
        /// threshold. The samples are collected in loop order into the out list for IsBiModal, and
        /// the list is filled even when the check fails.
        /// </summary>
        private bool IsIntensityConstant(out List<float> listPixelIntensities)
        {
            listPixelIntensities = new List<float>(_WindowSize * _WindowSize);

            int halfWindowSize = _WindowSize / 2;
            int rowStart = _RowIndexWndCenter - halfWindowSize;
            int rowEnd = _RowIndexWndCenter + halfWindowSize;
            int columnStart = _ColumnIndexWndCenter - halfWindowSize;
            int columnEnd = _ColumnIndexWndCenter + halfWindowSize;

            float varIntensity = 0;
            var rowEndForStepping = rowEnd;
            var colEndForStepping = columnEnd;
            for (var i = rowStart; i <= rowEndForStepping; i += _ComputationStep)
                for (int j = columnStart; j <= colEndForStepping; j += _ComputationStep)
                {
                    var intensity = _ListIntensitiesByte[j, i];

                    var diff = intensity - _MeanIntensity;
                    varIntensity += diff * diff;
                    listPixelIntensities.Add(intensity);
                }

            var total = listPixelIntensities.Count;
            varIntensity = varIntensity / total;
            varIntensity = (float)Math.Sqrt(varIntensity);

            if (SaddlePointFinder.CompareRatio(varIntensity, _MeanIntensity, _ThresIntensityDeviationNumberator, _ThresIntensityDeviationDenominator) == -1) // distr of intensity values
                return false;

            return true;
        }

        /// <summary>
        /// Splits the samples at the window mean, with values equal to the mean going to the high
        /// class. It then takes each class's mean and population standard deviation; an empty class
        /// keeps a mean and deviation of 0.
        /// </summary>
        private bool IsBiModal(List<float> listPixelIntensities, out float meanLowIntensity, out float meanHighIntensity, out float lowDeviation, out float highDeviation)
        {
            List<float> listLow = new List<float>();
            List<float> listHigh = new List<float>();
            foreach (var cD in listPixelIntensities)
            {
                var currIntensity = (float)cD;

                if (currIntensity < _MeanIntensity)
                    listLow.Add(currIntensity);
                else
                    listHigh.Add(currIntensity);
            }

            meanLowIntensity = 0;
            foreach (var cD in listLow)
            {
                var currIntensity = (float)cD;
                meanLowIntensity = meanLowIntensity + currIntensity;
            }

            int totalLow = listLow.Count;
            if (totalLow != 0)
                meanLowIntensity = meanLowIntensity / totalLow;

            meanHighIntensity = 0;
            foreach (var cD in listHigh)
            {
                var currIntensity = (float)cD;
                meanHighIntensity = meanHighIntensity + currIntensity;
            }

            int totalHigh = listHigh.Count;
            if (totalHigh != 0)
                meanHighIntensity = meanHighIntensity / totalHigh;

            lowDeviation = 0;
            highDeviation = 0;

            foreach (var cD in listLow)
            {
                var currIntensity = (float)cD;
                var diff = currIntensity - meanLowIntensity;
                lowDeviation = lowDeviation + (diff * diff);
            }

            if (totalLow != 0)
                lowDeviation = lowDeviation / totalLow;

            foreach (var cD in listHigh)
            {
                var currIntensity = (float)cD;
                var diff = currIntensity - meanHighIntensity;
                highDeviation = highDeviation + (diff * diff);
            }

            if (totalHigh != 0)
                highDeviation = highDeviation / totalHigh;

            lowDeviation = (float)Math.Sqrt(lowDeviation);
            highDeviation = (float)Math.Sqrt(highDeviation);

            // Counts samples strictly within one deviation of their class mean; a class with
            // deviation 0 counts none.
            int counterLow = 0;
            int counterHigh = 0;
            foreach (var cD in listLow)
            {
                var currIntensity = (float)cD;
                if (currIntensity < meanLowIntensity + lowDeviation && currIntensity > meanLowIntensity - lowDeviation)
                    ++counterLow;
            }

            foreach (var cD in listHigh)
            {
                var currIntensity = (float)cD;
                if (currIntensity < meanHighIntensity + highDeviation && currIntensity > meanHighIntensity - highDeviation)
                    ++counterHigh;
            }

            // Each class must pass the 55/100 test on its within-one-deviation share. At 70/100
            // the candidate is rejected only when both classes give -1.
            if (SaddlePointFinder.CompareRatio(counterLow, listLow.Count, _ThresGaussianDistrbNumberator, _ThresGaussianDistrbDenominator) == -1)
                return false;
            if (SaddlePointFinder.CompareRatio(counterHigh, listHigh.Count, _ThresGaussianDistrbNumberator, _ThresGaussianDistrbDenominator) == -1)
                return false;
            if (SaddlePointFinder.CompareRatio(counterLow, listLow.Count, _ThresGaussianDistrbNumberator2, _ThresGaussianDistrbDenominator2) == -1 &&
                SaddlePointFinder.CompareRatio(counterHigh, listHigh.Count, _ThresGaussianDistrbNumberator2, _ThresGaussianDistrbDenominator2) == -1)
                return false;

            // Rejects deviations more than five times apart: 2 and 11 fail since 11 > 10. A
            // deviation of 0 against a non-zero one always fails here.
            if (highDeviation > _ThresHLDeviationFactor * lowDeviation || lowDeviation > _ThresHLDeviationFactor * highDeviation)
                return false;

            // The gap between class means is set against the sum of the two deviations at 15/10.
            // For example, means 40 and 200 with deviations 20 and 30 give 160 against 50, a ratio
            // of 3.2.
            var diffMeans = meanHighIntensity - meanLowIntensity;
            var sumDeviations = Math.Abs(highDeviation + lowDeviation);
            if (SaddlePointFinder.CompareRatio(diffMeans, sumDeviations, _ThresHLDeviationDistNumberator, _ThresHLDeviationDistDenominator) == -1)
                return false;

            return true;
        }

        /// <summary>
        /// Unlike the other checks, this one visits every pixel rather than every step-th one, over
        /// the upper half of the window including the center row. With window 20 that is rows
        /// 10..20 by columns 10..30: 231 pixels and 924 squared terms. For each pixel it also reads
        /// the half-turn mirror, the quarter-turn image from Symmetry90 and that image's half-turn
        /// mirror.
        /// </summary>
        private bool IsQuadrantSymmetric(float meanLowIntensity, float meanHighIntensity)
        {
            int halfWindowSize = _WindowSize / 2;

            int rowStart = _RowIndexWndCenter - halfWindowSize;
            int columnStart = _ColumnIndexWndCenter - halfWindowSize;
            int columnEnd = _ColumnIndexWndCenter + halfWindowSize;

            int total = 0;
            float measureQuadrantSymmetry = 0;
            for (var i = rowStart; i <= _RowIndexWndCenter; i++)
            {
                int oppRow = SaddlePointFinder.Symmetry180(i, _RowIndexWndCenter); // symmetric 180 deg row;

                for (int j = columnStart; j <= columnEnd; j++)
                {
                    int oppCol = SaddlePointFinder.Symmetry180(j, _ColumnIndexWndCenter); // symmetric 180 deg column

                    var intensity = _ListIntensitiesByte[j, i];

                    var oppIntensity = _ListIntensitiesByte[oppCol, oppRow];

                    int curSymCol;
                    int curSymRow;
                    SaddlePointFinder.Symmetry90(i, j, _RowIndexWndCenter, _ColumnIndexWndCenter, out curSymCol, out curSymRow);

                    int oppSymCol = SaddlePointFinder.Symmetry180(curSymCol, _ColumnIndexWndCenter); // symmetric 180 deg column
                    int oppSymRow = SaddlePointFinder.Symmetry180(curSymRow, _RowIndexWndCenter); // symmetric 180 deg row

                    var curSymIntensity = _ListIntensitiesByte[curSymRow, curSymCol];
                    var oppSymIntensity = _ListIntensitiesByte[oppSymRow, oppSymCol];

                    ++total;

                    float[] scales = new float[4];
                    // The pixel and its half-turn mirror are expected in the pixel's own class,
                    // and the two quarter-turn positions in the other class. The measure therefore
                    // grows as the pattern departs from one that changes class under a quarter
                    // turn and keeps it under a half turn.
                    if(intensity < _MeanIntensity)
                    {
                        scales[0] = intensity - meanLowIntensity;
                        scales[1] = oppIntensity - meanLowIntensity;
                        scales[2] = curSymIntensity - meanHighIntensity;
                        scales[3] = oppSymIntensity - meanHighIntensity;
                    }
                    else
                    {
                        scales[0] = intensity - meanHighIntensity;
                        scales[1] = oppIntensity - meanHighIntensity;
                        scales[2] = curSymIntensity - meanLowIntensity;
                        scales[3] = oppSymIntensity - meanLowIntensity;
                    }
                    measureQuadrantSymmetry += scales[0] * scales[0] + scales[1] * scales[1] + scales[2] * scales[2] + scales[3] * scales[3];
                }
            }

            // Takes the root mean square of all deviations from the expected class means. The
            // check rejects when this value, set against the mean intensity, gives 1 at 6/10.
            measureQuadrantSymmetry /= (total * 4);
            measureQuadrantSymmetry = (float)Math.Sqrt(measureQuadrantSymmetry);
            if (SaddlePointFinder.CompareRatio(measureQuadrantSymmetry, _MeanIntensity, _ThresQuandrantSymmetryNumberator, _ThresQuandrantSymmetryDenominator) == 1)
                return false;
            return true;
        }

        /// <summary>
        /// Splits the samples at the mean, with pixels equal to the mean counted as black, the
        /// reverse of IsBiModal's split. It sets the smaller count against the larger at 60/100,
        /// and only a result of 1 passes. White starts at 1, so 55 black and 66 white samples give
        /// 55 against 67.
        /// </summary>
        private bool IsBlackWhiteAreaEqual()
        {
            int halfWindowSize = _WindowSize / 2;
            int rowStart = _RowIndexWndCenter - halfWindowSize;
            int rowEnd = _RowIndexWndCenter + halfWindowSize;
            int columnStart = _ColumnIndexWndCenter - halfWindowSize;
            int columnEnd = _ColumnIndexWndCenter + halfWindowSize;

            int totalBlackArea = 0;
            int totalWhiteArea = 1; // this is for that divide by zero exception

            var rowEndForStepping = rowEnd;
            var colEndForStepping = columnEnd;
            for (var i = rowStart; i <= rowEndForStepping; i += _ComputationStep)
                for (int j = columnStart; j <= colEndForStepping; j += _ComputationStep)
                {
                    if (_ListIntensitiesByte[j, i] > _MeanIntensity)
                        ++totalWhiteArea;
                    else
                        ++totalBlackArea;
                }

            int cd;
            if (totalBlackArea < totalWhiteArea)
                cd = SaddlePointFinder.CompareRatio(totalBlackArea, totalWhiteArea, _ThresBWAreaRatioNumberator, _ThresBWAreaRatioDenominator);
            else
                cd = SaddlePointFinder.CompareRatio(totalWhiteArea, totalBlackArea, _ThresBWAreaRatioNumberator, _ThresBWAreaRatioDenominator);

            if (cd == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Reads the whole 41 by 41 neighborhood, so IntensitiesOfNeighborhood and
        /// PointsOfNeighborhood must both be at least that size. Intensities are normalised to 0..1
        /// as floats rather than bytes and stored row-major at i * 41 + j beside their points for
        /// TargetCenterFinding.
        /// </summary>
        private void LocateTargetCenter(out Point3D accurateCenter, out short accurateRow, out short accurateColumn, out double score)
        {
            var maxMinusMin = _MaxIntensity - _MinIntensity;
            for (int i = 0; i < _TargetImageSize; i++)
            {
                for (int j = 0; j < _TargetImageSize; j++)
                {
                    var intensity = (_SaddlePoint.IntensitiesOfNeighborhood[i, j] - _MinIntensity) * 1.0f / maxMinusMin;
                    var currIndex = i * _TargetImageSize + j;
                    _Intensities4Fitting[currIndex] = intensity;
                    _Points4Fitting[currIndex] = _SaddlePoint.PointsOfNeighborhood[i, j];
                }
            }

            // Row and column default to the image center and stay there when the fit is rejected.
            accurateRow = _RowIndexWndCenter;
            accurateColumn = _ColumnIndexWndCenter;

            var saddlePointCenter = _SaddlePoint.Center;
            var targetCenterFinding = new TargetCenterFinding(saddlePointCenter);
            var doFit = targetCenterFinding.FindTargetCenter(_Points4Fitting, _Intensities4Fitting, out accurateCenter,
                out score);

            // The fit is kept only if it succeeded and lies within half the target diameter,
            // 0.0254, of the saddle point. The row and column then become those of the
            // neighborhood point nearest the fitted center, found by a full scan.
            if (doFit && accurateCenter.DistanceTo(saddlePointCenter) < _TargetDiameter / 2)
            {
                var distMin = 1e6;
                for (var i = 0; i < _TargetImageSize; ++i)
                {
                    for (var j = 0; j < _TargetImageSize; ++j)
                    {
                        double dist = accurateCenter.DistanceTo(_SaddlePoint.PointsOfNeighborhood[i, j]);
                        if (dist < distMin)
                        {
                            accurateRow = (short) i;
                            accurateColumn = (short) j;
                            distMin = dist;
                        }
                    }
                }
            }
            else
            {
                // A rejected fit falls back to the saddle point center with score 0, replacing
                // whatever FindTargetCenter wrote.
                score = 0;
                accurateCenter = saddlePointCenter;
            }
        }
    }
}
