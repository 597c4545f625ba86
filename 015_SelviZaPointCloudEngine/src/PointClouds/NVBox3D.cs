/*
 * NVBox3D is a named-values record that holds two NVDouble3D corners, Min at field index 0 and Max
 * at index 1; elsewhere in this document it carries the theta, phi and radius limits of a polar
 * wedge filter. A static constructor builds a name-to-index table from the type info, and the
 * index-based accessors, clone and serializers all switch on those same two indexes. Every other
 * index, including negative ones, is passed to the base class. The serializers write the base
 * state first, then Min, then Max, and each reader must consume the values in that same order.
 */
namespace SelviZa.PointCloudEngine.PointClouds
{
  using System;

  using SelviZa.ApiFramework.Core;
  using SelviZa.ApiFramework.Tuples;

  [Serializable()]
  [TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Box3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class NVBox3D : NVPrimitiveNamedValues
  {
    /// <summary>
    /// Shared by all instances; the parameterless constructor hands each instance its own clone
    /// rather than this object.
    /// </summary>
    private static readonly TypeInfo _DefaultTypeInfo;
    /// <summary>
    /// Maps each field name to its position in the type info's field list; it is filled once and
    /// shared by every instance.
    /// </summary>
    private static readonly System.Collections.Hashtable _Indexes;

    private NVDouble3D _Min;
    private NVDouble3D _Max;

    static NVBox3D()
    {
      // Must run before the loop, which reads its Fields.
      _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBox3D));

      _Indexes = new System.Collections.Hashtable();

      for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
      {
        // If Fields lists Min then Max, the table holds Min→0 and Max→1, matching the Field
        // attributes and the switch cases below; a repeated name keeps the later index.
        _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
      }
    }

    /// <summary>
    /// Gives the base class the shared static table instead of a per-instance one.
    /// </summary>
    protected override System.Collections.Hashtable Indexes
    {
      get
      {
        return _Indexes;
      }
    }

    //
    // Constructor.
    //
    public NVBox3D()
      : this(
        (TypeInfo) _DefaultTypeInfo.Clone(),
        false)
    {
    }

    //
    // Constructor with varying type information.
    //
    public NVBox3D(TypeInfo typeInfo)
      : this(
        typeInfo,
        false)
    {
    }
    
    //
    // Constructor for initializing type information from subclass.
    //
    protected NVBox3D(TypeInfo typeInfo, bool fromSubclass)
      : base(typeInfo, true)
    {
      // Both corners start as fresh objects, so the getters, Clone and the serializers find them
      // non-null unless a setter or DeserializeFields later stores null.
      _Min = new NVDouble3D();
      _Max = new NVDouble3D();
    }

    /// <summary>
    /// The index 0 here must agree with case 0 in every index switch and with Min being written
    /// first by the serializers.
    /// </summary>
    [SelviZa.ApiFramework.Core.Field("Min", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
    public NVDouble3D Min
    {
      get
      {
        return _Min;
      }

      set
      {
        // Stores the reference as given, with no copy and no null check; a null stored here fails
        // later in Clone or Serialize.
        _Min = value;
      }
    }

    [SelviZa.ApiFramework.Core.Field("Max", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
    public NVDouble3D Max
    {
      get
      {
        return _Max;
      }

      set
      {
        _Max = value;
      }
    }

    /// <summary>
    /// Returns the stored corner object itself, so a caller that mutates it changes this box.
    /// </summary>
    public override object GetValueByIndex(int index)
    {
      switch (index)
      {
        case 0:
          return Min;
        case 1:
          return Max;
      }

      return base.GetValueByIndex(index);
    }

    public override void SetValueByIndex(int index, object value)
    {
      switch (index)
      {
        case 0:
          // A value that is not an NVDouble3D throws InvalidCastException; a null passes the cast
          // and is stored.
          Min = (NVDouble3D) value;
          return;
        case 1:
          Max = (NVDouble3D) value;
          return;
      }

      base.SetValueByIndex(index, value);
    }

    /// <summary>
    /// Both fields are composite, so each typed primitive getter below throws NoSuchValue for
    /// indexes 0 and 1, and each typed setter throws InvalidCast; only other indexes reach the
    /// base.
    /// </summary>
    public override Boolean GetBooleanByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetBooleanByIndex(index);
    }

    public override void SetBooleanByIndex(int index, Boolean value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetBooleanByIndex(index, value);
    }

    public override Char GetCharByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetCharByIndex(index);
    }

    public override void SetCharByIndex(int index, Char value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetCharByIndex(index, value);
    }

    public override Byte GetByteByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetByteByIndex(index);
    }

    public override void SetByteByIndex(int index, Byte value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetByteByIndex(index, value);
    }

    public override Int16 GetShortByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetShortByIndex(index);
    }

    public override void SetShortByIndex(int index, Int16 value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetShortByIndex(index, value);
    }

