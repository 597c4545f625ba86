/*
 * Describes a circular fence as a set of named values: it extends the extruded 2D shape and adds
 * one circle-valued field, FenceBorder, at index 3. A static constructor builds a table that maps
 * field names to positions, and the Indexes property serves that table to lookups by name. Each
 * by-index accessor handles index 3 itself and hands every other index to the base class. Clone,
 * SerializeFields and DeserializeFields each run the base version first and then copy, write or
 * read the border.
 */
namespace SelviZa.PointCloudEngine.PointClouds
{
  using System;
  using System.Collections;
  using System.Reflection;
  using System.Security.Permissions;
  using System.Security;
  using System.Runtime.Serialization;

  using SelviZa.ApiFramework;
  using SelviZa.ApiFramework.Core;
  using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;


  [System.Serializable]
  [TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.CircularFence", TypeCategory.NamedValues, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Extruded2DShapeEx")]
  [System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
  public class NVCircularFence : SelviZa.PointCloudEngine.PointClouds.NVExtruded2DShape
  {
  	#region fields
  
    /// <summary>
    /// Built once per type; the default constructor gives each new instance a clone of it rather
    /// than this shared object.
    /// </summary>
    static readonly TypeInfo _DefaultTypeInfo;
    static readonly Hashtable _Indexes;
    SelviZa.PointCloudEngine.PointClouds.NVCircle _FenceBorder;

    /// <summary>
    /// Maps each field name to its position in Fields. For example, a border listed fourth maps to
    /// 3, which matches the index the accessors below switch on. If a name appears twice, the later
    /// position overwrites the earlier one.
    /// </summary>
    static NVCircularFence()
    {
      _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCircularFence));
      _Indexes = new Hashtable();
      for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
        _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
    }
    #endregion fields

    /// <summary>
    /// Returns the single static table, so all instances share one name-to-index map.
    /// </summary>
    protected override Hashtable Indexes
    {
      get
      {
      	return _Indexes;
      }
    }

    #region constructors
    
    public NVCircularFence()
      : this((TypeInfo)_DefaultTypeInfo.Clone(), false)
    {
    }

    public NVCircularFence(TypeInfo typeInfo)
      : this(typeInfo, false)
    {
    }

    /// <summary>
    /// Always passes true as the base constructor's second argument.
    /// </summary>
    protected NVCircularFence(TypeInfo typeInfo, bool fromSubclass)
      : base(typeInfo, true)
    {
    }
    #endregion constructors

    #region public properties
    
    
    /// <summary>
    /// The 3 here must stay equal to the case 3 used in every by-index accessor below, or name
    /// lookups and index access will disagree.
    /// </summary>
    [FieldAttribute("FenceBorder", 3, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Circle", false)]
    public SelviZa.PointCloudEngine.PointClouds.NVCircle FenceBorder
    {
      get
      {
        return _FenceBorder;
      }
      set
      {
        _FenceBorder = value;
      }
    }

    #endregion public properties

    #region implementation of NVNamedValues

    /// <summary>
    /// Index 3 returns the border, which may be null; any other index, such as 0, is resolved by
    /// NVExtruded2DShape.
    /// </summary>
    public override object GetValueByIndex(int index)
    { switch (index)
    {
      case 3:
        return FenceBorder;
    }
    return base.GetValueByIndex(index);
    }

    public override void SetValueByIndex(int index, object value)
    { switch (index)
    {
      case 3:
        // A value that is not an NVCircle fails this cast with InvalidCastException. A null value
        // passes the cast and clears the border.
        FenceBorder = (SelviZa.PointCloudEngine.PointClouds.NVCircle)value;
        break;
      default:
        base.SetValueByIndex(index, value);
        break;
    }
    }

    public override bool GetBooleanByIndex(int index)
    { switch (index)
    {
      case 3:
        // The border is an object, so it cannot be read as a primitive. Every typed getter reports
        // that no value exists at index 3.
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetBooleanByIndex(index);
    }

    public override void SetBooleanByIndex(int index, bool value)
    { switch (index)
    {
      case 3:
        // Every typed setter rejects index 3 as an invalid cast, so the border can only be set
        // through SetValueByIndex or the property.
        throw NVNamedValues.InvalidCast();
      default:
        base.SetBooleanByIndex(index, value);
        break;
    }
    }

    public override char GetCharByIndex(int index)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetCharByIndex(index);
    }

    public override void SetCharByIndex(int index, char value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetCharByIndex(index, value);
        break;
    }
    }

    public override byte GetByteByIndex(int index)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetByteByIndex(index);
    }

    public override void SetByteByIndex(int index, byte value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetByteByIndex(index, value);
        break;
    }
    }

    public override short GetShortByIndex(int index)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetShortByIndex(index);
    }

    public override void SetShortByIndex(int index, short value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetShortByIndex(index, value);
        break;
    }
    }

    public override int GetIntByIndex(int index)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetIntByIndex(index);
    }

    public override void SetIntByIndex(int index, int value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetIntByIndex(index, value);
        break;
    }
    }

    public override long GetLongByIndex(int index)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetLongByIndex(index);
    }

    public override void SetLongByIndex(int index, long value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetLongByIndex(index, value);
        break;
    }
    }

    public override float GetFloatByIndex(int index)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetFloatByIndex(index);
    }

    public override void SetFloatByIndex(int index, float value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetFloatByIndex(index, value);
        break;
    }
    }

    public override double GetDoubleByIndex(int index)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.NoSuchValue();
    }
    return base.GetDoubleByIndex(index);
    }

    public override void SetDoubleByIndex(int index, double value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetDoubleByIndex(index, value);
        break;
    }
    }

    /// <summary>
    /// Follows the same rule for enum values: index 3 is refused, and other indices go to the base
    /// class.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value)
    { switch (index)
    {
      case 3:
        throw NVNamedValues.InvalidCast();
      default:
        base.SetApiEnumByIndex(index, value);
        break;
    }
    }

    public override object Clone()
    {
      // The cast expects the base Clone to return an instance of this runtime type.
      NVCircularFence result = (NVCircularFence)base.Clone();
      // Deep-copies the border so the clone does not keep the reference the base copy holds. The
      // result of Clone is an object and is cast back to NVCircle. A null border stays null in
      // the clone.
      result._FenceBorder = _FenceBorder == null ? null : (SelviZa.PointCloudEngine.PointClouds.NVCircle)((SelviZa.ApiFramework.Core.NVNamedValues)_FenceBorder).Clone();
      // The clone keeps its own border, so changes to one fence's border do not reach the other.
      return result;
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context)
    {
      // Base fields are written first, so DeserializeFields reads in the same order, base first
      // and then the border.
      base.SerializeFields(info, context);
      // The key "FenceBorder" must match the key read in DeserializeFields; if either key is
      // renamed, the border is lost on round trip.
      info.AddValue("FenceBorder", _FenceBorder);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context)
    {
      base.DeserializeFields(info, context);
      // A border that was serialized as null comes back as null. Any other stored type fails the
      // cast to NVCircle.
      _FenceBorder = (SelviZa.PointCloudEngine.PointClouds.NVCircle)info.GetValue("FenceBorder", typeof(SelviZa.PointCloudEngine.PointClouds.NVCircle));
    }

    #endregion implementation of NVNamedValues

  }

}
