using System;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds.Utilities
{
  /// <summary>
  /// "Standard" spherical coordinates as commonly used in physics (ISO convention)
  /// </summary>
  /// <remarks>
  /// The conventions are that a laser scanner measures "theta" (the angle from the z-axis),
  /// "phi" (the angle in the x-y plane) and "r" (the range).
  /// </remarks>
  public class StandardPolarPoint
  {

    #region Convention Constants

    /// <summary>
    /// Offset between the scanner's elevation angle and the ISO polar angle.
    /// </summary>
    private const double HalfPI = Math.PI / 2;

    #endregion

    #region Instance Variables

    /// <summary>
    /// Polar angle measured from the z-axis.
    /// </summary>
    private readonly double _Theta;

    /// <summary>
    /// Polar angle measured from the z-axis.
    /// </summary>
    public double Theta
    {
        get { return _Theta; }
    }

    /// <summary>
    /// Angle in X-Y plane measured from X-axis.
    /// </summary>
    private readonly double _Phi;

    /// <summary>
    /// Angle in X-Y plane measured from X-axis.
    /// </summary>
    public double Phi
    {
      get { return _Phi; }
    }

    /// <summary>
    /// Range (distance from the origin to the point)
    /// </summary>
    private readonly double _R;

    /// <summary>
    /// Range (distance from the origin to the point)
    /// </summary>
    public double R
    {
      get { return _R; }
    }

    #endregion  // Instance Variables

    #region Implementation

    /// <summary>
    /// Converts between the scanner's elevation angle and the
    /// polar angle measured from the z-axis.
    /// </summary>
    /// <param name="theta">the angle to convert</param>
    /// <returns>the transformed theta</returns>
    private static double GetTheta(double theta)
    {
      return (HalfPI) - theta;
    }

    #endregion Implementation

    #region Constructors

    /// <summary>
    /// Construct a "standard" (ISO conventions) polar coordinate.
    /// </summary>
    /// <param name="theta">the polar angle (measured from the z-axis)</param>
    /// <param name="phi">the azimuthal angle (measured from the x-axis within the x-y plane)</param>
    /// <param name="r">the range (distance from the origin to the point)</param>
    public StandardPolarPoint(double theta, double phi, double r)
    {

      _Theta = theta;
      _Phi = phi;
      _R = r;
    }

    /// <summary>
    /// Construct a "standard" (ISO conventions) polar coordinate from a
    /// scanner polar point.
    /// </summary>
    /// <param name="scannerPolarPoint">the scanner angles in X and Y and the range in Z</param>
    public StandardPolarPoint(NVDouble3D scannerPolarPoint)
      : this(GetTheta(scannerPolarPoint.X), scannerPolarPoint.Y, scannerPolarPoint.Z)
    {
    }

    #endregion  // Constructors

    /// <summary>
    /// Inverse of the NVDouble3D constructor: theta is mapped back to elevation in X, with phi in Y
    /// and the range in Z. A round trip returns the original values apart from floating-point
    /// rounding.
    /// </summary>
    public NVDouble3D ToScannerPolarPoint()
    {

      NVDouble3D ret = new NVDouble3D();
      ret.X = GetTheta(Theta);
      ret.Y = Phi;
      ret.Z = R;
      return ret;
    }
  }
}
