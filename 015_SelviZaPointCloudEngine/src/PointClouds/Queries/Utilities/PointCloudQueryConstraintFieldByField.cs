using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.Exceptions;
using SelviZa.Licensing;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
  /// <summary>
  /// Builds only a constraint, never a filter. The limits and the skip list are write-only, so a
  /// caller cannot read back what it set.
  /// </summary>
  public class PointCloudQueryConstraintFieldByField : IConstraintBuilder
  {
    #region Properties

    private long _PointLimit;

    /// <summary>
    ///		Set the search point limit. Only points within the requested search area (point limit)
    ///		are passed back. -1 signifies no point limit.
    /// </summary>		
    public long PointLimit
    {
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
      set { _PointLoadLimit = value; }
    }

    private ICollection<FieldDescription> _FieldsNotToLoad;

    /// <summary>
    /// 	Fields to load all data but the fields defined in this collection are
    ///	not considered and not put into the XYZ point list
    /// </summary>
    public ICollection<FieldDescription> FieldsNotToLoad
    {
      set { _FieldsNotToLoad = value; }
    }

    #endregion

    #region Constructor

    public PointCloudQueryConstraintFieldByField()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Omits any limit that is zero or negative, so the default of zero and the documented -1 both
    /// mean "no limit" to the receiver. A null skip list is left out, while an empty one is still
    /// sent.
    /// </summary>
    protected NVElementaryNamedValuesEx ToNVConstraintInternal()
    {
      // Compose filter...
      NVElementaryNamedValuesEx nvConstraint = new NVElementaryNamedValuesEx();
      if (_PointLimit > 0) nvConstraint.AddField("Standard.QueryConstraint.RecordLimit", _PointLimit);
      if (_PointLoadLimit > 0) nvConstraint.AddField("Standard.QueryConstraint.RecordLoadLimit", _PointLoadLimit);
      // The collection is passed by reference, so changes the caller makes before the constraint
      // is serialized may show up in it.
      if (_FieldsNotToLoad != null) nvConstraint.AddField(WellKnownFields.FieldsNotToLoadConstraint, _FieldsNotToLoad);
      return nvConstraint;
    }

    #endregion

    #region IConstraintBuilder Members

    public virtual NVElementaryNamedValues ToNVConstraint()
    {
      return ToNVConstraintInternal();
    }

    #endregion
  }
}
