/*
 * Scans one column of a scanner intensity image, row by row, for pixels whose surroundings look
 * like a saddle. Around each candidate it takes a square window sized from the point's range and
 * checks that the ring of pixels splits into two bright and two dark arcs of similar length,
 * nested consistently inside a smaller ring. It then checks that a dark line and a bright line
 * cross at the center at right angles. The public FindSaddlePoints rescales short intensities to
 * bytes and walks the candidate rows; for each one, IsSaddlePoint computes the window size, step
 * and mean intensity into fields that the ring, line and subdivision helpers then read, so those
 * fields must be set first. Pixels above the window mean count as bright, others as dark, and
 * invalid points as undecided; hits are returned as SaddlePoint patches, and their [row, column]
 * indices are kept for GetSaddlePointAbsIndexArray.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
  /// <summary>
  /// Holds one fixed center column, fixed row and column counts, and reusable scratch buffers; the
  /// scratch arrays and the current-candidate fields are shared by all methods, so one instance
  /// handles one scan at a time.
  /// </summary>
  internal class SaddlePointFinder
  {
    #region Members

    //Sets a tolerance of "==" comparison between numbers, as a float value is not 
    //absolutely "equal to" an another float value.
    private const float _Epsilon = (float)1.0e-6;

    //This const value accords to the paper of "Recognition of Doughnut-Shaped Targets in Point Clouds".
    private const float _ThresMorseEqualFactor = 0.749999f;

    //This const value accords to the paper of "Recognition of Doughnut-Shaped Targets in Point Clouds".
    private const int _ThresMorseSymmetryNumerator = 6;

    //This const value accords to the paper of "Recognition of Doughnut-Shaped Targets in Point Clouds".
    private const int _ThresMorseSymmetryDenominator = 10;

    //This const value accords to the paper of "Recognition of Doughnut-Shaped Targets in Point Clouds".
    private const int _ThresCntrThicknessNumberator = 40000 + 40001;

    //This const value accords to the paper of "Recognition of Doughnut-Shaped Targets in Point Clouds".
    private const int _ThresCntrThicknessyDenominator = 100000;

    //A factor value that defines the margin limits.
    private const double _ThresAngleRange = 1.732f;

    //The times that the black and vibrant pixels switch.
    private const int _BlackWhiteSwitchTimes = 4;

    //Subdivision window size (11 * 2)
    private const int _SubdivisionWindowSize = 2 * 2 * 5 + 2;

    /// <summary>
    /// Makes the resolution estimate in IsResolutionValid happen at most once per instance; after a
    /// failed estimate, later scans return null without retrying.
    /// </summary>
    private bool _IsFirstTimeToFind;

    //Search window size for each iteration step
    private int _WindowSize;

    //If the distance from the candidate to the center is greater, the computation step will be larger.
    private int _ComputationStep;

    /// <summary>
    /// Row of the candidate currently being tested; the scan loop sets it before each IsSaddlePoint
    /// call, and every window, ring and line helper centers on it together with
    /// _ColumnIndexWndCenter.
    /// </summary>
    private int _RowIndexWndCenter;

    //Column index value of the center of search window
    private readonly int _ColumnIndexWndCenter;

    //Mean intensity value of the points within the sequential iteration window
    private float _MeanIntensity;

    //Total number of the rows
    private readonly int _RowCount;

    //Total number of the columns
    private readonly int _ColumnCount;

    //This value must be assigned before finding ROIs.
    private int _ScanningResolution;

    //It is used to compute the dynamic window size.
    private float _DynamicWndSizeFactor;

    //List of the 3D points corresponding to the intensities
    private List<Point3D[]> _List3DPoints;

    //List of the intensities
    private List<byte[]> _ListIntensitiesByte;

    /// <summary>
    /// Raw intensities from the public FindSaddlePoints, with invalid points already zeroed; only
    /// GetSaddlePoint reads them, to copy the untransformed values into a result patch.
    /// </summary>
    private List<short[]> _ListIntensitiesShort;

    // List of the black or white values of the points on the upper concentric annuli. 
    //These two rings will constrain other candidate points within them. 
    //As the outer circle while the other pixel on the circle is looked like zero, S is the saddle point.
    private readonly short[] _ListBlackOrWhite;

    //The list of upper concentric annuli that represent the upper boundary limit of other candidate points.
    private readonly short[] _ListOuterRingBWNumbers;

    //The list of lower concentric annuli that represent the lower boundary limit of other candidate points.
    private readonly short[] _ListMiddleRingBWNumbers;

    /// <summary>
    /// Row and column of each ring position written by GetNthRingPixelsEx, in the same order as the
    /// flags in _ListBlackOrWhite; sized columnCount * 4 because a ring of radius n has 8n pixels,
    /// so the largest ring used (radius 20 for window 40) needs a columnCount of at least 40.
    /// </summary>
    private readonly int[,] _ListOuterRingPixelIJs;

    /// <summary>
    /// Upsampled copy of a size-10 window: each of the 11 x 11 samples becomes a 2 x 2 block, true
    /// for bright and false for dark.
    /// </summary>
    private readonly bool[,] _SubdivisionWindow;

    /// <summary>
    /// Border of _SubdivisionWindow walked as one closed loop; 4 * (22 - 1) = 84 entries, the
    /// number of distinct border cells.
    /// </summary>
    private readonly bool[] _BlackOrWhiteOfSubdivision;

    /// <summary>
    /// [row, column] pairs of the saddle points from the most recent scan; cleared at the start of
    /// each scan and handed out by reference.
    /// </summary>
    private readonly IList<int[]> _SaddlePointAbsIndexArray;
    #endregion

    #region Methods

    /// <summary>
    /// Fixes the center column and grid dimensions for the instance's life and allocates every
    /// buffer once. A resolution of zero or less defers the estimate to the first FindSaddlePoints
    /// call, which then replaces the factor computed here.
    /// </summary>
    public SaddlePointFinder(int columnIndexWndCenter, int realRowCount,
                                   int columnCount, int resolution)
    {
      _ColumnIndexWndCenter = columnIndexWndCenter;

      _MeanIntensity = 0;

      _ScanningResolution = resolution;
      _DynamicWndSizeFactor = GetDynamicWndSizeFactor(_ScanningResolution);

      _RowCount = realRowCount;
      _ColumnCount = columnCount;

      _IsFirstTimeToFind = true;

      _ListOuterRingBWNumbers = new short[5];
      _ListMiddleRingBWNumbers = new short[5];

      // Flag and coordinate buffers are shared by every ring size; each ring scan overwrites only
      // its first 8n slots, with n the ring radius.
      _ListBlackOrWhite = new short[columnCount * 4];

      _ListOuterRingPixelIJs = new int[columnCount * 4, 2];

      for (int i = 0; i < 5; i++)
      {
        _ListOuterRingBWNumbers[i] = 0;
        _ListMiddleRingBWNumbers[i] = 0;
      }

      int count = columnCount * 4;
      for (int i = 0; i < count; i++)
      {
        _ListOuterRingPixelIJs[i, 0] = -1;
        _ListOuterRingPixelIJs[i, 1] = -1;
        _ListBlackOrWhite[i] = -1;
      }

      // Byte image laid out as [column][row], the same layout as the point and short intensity
      // lists; it is reused by every scan and overwritten in place.
      _ListIntensitiesByte = new List<byte[]>(columnCount);
      for (int i = 0; i < columnCount; i++)
      {
        _ListIntensitiesByte.Add(new byte[_RowCount]);
      }

      _SubdivisionWindow = new bool[_SubdivisionWindowSize, _SubdivisionWindowSize];//subA save the flag value : black(false), white(true) or undefined(true)
      _BlackOrWhiteOfSubdivision = new bool[4 * (_SubdivisionWindowSize - 1)];

      _SaddlePointAbsIndexArray = new List<int[]>();
    }

    public int GetScanResolution()
    {
      return _ScanningResolution;
    }

    public IList<int[]> GetSaddlePointAbsIndexArray()
    {
      return _SaddlePointAbsIndexArray;
    }

    /// <summary>
    /// Stores the inputs, makes sure a positive scanning resolution exists, rescales intensities to
    /// bytes, then scans. Returns null when no resolution can be found. Both lists must be indexed
    /// [column][row] and hold at least _ColumnCount columns of _RowCount rows.
    /// </summary>
    public IList<SaddlePoint> FindSaddlePoints(List<Point3D[]> list3DPoints, List<short[]> listIntensities, int centerColumnAbsIndex)
    {
      _List3DPoints = list3DPoints;
      _ListIntensitiesShort = listIntensities;

      if (!IsResolutionValid()) return null;

      for (int i = 0; i < _ColumnCount; i++)
      {
        for (int j = 0; j < _RowCount; j++)
        {
          if (list3DPoints[i][j].Invalid)
          {
            // Invalid points get intensity zero in the caller's own list, which also changes what
            // GetSaddlePoint later copies.
            listIntensities[i][j] = 0;
          }

          // Linear map of the full short range onto 0..255: -32768 gives 0, 32767 gives 255, and
          // the zero written for invalid points gives (0 + 32768) * 255 / 65535 = 127.5, stored as
          // 127.
          float tempValue = (listIntensities[i][j] - short.MinValue) * 255.0f / (short.MaxValue - short.MinValue);
          _ListIntensitiesByte[i][j] = (byte)tempValue;
        }
      }

      return FindSaddlePoints(list3DPoints, _ListIntensitiesByte, centerColumnAbsIndex);
    }

    /// <summary>
    /// Tests every row of the center column that leaves half a column count of room above and
    /// below, so the square patch built by GetSaddlePoint fits; 41 columns and 1000 rows give
    /// margin 20 and candidate rows 20 to 979. The column examined is _ColumnIndexWndCenter from
    /// the constructor; centerColumnAbsIndex is only written into the results and log output.
    /// </summary>
    private IList<SaddlePoint> FindSaddlePoints(List<Point3D[]> list3DPoints, List<byte[]> listIntensities, int centerColumnAbsIndex)
    {
      _List3DPoints = list3DPoints;
      _ListIntensitiesByte = listIntensities;

      int margin = _ColumnCount / 2;
      int startRowAbsIndex = margin;
      int endRowAbsIndex = _RowCount - margin;
      // Results from a previous scan are dropped here, so GetSaddlePointAbsIndexArray must be read
      // before the next scan.
      _SaddlePointAbsIndexArray.Clear();
      List<SaddlePoint> saddlePoints = new List<SaddlePoint>();
      for (int i = startRowAbsIndex; i < endRowAbsIndex; i++)
      {
        // Every helper reads the candidate row from this field rather than from a parameter.
        _RowIndexWndCenter = i;
        if (_RowIndexWndCenter == 24 && centerColumnAbsIndex == 24)
        {
          Console.WriteLine("stop for debug!");
        }
        if (IsSaddlePoint())
        {
          Console.WriteLine("\n ===> Saddle point Index: {0}, {1}", _RowIndexWndCenter, centerColumnAbsIndex);
          saddlePoints.Add(GetSaddlePoint());
          _SaddlePointAbsIndexArray.Add(new[] { _RowIndexWndCenter, centerColumnAbsIndex });
        }

      }

      return saddlePoints;
    }

    /// <summary>
    /// A positive resolution from the constructor is accepted as is. Otherwise, on the first call
    /// only, it is estimated as the number of azimuth steps in a full turn, 2π divided by the
    /// interval from ResolutionFinderInternal; an interval of 0.001 rad gives (int)6283.18 = 6283.
    /// A non-positive result shows one warning, and every later call returns false without
    /// estimating again.
    /// </summary>
    private bool IsResolutionValid()
    {
      if (_ScanningResolution > 0) return true;

      if (_IsFirstTimeToFind)
      {
        _IsFirstTimeToFind = false;
        ResolutionFinderInternal resolutionFinder = new ResolutionFinderInternal();
        double azimuthInterval = resolutionFinder.GetAzimuthInterval(_List3DPoints, _RowCount);

        _ScanningResolution = (int)(2.0 * Math.PI / azimuthInterval);
        _DynamicWndSizeFactor = GetDynamicWndSizeFactor(_ScanningResolution);

        if (_ScanningResolution <= 0)
        {
          MessageBox.Show(@"WARNING: The scanning resolution is not correct, target finding wil NOT be performed!");
        }
      }

      return _ScanningResolution > 0;
    }

    /// <summary>
    /// Copies a square patch around the candidate into arrays indexed [rowOffset, columnOffset],
    /// taking the raw short intensities and the points. For 41 columns the half side is 20, and the
    /// patch spans offsets -20..20, filling all 41 slots per side.
    /// </summary>
    private SaddlePoint GetSaddlePoint()
    {
      short[,] saddlePointIntensities = new short[_ColumnCount, _ColumnCount];
      Point3D[,] saddlePointsCoords = new Point3D[_ColumnCount, _ColumnCount];

      int pixelCountPerWndSide = _ColumnCount / 2;
      int startNeighborPointRowIndex = _RowIndexWndCenter - pixelCountPerWndSide;
      int endNeighborPointRowIndex = _RowIndexWndCenter + pixelCountPerWndSide;
      int startNeighborPointColumnIndex = _ColumnIndexWndCenter - pixelCountPerWndSide;
      int endNeighborPointColumnIndex = _ColumnIndexWndCenter + pixelCountPerWndSide;
      int i = -1;
      for (int neighborPointRowIndex = startNeighborPointRowIndex;
          neighborPointRowIndex <= endNeighborPointRowIndex;
          neighborPointRowIndex++)
      {
        i++;
        int j = -1;
        for (int neighborPointColumnIndex = startNeighborPointColumnIndex;
            neighborPointColumnIndex <= endNeighborPointColumnIndex;
            neighborPointColumnIndex++)
        {
          j++;
          saddlePointIntensities[i, j] = _ListIntensitiesShort[neighborPointColumnIndex][neighborPointRowIndex];
          saddlePointsCoords[i, j] = _List3DPoints[neighborPointColumnIndex][neighborPointRowIndex];
        }
      }

      return new SaddlePoint(_List3DPoints[_ColumnIndexWndCenter][_RowIndexWndCenter],
          saddlePointIntensities,
          saddlePointsCoords);
    }

    /// <summary>
    /// Averages the byte intensity of valid points in the window, sampling every
    /// _ComputationStep-th row and column; window 20 with step 2 samples 11 x 11 = 121 points. The
    /// center is always sampled because the half side is five steps, and IsPointInRange has already
    /// required the center to be valid, so the count is at least one.
    /// </summary>
    private void ComputeMeanIntensity()
    {
      int pixelCountOfWndSidePerSide = _WindowSize / 2;
      int startNeighborPointRowIndex = _RowIndexWndCenter - pixelCountOfWndSidePerSide;
      int endNeighborPointRowIndex = _RowIndexWndCenter + pixelCountOfWndSidePerSide;
      int startNeighborPointColumnIndex = _ColumnIndexWndCenter - pixelCountOfWndSidePerSide;
      int endNeighborPointColumnIndex = _ColumnIndexWndCenter + pixelCountOfWndSidePerSide;

      int neighborValidPointCount = 0;
      float neighborValidPointIntensitySum = 0.0f;
      for (int neighborPointRowIndex = startNeighborPointRowIndex;
          neighborPointRowIndex <= endNeighborPointRowIndex;
          neighborPointRowIndex += _ComputationStep)
      {
        for (int neighborPointColumnIndex = startNeighborPointColumnIndex;
            neighborPointColumnIndex <= endNeighborPointColumnIndex;
            neighborPointColumnIndex += _ComputationStep)
        {
          if (IsInvalidPoint(neighborPointRowIndex, neighborPointColumnIndex)) continue;

          byte neighborPointIntensity = _ListIntensitiesByte[neighborPointColumnIndex][neighborPointRowIndex];
          neighborValidPointIntensitySum += neighborPointIntensity;
          neighborValidPointCount++;
        }
      }

      _MeanIntensity = neighborValidPointIntensitySum / neighborValidPointCount;
    }

    private bool IsInvalidPoint(int rowAbsIndex, int columnAbsIndex)
    {
      return _List3DPoints[columnAbsIndex][rowAbsIndex].Invalid;
    }

    /// <summary>
    /// Runs the tests from broadest to most specific and stops at the first failure. The order of
    /// the first three calls matters: the window size and step set by ComupteWindowSizeAndStep
    /// shape the mean, and every bright or dark flag afterwards compares against that mean.
    /// </summary>
    private bool IsSaddlePoint()
    {
      if (!IsPointInRange()) return false;

      ComupteWindowSizeAndStep();
      ComputeMeanIntensity();

      int outerRing;
      int middleRing;
      GetOuterRingPairs(out outerRing, out middleRing);

      //The following conditions determine if it is a saddle point.
      //First condition is that horseshoe saddle is formed alternately by black and white pixels on a circle
      if (!IsDualFanDisk(outerRing, middleRing)) return false;

      // Windows of 20 and more are checked on a second, smaller ring pair and then for the central
      // cross on the outer ring; a window of 10 takes the upsampled path instead.
      if (_WindowSize > 10)
      {
        int subOuterRing;
        int subMiddleRing;
        GetSubRingPairs(out subOuterRing, out subMiddleRing);
        if (!IsDualFanDisk(subOuterRing, subMiddleRing)) return false;

        //Find the boundary pixels by scanning from the outside of the sequential iteration window to the center. 
        int count = GetNthRingPixelsEx(_WindowSize / 2, _ListBlackOrWhite, _ListOuterRingPixelIJs);

        if (!IsCenterXShape(_WindowSize, _ListOuterRingPixelIJs, _ListBlackOrWhite, count)) return false;
      }
      else
      {
        if (!IsCenterXShapeWithSubdivision()) return false;
      }

      return true;
    }

    /// <summary>
    /// Checks one ring pair for the saddle pattern. Each ring must split into exactly two bright
    /// and two dark arcs, each arc at least round(0.8 * radius) pixels long (radius 5 gives 4 of
    /// 40) and each within a 0.6 ratio of its opposite arc. Each outer arc must then be more than
    /// 0.749999 * outer / middle times its matching middle arc; for rings 5 and 3 that is about
    /// 1.25, against a perimeter ratio of 40 / 24 ≈ 1.67.
    /// </summary>
    private bool IsDualFanDisk(int outerRing, int middleRing)
    {
      //Indicates whether the first pixel is black or white.
      short firstOuterRingPixelBWFlag;
      // Fills _ListOuterRingBWNumbers; IsHorseSaddle also overwrites _ListBlackOrWhite, so the
      // middle ring call below replaces the outer ring's flags.
      if (!IsHorseSaddle(outerRing, _ListOuterRingBWNumbers, out firstOuterRingPixelBWFlag)) return false;
      short outerThresBlockLength = (short)(outerRing * 0.8f + 0.5f);
      if (!IsBWPixelSymmetric(_ListOuterRingBWNumbers, outerThresBlockLength)) return false;

      short firstMiddleRingPixelBWFlag;
      if (!IsHorseSaddle(middleRing, _ListMiddleRingBWNumbers, out firstMiddleRingPixelBWFlag)) return false;
      short middleThresBlockLength = (short)(middleRing * 0.8f + 0.5f);
      if (!IsBWPixelSymmetric(_ListMiddleRingBWNumbers, middleThresBlockLength)) return false;

      // Arcs are numbered from each ring's start pixel; if the two rings start on different
      // colors, their arc numbering is offset by one, which IsEqualRatio corrects.
      bool isSyn = (firstOuterRingPixelBWFlag == firstMiddleRingPixelBWFlag);
      float thresRatio = _ThresMorseEqualFactor * outerRing / middleRing;
      return IsEqualRatio(isSyn, _ListOuterRingBWNumbers, _ListMiddleRingBWNumbers, thresRatio);
    }

    /// <summary>
    /// Finds the first dark arc on an outer ring, takes its middle pixel, and samples the straight
    /// line from that pixel through the center to the mirrored side. At least 80001/100000 of the 2
    /// * radius samples must be dark; radius 10 gives 20 samples and needs 17, since 16 * 100000
    /// &lt; 80001 * 20. The line rotated 90 degrees about the center must then be bright by the
    /// same share. number is the count of filled entries in the flag and coordinate arrays.
    /// </summary>
    private bool IsCenterXShape(int wndSize, int[,] listPixelIJs, short[] listBlackOrWhite, int number)
    {
      int firstBlackIndex = -1;
      int endBlackIndex = -1;
      bool flag = false;
      for (int i = 0; i < number; i++)
      {
        short preBlackOrWhite = listBlackOrWhite[i];
        short nextBlackOrWhite;
        if (i != number - 1)
        {
          nextBlackOrWhite = listBlackOrWhite[i + 1];
        }
        else
        {
          nextBlackOrWhite = listBlackOrWhite[0];
        }
        // A bright pixel followed by a non-bright one marks where the dark arc begins; the next
        // non-bright pixel followed by a bright one ends it. The comparison with the following
        // index wraps from the last entry to the first.
        if (!flag && preBlackOrWhite == 1 && nextBlackOrWhite != 1)//white
        {
          firstBlackIndex = i + 1;
          flag = true;
        }
        else if (flag && preBlackOrWhite != 1 && nextBlackOrWhite == 1)
        {
          endBlackIndex = i;
          break;
        }
      }

      // Midpoint by index along the ring; a dark arc from 12 to 21 gives index 16.
      int middleBlackIndex = (firstBlackIndex + endBlackIndex) / 2;

      int middleBlackRowIndex = listPixelIJs[middleBlackIndex, 0];
      int middleBlackColIndex = listPixelIJs[middleBlackIndex, 1];
      int ringOutter = wndSize / 2;

      int[,] pixelLine;
      // The integer IlineI stores the row in slot 0 and the column in slot 1.
      IlineI(middleBlackRowIndex, middleBlackColIndex, _RowIndexWndCenter, _ColumnIndexWndCenter, out pixelLine, ringOutter);

      int blackCount = 0;
      int pixelIJsCount = ringOutter * 2;
      for (int i = 0; i < pixelIJsCount; i++)
      {
        // lineColIndex receives the row and lineRowIndex the column, so the access below reads the
        // byte image as [column][row] like every other lookup.
        int lineColIndex = pixelLine[i, 0];
        int lineRowIndex = pixelLine[i, 1];
        byte lineIntensity = _ListIntensitiesByte[lineRowIndex][lineColIndex];
        if (lineIntensity <= _MeanIntensity)
        {
          blackCount++;
        }
      }

      if (CompareRatio(blackCount, pixelIJsCount, _ThresCntrThicknessNumberator, _ThresCntrThicknessyDenominator) == -1)
      {
        return false;
      }

      int middleWhiteRowIndex;
      int middleWhiteColIndex;
      // Rotates the dark pixel by 90 degrees about the center: with center (50, 50), the pixel
      // (40, 50) maps to (50, 60).
      Symmetry90(middleBlackRowIndex, middleBlackColIndex, _RowIndexWndCenter, _ColumnIndexWndCenter, out middleWhiteRowIndex, out middleWhiteColIndex);

      int[,] pixelsLine;
      IlineI(middleWhiteRowIndex, middleWhiteColIndex, _RowIndexWndCenter, _ColumnIndexWndCenter, out pixelsLine, ringOutter);

      int vibrantCount = 0;
      for (int i = 0; i < pixelIJsCount; i++)
      {
        int lineColIndex = pixelsLine[i, 0];
        int lineRowIndex = pixelsLine[i, 1];
        byte lineIntensity = _ListIntensitiesByte[lineRowIndex][lineColIndex];
        if (lineIntensity > _MeanIntensity)
        {
          vibrantCount++;
        }

      }

      if (CompareRatio(vibrantCount, pixelIJsCount, _ThresCntrThicknessNumberator, _ThresCntrThicknessyDenominator) == -1)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Compares each outer arc length with its partner on the middle ring and requires every ratio
    /// to exceed thresRatio. With matching start colors, arc i pairs with arc i; otherwise outer
    /// arc i pairs with middle arc i + 1, wrapping 3 to 0. Only the first four entries are used
    /// because IsHorseSaddle has already folded the fifth into the first. Middle arcs are nonzero
    /// here because IsBWPixelSymmetric required each one to reach its minimum length.
    /// </summary>
    private static bool IsEqualRatio(bool isSyn, short[] listOuterBWNumbers, short[] listInnerBWNumbers, float thresRatio)
    {
      if (isSyn)
      {
        float num0 = listOuterBWNumbers[0] * 1.0f / listInnerBWNumbers[0];
        float num1 = listOuterBWNumbers[1] * 1.0f / listInnerBWNumbers[1];
        float num2 = listOuterBWNumbers[2] * 1.0f / listInnerBWNumbers[2];
        float num3 = listOuterBWNumbers[3] * 1.0f / listInnerBWNumbers[3];

        if (!(num0 > thresRatio && num1 > thresRatio && num2 > thresRatio && num3 > thresRatio))
        {
          return false;
        }
      }
      else
      {
        float num0 = listOuterBWNumbers[0] * 1.0f / listInnerBWNumbers[1];
        float num1 = listOuterBWNumbers[1] * 1.0f / listInnerBWNumbers[2];
        float num2 = listOuterBWNumbers[2] * 1.0f / listInnerBWNumbers[3];
        float num3 = listOuterBWNumbers[3] * 1.0f / listInnerBWNumbers[0];

        if (!(num0 > thresRatio && num1 > thresRatio && num2 > thresRatio && num3 > thresRatio))
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Requires all four arc lengths to reach the minimum, and both pairs of opposite arcs (0 with
    /// 2, 1 with 3) to be within a 0.6 ratio in either direction. CompareRatio(a, b, 6, 10) is -1
    /// exactly when a * 10 &lt; 6 * b, so arcs 5 and 10 fail (50 &lt; 60) while 6 and 10 pass (60
    /// is not below 60).
    /// </summary>
    private static bool IsBWPixelSymmetric(short[] listBWPixelNumbers, short thresMinBWPixelLength)
    {
      for (int i = 0; i < 4; i++)
      {
        if (listBWPixelNumbers[i] < thresMinBWPixelLength)
        {
          return false;
        }
      }

      if (CompareRatio(listBWPixelNumbers[0], listBWPixelNumbers[2], _ThresMorseSymmetryNumerator, _ThresMorseSymmetryDenominator) == -1)
      {
        return false;
      }

      if (CompareRatio(listBWPixelNumbers[2], listBWPixelNumbers[0], _ThresMorseSymmetryNumerator, _ThresMorseSymmetryDenominator) == -1)
      {
        return false;
      }

      if (CompareRatio(listBWPixelNumbers[1], listBWPixelNumbers[3], _ThresMorseSymmetryNumerator, _ThresMorseSymmetryDenominator) == -1)
      {
        return false;
      }

      if (CompareRatio(listBWPixelNumbers[3], listBWPixelNumbers[1], _ThresMorseSymmetryNumerator, _ThresMorseSymmetryDenominator) == -1)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Walks the square ring of half side nRing around the candidate as one closed loop, recording
    /// each pixel's flag and its [row, column], then fills invalid pixels with their predecessor's
    /// flag. The walk goes down the start column, right along the end row, up the end column and
    /// back along the start row, skipping corners already visited. A ring of radius n therefore
    /// yields (2n+1) + 2n + 2n + (2n-1) = 8n pixels, which is the returned count.
    /// </summary>
    private int GetNthRingPixelsEx(int nRing, short[] listBlackOrWhite, int[,] listPixelIJs)
    {
      int wndHalfSide = nRing;
      int startRowAbsIndex = _RowIndexWndCenter - wndHalfSide;
      int endRowAbsIndex = _RowIndexWndCenter + wndHalfSide;
      int startColAbsIndex = _ColumnIndexWndCenter - wndHalfSide;
      int endColAbsIndex = _ColumnIndexWndCenter + wndHalfSide;

      int count = 0;
      for (int rowAbsIndex = startRowAbsIndex; rowAbsIndex <= endRowAbsIndex; rowAbsIndex++)
      {
        listBlackOrWhite[count] = BinaryFlagOfPlixel(rowAbsIndex, startColAbsIndex);
        listPixelIJs[count, 0] = rowAbsIndex;
        listPixelIJs[count, 1] = startColAbsIndex;
        count++;
      }
      for (int columnAbsIndex = startColAbsIndex + 1; columnAbsIndex <= endColAbsIndex; columnAbsIndex++)
      {
        listBlackOrWhite[count] = BinaryFlagOfPlixel(endRowAbsIndex, columnAbsIndex);
        listPixelIJs[count, 0] = endRowAbsIndex;
        listPixelIJs[count, 1] = columnAbsIndex;
        count++;
      }
      for (int rowAbsIndex = endRowAbsIndex - 1; rowAbsIndex >= startRowAbsIndex; rowAbsIndex--)
      {
        listBlackOrWhite[count] = BinaryFlagOfPlixel(rowAbsIndex, endColAbsIndex);
        listPixelIJs[count, 0] = rowAbsIndex;
        listPixelIJs[count, 1] = endColAbsIndex;
        count++;
      }
      for (int columnAbsIndex = endColAbsIndex - 1; columnAbsIndex > startColAbsIndex; columnAbsIndex--)
      {
        listBlackOrWhite[count] = BinaryFlagOfPlixel(startRowAbsIndex, columnAbsIndex);
        listPixelIJs[count, 0] = startRowAbsIndex;
        listPixelIJs[count, 1] = columnAbsIndex;
        count++;
      }

      ErodeToNexPixel(listBlackOrWhite, count);

      return count;
    }

    /// <summary>
    /// Tests whether one ring splits into exactly four alternating arcs and writes their lengths to
    /// listBWPixelNumbers[0..3]. The ring is walked in the same order as in GetNthRingPixelsEx,
    /// into _ListBlackOrWhite, with invalid pixels filled from their predecessor. flagOfFirstPixel
    /// is the first non-zero flag, or -1 if all flags are zero.
    /// </summary>
    private bool IsHorseSaddle(int nRing, short[] listBWPixelNumbers, out short flagOfFirstPixel)
    {
      int wndHalfSide = nRing;
      int startRowAbsIndex = _RowIndexWndCenter - wndHalfSide;
      int endRowAbsIndex = _RowIndexWndCenter + wndHalfSide;
      int startColAbsIndex = _ColumnIndexWndCenter - wndHalfSide;
      int endColAbsIndex = _ColumnIndexWndCenter + wndHalfSide;

      int count = 0;
      for (int rowAbsIndex = startRowAbsIndex; rowAbsIndex <= endRowAbsIndex; rowAbsIndex++)
      {
        _ListBlackOrWhite[count] = BinaryFlagOfPlixel(rowAbsIndex, startColAbsIndex);
        count++;
      }
      for (int columnAbsIndex = startColAbsIndex + 1; columnAbsIndex <= endColAbsIndex; columnAbsIndex++)
      {
        _ListBlackOrWhite[count] = BinaryFlagOfPlixel(endRowAbsIndex, columnAbsIndex);
        count++;
      }
      for (int rowAbsIndex = endRowAbsIndex - 1; rowAbsIndex >= startRowAbsIndex; rowAbsIndex--)
      {
        _ListBlackOrWhite[count] = BinaryFlagOfPlixel(rowAbsIndex, endColAbsIndex);
        count++;
      }
      for (int columnAbsIndex = endColAbsIndex - 1; columnAbsIndex > startColAbsIndex; columnAbsIndex--)
      {
        _ListBlackOrWhite[count] = BinaryFlagOfPlixel(startRowAbsIndex, columnAbsIndex);
        count++;
      }

      ErodeToNexPixel(_ListBlackOrWhite, count);

      flagOfFirstPixel = -1;
      for (int i = 0; i < count; i++)
      {
        if (_ListBlackOrWhite[i] != 0)
        {
          flagOfFirstPixel = _ListBlackOrWhite[i];
          break;
        }
      }

      for (int i = 0; i < 5; i++)
      {
        listBWPixelNumbers[i] = 0;
      }
      // Each pixel is counted in the arc slot for the number of switches seen so far. A switch
      // counts only between two decided pixels of different color, including the step from the
      // last pixel back to the first. Slot 4 collects the pixels after the fourth switch, which
      // belong to the same arc as slot 0 because the loop is closed.
      int grayTime = 0;
      for (int i = 0; i < count; i++)
      {
        short blackOrWhitePre = _ListBlackOrWhite[i];
        short blackOrWhiteNext;
        if (i != count - 1)
        {
          blackOrWhiteNext = _ListBlackOrWhite[i + 1];
        }
        else
        {
          blackOrWhiteNext = _ListBlackOrWhite[0];
        }
        listBWPixelNumbers[grayTime]++;
        if (!(blackOrWhitePre == 0 || blackOrWhiteNext == 0))
        {
          if (blackOrWhitePre != blackOrWhiteNext)
          {
            grayTime++;
          }
          if (grayTime > _BlackWhiteSwitchTimes)
          {
            return false;
          }
        }

      }

      // Exactly four switches means two bright and two dark arcs in alternation. On a 40-pixel
      // ring, runs of 5 bright, 10 dark, 10 bright, 10 dark and 5 bright give slots [5, 10, 10,
      // 10, 5], folded to [10, 10, 10, 10].
      if (grayTime != _BlackWhiteSwitchTimes)
      {
        return false;
      }
      listBWPixelNumbers[0] += listBWPixelNumbers[_BlackWhiteSwitchTimes];

      return true;
    }

    /// <summary>
    /// Three-way flag for one pixel: 0 for an invalid point, 1 for brighter than the window mean,
    /// -1 otherwise. _MeanIntensity must already belong to the current window.
    /// </summary>
    private short BinaryFlagOfPlixel(int rowAbsIndex, int columnAbsIndex)
    {
      if (IsInvalidPoint(rowAbsIndex, columnAbsIndex))
      {
        return 0;
      }
      if (_ListIntensitiesByte[columnAbsIndex][rowAbsIndex] > _MeanIntensity)
      {
        return 1;
      }
      return -1;
    }

    /// <summary>
    /// Forward pass over a closed list that copies each non-zero flag into a following zero;
    /// because the pass then moves on to the just-filled entry, a whole run of zeros takes the flag
    /// before it. The wrap at the end fills only index 0: [0, 0, 1, -1] becomes [-1, 0, 1, -1],
    /// leaving index 1 zero. An all-zero list is left unchanged.
    /// </summary>
    private static void ErodeToNexPixel(short[] arrayPixel, int arrayCount)
    {
      for (int i = 0; i < arrayCount; i++)
      {
        short srcBW = arrayPixel[i];
        if (srcBW == 0) continue;
        if (i != arrayCount - 1)
        {
          if (arrayPixel[i + 1] == 0)
          {
            arrayPixel[i + 1] = srcBW;
          }
        }
        else
        {
          if (arrayPixel[0] == 0)
          {
            arrayPixel[0] = srcBW;
          }
        }
      }
    }

    /// <summary>
    /// Rotates (i, j) by 90 degrees about (iCenter, jCenter) by swapping and negating the offsets:
    /// offset (di, dj) becomes (dj, -di).
    /// </summary>
    internal static void Symmetry90(int i, int j, int iCenter, int jCenter, out int iNew, out int jNew)
    {
      iNew = j - jCenter + iCenter;
      jNew = -(i - iCenter) + jCenter;
    }

    /// <summary>
    /// Same rotation around a possibly half-integer center, truncating the result; with center
    /// (10.5, 10.5), the border cell (0, 5) maps to (5, 21), still inside the 22 x 22 grid.
    /// </summary>
    internal static void Symmetry90(int i, int j, float iCenter, float jCenter, out int iNew, out int jNew)
    {
      iNew = (int)(j * 1.0f - jCenter + iCenter);
      jNew = (int)(-(i * 1.0f - iCenter) + jCenter);
    }

    /// <summary>
    /// Mirror of i about c: i = 3 and c = 5 give 7.
    /// </summary>
    internal static int Symmetry180(int i, int c)
    {
      return 2 * c - i;
    }

    /// <summary>
    /// Samples the line through (i, j) and the center at intervals points on each side: point n
    /// lies n/intervals of the way to (i, j), or the same distance the opposite way, floored to
    /// whole indices. Entries alternate between the outward and the mirrored point. With center
    /// (50, 50), end (40, 50) and 10 intervals, the points are (49, 50), (51, 50), (48, 50), (52,
    /// 50) and so on out to (40, 50) and (60, 50).
    /// </summary>
    private static void IlineI(int i, int j, int iCenter, int jCenter, out int[,] pixelsLine, int intervals)
    {

      int ic = i - iCenter;
      int jc = j - jCenter;
      float deltaX = ic * 1.0f / intervals;
      float deltaY = jc * 1.0f / intervals;

      pixelsLine = new int[2 * intervals, 2];
      for (int n = 1; n <= intervals; n++)
      {
        pixelsLine[2 * (n - 1), 0] = (int)Math.Floor(iCenter + deltaX * n);
        pixelsLine[2 * (n - 1), 1] = (int)Math.Floor(jCenter + deltaY * n);

        pixelsLine[2 * (n - 1) + 1, 0] = (int)Math.Floor(iCenter - deltaX * n);
        pixelsLine[2 * (n - 1) + 1, 1] = (int)Math.Floor(jCenter - deltaY * n);
      }
    }

    /// <summary>
    /// Line sampling for the subdivided grid, whose center falls between cells. Rows become y =
    /// -row so the math uses an upward y axis, and the absolute value of the truncated y turns it
    /// back into a row. The loop steps one whole cell per sample along the axis where the line
    /// moves more and solves the other coordinate from the slope, rounding it; exactly vertical and
    /// horizontal lines take their own branches.
    /// </summary>
    private static void IlineI(int rowBoundary, int colBoundary, float rowCenter, float colCenter, out int[,] pixelsLine, int intervals)
    {
      int colInBoundary = colBoundary;
      int rowInBoundary = -rowBoundary;
      float colInCenter = colCenter;
      float rowInCenter = -rowCenter;

      float xDelta = colInBoundary - colInCenter;
      float yDelta = rowInBoundary - rowInCenter;

      pixelsLine = new int[2 * intervals, 2];
      // Vertical line: rows step away from the center starting half a cell beyond it. With row
      // center 10.5 and 10 intervals, the rows are 12 to 21 on one side and 9 down to 0 on the
      // other, all in column colBoundary, so the two center rows 10 and 11 are not sampled.
      if (Math.Abs(xDelta) < 1.0e-6)
      {
        float tempYIncreaseOne = rowInCenter + 0.5f;
        float tempYIncreaseTwo = rowInCenter - 0.5f;
        for (int num = 1; num <= intervals; num++)
        {
          float tempY = tempYIncreaseTwo - num;
          pixelsLine[2 * (num - 1), 0] = Math.Abs((int)tempY);
          pixelsLine[2 * (num - 1), 1] = colBoundary;

          tempY = tempYIncreaseOne + num;
          pixelsLine[2 * (num - 1) + 1, 0] = Math.Abs((int)tempY);
          pixelsLine[2 * (num - 1) + 1, 1] = colBoundary;
        }
        return;
      }

      // Horizontal line: the same pattern on columns; column center 10.5 gives 12 to 21 and 9 down
      // to 0, all in row rowBoundary.
      if (Math.Abs(yDelta) < 1.0e-6)
      {
        float tempXReducedOne = colInCenter - 0.5f;
        float tempXIncreaseTwo = colInCenter + 0.5f;
        for (int num = 1; num <= intervals; num++)
        {
          float tempX = tempXIncreaseTwo + num;
          pixelsLine[2 * (num - 1), 0] = rowBoundary;
          pixelsLine[2 * (num - 1), 1] = Math.Abs((int)tempX);

          tempX = tempXReducedOne - num;
          pixelsLine[2 * (num - 1) + 1, 0] = rowBoundary;
          pixelsLine[2 * (num - 1) + 1, 1] = Math.Abs((int)tempX);
        }

        return;
      }

      // slope and intersect describe y = slope * x + intersect through the center in the flipped
      // coordinates.
      float slope = yDelta / xDelta;
      float intersect = rowInCenter - colInCenter * slope;
      // Steeper than 45 degrees: steps whole rows and computes the column, rounded to nearest.
      if (Math.Abs(xDelta) < Math.Abs(yDelta))
      {
        float tempRowIncreaseOne = rowInCenter + 0.5f;
        float tempRowIncreaseTwo = rowInCenter - 0.5f;
        for (int num = 1; num <= intervals; num++)
        {
          float tempRow = tempRowIncreaseTwo - num;
          float tempCol = (tempRow - intersect) / slope;
          pixelsLine[2 * (num - 1), 0] = Math.Abs((int)tempRow);
          pixelsLine[2 * (num - 1), 1] = (int)(Math.Abs(tempCol) + 0.5f);

          tempRow = tempRowIncreaseOne + num;
          tempCol = (tempRow - intersect) / slope;
          pixelsLine[2 * (num - 1) + 1, 0] = Math.Abs((int)tempRow);
          pixelsLine[2 * (num - 1) + 1, 1] = (int)(Math.Abs(tempCol) + 0.5f);
        }

        return;
      }

      // Shallower line: steps whole columns and computes the row, rounded to nearest.
      float tempColIncreasedTwo = colInCenter - 0.5f;
      float tempColIncreasedOne = colInCenter + 0.5f;
      for (int num = 1; num <= intervals; num++)
      {
        float tempCol = tempColIncreasedOne + num;
        float tempRow = slope * tempCol + intersect;
        pixelsLine[2 * (num - 1), 0] = (int)(Math.Abs(tempRow) + 0.5f);
        pixelsLine[2 * (num - 1), 1] = Math.Abs((int)tempCol);

        tempCol = tempColIncreasedTwo - num;
        tempRow = slope * tempCol + intersect;
        pixelsLine[2 * (num - 1) + 1, 0] = (int)(Math.Abs(tempRow) + 0.5f);
        pixelsLine[2 * (num - 1) + 1, 1] = Math.Abs((int)tempCol);
      }
    }

    /// <summary>
    /// Chooses the window from the center point's distance to the origin: _DynamicWndSizeFactor /
    /// distance, truncated, then snapped down to 10, 20, 30 or 40, with a sampling step of one
    /// tenth of that. Resolution 10000 gives a factor near 120.08; at distance 5 the quotient is
    /// 24, which snaps to window 20 and step 2. Points close to the origin give large quotients and
    /// window 40.
    /// </summary>
    private void ComupteWindowSizeAndStep()
    {
      Point3D pointCoord = _List3DPoints[_ColumnIndexWndCenter][_RowIndexWndCenter];
      double distance = Math.Sqrt(pointCoord[0] * pointCoord[0] +
          pointCoord[1] * pointCoord[1] + pointCoord[2] * pointCoord[2]);
      _WindowSize = (int)(_DynamicWndSizeFactor / distance);

      if (_WindowSize < 21)
      {
        _WindowSize = 10;
      }
      else if (_WindowSize < 31)
      {
        _WindowSize = 20;
      }
      else if (_WindowSize < 41)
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
    /// Outer ring radius is half the window and middle radius half of that: windows 10, 20, 30 and
    /// 40 give (5, 3), (10, 5), (15, 7) and (20, 10). Radius 5 would halve to 2, so it is raised to
    /// 3.
    /// </summary>
    private void GetOuterRingPairs(out int outRing, out int midRing)
    {
      outRing = _WindowSize / 2;
      midRing = outRing / 2;
      if (outRing == 5)
      {
        midRing = 3;
      }

    }

    /// <summary>
    /// Fixed second ring pair per window size for the extra check in IsSaddlePoint; -1 marks sizes
    /// that never reach that check.
    /// </summary>
    private void GetSubRingPairs(out int outRing, out int midRing)
    {
      switch (_WindowSize)
      {
        case 10:
          outRing = -1;
          midRing = -1;
          break;
        case 20:
          outRing = 8;
          midRing = 4;
          break;
        case 30:
          outRing = 10;
          midRing = 5;
          break;
        case 40:
          outRing = 14;
          midRing = 7;
          break;
        default:
          outRing = -1;
          midRing = -1;
          break;
      }
    }

    /// <summary>
    /// Compares num0/denom0 with num1/denom1 by cross-multiplying and returns -1, 0 or 1 without
    /// dividing; this order holds only for positive denominators. (17, 20, 80001, 100000) gives
    /// 1,700,000 - 1,600,020 &gt; 0, so 1.
    /// </summary>
    internal static int CompareRatio(int num0, int denom0, int num1, int denom1)
    {
      int thres = num0 * denom1 - num1 * denom0;
      if (thres < 0)
      {
        return -1;
      }
      if (thres > 0)
      {
        return 1;
      }

      return 0;
    }

    /// <summary>
    /// Float version of the same comparison, treating differences within _Epsilon as equal.
    /// </summary>
    internal static int CompareRatio(float num0, float denom0, int num1, int denom1)
    {
      float thres = num0 * denom1 - num1 * denom0;
      if (thres < -_Epsilon)
      {
        return -1;
      }
      if (thres > _Epsilon)
      {
        return 1;
      }

      return 0;
    }

    /// <summary>
    /// Builds the upsampled window for the size-10 case: with step 1, the 11 x 11 window pixels map
    /// one-to-one onto 2 x 2 blocks of the 22 x 22 grid, set to bright when above the mean. Invalid
    /// points are not skipped here and count by their stored byte value. The grid border is then
    /// copied into _BlackOrWhiteOfSubdivision in the same loop order as the ring scans: down column
    /// 0 (22 cells), along the last row (21), up the last column (21) and back along row 0 (20), 84
    /// in all.
    /// </summary>
    private void SubdivideWindow()
    {
      int pixelCountOfWndSidePerSide = _WindowSize / 2;
      int startRowAbsIndex = _RowIndexWndCenter - pixelCountOfWndSidePerSide;
      int endRowAbsIndex = _RowIndexWndCenter + pixelCountOfWndSidePerSide;
      int startColumnAbsIndex = _ColumnIndexWndCenter - pixelCountOfWndSidePerSide;
      int endColumnAbsIndex = _ColumnIndexWndCenter + pixelCountOfWndSidePerSide;

      int i = -1;
      for (int j = startRowAbsIndex; j <= endRowAbsIndex; j += _ComputationStep)
      {
        i++;
        int jCount = -1;
        for (int jAbsIndex = startColumnAbsIndex; jAbsIndex <= endColumnAbsIndex; jAbsIndex += _ComputationStep)
        {
          jCount++;
          if (_ListIntensitiesByte[jAbsIndex][j] > _MeanIntensity)
          {
            _SubdivisionWindow[2 * i, 2 * jCount] = true;
            _SubdivisionWindow[2 * i, 2 * jCount + 1] = true;
            _SubdivisionWindow[2 * i + 1, 2 * jCount] = true;
            _SubdivisionWindow[2 * i + 1, 2 * jCount + 1] = true;
          }
          else
          {
            _SubdivisionWindow[2 * i, 2 * jCount] = false;
            _SubdivisionWindow[2 * i, 2 * jCount + 1] = false;
            _SubdivisionWindow[2 * i + 1, 2 * jCount] = false;
            _SubdivisionWindow[2 * i + 1, 2 * jCount + 1] = false;
          }
        }
      }

      int mCount = 0;
      for (int k = 0; k < _SubdivisionWindowSize; k++)
      {
        _BlackOrWhiteOfSubdivision[mCount] = _SubdivisionWindow[k, 0];
        mCount++;
      }
      for (int m = 1; m < _SubdivisionWindowSize; m++)
      {
        _BlackOrWhiteOfSubdivision[mCount] = _SubdivisionWindow[_SubdivisionWindowSize - 1, m];
        mCount++;
      }
      for (int n = _SubdivisionWindowSize - 2; n >= 0; n--)
      {
        _BlackOrWhiteOfSubdivision[mCount] = _SubdivisionWindow[n, _SubdivisionWindowSize - 1];
        mCount++;
      }
      for (int p = _SubdivisionWindowSize - 2; p > 0; p--)
      {
        _BlackOrWhiteOfSubdivision[mCount] = _SubdivisionWindow[0, p];
        mCount++;
      }
    }

    /// <summary>
    /// Finds the first dark run on the subdivided border loop the same way IsCenterXShape does,
    /// takes its middle index, and converts that index back to a grid cell. listCount / 4 is the
    /// number of cells per side segment, 84 / 4 = 21; the quotient picks the segment and the
    /// remainder the offset, matching the border walk in SubdivideWindow. Index 30 gives segment 1,
    /// offset 9, which is the cell (21, 9) on the last row.
    /// </summary>
    private static void GetIndexOfMiddleBlackPixelOfOuterRing(bool[] listBlackOrWhite, int listCount, ref int iMiddleBlack,
                                                              ref int jMiddleBlack)
    {

      int firstBlackIndex = -1;
      int endBlackIndex = -1;
      bool flag = false;
      int count = listCount;
      for (int i = 0; i < count; i++)
      {
        var isPreBlackOrWhite = listBlackOrWhite[i];
        bool isNextBlackOrWhite;
        if (i != count - 1)
        {
          isNextBlackOrWhite = listBlackOrWhite[i + 1];
        }
        else
        {
          isNextBlackOrWhite = listBlackOrWhite[0];
        }
        if (!flag && isPreBlackOrWhite != false && isNextBlackOrWhite == false)//white
        {
          firstBlackIndex = i + 1;
          flag = true;
        }
        else if (flag && isPreBlackOrWhite == false)
        {
          if (isNextBlackOrWhite != false)
          {
            endBlackIndex = i;
            break;
          }
        }
      }

      int wndHalfSide = listCount / 4;

      int middleBlackIndex = (firstBlackIndex + endBlackIndex) / 2;
      int middleBlackIndexDiv = middleBlackIndex / wndHalfSide;
      int middleBlackIndexMod = middleBlackIndex % wndHalfSide;

      if (middleBlackIndexDiv == 0)
      {
        iMiddleBlack = middleBlackIndexMod;
        jMiddleBlack = 0;
      }
      else if (middleBlackIndexDiv == 1)
      {
        iMiddleBlack = wndHalfSide;
        jMiddleBlack = middleBlackIndexMod;
      }
      else if (middleBlackIndexDiv == 2)
      {
        iMiddleBlack = wndHalfSide - middleBlackIndexMod;
        jMiddleBlack = wndHalfSide;
      }
      else
      {
        iMiddleBlack = 0;
        jMiddleBlack = wndHalfSide - middleBlackIndexMod;
      }

    }

    /// <summary>
    /// X-shape test for window 10 on the 22 x 22 grid around its center (10.5, 10.5). The line
    /// through the middle of the first dark border run must be at least 80.001% dark over its 20
    /// samples, and the line through the border cell rotated 90 degrees must be bright by the same
    /// share; 17 of 20 or more passes.
    /// </summary>
    private bool IsCenterXShapeWithSubdivision()
    {
      SubdivideWindow();

      int middleBlackRowIndex = 0;
      int middleBlackColIndex = 0;
      GetIndexOfMiddleBlackPixelOfOuterRing(_BlackOrWhiteOfSubdivision, _BlackOrWhiteOfSubdivision.Length,
                                            ref middleBlackRowIndex, ref middleBlackColIndex);

      int wndSizeSub = _WindowSize;
      float iCenterSub = (_SubdivisionWindowSize - 1) * 0.5f;
      float jCenterSub = (_SubdivisionWindowSize - 1) * 0.5f;

      int[,] linePixelsIJ;
      // wndSizeSub equals _WindowSize, which is 10 here, giving 10 samples on each side of the
      // center.
      IlineI(middleBlackRowIndex, middleBlackColIndex, iCenterSub, jCenterSub, out linePixelsIJ, wndSizeSub);

      int blackCount = 0;
      int pixelCount = wndSizeSub * 2;
      for (int i = 0; i < pixelCount; i++)
      {
        int lineRowIndex = linePixelsIJ[i, 0];
        int lineColIndex = linePixelsIJ[i, 1];
        if (!_SubdivisionWindow[lineRowIndex, lineColIndex])
        {
          blackCount++;
        }
      }

      if (CompareRatio(blackCount, pixelCount, _ThresCntrThicknessNumberator, _ThresCntrThicknessyDenominator) == -1)
      {
        return false;
      }

      int middleWhiteRowIndex;
      int middleWhiteColIndex;
      Symmetry90(middleBlackRowIndex, middleBlackColIndex, iCenterSub, jCenterSub, out middleWhiteRowIndex, out middleWhiteColIndex);

      int[,] linePixelsIJ2;
      IlineI(middleWhiteRowIndex, middleWhiteColIndex, iCenterSub, jCenterSub, out linePixelsIJ2, wndSizeSub);

      int vibrantCount = 0;
      for (int i = 0; i < pixelCount; i++)
      {
        int lineRowIndex = linePixelsIJ2[i, 0];
        int lineColIndex = linePixelsIJ2[i, 1];
        if (_SubdivisionWindow[lineRowIndex, lineColIndex])
        {
          vibrantCount++;
        }
      }

      if (CompareRatio(vibrantCount, pixelCount, _ThresCntrThicknessNumberator, _ThresCntrThicknessyDenominator) == -1)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Keeps only candidates with a valid point, a nonzero Y and a nonzero horizontal distance
    /// sqrt(X² + Y²), and whose Z over that distance stays below 1.732 in magnitude; since tan 60°
    /// ≈ 1.732, this limits the elevation to under about 60 degrees either way.
    /// </summary>
    private bool IsPointInRange()
    {
      Point3D pointCoord = _List3DPoints[_ColumnIndexWndCenter][_RowIndexWndCenter];
      if (pointCoord.Invalid || pointCoord.Y == 0.0)
      {
        return false;
      }

      double d = Math.Sqrt(pointCoord.X * pointCoord.X + pointCoord.Y * pointCoord.Y);
      if (d < 1.0e-6)
      {
        return false;
      }
      double thresAngle = pointCoord.Z / d;

      return Math.Abs(thresAngle) < _ThresAngleRange;
    }

    /// <summary>
    /// Scale for the window size, proportional to the scanning resolution: 0.10668 * resolution /
    /// 8.884424240067982, so resolution 10000 gives about 120.08. ComupteWindowSizeAndStep divides
    /// it by the point's distance.
    /// </summary>
    internal static float GetDynamicWndSizeFactor(int resolution)
    {
      const double resolutionDivisor = 8.884424240067982;
      return (float)(0.10668f * resolution / resolutionDivisor);
    }
    #endregion
  }
}
