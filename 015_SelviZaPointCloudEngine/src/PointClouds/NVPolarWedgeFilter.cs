/*
 * Holds the four settings of a polar wedge filter as a named-values record: a box of wedge limits,
 * a polar axis, an azimuth axis and an origin. These settings can be reached by field name or by
 * position. The static constructor builds one shared name-to-position table from the type's field
 * list. The object-level get and set route positions 0 to 3 to these four fields and hand every
 * other position to the base class. Every typed primitive accessor rejects positions 0 to 3.
 * Cloning copies each field separately, and serialization writes and reads the fields by name
 * after the base class has handled its own.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Tuples;
using System.Collections;


namespace SelviZa.PointCloudEngine.PointClouds { 


#pragma warning disable 169
/// <summary>
/// The TypeInfo attribute ties this class to its named type and to the named base type it extends,
/// and the type info factory below reads from that description.
/// </summary>
[
	System.Reflection.Obfuscation(
		Exclude=true,
		ApplyToMembers=true
	)
]
[Serializable]
[ApiFramework.Core.TypeInfo(
	"SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.PolarWedgeFilter",
	TypeCategory.NamedValues,
	"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.FilterEx"
)]
public class NVPolarWedgeFilter: NVFilter
{
	/// <summary>
	/// The factory builds this description once from the class's attributes, and every instance
	/// shares it until the parameterless constructor clones it.
	/// </summary>
	static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPolarWedgeFilter));
	/// <summary>
	/// Shared by all instances and filled only once, in the static constructor, so the name lookup
	/// costs nothing per object.
	/// </summary>
	static readonly Hashtable _Indexes = new Hashtable();
	protected override Hashtable Indexes
	{
		get { return _Indexes; }
	}

	static NVPolarWedgeFilter()
	{
		// Each field name maps to its position in the type info's field list. The switch
		// statements below assume that positions 0 to 3 are WedgeLimits, PolarAxis, AzimuthAxis
		// and Origin, in the order of the Field attributes.
		for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
		{
			// If two fields had the same name, the later position would overwrite the earlier one
			// in the table.
			_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}
	}

	/// <summary>
	/// The default type info is cloned so that changing one instance's type info cannot alter the
	/// shared default or other instances.
	/// </summary>
	public NVPolarWedgeFilter() : this((TypeInfo) _DefaultTypeInfo.Clone(), false) { }
	public NVPolarWedgeFilter(TypeInfo typeInfo) : this(typeInfo, false) { }
  protected NVPolarWedgeFilter(TypeInfo typeInfo, bool fromSubclass)
    : base(typeInfo, true)
	{
	}



#region Fields
	private NVBox3D _WedgeLimits;
	[ApiFramework.Core.Field(
		"WedgeLimits",
		0,
    "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Box3D",
    false
	)]
	public NVBox3D WedgeLimits
	{
		get { return _WedgeLimits; }
		set { _WedgeLimits = value; }
	}

	private NVDouble3D _PolarAxis;
	[ApiFramework.Core.Field(
		"PolarAxis",
		1,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D",
    false
	)]
	public NVDouble3D PolarAxis
	{
		get { return _PolarAxis; }
		set { _PolarAxis = value; }
	}

	private NVDouble3D _AzimuthAxis;
	[ApiFramework.Core.Field(
		"AzimuthAxis",
		2,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D",
    false
	)]
	public NVDouble3D AzimuthAxis
	{
		get { return _AzimuthAxis; }
		set { _AzimuthAxis = value; }
	}

	private NVDouble3D _Origin;
	[ApiFramework.Core.Field(
		"Origin",
		3,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D",
    false
	)]
	public NVDouble3D Origin
	{
		get { return _Origin; }
		set { _Origin = value; }
	}

#endregion

  /// <summary>
  /// Positions 0 to 3 return the stored box or tuple, which may be null. Any other position is
  /// answered by the base class, so its fields stay reachable through the same method.
  /// </summary>
  public override object GetValueByIndex(int index)
  {
    switch (index)
    {
      case 0:
        return WedgeLimits;
      case 1:
        return PolarAxis;
      case 2:
        return AzimuthAxis;
      case 3:
        return Origin;
      default:
        return base.GetValueByIndex(index);
    }
  }

  public override void SetValueByIndex(int index, object value)
  {
    switch (index)
    {
      case 0:
        // The cast throws InvalidCastException if the value has the wrong type. Null passes the
        // cast and clears the field.
        WedgeLimits = (NVBox3D) value;
        break;
      case 1:
        PolarAxis = (NVDouble3D) value;
        break;
      case 2:
        AzimuthAxis = (NVDouble3D) value;
        break;
      case 3:
        Origin = (NVDouble3D) value;
        break;
      default:
        base.SetValueByIndex(index, value);
        return;
    }
  }


  /// <summary>
  /// The four fields are composite objects with no primitive form, so reading one as a boolean
  /// throws NoSuchValue. Every typed getter below follows the same pattern.
  /// </summary>
  public override bool GetBooleanByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetBooleanByIndex(index);
    }
  }

  /// <summary>
  /// Writing a primitive into one of the four fields throws InvalidCast. These fields can be
  /// changed only through SetValueByIndex or the properties, and every typed setter below behaves
  /// the same way.
  /// </summary>
  public override void SetBooleanByIndex(int index, bool value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetBooleanByIndex(index, value);
        return;
    }
  }


  public override char GetCharByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetCharByIndex(index);
    }
  }

  public override void SetCharByIndex(int index, char value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetCharByIndex(index, value);
        return;
    }
  }


  public override byte GetByteByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetByteByIndex(index);
    }
  }

  public override void SetByteByIndex(int index, byte value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetByteByIndex(index, value);
        return;
    }
  }


  public override short GetShortByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetShortByIndex(index);
    }
  }

  public override void SetShortByIndex(int index, short value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetShortByIndex(index, value);
        return;
    }
  }


  public override int GetIntByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetIntByIndex(index);
    }
  }

  public override void SetIntByIndex(int index, int value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetIntByIndex(index, value);
        return;
    }
  }


  public override long GetLongByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetLongByIndex(index);
    }
  }

  public override void SetLongByIndex(int index, long value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetLongByIndex(index, value);
        return;
    }
  }


  public override float GetFloatByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetFloatByIndex(index);
    }
  }

  public override void SetFloatByIndex(int index, float value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetFloatByIndex(index, value);
        return;
    }
  }


  public override double GetDoubleByIndex(int index)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetDoubleByIndex(index);
    }
  }

  public override void SetDoubleByIndex(int index, double value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetDoubleByIndex(index, value);
        return;
    }
  }


  /// <summary>
  /// Enum values are refused for the four fields for the same reason, while other positions still
  /// reach the base class.
  /// </summary>
  protected override void SetApiEnumByIndex(int index, ApiEnum value)
  {
    switch (index)
    {
      case 0:
      case 1:
      case 2:
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetApiEnumByIndex(index, value);
        return;
    }
  }


	/// <summary>
	/// Copies the four fields as well, so the clone shares no tuple or box with the original. Every
	/// field that is null stays null in the clone.
	/// </summary>
	public override Object Clone()
	{
    // The base clone supplies the inherited state. The four fields are then replaced with their
    // own copies, so later edits to the original's tuples do not show in the clone.
    NVPolarWedgeFilter nv = (NVPolarWedgeFilter) base.Clone();
		// The field is cast to NVNamedValues so the call reaches that type's Clone, and the result
		// is cast back to the field's own type.
		nv._WedgeLimits = _WedgeLimits == null ? null : (NVBox3D) ((NVNamedValues) _WedgeLimits).Clone();
		nv._PolarAxis = _PolarAxis == null ? null : (NVDouble3D) ((NVNamedValues) _PolarAxis).Clone();
		nv._AzimuthAxis = _AzimuthAxis == null ? null : (NVDouble3D) ((NVNamedValues) _AzimuthAxis).Clone();
		nv._Origin = _Origin == null ? null : (NVDouble3D) ((NVNamedValues) _Origin).Clone();
		return nv;
	}

  /// <summary>
  /// LinkDemand checks only the immediate caller, which must hold the SerializationFormatter
  /// permission to call this method.
  /// </summary>
  [System.Security.Permissions.SecurityPermission(
    System.Security.Permissions.SecurityAction.LinkDemand, 
		Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter
  )]
	public override void SerializeFields(
		System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context
	)
	{
		// SerializationInfo.AddValue throws if a name is already present, so these four names must
		// not clash with any name the base class writes.
		base.SerializeFields(info, context);
    info.AddValue("WedgeLimits", _WedgeLimits);
    info.AddValue("PolarAxis", _PolarAxis);
    info.AddValue("AzimuthAxis", _AzimuthAxis);
    info.AddValue("Origin", _Origin);
	}

  [System.Security.Permissions.SecurityPermission(
    System.Security.Permissions.SecurityAction.LinkDemand, 
		Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter
  )]
	public override void DeserializeFields(
		System.Runtime.Serialization.SerializationInfo info,
		System.Runtime.Serialization.StreamingContext context
	)
	{
		base.DeserializeFields(info, context);
    // GetValue throws SerializationException when a name is missing, so data that lacks any of
    // these four entries cannot be read. A null value that was stored comes back as null.
    _WedgeLimits = (NVBox3D) info.GetValue("WedgeLimits", typeof(NVBox3D));
    _PolarAxis = (NVDouble3D) info.GetValue("PolarAxis", typeof(NVDouble3D));
    _AzimuthAxis = (NVDouble3D) info.GetValue("AzimuthAxis", typeof(NVDouble3D));
    _Origin = (NVDouble3D) info.GetValue("Origin", typeof(NVDouble3D));
	}

}
#pragma warning restore 169

}
