/*
 * Gathers the constraints for a point-cloud query and turns them into the named-value forms that a
 * query reads. These are a filter, a point limit, a load limit, a point-spacing limit and a cache
 * flag. They can be set explicitly, read back from a named-value set, or left at their defaults.
 * AddFilter combines each filter passed to it, and ToNVFilter and ToNVConstraint produce the
 * output.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.Exceptions;
using SelviZa.Licensing;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
  /// <summary>
  /// Implements both builder interfaces, so one object can supply both the filter and the
  /// constraint of a query.
  /// </summary>
  public class PointCloudQueryConstraint : IFilterBuilder, IConstraintBuilder
  {
    #region Fields

    private IFilterBuilder _Filter;

    #endregion

    #region Constructors

    public PointCloudQueryConstraint()
    {

      // The limits stay at 0 here, and ToNVConstraintInternal writes out the same result for 0 as
      // for -1.
      _IsCacheLimited = false;
    }

    public PointCloudQueryConstraint(IFilterBuilder filter, long pointLimit, long pointLoadLimit, double pointSpacingLimit, bool isCacheLimited)
    {

      _Filter = filter;
      _PointLimit = pointLimit;
      _PointLoadLimit = pointLoadLimit;
      _PointSpacingLimit = pointSpacingLimit;
      _IsCacheLimited = isCacheLimited;
    }

    public PointCloudQueryConstraint(NVElementaryNamedValues nvConstraints)
    {

      // If nvConstraints is null, every limit stays at 0 and the cache flag stays false.
      if (nvConstraints != null)
      {
        // Keys that are absent give -1 for both limits and 0.0 for the spacing limit.
        _PointLimit = nvConstraints.GetLongByName("Standard.QueryConstraint.RecordLimit", -1L);
        _PointLoadLimit = nvConstraints.GetLongByName("Standard.QueryConstraint.RecordLoadLimit", -1);
        _IsCacheLimited = nvConstraints.GetBooleanByName("Standard.QueryConstraint.CacheLimited", false);

        _PointSpacingLimit = nvConstraints.GetDoubleByName("PointCloudEngine.Constraint.PointSpacingLimit", 0.0);
      }
    }

    public void AddFilter(IFilterBuilder filter)
    {

      if (filter == null)
        return;

      // The first filter is stored as it is. Each later filter wraps the current one in a new
      // intersection, so adding A, B and C gives ((A ∩ B) ∩ C).
      if (_Filter == null)
      {
        _Filter = filter;
      }
      else
      {
        FilterBooleanIntersection filterIntersection = new FilterBooleanIntersection();
        filterIntersection.Add(_Filter);
        filterIntersection.Add(filter);
        _Filter = filterIntersection;
      }
    }

    #endregion

    #region Properties

    private long _PointLimit;

    /// <summary>
    ///		Set the search point limit. Only points within the requested search area (point limit)
    ///		are passed back. -1 signifies no point limit.
    /// </summary>		
    public long PointLimit
    {
      get { return _PointLimit; }
      set { _PointLimit = value; }
    }

    private long _PointLoadLimit;

    /// <summary>
    ///		Set the search point load limit. Depending on the optimzation options
    ///		more than the point limit might be loaded into cache (point load limit),
    ///		and returned.
    /// </summary>		
    public long PointLoadLimit
    {
      get { return _PointLoadLimit; }
      set { _PointLoadLimit = value; }
    }

    private double _PointSpacingLimit;

    public double PointSpacingLimit
    {
      get { return _PointSpacingLimit; }
      set { _PointSpacingLimit = value; }
    }

    private bool _IsCacheLimited;

    public bool IsCacheLimited
    {
      get { return _IsCacheLimited; }
      set { _IsCacheLimited = value; }
    }
    #endregion

    #region IFilterBuilder Members

    /// <summary>
    ///   Returns the search filter
    /// </summary>
    /// <returns>Search filter</returns>
    public NVFilter ToNVFilter()
    {

      if (_Filter != null)
        return _Filter.ToNVFilter();
      // Returns null when no filter was passed in or when AddFilter got only null.
      return null;
    }

    #endregion

    #region IConstraintBuilder Members

    public virtual NVElementaryNamedValues ToNVConstraint()
    {
      // Being virtual lets a subclass add to the set built by ToNVConstraintInternal.
      return ToNVConstraintInternal();
    }

    protected NVElementaryNamedValuesEx ToNVConstraintInternal()
    {
      // Compose filter...
      NVElementaryNamedValuesEx nvConstraint = new NVElementaryNamedValuesEx();
      // Only positive limits are written. A -1 or a 0 is left out, so reading the set back gives
      // -1 for the limits and 0.0 for spacing.
      if (PointLimit > 0) nvConstraint.AddField("Standard.QueryConstraint.RecordLimit", PointLimit);
      if (PointLoadLimit > 0) nvConstraint.AddField("Standard.QueryConstraint.RecordLoadLimit", PointLoadLimit);
      if (PointSpacingLimit > 0.0) nvConstraint.AddField("PointCloudEngine.Constraint.PointSpacingLimit", PointSpacingLimit);
      // The cache flag is written always, even when it is false.
      nvConstraint.AddField("Standard.QueryConstraint.CacheLimited", IsCacheLimited);
      return nvConstraint;
    }

    #endregion
  }
}
