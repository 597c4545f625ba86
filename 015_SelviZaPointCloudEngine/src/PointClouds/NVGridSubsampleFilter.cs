/*
 * Holds two integer 2D tuples, offsets and intervals, as a named-values filter record on top of
 * NVFilter. Fields are reached by position. The static constructor builds one name-to-position
 * table that all instances share. The object-valued accessors send positions 0 and 1 to the two
 * properties and every other position to the base class. The typed scalar accessors reject both
 * fields, since neither holds a single primitive value. Clone copies both tuples deeply, and
 * SerializeFields and DeserializeFields store and restore them under their field names after the
 * base fields.
 */
namespace SelviZa.PointCloudEngine.PointClouds
{
  using System;
  using System.Collections;
  using System.Reflection;
  using System.Runtime.Serialization;
  using SelviZa.ApiFramework;
  using SelviZa.ApiFramework.Core;
  using SelviZa.ApiFramework.Tuples;
  using SelviZa.ApiFramework.Properties.Queries;
  using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

  /// <summary>
  /// Each instance adds exactly two fields of its own, each an NVInt2D or null; any position other
  /// than 0 or 1 is handled by the NVFilter base.
  /// </summary>
  [Serializable]
  [TypeInfo(@"SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.GridSubsampleFilter", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.FilterEx")]
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class NVGridSubsampleFilter : ApiFramework.Properties.Queries.NVFilter
  {
    // Static default type info of this NamedValues instance
    // note: full field indexer must be build base first, i.e. in static constructor

    private static readonly TypeInfo _DefaultTypeInfo;
    /// <summary>
    /// Maps each field name in _DefaultTypeInfo.Fields to its position in that list; for example,
    /// fields listed as Offsets then Intervals give "Offsets"→0 and "Intervals"→1, matching
    /// NameIndex.
    /// </summary>
    private static readonly Hashtable _Indexes;


    // Field member variables

    private ApiFramework.Tuples.NVInt2D _Offsets;
    /// <summary>
    /// No constructor assigns these fields, so a new instance has both tuples null until they are
    /// set through a property, by index, or by deserialization.
    /// </summary>
    private ApiFramework.Tuples.NVInt2D _Intervals;

    // Field name index

    /// <exclude />
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private class NameIndex
    {
      /// <summary>
      /// These constants repeat the positions given in the Field attributes on the properties
      /// below, and every switch in this class keys on them, so any change here has to be made in
      /// those attributes too.
      /// </summary>
      public const int Offsets = 0;
      public const int Intervals = 1;
    }


    // Static constructor

    static NVGridSubsampleFilter()
    {
      // Runs once, before the first instance is created or the first static member is used, so
      // _Indexes is complete before any lookup.
      _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVGridSubsampleFilter));
      _Indexes = new Hashtable();
      for (int n = 0; n < _DefaultTypeInfo.Fields.Count; n++)
      {
        // Hashtable indexer assignment replaces an existing key, so if two fields shared a name,
        // the later position would win.
        _Indexes[_DefaultTypeInfo.Fields[n].Name] = n;
      }
    }

    // Members of this NamedValues instance

    /// <summary>
    /// Return the field name index table of this API type.
    /// </summary>
    [Obfuscation(Exclude = true)]
    protected override Hashtable Indexes
    {
      // Every instance returns this one static table, including instances built with a cloned or
      // caller-supplied TypeInfo.
      get { return _Indexes; }
    }

    /// <summary>
    /// Create a new NamedValues instance with full name @value type info.
    /// </summary>
    public NVGridSubsampleFilter()
      : this((TypeInfo)_DefaultTypeInfo.Clone()) { }

    /// <summary>
    /// Create a new NamedValues instance with sub type specific @value type info.
    /// </summary>
    public NVGridSubsampleFilter(TypeInfo typeInfo)
      : this(typeInfo, false) { }

    /// <summary>
    /// Create a new NamedValues instance with sub type specific @value type info.
    /// </summary>
    /// <exclude/>
    protected NVGridSubsampleFilter(TypeInfo typeInfo, bool fromSubclass)
      : base(typeInfo, true) { }

    // Direct wrapper access to Field member
    [SelviZa.ApiFramework.Core.Field("Offsets", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int2D", false)]
    public SelviZa.ApiFramework.Tuples.NVInt2D Offsets
    {
      // Returns the stored reference, not a copy, so changes made to the returned tuple are seen
      // by this instance.
      get { return _Offsets; }
      // Stores the given reference as is, so the caller and this instance share the tuple; null is
      // accepted and clears the field.
      set { _Offsets = value; }
    }
    /// <summary>
    /// Position 1 here must agree with NameIndex.Intervals, which the by-index accessors use.
    /// </summary>
    [SelviZa.ApiFramework.Core.Field("Intervals", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int2D", false)]
    public SelviZa.ApiFramework.Tuples.NVInt2D Intervals
    {
      get { return _Intervals; }
      set { _Intervals = value; }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override object GetValueByIndex(int index)
    {
      // Positions normally come from _Indexes; for example, position 1 returns Intervals, which
      // may be null.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        return Offsets;
      
      case NameIndex.Intervals:
        return Intervals;
      
      // Positions beyond this class's two fields are resolved by the base class, which holds the
      // inherited fields.
      default: return base.GetValueByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetValueByIndex(int index, object value)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        // A value that is not an NVInt2D makes this cast throw InvalidCastException and leaves the
        // field unchanged, while null passes the cast and clears the field.
        Offsets = (SelviZa.ApiFramework.Tuples.NVInt2D)value;
        break;

      case NameIndex.Intervals:
        Intervals = (SelviZa.ApiFramework.Tuples.NVInt2D)value;
        break;

      default: base.SetValueByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override bool GetBooleanByIndex(int index)
    {
      // Both fields are tuples, so a read as bool throws the exception built by NoSuchValue; the
      // char, byte, short, int, long, float and double getters below follow the same rule.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetBooleanByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetBooleanByIndex(int index, bool value)
    {
      // A primitive written to a tuple field is refused with the exception built by InvalidCast,
      // and the field keeps its value; the other typed setters below do the same.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetBooleanByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override char GetCharByIndex(int index)
    {
      // Reading either tuple field as a char throws, just as the bool read does.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetCharByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetCharByIndex(int index, char value)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetCharByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override byte GetByteByIndex(int index)
    {
      // Only positions outside this class's two fields are passed to the base byte getter.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetByteByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetByteByIndex(int index, byte value)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetByteByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override short GetShortByIndex(int index)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetShortByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetShortByIndex(int index, short value)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetShortByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override int GetIntByIndex(int index)
    {
      // Reading a tuple field as an int throws rather than returning one of the tuple's
      // components.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetIntByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetIntByIndex(int index, int value)
    {
      // An int cannot be stored into a tuple field, so the value is refused rather than converted.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetIntByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override long GetLongByIndex(int index)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetLongByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetLongByIndex(int index, long value)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetLongByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override float GetFloatByIndex(int index)
    {
      // Both tuple fields are rejected here in the same way as in the other typed getters.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetFloatByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetFloatByIndex(int index, float value)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetFloatByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override double GetDoubleByIndex(int index)
    {
      // The double getter rejects both tuple fields, like the other typed getters.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw NoSuchValue();
      
      case NameIndex.Intervals:
        throw NoSuchValue();
      
      default: return base.GetDoubleByIndex(index);
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override void SetDoubleByIndex(int index, double value)
    {
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetDoubleByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    protected override void SetApiEnumByIndex(int index, ApiEnum value)
    {
      // An ApiEnum cannot be stored in a tuple field either, so both positions throw before the
      // base class is reached.
      switch ((int)index)
      {
      
      case NameIndex.Offsets:
        throw InvalidCast();
      
      case NameIndex.Intervals:
        throw InvalidCast();
      
      default: base.SetApiEnumByIndex(index, value); break;
      }
    }

    /// <exclude/>
    [Obfuscation(Exclude = true)]
    public override object Clone()
    {
      // The base clone runs first so that inherited fields are copied before this class replaces
      // its two tuple references.
      NVGridSubsampleFilter clone = (NVGridSubsampleFilter)base.Clone();
      // Replaces the tuples copied by base.Clone with their own clones, so changing a tuple on the
      // clone leaves this instance unchanged. A field that is null stays null in the clone.
      clone._Offsets = _Offsets == null ? null : (SelviZa.ApiFramework.Tuples.NVInt2D)((NVNamedValues)_Offsets).Clone();
      clone._Intervals = _Intervals == null ? null : (SelviZa.ApiFramework.Tuples.NVInt2D)((NVNamedValues)_Intervals).Clone();
      return clone;
    }


    /// <exclude/>
    [Obfuscation(Exclude = true)]
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context)
    {
      // The base fields are written first, and the keys "Offsets" and "Intervals" must be the same
      // strings DeserializeFields reads; a null tuple is stored as null.
      base.SerializeFields(info, context);
      info.AddValue("Offsets", _Offsets);
      info.AddValue("Intervals", _Intervals);
    }

    /// <exclude/>
    [Obfuscation(Exclude=true)]
#pragma warning disable 618
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
#pragma warning restore 618
    public override void DeserializeFields(SerializationInfo info, StreamingContext context)
    {
      // The base fields are read first, in the same order SerializeFields wrote them.
      base.DeserializeFields(info, context);
      // SerializationInfo.GetValue throws SerializationException when a key is absent, so data
      // written without these two keys cannot be read back through this method.
      _Offsets = (SelviZa.ApiFramework.Tuples.NVInt2D)info.GetValue("Offsets", typeof(SelviZa.ApiFramework.Tuples.NVInt2D));
      _Intervals = (SelviZa.ApiFramework.Tuples.NVInt2D)info.GetValue("Intervals", typeof(SelviZa.ApiFramework.Tuples.NVInt2D));
    }
  }
}
