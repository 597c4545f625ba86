/*
 * Two tuple types expose their fields by numeric index, through typed get and set methods and
 * several serialization forms. NVLong3D keeps three long fields, X, Y and Z, at indexes 0 to 2,
 * and hands every other index to its base class. NVInt2DEx adds fields, described by its TypeInfo,
 * after the fields of NVInt2D and keeps their values in AnyValue slots. Each accessor and
 * serializer in NVInt2DEx sends parent indexes to the base and maps the rest to a slot. Sequential
 * and range serialization write no names or counts, so a reader must read fields in the same order
 * with the same layout.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples {
#pragma warning disable 1591

  [Serializable]
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Long3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
  public class NVLong3D : NVPrimitiveNamedValues {
    /// <summary>
    /// Default layout, read once by the static constructor; each instance built by the
    /// parameterless constructor gets a clone of it.
    /// </summary>
    private static readonly TypeInfo _DefaultTypeInfo;

    /// <summary>
    /// Builds the name-to-index map from the order of _DefaultTypeInfo.Fields; every switch below
    /// assumes that X, Y and Z hold positions 0, 1 and 2 in that list.
    /// </summary>
    static NVLong3D() {
      _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLong3D));
      _Indexes = new Hashtable();
      for(int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
        _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
    }

    /// <summary>
    /// One static map shared by every instance, since the layout of this type never changes per
    /// instance.
    /// </summary>
    protected override Hashtable Indexes { get { return _Indexes; } }

    /// <summary>
    /// Each instance gets its own copy of the default TypeInfo rather than the shared static
    /// object.
    /// </summary>
    public NVLong3D()
      : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }

    public NVLong3D(TypeInfo typeInfo)
      : this(typeInfo, false) { }

    /// <summary>
    /// Both public constructors end here, and the base always receives true as its second argument.
    /// </summary>
    protected NVLong3D(TypeInfo typeInfo, bool fromSubclass)
      : base(typeInfo, true) { }

    private static readonly Hashtable _Indexes;
    private long _X;
    private long _Y;
    private long _Z;

    [Field("X", 0, ":long", false)]
    public long X {
      get { return _X; }
      set { _X = value; }
    }

    [Field("Y", 1, ":long", false)]
    public long Y {
      get { return _Y; }
      set { _Y = value; }
    }

    [Field("Z", 2, ":long", false)]
    public long Z {
      get { return _Z; }
      set { _Z = value; }
    }

    /// <summary>
    /// Returns a boxed long for indexes 0 to 2; any other index is left to the base class.
    /// </summary>
    public override object GetValueByIndex(int index) {
      switch(index) {
        case 0:
          return X;
        case 1:
          return Y;
        case 2:
          return Z;
        default:
          return base.GetValueByIndex(index);
      }
    }

    /// <summary>
    /// For the three own fields, converting the object value is left to the inherited
    /// SetPrimitiveByIndex helper.
    /// </summary>
    public override void SetValueByIndex(int index, object value) {
      switch(index) {
        case 0:
          SetPrimitiveByIndex(index, value);
          break;
        case 1:
          SetPrimitiveByIndex(index, value);
          break;
        case 2:
          SetPrimitiveByIndex(index, value);
          break;
        default:
          base.SetValueByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// No field of this type is boolean, so reading index 0, 1 or 2 as bool always throws
    /// NoSuchValue.
    /// </summary>
    public override bool GetBooleanByIndex(int index) {
      switch(index) {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
        case 2:
          throw NoSuchValue();
        default:
          return base.GetBooleanByIndex(index);
      }
    }

    /// <summary>
    /// Storing a bool into a long field is refused with InvalidCast rather than converted.
    /// </summary>
    public override void SetBooleanByIndex(int index, bool value) {
      switch(index) {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
        case 2:
          throw InvalidCast();
        default:
          base.SetBooleanByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// Char reads throw for all three fields, and char writes also throw, unlike byte writes.
    /// </summary>
    public override char GetCharByIndex(int index) {
      switch(index) {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
        case 2:
          throw NoSuchValue();
        default:
          return base.GetCharByIndex(index);
      }
    }

    public override void SetCharByIndex(int index, char value) {
      switch(index) {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
        case 2:
          throw InvalidCast();
        default:
          base.SetCharByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// Byte reads throw even though byte writes are accepted, because narrowing a stored long is
    /// never done.
    /// </summary>
    public override byte GetByteByIndex(int index) {
      switch(index) {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
        case 2:
          throw NoSuchValue();
        default:
          return base.GetByteByIndex(index);
      }
    }

    /// <summary>
    /// A byte widens into the long field without loss; for example, SetByteByIndex(2, 255) leaves Z
    /// equal to 255.
    /// </summary>
    public override void SetByteByIndex(int index, byte value) {
      switch(index) {
        case 0:
          X = value;
          break;
        case 1:
          Y = value;
          break;
        case 2:
          Z = value;
          break;
        default:
          base.SetByteByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// Short reads throw for all three fields, since a long may not fit.
    /// </summary>
    public override short GetShortByIndex(int index) {
      switch(index) {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
        case 2:
          throw NoSuchValue();
        default:
          return base.GetShortByIndex(index);
      }
    }

    /// <summary>
    /// Short values widen into the long fields; negative values keep their sign.
    /// </summary>
    public override void SetShortByIndex(int index, short value) {
      switch(index) {
        case 0:
          X = value;
          break;
        case 1:
          Y = value;
          break;
        case 2:
          Z = value;
          break;
        default:
          base.SetShortByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// Int reads throw for X, Y and Z, even for values that would fit.
    /// </summary>
    public override int GetIntByIndex(int index) {
      switch(index) {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
        case 2:
          throw NoSuchValue();
        default:
          return base.GetIntByIndex(index);
      }
    }

    /// <summary>
    /// Widening int write; for example, SetIntByIndex(0, -5) stores X = -5, yet GetIntByIndex(0)
    /// still throws.
    /// </summary>
    public override void SetIntByIndex(int index, int value) {
      switch(index) {
        case 0:
          X = value;
          break;
        case 1:
          Y = value;
          break;
        case 2:
          Z = value;
          break;
        default:
          base.SetIntByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// The only typed getter that returns the stored fields; the others throw NoSuchValue.
    /// </summary>
    public override long GetLongByIndex(int index) {
      switch(index) {
        case 0:
          return X;
        case 1:
          return Y;
        case 2:
          return Z;
        default:
          return base.GetLongByIndex(index);
      }
    }

    public override void SetLongByIndex(int index, long value) {
      switch(index) {
        case 0:
          X = value;
          break;
        case 1:
          Y = value;
          break;
        case 2:
          Z = value;
          break;
        default:
          base.SetLongByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// Floating-point reads are refused for all three integer fields.
    /// </summary>
    public override float GetFloatByIndex(int index) {
      switch(index) {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
        case 2:
          throw NoSuchValue();
        default:
          return base.GetFloatByIndex(index);
      }
    }

    /// <summary>
    /// Floating-point writes are refused, not rounded into the long fields.
    /// </summary>
    public override void SetFloatByIndex(int index, float value) {
      switch(index) {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
        case 2:
          throw InvalidCast();
        default:
          base.SetFloatByIndex(index, value);
          break;
      }
    }

    public override double GetDoubleByIndex(int index) {
      switch(index) {
        case 0:
          throw NoSuchValue();
        case 1:
          throw NoSuchValue();
        case 2:
          throw NoSuchValue();
        default:
          return base.GetDoubleByIndex(index);
      }
    }

    /// <summary>
    /// Same rule as for float: a double is never truncated into X, Y or Z.
    /// </summary>
    public override void SetDoubleByIndex(int index, double value) {
      switch(index) {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
        case 2:
          throw InvalidCast();
        default:
          base.SetDoubleByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// Enum values cannot be stored in these fields.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value) {
      switch(index) {
        case 0:
          throw InvalidCast();
        case 1:
          throw InvalidCast();
        case 2:
          throw InvalidCast();
        default:
          base.SetApiEnumByIndex(index, value);
          break;
      }
    }

    /// <summary>
    /// Adds nothing to the copy the base class makes; the cast requires base.Clone to return an
    /// NVLong3D.
    /// </summary>
    public override object Clone() {
      NVLong3D result = (NVLong3D)base.Clone();
      return result;
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context) {
      // Base entries are written first, then X, Y and Z under their field names as Int64 values.
      base.SerializeFields(info, context);
      info.AddValue("X", _X);
      info.AddValue("Y", _Y);
      info.AddValue("Z", _Z);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
      // Reads the same three keys as Int64; the base data is restored first, matching the write
      // side.
      base.DeserializeFields(info, context);
      _X = info.GetInt64("X");
      _Y = info.GetInt64("Y");
      _Z = info.GetInt64("Z");
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
      // Writes base data first and then X, Y and Z in that fixed order; Deserialize below must
      // read in the same order.
      base.Serialize(serializer);
      serializer.Write(_X);
      serializer.Write(_Y);
      serializer.Write(_Z);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      // Mirrors Serialize: base data first, then three Int64 reads in the order X, Y, Z.
      base.Deserialize(deserializer);
      _X = deserializer.ReadInt64();
      _Y = deserializer.ReadInt64();
      _Z = deserializer.ReadInt64();
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
      // Negative indexes belong to the base class; 0 to 2 are own fields, and anything above 2
      // throws IndexOutOfBounds.
      if(index < 0) {
        base.SerializeByIndex(serializer, index);
        return;
      }

      switch(index) {
        case 0:
          serializer.Write(_X);
          break;
        case 1:
          serializer.Write(_Y);
          break;
        case 2:
          serializer.Write(_Z);
          break;
        default:
          throw IndexOutOfBounds(index);
      }
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
      // Same split as SerializeByIndex: negative indexes go to the base, 0 to 2 read one Int64
      // each, and higher indexes throw.
      if(index < 0) {
        base.DeserializeByIndex(deserializer, index);
        return;
      }

      switch(index) {
        case 0:
          _X = deserializer.ReadInt64();
          break;
        case 1:
          _Y = deserializer.ReadInt64();
          break;
        case 2:
          _Z = deserializer.ReadInt64();
          break;
        default:
          throw IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Writes the inclusive index range start to end. For example, start -2 and end 1 sends -2 to
    /// -1 to the base, then writes X and Y and stops at end 1.
    /// </summary>
    protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
      if(start < 0) {
        // The base part of the range is cut off at -1 so that the base never sees this type's own
        // indexes.
        int last = end < 0 ? end : -1;
        base.InnerSerializeByIndexRange(serializer, start, last);
        start = 0;
      }

      // True when the whole range was negative; for example, start -2 and end -1 writes only base
      // data.
      if(end < start)
        return;

      switch(start) {
        case 0:
          serializer.Write(_X);
          if(end == 0)
            return;
          // The gotos fall through to the next field, so one switch writes a contiguous run from
          // start until end is reached.
          goto case 1;
        case 1:
          serializer.Write(_Y);
          if(end == 1)
            return;
          // Past index 1 only Z remains, so control goes to default and the run ends there.
          goto default;
        default:
          serializer.Write(_Z);
          return;
      }
    }

    /// <summary>
    /// Mirror of InnerSerializeByIndexRange; it must read exactly the fields that call wrote, in
    /// the same order.
    /// </summary>
    protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
      if(start < 0) {
        // Negative indexes are capped at -1 before they are passed to the base, as on the write
        // side.
        int last = end < 0 ? end : -1;
        base.InnerDeserializeByIndexRange(deserializer, start, last);
        start = 0;
      }

      if(end < start)
        return;

      switch(start) {
        case 0:
          _X = deserializer.ReadInt64();
          if(end == 0)
            return;
          // Falls through to read Y and then Z until end is reached.
          goto case 1;
        case 1:
          _Y = deserializer.ReadInt64();
          if(end == 1)
            return;
          goto default;
        default:
          _Z = deserializer.ReadInt64();
          return;
      }
    }
  }

  /// <summary>
  /// NVInt2D with extra fields taken from its TypeInfo; parent indexes are served by NVInt2D, and
  /// later indexes by AnyValue slots.
  /// </summary>
  [Serializable]
  [ExtendedNamedValues]
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int2DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
  public sealed class NVInt2DEx : NVInt2D {
    private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt2DEx));
    private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt2D));
    /// <summary>
    /// Boundary index: indexes below it belong to NVInt2D, and index mParentSize maps to slot 0.
    /// For example, with mParentSize 2, index 4 is mExtensionFields[2].
    /// </summary>
    private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

    /// <summary>
    /// Field initializers run before the base constructor in C#, so mIndexes already exists when
    /// CreateExtensionFields(0) registers every field name.
    /// </summary>
    private NVInt2DEx(TypeInfo typeInfo, bool fromSubclass)
      : base(typeInfo, true) {
      CreateExtensionFields(0);
      // Total field count; indexes at or above it throw IndexOutOfBounds.
      mSize = typeInfo.Fields.Count;
    }


    public NVInt2DEx()
      : this((TypeInfo)mDefaultTypeInfo.Clone(), false) { }

    public NVInt2DEx(TypeInfo typeInfo)
      : this(typeInfo, false) {
    }

    /// <summary>
    /// Builds an instance whose layout is the factory's TypeInfo plus the given fields; a null list
    /// throws in the foreach.
    /// </summary>
    public NVInt2DEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
      : this(CreateTypeInfoFromFields(additionalFields)) {
    }

    /// <summary>
    /// Added fields follow the fields the factory reports, so they take the next indexes in list
    /// order.
    /// </summary>
    private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields) {
      TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt2DEx));
      foreach(FieldDescription fd in additionalFields) {
        typeInfo.Fields.Add(fd);
      }
      return typeInfo;
    }

    /// <summary>
    /// The slot array is always recreated at full size, and every slot receives a fresh AnyValue;
    /// start only decides which names are registered again. For example, 2 parent fields and 5 in
    /// total give 3 slots.
    /// </summary>
    private void CreateExtensionFields(int start) {
      mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
      for(int i = start; i < TypeInfo.Fields.Count; i++) {
        mIndexes[TypeInfo.Fields[i].Name] = i;
        if(i >= mParentSize)
          mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
      }
    }

    /// <summary>
    /// Per-instance map, unlike NVLong3D's static one, because each instance may carry different
    /// added fields.
    /// </summary>
    protected override Hashtable Indexes { get { return mIndexes; } }

    private Hashtable mIndexes = new Hashtable();

    /// <summary>
    /// Slot i holds the value for field index mParentSize + i.
    /// </summary>
    private AnyValue[] mExtensionFields;

    private int mSize;

    /// <summary>
    /// Pattern shared by every accessor below: indexes under mParentSize, including negative ones,
    /// go to the base; indexes at or above mSize throw; conversion of all others is left to
    /// AnyValue.
    /// </summary>
    public override object GetValueByIndex(int index) {
      if(index < mParentSize)
        return base.GetValueByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetValue();
    }

    /// <summary>
    /// Same routing as GetValueByIndex; the value is handed to the slot's SetValue unchanged.
    /// </summary>
    public override void SetValueByIndex(int index, object value) {
      if(index < mParentSize) {
        base.SetValueByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetValue(value);
    }

    public override bool GetBooleanByIndex(int index) {
      if(index < mParentSize)
        return base.GetBooleanByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetBoolean();
    }

    public override void SetBooleanByIndex(int index, bool value) {
      if(index < mParentSize) {
        base.SetBooleanByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetBoolean(value);
    }

    public override byte GetByteByIndex(int index) {
      if(index < mParentSize)
        return base.GetByteByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetByte();
    }

    public override void SetByteByIndex(int index, byte value) {
      if(index < mParentSize) {
        base.SetByteByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetByte(value);
    }

    public override char GetCharByIndex(int index) {
      if(index < mParentSize)
        return base.GetCharByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetChar();
    }

    public override void SetCharByIndex(int index, char value) {
      if(index < mParentSize) {
        base.SetCharByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetChar(value);
    }

    public override short GetShortByIndex(int index) {
      if(index < mParentSize)
        return base.GetShortByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetShort();
    }

    public override void SetShortByIndex(int index, short value) {
      if(index < mParentSize) {
        base.SetShortByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetShort(value);
    }

    public override int GetIntByIndex(int index) {
      if(index < mParentSize)
        return base.GetIntByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetInt();
    }

    public override void SetIntByIndex(int index, int value) {
      if(index < mParentSize) {
        base.SetIntByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetInt(value);
    }

    public override long GetLongByIndex(int index) {
      if(index < mParentSize)
        return base.GetLongByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetLong();
    }

    public override void SetLongByIndex(int index, long value) {
      if(index < mParentSize) {
        base.SetLongByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetLong(value);
    }

    public override float GetFloatByIndex(int index) {
      if(index < mParentSize)
        return base.GetFloatByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetFloat();
    }

    public override void SetFloatByIndex(int index, float value) {
      if(index < mParentSize) {
        base.SetFloatByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetFloat(value);
    }

    public override double GetDoubleByIndex(int index) {
      if(index < mParentSize)
        return base.GetDoubleByIndex(index);
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetDouble();
    }

    public override void SetDoubleByIndex(int index, double value) {
      if(index < mParentSize) {
        base.SetDoubleByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetDouble(value);
    }

    /// <summary>
    /// Enum writes to added fields are accepted or refused by the slot's AnyValue, not here.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value) {
      if(index < mParentSize) {
        base.SetApiEnumByIndex(index, value);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetApiEnum(value);
    }

    /// <summary>
    /// Each slot is cloned into a new array, so the copy and the original do not share AnyValue
    /// objects.
    /// </summary>
    public override object Clone() {
      NVInt2DEx result = (NVInt2DEx)base.Clone();
      int len = mExtensionFields.GetLength(0);
      result.mExtensionFields = new AnyValue[len];
      for(int i = 0; i < len; i++)
        result.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
      return result;
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context) {
      // Each added field is written under its TypeInfo field name after the base entries.
      base.SerializeFields(info, context);
      for(int i = mParentSize; i < TypeInfo.Fields.Count; i++)
        mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
      // If the slot array is missing or shorter than the current TypeInfo requires, it is rebuilt
      // from mParentSize, dropping any values already in the slots.
      if(mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
        CreateExtensionFields(mParentSize);
      // mSize is taken from the loaded TypeInfo before any read, so the bounds checks match that
      // layout.
      mSize = TypeInfo.Fields.Count;
      base.DeserializeFields(info, context);
      for(int i = mParentSize; i < mSize; i++)
        mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
      // Slot values follow base data in index order with no count, so the reader must already have
      // the same number of slots.
      base.Serialize(serializer);
      int len = mExtensionFields.GetLength(0);
      for(int i = 0; i < len; i++)
        mExtensionFields[i].Serialize(serializer);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      // The loop length comes from the existing array, so the instance must be built with the
      // matching layout before this runs.
      base.Deserialize(deserializer);
      int len = mExtensionFields.GetLength(0);
      for(int i = 0; i < len; i++)
        mExtensionFields[i].Deserialize(deserializer);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
      // Routing matches the accessors; one slot is written for an index of an added field.
      if(index < mParentSize) {
        base.SerializeByIndex(serializer, index);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].Serialize(serializer);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
      // Reads one value into the slot for the index; parent indexes are left to the base.
      if(index < mParentSize) {
        base.DeserializeByIndex(deserializer, index);
        return;
      }
      if(index >= mSize)
        throw IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].Deserialize(deserializer);
    }

    /// <summary>
    /// Inclusive range. For example, with mParentSize 2, start 1 and end 4, the base writes index
    /// 1, and then slots 0 to 2 follow.
    /// </summary>
    protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {

      if(start < mParentSize) {
        // The base part of the range is capped at mParentSize - 1, so the base never sees indexes
        // of added fields.
        int last = end < mParentSize ? end : mParentSize - 1;
        base.InnerSerializeByIndexRange(serializer, start, last);
        start = mParentSize;
      }

      // True when the whole range lay within the parent's fields.
      if(end < start)
        return;

      // Shifting both bounds turns field indexes into slot indexes for the loop.
      start -= mParentSize;
      end -= mParentSize;

      for(int i = start; i <= end; i++)
        mExtensionFields[i].Serialize(serializer);
    }

    /// <summary>
    /// Mirror of InnerSerializeByIndexRange with the same split and shift, so reads line up with
    /// what was written.
    /// </summary>
    protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
      if(start < mParentSize) {
        int last = end < mParentSize ? end : mParentSize - 1;
        base.InnerDeserializeByIndexRange(deserializer, start, last);
        start = mParentSize;
      }

      if(end < start)
        return;

      start -= mParentSize;
      end -= mParentSize;

      for(int i = start; i <= end; i++)
        mExtensionFields[i].Deserialize(deserializer);
    }
  }
}
