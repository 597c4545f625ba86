/*
 * Holds three boolean values, X, Y and Z, as a named-value tuple at field indexes 0, 1 and 2.
 * Every by-index accessor and serializer handles those three indexes itself and passes other
 * indexes to the base class. Boolean and object accessors read or write the fields, while the
 * other typed accessors throw for them. Each serialization form writes the base part first and
 * then X, Y, Z in that order, and the matching reader must consume them in the same order.
 */
#pragma warning disable 1591 // Ignore missing XML comments.

using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples {
[Serializable]
[Obfuscation(Exclude=true, ApplyToMembers=true)]
[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Boolean3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
public class NVBoolean3D: NVPrimitiveNamedValues {
  private static readonly TypeInfo _DefaultTypeInfo;
  private bool _X;
  private bool _Y;
  private bool _Z;
  private static readonly Hashtable _Indexes;
  /// <summary>
  /// Builds a shared map from field name to its position in the default type info's field list, so
  /// the name of the field at position i maps to i; Indexes hands this map to the base class.
  /// </summary>
  static NVBoolean3D() {
    _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBoolean3D));
    _Indexes = new Hashtable();
    for(int i=0; i<_DefaultTypeInfo.Fields.Count; i++) {
      _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
    }
  }

  protected override Hashtable Indexes { get { return _Indexes; } }

  /// <summary>
  /// Passes a clone of the shared default type info, so each instance gets its own object rather
  /// than the static one.
  /// </summary>
  public NVBoolean3D()
    : this((TypeInfo) _DefaultTypeInfo.Clone(), false) {
  }

  public NVBoolean3D(TypeInfo typeInfo)
    : this(typeInfo, false) {
  }

  protected NVBoolean3D(TypeInfo typeInfo, bool fromSubclass)
    : base(typeInfo, true) {
  }

  [Field("X", 0, ":boolean", false)]
  public bool X {
    get { return _X; }
    set { _X = value; }
  }

  [Field("Y", 1, ":boolean", false)]
  public bool Y {
    get { return _Y; }
    set { _Y = value; }
  }

  [Field("Z", 2, ":boolean", false)]
  public bool Z {
    get { return _Z; }
    set { _Z = value; }
  }

  /// <summary>
  /// Returns the field boxed as an object, so index 2 yields a boxed bool holding Z's value.
  /// </summary>
  public override object GetValueByIndex(int index) {
    switch(index) {
      case 0: return X;
      case 1: return Y;
      case 2: return Z;
      default: return base.GetValueByIndex(index);
    }
  }

  /// <summary>
  /// Indexes 0 to 2 go through the base helper SetPrimitiveByIndex, and any other index goes to the
  /// base setter.
  /// </summary>
  public override void SetValueByIndex(int index, object value) {
    switch(index) {
      case 0: SetPrimitiveByIndex(index, value); break;
      case 1: SetPrimitiveByIndex(index, value); break;
      case 2: SetPrimitiveByIndex(index, value); break;
      default: base.SetValueByIndex(index, value); break;
    }
  }

  public override bool GetBooleanByIndex(int index) {
    switch(index) {
      case 0: return X;
      case 1: return Y;
      case 2: return Z;
      default: return base.GetBooleanByIndex(index);
    }
  }

  /// <summary>
  /// Besides SetValueByIndex, this is the only by-index setter here that writes the three fields;
  /// each other typed setter throws for indexes 0 to 2.
  /// </summary>
  public override void SetBooleanByIndex(int index, bool value) {
    switch(index) {
      case 0: X = value; break;
      case 1: Y = value; break;
      case 2: Z = value; break;
      default: base.SetBooleanByIndex(index, value); break;
    }
  }

  /// <summary>
  /// A boolean slot cannot be read as a char, so indexes 0 to 2 throw NoSuchValue; the byte, short,
  /// int, long, float and double getters below follow the same rule.
  /// </summary>
  public override char GetCharByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetCharByIndex(index);
    }
  }

  /// <summary>
  /// Writing a char into a boolean slot throws InvalidCast, as the other non-boolean setters below
  /// and the ApiEnum setter do.
  /// </summary>
  public override void SetCharByIndex(int index, char value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetCharByIndex(index, value); break;
    }
  }

  public override byte GetByteByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetByteByIndex(index);
    }
  }

  public override void SetByteByIndex(int index, byte value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetByteByIndex(index, value); break;
    }
  }

  public override short GetShortByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetShortByIndex(index);
    }
  }

  public override void SetShortByIndex(int index, short value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetShortByIndex(index, value); break;
    }
  }

  public override int GetIntByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetIntByIndex(index);
    }
  }

  public override void SetIntByIndex(int index, int value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetIntByIndex(index, value); break;
    }
  }

  public override long GetLongByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetLongByIndex(index);
    }
  }

  public override void SetLongByIndex(int index, long value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetLongByIndex(index, value); break;
    }
  }

  public override float GetFloatByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetFloatByIndex(index);
    }
  }

  public override void SetFloatByIndex(int index, float value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetFloatByIndex(index, value); break;
    }
  }

  public override double GetDoubleByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetDoubleByIndex(index);
    }
  }

  public override void SetDoubleByIndex(int index, double value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetDoubleByIndex(index, value); break;
    }
  }

  protected override void SetApiEnumByIndex(int index, ApiEnum value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetApiEnumByIndex(index, value); break;
    }
  }

  /// <summary>
  /// All copying is left to base.Clone; this override only casts the result back to NVBoolean3D.
  /// </summary>
  public override object Clone() {
    NVBoolean3D clone = (NVBoolean3D) base.Clone();
    return clone;
  }

  [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void SerializeFields(SerializationInfo info, StreamingContext context) {
    // Base fields go in first, then X, Y and Z under their names; DeserializeFields reads the same
    // three keys, and SerializationInfo.GetBoolean throws if one of them is missing.
    base.SerializeFields(info, context);
    info.AddValue("X", _X);
    info.AddValue("Y", _Y);
    info.AddValue("Z", _Z);
  }

  [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
    base.DeserializeFields(info, context);
    _X = info.GetBoolean("X");
    _Y = info.GetBoolean("Y");
    _Z = info.GetBoolean("Z");
  }

  [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
    // This stream carries no names, so position is the only contract: base data, then X, Y, Z,
    // exactly as Deserialize reads them back.
    base.Serialize(serializer);
    serializer.Write(_X);
    serializer.Write(_Y);
    serializer.Write(_Z);
  }

  [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
    base.Deserialize(deserializer);
    _X = deserializer.ReadBoolean();
    _Y = deserializer.ReadBoolean();
    _Z = deserializer.ReadBoolean();
  }

  [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
    // Negative indexes belong to the base class, indexes 0 to 2 write one field each, and any
    // larger index throws IndexOutOfBounds.
    if(index<0) {
      base.SerializeByIndex(serializer, index);
    } else switch(index) {
      case 0: serializer.Write(_X); break;
      case 1: serializer.Write(_Y); break;
      case 2: serializer.Write(_Z); break;
      default: throw IndexOutOfBounds(index);
    }
  }

  [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
    // Reads exactly one boolean for the given index, so the stream must hold a single value
    // written by SerializeByIndex with the same index.
    if(index<0) {
      base.DeserializeByIndex(deserializer, index);
    } else switch(index) {
      case 0: _X = deserializer.ReadBoolean(); break;
      case 1: _Y = deserializer.ReadBoolean(); break;
      case 2: _Z = deserializer.ReadBoolean(); break;
      default: throw IndexOutOfBounds(index);
    }
  }

  protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
    // Start and end are inclusive. A range that begins below zero gives the base its negative
    // part, capped at -1 unless end is itself negative, and then continues from 0. For example,
    // start -2 and end 1 sends (-2, -1) to the base and then writes X and Y here.
    if(start<0) {
      base.InnerSerializeByIndexRange(serializer, start, end<0 ? end : -1);
      start = 0;
    }
    // If the range ended below zero, or start is past end, nothing is written here. For example,
    // start -3 and end -1 reaches this point with start 0 and end -1.
    if(end>=start) switch(start) {
      case 0:
        serializer.Write(_X);
        // The cases fall through from field to field, and each check stops at end; for example,
        // start 1 and end 2 writes Y and then Z.
        if(end==0) break;
        serializer.Write(_Y);
        if(end==1) break;
        serializer.Write(_Z);
        break;
      case 1:
        serializer.Write(_Y);
        if(end==1) break;
        serializer.Write(_Z);
        break;
      default:// case 2:
        serializer.Write(_Z);
        break;
    }
  }

  protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
    // Mirrors InnerSerializeByIndexRange step by step, so it must be called with the same start
    // and end that produced the stream, or the booleans will land in the wrong fields.
    if(start<0) {
      base.InnerDeserializeByIndexRange(deserializer, start, end<0 ? end : -1);
      start = 0;
    }
    if(end>=start) switch(start) {
      case 0:
        _X = deserializer.ReadBoolean();
        // Stopping at end keeps the fields after the range untouched, so a partial read such as
        // start 0 and end 0 changes only X.
        if(end==0) break;
        _Y = deserializer.ReadBoolean();
        if(end==1) break;
        _Z = deserializer.ReadBoolean();
        break;
      case 1:
        _Y = deserializer.ReadBoolean();
        if(end==1) break;
        _Z = deserializer.ReadBoolean();
        break;
      default:// case 2:
        _Z = deserializer.ReadBoolean();
        break;
    }
  }
}
}
