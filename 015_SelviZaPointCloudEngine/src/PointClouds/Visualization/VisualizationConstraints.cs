/*
 * Holds three limits for visualization: the largest point counts for display and load chunks, and
 * the largest render error. Each limit starts from a built-in default and can be set freely.
 * Instances can be copied from another constraints object, cloned, reset to defaults and compared
 * by value.
 */
using System;

using SelviZa.PrivateUtilities;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
public class VisualizationConstraints : IVisualizationConstraints, ICloneable
{
  #region Default Constraint Parameters

  /// <summary>
  /// Defaults used by the field initializers and by RestoreDefaults.
  /// </summary>
  private const int _DefaultMaxDispPointCount = 10000000;
  private const int _DefaultMaxLoadPointCount = 20000000;
  private const double _DefaultMaxRenderError = 1; // in pixel

  #endregion

  private int _MaxDisplayPointCount = _DefaultMaxDispPointCount;
  private int _MaxLoadPointCount = _DefaultMaxLoadPointCount;
  private double _MaxRenderError = _DefaultMaxRenderError;

  #region PROPERTIES

  ///<value>Returns or sets the maximum number of points in a single visualization chunk.</value>
  public int MaxDisplayPointCount
  {
    get
    {
      return _MaxDisplayPointCount;
    }
    set
    {
      _MaxDisplayPointCount = value;
    }
  }

  ///<value>Returns or sets the maximum number of points in a single loadingchunk.</value>
  public int MaxLoadPointCount
  {
    get
    {
      return _MaxLoadPointCount;
    }
    set
    {
      _MaxLoadPointCount = value;
    }
  }

  ///<value>Returns or sets the maximum error in pixel.</value>
  public double MaxRenderError
  {
    get
    {
      return _MaxRenderError;
    }
    set
    {
      _MaxRenderError = value;
    }
  }

  #endregion

  #region CON-/DESTRUCTORS

  public VisualizationConstraints()
  {
  }

  public VisualizationConstraints(int maxDisplayPointCount,int maxLoadPointCount, double maxRenderError)
  {
    _MaxDisplayPointCount = maxDisplayPointCount;
    _MaxRenderError = maxRenderError;
    _MaxLoadPointCount = maxLoadPointCount;
  }

  /// <summary>
  /// Copies all three limits from another implementation; a null source throws a null-argument
  /// exception instead of failing on the first property read.
  /// </summary>
  public VisualizationConstraints(IVisualizationConstraints constraints)
  {
    if (constraints == null)
    {
      throw NullArgumentExceptionFactory.ConstructFromArgumentName("visualizationConstraints");
    }

    SetVisualizationConstraints(constraints);
  }

  #endregion

  protected void SetVisualizationConstraints(IVisualizationConstraints constraints)
  {
    _MaxDisplayPointCount = constraints.MaxDisplayPointCount;
    _MaxRenderError = constraints.MaxRenderError;
    _MaxLoadPointCount = constraints.MaxLoadPointCount;
  }

  /// <summary>
  /// A memberwise copy is a full copy here because all three fields are value types.
  /// </summary>
  public virtual object Clone()
  {
    return MemberwiseClone();
  }

  /// <summary>
  /// Puts back the same values a new parameterless instance starts with.
  /// </summary>
  public virtual void RestoreDefaults()
  {
    _MaxDisplayPointCount = _DefaultMaxDispPointCount;
    _MaxLoadPointCount = _DefaultMaxLoadPointCount;
    _MaxRenderError = _DefaultMaxRenderError;
  }

  /// <summary>
  /// Two instances are equal only when both have the same runtime type and all three limits match;
  /// the render error uses double equality, so a NaN error never matches another instance.
  /// </summary>
  public override bool Equals(object obj)
  {
    if (obj == null)
    {
      return false;
    }
    if (obj == this)
    {
      return true;
    }
    if (!GetType().Equals(obj.GetType()))
    {
      return false;
    }
    VisualizationConstraints that = (VisualizationConstraints) obj;
    return 
    (
      this._MaxDisplayPointCount == that._MaxDisplayPointCount && 
      this._MaxRenderError == that._MaxRenderError &&
      this._MaxLoadPointCount == that._MaxLoadPointCount
    );
  }
}
}