    public override Int32 GetIntByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetIntByIndex(index);
    }

    public override void SetIntByIndex(int index, Int32 value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetIntByIndex(index, value);
    }

    public override Int64 GetLongByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetLongByIndex(index);
    }

    public override void SetLongByIndex(int index, Int64 value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetLongByIndex(index, value);
    }

    public override Single GetFloatByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetFloatByIndex(index);
    }

    public override void SetFloatByIndex(int index, Single value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetFloatByIndex(index, value);
    }

    public override Double GetDoubleByIndex(int index)
    {
      switch(index)
      {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
      }

      return base.GetDoubleByIndex(index);
    }

    public override void SetDoubleByIndex(int index, Double value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }
      
      base.SetDoubleByIndex(index, value);
    }

    /// <summary>
    /// Applies the same rule to ApiEnum values: they cannot be stored in either corner.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value)
    {
      switch(index)
      {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
      }

      base.SetApiEnumByIndex(index, value);
    }

    public override Object Clone()
    {
      // The base copy is cast back to NVBox3D; the corners are then cloned so the copy and the
      // original refer to distinct corner objects.
      NVBox3D value = (NVBox3D) base.Clone();
      value._Min = (NVDouble3D) _Min.Clone();
      value._Max = (NVDouble3D) _Max.Clone();
      return value;
    }

    //
    // Custom serialization.
    //
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // Values are keyed by name after the base fields; DeserializeFields reads the same keys, so
      // any rename must change both.
      base.SerializeFields(info, context);
      info.AddValue("Min", _Min);
      info.AddValue("Max", _Max);
    }

    //
    // Custom deserialization.
    //
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      base.DeserializeFields(info, context);
      // Replaces the corner objects with new deserialized ones, whereas Deserialize reads into the
      // existing objects.
      _Min = (NVDouble3D) info.GetValue("Min", typeof(NVDouble3D));
      _Max = (NVDouble3D) info.GetValue("Max", typeof(NVDouble3D));
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void Serialize(
      PrimitiveNamedValuesSerializer serializer)
    {
      // The stream is positional: base state, Min, Max; Deserialize must read in exactly this
      // order.
      base.Serialize(serializer);
      serializer.Write(_Min);
      serializer.Write(_Max);
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void Deserialize(
      PrimitiveNamedValuesDeserializer deserializer)
    {
      base.Deserialize(deserializer);
      // Passes the existing corner objects to the deserializer instead of assigning new ones.
      deserializer.Read(_Min);
      deserializer.Read(_Max);
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
    {
      // Negative indexes belong to the base class; 0 and 1 are this class's fields, and any index
      // above 1 throws IndexOutOfBounds.
      if (index < 0)
      {
        base.SerializeByIndex(serializer, index);
        return;
      }
      
      switch(index)
      {
        case 0:
          serializer.Write(_Min);
          break;
        case 1:
          serializer.Write(_Max);
          break;
        default:
          throw IndexOutOfBounds(index);
      }
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
    {
      if (index < 0)
      {
        base.DeserializeByIndex(deserializer, index);
        return;
      }

      switch(index)
      {
        case 0:
          deserializer.Read(_Min);
          break;
        case 1:
          deserializer.Read(_Max);
          break;
        default:
          throw IndexOutOfBounds(index);
      }
    }

    protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
    {
      if (start < 0)
      {
        // The negative part of the range goes to the base, capped at -1 unless end is itself
        // negative. For start=-2, end=1 the base gets (-2,-1) and this method writes Min and Max;
        // for start=-3, end=-1 the base gets (-3,-1) and the check below returns.
        base.InnerSerializeByIndexRange(serializer, start, (end < 0) ? end : -1);
        start = 0;
      }

      // Also handles ranges that are empty from the start, such as start=1, end=0.
      if (end < start) {
        return;
      }

      // From start 0, an end of 0 writes only Min and any larger end writes both; a start of 1 or
      // above takes the default branch and writes Max once.
      switch(start)
      {
        case 0:
          serializer.Write(_Min);
          if (end == 0) {
            break;
          }
          serializer.Write(_Max);
          break;
        default: // 1.
          serializer.Write(_Max);
          break;
      }
    }

    protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
    {
      if (start < 0)
      {
        // Mirrors InnerSerializeByIndexRange step for step, so the two must change together or
        // ranged reads will misalign with ranged writes.
        base.InnerDeserializeByIndexRange(deserializer, start, (end < 0) ? end : -1);
        start = 0;
      }

      // Returns for an empty range, or once the negative part has been handed to the base and end
      // is negative.
      if (end < start) {
        return;
      }
      
      // From start 0, an end of 0 reads only Min and any larger end reads both; a start of 1 or
      // above reads Max once.
      switch(start)
      {
        case 0:
          deserializer.Read(_Min);
          if (end == 0) {
            break;
          }
          deserializer.Read(_Max);
          break;
        default: // 1.
          deserializer.Read(_Max);
          break;
      }
    }
  }
}
