namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
  using System;

  using SelviZa.ApiFramework.Properties.Queries;
  using SelviZa.ApiFramework.Properties.Queries.Utilities;
  using SelviZa.ApiFramework.Tuples;
  using SelviZa.Exceptions;

  using SelviZa.PointCloudEngine.PointClouds.Utilities;

  /// <summary>
  /// Class that implements the IFilterBuilder to define a
  /// polar bounds filter and to produce the corresponding
  /// NVPolarWedgeFilters.
  /// </summary>
  public partial class FilterPolarBounds : IFilterBuilder
  {
    //
    // The maximum radius of a point.
    //
    private static readonly double _MaxR = Math.Sqrt(2.2471164185778946e+307);

    // The new point wedge
    private readonly NVBox3D _Box;

    // The transform from Cartesian space to the
    // transformed polar space (the polar wedge is
    // defined in the transformed polar space).
    private readonly NVDouble3D _PolarAxis;
    private readonly NVDouble3D _AzimuthAxis;
    private readonly NVDouble3D _Origin;

    //
    // Strip out null references and help to give more
    // informative exceptions.
    //
    private static T Check<T>(T p, string name) where T : class
    {
      // Check runs inside the arguments of chained constructors, so a null wedge or transform is
      // reported by its own name before a member of it is read.
      if (p == null)
      {
        throw NullArgumentExceptionFactory.ConstructFromArgumentName(name);
      }

      return p;
    }

    //
    // Constructor from polar wedge
    //
    public FilterPolarBounds(
      double thetaMin,
      double phiMin,
      double thetaMax,
      double phiMax)
      : this(
          thetaMin, phiMin, 0,
          thetaMax, phiMax, _MaxR)
    {
    }

    //
    // Constructor from polar wedge with radius limits and the standard polar projection
    //
    public FilterPolarBounds(
      double thetaMin,
      double phiMin,
      double rMin,
      double thetaMax,
      double phiMax,
      double rMax)
      : this(
        new NVBox3D()
        {
          Min = new NVDouble3D()
          {
            X = thetaMin,
            Y = phiMin,
            Z = rMin
          },
          Max = new NVDouble3D()
          {
            X = thetaMax,
            Y = phiMax,
            Z = rMax
          }
        },
        new ScannerPolarTransform())
    {
    }

    //
    // Constructor from polar wedge and polar projection tansform
    //
    public FilterPolarBounds(
      double thetaMin,
      double phiMin,
      double rMin,
      double thetaMax,
      double phiMax,
      double rMax,
      NVDouble3D polarAxis,
      NVDouble3D azimuthAxis,
      NVDouble3D origin)
      : this(
        new NVBox3D()
        {
          Min = new NVDouble3D()
          {
            X = thetaMin,
            Y = phiMin,
            Z = rMin
          },
          Max = new NVDouble3D()
          {
            X = thetaMax,
            Y = phiMax,
            Z = rMax
          }
        },
        polarAxis,
        azimuthAxis,
        origin)
    {
    }

    //
    // Convenience constructor: takes a StandardPolarWedge (implicit transform)
    // and converts the wedge into a default ScannerPolarWedge (which assumes
    // a standard project to polar space).
    //
    public FilterPolarBounds(
      StandardPolarWedge wedge)
      : this(
          wedge,
          new StandardPolarTransform())
    {
    }

    //
    // Constructor: takes a standard polar wedge and a specified transform and
    // converts the wedge for use with generic filter.
    //
    public FilterPolarBounds(
      StandardPolarWedge wedge,
      StandardPolarTransform transform)
      : this(
          wedge,
          transform,
          new NVDouble3D() {
            X = 0,
            Y = 0,
            Z = 0
          })
    {
    }

    //
    // Constructor: takes a standard polar wedge and a specified transform and
    // converts the wedge for use with generic filter.
    //
    public FilterPolarBounds(
      StandardPolarWedge wedge,
      StandardPolarTransform transform,
      NVDouble3D origin)
      : this(
          Check(wedge, "wedge").ToScannerPolarWedge(),
          Check(transform, "transform").ToScannerPolarTransform(),
          origin)
    {
    }

    //
    // Convenience constructor: takes a ScannerPolarWedge (explicit transform) and
    // converts the wedge into a default ScannerPolarWedge (which assumes
    // a standard project to polar space).
    //
    public FilterPolarBounds(
      NVBox3D wedge)
      : this(
          wedge,
          new ScannerPolarTransform())
    {
    }

    //
    // Constructor: takes a scanner polar wedge and a specified transform and
    // converts the wedge for use with generic filter.
    //
    public FilterPolarBounds(
      NVBox3D wedge,
      ScannerPolarTransform transform)
      : this(
          wedge,
          transform,
          new NVDouble3D() {
            X = 0,
            Y = 0,
            Z = 0
          })
    {
    }

    //
    // Constructor: takes a scanner polar wedge and a specified transform and
    // converts the wedge for use with generic filter.
    //
    public FilterPolarBounds(
      NVBox3D wedge,
      ScannerPolarTransform transform,
      NVDouble3D origin)
      : this(
          Check(wedge, "wedge"),
          Check(transform, "transform").PolarAxis,
          Check(transform, "transform").AzimuthAxis,
          origin)
    {
    }

    //
    // General generic filter definitions: handle default cases for parameterization
    // of the query.
    //
    public FilterPolarBounds(
      NVBox3D wedge,
      NVDouble3D polarAxis,
      NVDouble3D azimuthAxis,
      NVDouble3D origin)
    {
      //
      // Validate the wedge
      //
      if (wedge == null)
      {
        throw NullArgumentExceptionFactory.ConstructFromArgumentName("wedge");
      }

      // _MaxR is also the maximum radius used when no radius limit is given.
      if (wedge.Max.Z > _MaxR)
      {
        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("maximum radius");
      }

      // Z holds the radius. The minimum must be zero or more and no larger than the maximum, which
      // makes the maximum non-negative too; equal values are accepted.
      if (wedge.Min.Z < 0 || wedge.Min.Z > wedge.Max.Z)
      {
        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("minimum radius");
      }

      // X holds theta. Only the order of its limits is checked, so any width of theta interval is
      // accepted, including a width of zero.
      if (wedge.Min.X > wedge.Max.X)
      {
        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("minimum theta");
      }

      // Y holds phi. With the check below, both limits lie in -pi/2..pi/2 and min does not exceed
      // max; for example -0.5..1.2 passes and -2..0 fails.
      if (wedge.Min.Y < -0.5*Math.PI || wedge.Min.Y > wedge.Max.Y)
      {
        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("minimum phi");
      }

      if (wedge.Max.Y > 0.5*Math.PI)
      {
        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("phiMax");
      }

      //
      // Validate the polar transform
      //
      if (polarAxis == null)
      {
        // The axes and the origin are only checked for null; their direction and length are not
        // checked here.
        throw NullArgumentExceptionFactory.ConstructFromArgumentName("polarAxis");
      }

      if (azimuthAxis == null)
      {
        throw NullArgumentExceptionFactory.ConstructFromArgumentName("azimuthAxis");
      }

      if (origin == null)
      {
        throw NullArgumentExceptionFactory.ConstructFromArgumentName("origin");
      }

      //
      // Set the wedge and transform
      //
      this._Box = wedge;
      this._PolarAxis = polarAxis;
      this._AzimuthAxis = azimuthAxis;
      this._Origin = origin;
    }

    //
    // This is hidden from the client. It is called by the API to convert the above
    // data into a filter. This is done to allow for future expansion of the filters
    // available without having to change the Queries.
    //
    public NVFilter ToNVFilter()
    {
      // The filter receives the stored objects themselves, so every filter built from this
      // instance shares its wedge, axes and origin.
      var filter = new NVPolarWedgeFilter();
      filter.WedgeLimits = _Box;
      filter.AzimuthAxis = _AzimuthAxis;
      filter.Origin = _Origin;
      filter.PolarAxis = _PolarAxis;
      return filter;
    }

    //
    // Overrides.
    //
    public override bool Equals(
      object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (ReferenceEquals(this, obj))
      {
        return true;
      }

      // The "as" cast also accepts derived types, so a subclass instance can compare equal to this
      // one.
      var other = obj as FilterPolarBounds;
      if (other == null)
      {
        return false;
      }

      // Compares the same four values that GetHashCode combines, so equal instances hash alike as
      // long as each component's hash agrees with its own Equals.
      return _Box.Equals(other._Box) &&
             _Origin.Equals(other._Origin) &&
             _AzimuthAxis.Equals(other._AzimuthAxis) &&
             _PolarAxis.Equals(other._PolarAxis);
    }

    //
    // Override the hash code.
    //
    public override int GetHashCode()
    {
      // The sum ignores order, so swapped axes give the same hash; the addition wraps on overflow
      // in the default unchecked context.
      return (_Box.GetHashCode() +
              _PolarAxis.GetHashCode() +
              _AzimuthAxis.GetHashCode() +
              _Origin.GetHashCode());
    }
  }
}
