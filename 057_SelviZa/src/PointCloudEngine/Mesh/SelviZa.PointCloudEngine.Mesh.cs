/*
 * Stores a strip's vertex list and triangle-index list as a named-values record, plus a sealed
 * subclass that can gain extra named fields at run time. Every field has a position.
 * NVTriangleStrip answers positions 0 and 1 itself and passes any other position to its base.
 * NVTriangleStripEx sends positions below the parent's field count up to NVTriangleStrip and keeps
 * later ones in its own array of AnyValue slots. Names map to positions through the Indexes table,
 * and Clone and the serialization pair each run the base step first, then handle the fields their
 * own level adds.
 */
using System;
using System.Collections;

namespace SelviZa.PointCloudEngine.Mesh {
/// <summary>
/// A fixed record with two list fields, Vertexes at position 0 and Triangles at position 1. The
/// FieldAttribute positions and every switch statement below use these same numbers, so they must
/// change together if a field is added or reordered.
/// </summary>
[Serializable]
[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.TriangleStrip", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
public class NVTriangleStrip : SelviZa.ApiFramework.Core.NVElementaryNamedValues {
  /// <summary>
  /// Type description built once for this class; the parameterless constructor gives each instance
  /// a clone of it rather than this shared object.
  /// </summary>
  private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVTriangleStrip));
  /// <summary>
  /// Name-to-position table filled once by the static constructor and returned by Indexes, so all
  /// instances that use this class's Indexes share it.
  /// </summary>
  private static readonly System.Collections.Hashtable _Indexes = new System.Collections.Hashtable();
  /// <summary>
  /// Position-0 list; null on a new instance until it is set or deserialized.
  /// </summary>
  private SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>
      _Vertexes;
  private SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.PointCloudEngine.Mesh.NVTriangleIndexesEx>
      _Triangles;

  /// <summary>
  /// Maps each field name of the default type description to its place in that list, so name
  /// lookups resolve to the positions that GetValueByIndex and the other accessors switch on.
  /// </summary>
  static NVTriangleStrip() {
    for (var i = 0; i < _DefaultTypeInfo.Fields.Count; i++) {
      _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
    }
  }

  /// <summary>
  /// Returns the static table, not a per-instance one; NVTriangleStripEx overrides this because its
  /// field set can differ per object.
  /// </summary>
  protected override System.Collections.Hashtable Indexes { get {
    return _Indexes;
  } }

  /// <summary>
  /// Works on a clone of the default type description, so this instance's TypeInfo is not the
  /// static copy.
  /// </summary>
  public NVTriangleStrip() : this((SelviZa.ApiFramework.Core.TypeInfo) _DefaultTypeInfo.Clone(), false) {
  }

  /// <summary>
  /// Uses the given type description as is, without cloning it.
  /// </summary>
  public NVTriangleStrip(SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(typeInfo, false) {
  }

  /// <summary>
  /// The fromSubclass flag is not read here; true is passed to the base constructor whatever the
  /// caller gives.
  /// </summary>
  protected NVTriangleStrip(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
  }

  /// <summary>
  /// Position 0. The getter and setter hand the list over by reference with no copy, and no check
  /// is made on the assigned value, so null is accepted.
  /// </summary>
  [SelviZa.ApiFramework.Core.FieldAttribute("Vertexes", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx >", true)]
  public SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>
      Vertexes { get {
    return _Vertexes;
  } set {
    _Vertexes = value;
  } }

  /// <summary>
  /// Position 1, stored by reference like Vertexes.
  /// </summary>
  [SelviZa.ApiFramework.Core.FieldAttribute("Triangles", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.TriangleIndexesEx >", false)]
  public SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.PointCloudEngine.Mesh.NVTriangleIndexesEx>
      Triangles { get {
    return _Triangles;
  } set {
    _Triangles = value;
  } }

  /// <summary>
  /// Position-based read: 0 and 1 return the two lists, and any other position goes to the base,
  /// which decides how to treat it.
  /// </summary>
  public override object GetValueByIndex(int index) {
    switch (index) {
      case 0: return Vertexes;
      case 1: return Triangles;
      default: return base.GetValueByIndex(index);
    }
  }

  /// <summary>
  /// The cast throws InvalidCastException when value is not of the matching list type; null passes
  /// the cast and clears the field.
  /// </summary>
  public override void SetValueByIndex(int index, object value) {
    switch (index) {
      case 0: Vertexes = (SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>) value; break;
      case 1: Triangles = (SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.PointCloudEngine.Mesh.NVTriangleIndexesEx>) value; break;
      default: base.SetValueByIndex(index, value); break;
    }
  }

  /// <summary>
  /// Neither list field has a boolean form, so reading either as a bool raises NoSuchValue; every
  /// primitive getter below repeats this rule for its own type.
  /// </summary>
  public override bool GetBooleanByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetBooleanByIndex(index);
    }
  }

  /// <summary>
  /// Writing a primitive into a list field is rejected with InvalidCast; every primitive setter
  /// below, and SetApiEnumByIndex, follows the same rule.
  /// </summary>
  public override void SetBooleanByIndex(int index, bool value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetBooleanByIndex(index, value); break;
    }
  }

  public override char GetCharByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetCharByIndex(index);
    }
  }

  public override void SetCharByIndex(int index, char value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetCharByIndex(index, value); break;
    }
  }

  public override byte GetByteByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetByteByIndex(index);
    }
  }

  public override void SetByteByIndex(int index, byte value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetByteByIndex(index, value); break;
    }
  }

  public override short GetShortByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetShortByIndex(index);
    }
  }

  public override void SetShortByIndex(int index, short value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetShortByIndex(index, value); break;
    }
  }

  public override int GetIntByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetIntByIndex(index);
    }
  }

  public override void SetIntByIndex(int index, int value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetIntByIndex(index, value); break;
    }
  }

  public override long GetLongByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetLongByIndex(index);
    }
  }

  public override void SetLongByIndex(int index, long value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetLongByIndex(index, value); break;
    }
  }

  public override float GetFloatByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetFloatByIndex(index);
    }
  }

  public override void SetFloatByIndex(int index, float value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetFloatByIndex(index, value); break;
    }
  }

  public override double GetDoubleByIndex(int index) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
      default: return base.GetDoubleByIndex(index);
    }
  }

  public override void SetDoubleByIndex(int index, double value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetDoubleByIndex(index, value); break;
    }
  }

  protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value) {
    switch (index) {
      case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
      default: base.SetApiEnumByIndex(index, value); break;
    }
  }

  /// <summary>
  /// Starts from the base clone, then replaces both list references with the result of
  /// ObjectUtilities.Clone; a null list stays null instead of being passed to the clone helper.
  /// </summary>
  public override object Clone() {
    var result = (NVTriangleStrip) base.Clone();
    result._Vertexes = _Vertexes != null ? (SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>) SelviZa.ApiFramework.Core.ObjectUtilities.Clone(_Vertexes) : null;
    result._Triangles = _Triangles != null ? (SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.PointCloudEngine.Mesh.NVTriangleIndexesEx>) SelviZa.ApiFramework.Core.ObjectUtilities.Clone(_Triangles) : null;
    return result;
  }

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
    // Base fields are written first, then the two lists under the keys Vertexes and Triangles,
    // which DeserializeFields must read back with the same names.
    base.SerializeFields(info, context);
    info.AddValue("Vertexes", _Vertexes);
    info.AddValue("Triangles", _Triangles);
  }

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
    // Reads the keys SerializeFields wrote; SerializationInfo.GetValue throws
    // SerializationException when a key is missing.
    base.DeserializeFields(info, context);
    _Vertexes = (SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>) info.GetValue("Vertexes", typeof(SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx>));
    _Triangles = (SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.PointCloudEngine.Mesh.NVTriangleIndexesEx>) info.GetValue("Triangles", typeof(SelviZa.ApiFramework.Core.IUniformValuesList<SelviZa.PointCloudEngine.Mesh.NVTriangleIndexesEx>));
  }
}
/// <summary>
/// Adds run-time fields on top of the two fixed ones, either through a constructor's type
/// description or through AddField. Positions 0 to mParentSize - 1 belong to NVTriangleStrip. A
/// later position p lives in mExtensionFields slot p - mParentSize.
/// </summary>
[Serializable]
[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
[SelviZa.ApiFramework.Core.ExtendedNamedValues]
[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.TriangleStripEx", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
public sealed class NVTriangleStripEx : NVTriangleStrip, SelviZa.ApiFramework.Core.IDynamicNamedValues {
  private static readonly SelviZa.ApiFramework.Core.TypeInfo mDefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVTriangleStripEx));
  /// <summary>
  /// Type description of the parent class, read here only to learn how many fixed fields the parent
  /// owns.
  /// </summary>
  private static readonly SelviZa.ApiFramework.Core.TypeInfo mParentTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVTriangleStrip));
  /// <summary>
  /// Parent field count. Every position below it is routed to NVTriangleStrip, and extension slot k
  /// holds the field at position mParentSize + k.
  /// </summary>
  private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

  /// <summary>
  /// One value holder per extra field, kept in the same order as TypeInfo.Fields past the parent's
  /// fields.
  /// </summary>
  private SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[] mExtensionFields;
  /// <summary>
  /// Total field count, parent plus extras, and so the first invalid position; AddField hands it
  /// out as the new field's position before raising it.
  /// </summary>
  private int mSize;

  /// <summary>
  /// Sizes the slot array to the current extra-field count, records names in mIndexes from start
  /// onward, and creates a fresh holder for each extra field. With start 0 the parent's names are
  /// recorded too; with start mParentSize only the extra names are. Example: four fields and a
  /// parent size of 2 give an array of length 2, with fields 2 and 3 in slots 0 and 1.
  /// </summary>
  private void CreateExtensionFields(int start) {
    mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
    for (var i = start; i < TypeInfo.Fields.Count; i++) {
      mIndexes[TypeInfo.Fields[i].Name] = i;
      if (i >= mParentSize) {
        mExtensionFields[i - mParentSize] = SelviZa.ApiFramework.Core.NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
      }
    }
  }

  /// <summary>
  /// Appends one field. A name already present is rejected before anything changes. Otherwise mSize
  /// becomes the new position, the description joins TypeInfo and the name joins Indexes, and the
  /// slot array grows by one. Example: with only two parent fields, mSize is 2 and the array is
  /// empty; adding one field returns 2, leaves it in slot 0 of a length-1 array and sets mSize to
  /// 3.
  /// </summary>
  private int AddField(SelviZa.ApiFramework.Core.FieldDescription description) {
    if (HasNamedField(description.Name)) {
      throw SelviZa.ApiFramework.Core.NVNamedValues.NameExists(description.Name);
    }
    var index = mSize;
    TypeInfo.Fields.Add(description);
    Indexes[description.Name] = index;
    // Arrays cannot grow in place, so a new array one longer is built with the old holders copied
    // into their same slots.
    var size = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[mExtensionFields.Length + 1];
    System.Array.Copy(mExtensionFields, size, mExtensionFields.Length);
    size[mExtensionFields.Length] = SelviZa.ApiFramework.Core.NVNamedValues.CreateAnyValue(description);
    mExtensionFields = size;
    // mSize is raised last, so the new position passes the bounds checks only once its holder
    // exists.
    mSize = TypeInfo.Fields.Count;
    return index;
  }

  /// <summary>
  /// Per-instance name table that, unlike the parent's static one, can take names added to this
  /// object alone. Its initializer runs before the base constructor, so it already exists when the
  /// constructor body fills it.
  /// </summary>
  private System.Collections.Hashtable mIndexes = new System.Collections.Hashtable();

  /// <summary>
  /// The base constructor sets TypeInfo first. CreateExtensionFields(0) then records every field
  /// name, parent names included, and builds a holder for each extra field. Finally mSize becomes
  /// the full field count.
  /// </summary>
  private NVTriangleStripEx(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
    CreateExtensionFields(0);
    mSize = typeInfo.Fields.Count;
  }

  /// <summary>
  /// Starts from a clone of this class's default description, so the one this instance extends is
  /// not the shared static copy.
  /// </summary>
  public NVTriangleStripEx() : this((SelviZa.ApiFramework.Core.TypeInfo) mDefaultTypeInfo.Clone(), false) {
  }

  /// <summary>
  /// Unlike the parent's matching constructor, this one clones the given description before using
  /// it.
  /// </summary>
  public NVTriangleStripEx(SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this((SelviZa.ApiFramework.Core.TypeInfo) typeInfo.Clone(), false) {
  }

  /// <summary>
  /// Builds a description with the given fields appended after the class's own, then passes it
  /// through the cloning constructor above.
  /// </summary>
  public NVTriangleStripEx(System.Collections.Generic.IList<SelviZa.ApiFramework.Core.FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {
  }

  /// <summary>
  /// Appends the descriptions in list order, so the first entry takes the first position after the
  /// declared fields; an empty list leaves only the declared fields.
  /// </summary>
  private static SelviZa.ApiFramework.Core.TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<SelviZa.ApiFramework.Core.FieldDescription> additionalFields) {
    var typeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVTriangleStripEx));
    foreach (var description in additionalFields) {
      typeInfo.Fields.Add(description);
    }
    return typeInfo;
  }

  /// <summary>
  /// Returns this instance's own table, so names added by AddField resolve only on this object.
  /// </summary>
  protected override Hashtable Indexes { get {
    return mIndexes;
  } }

  /// <summary>
  /// Every typed getter and setter below routes the same way: below mParentSize to NVTriangleStrip,
  /// at or past mSize to IndexOutOfBounds, and otherwise to slot index - mParentSize. A negative
  /// index also takes the parent branch. Example: with a parent size of 2 and one added field,
  /// position 2 reads slot 0 and position 3 throws.
  /// </summary>
  public override object GetValueByIndex(int index) {
    if (index < mParentSize) return base.GetValueByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetValue();
  }

  /// <summary>
  /// Setters route the same way; the early return keeps a parent position from reaching the slot
  /// array.
  /// </summary>
  public override void SetValueByIndex(int index, object value) {
    if (index < mParentSize) {
      base.SetValueByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetValue(value);
  }

  /// <summary>
  /// No type test is made here; the slot's AnyValue holder handles the boolean read.
  /// </summary>
  public override bool GetBooleanByIndex(int index) {
    if (index < mParentSize) return base.GetBooleanByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetBoolean();
  }

  public override void SetBooleanByIndex(int index, bool value) {
    if (index < mParentSize) {
      base.SetBooleanByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetBoolean(value);
  }

  public override byte GetByteByIndex(int index) {
    if (index < mParentSize) return base.GetByteByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetByte();
  }

  public override void SetByteByIndex(int index, byte value) {
    if (index < mParentSize) {
      base.SetByteByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetByte(value);
  }

  public override char GetCharByIndex(int index) {
    if (index < mParentSize) return base.GetCharByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetChar();
  }

  public override void SetCharByIndex(int index, char value) {
    if (index < mParentSize) {
      base.SetCharByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetChar(value);
  }

  public override short GetShortByIndex(int index) {
    if (index < mParentSize) return base.GetShortByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetShort();
  }

  public override void SetShortByIndex(int index, short value) {
    if (index < mParentSize) {
      base.SetShortByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetShort(value);
  }

  public override int GetIntByIndex(int index) {
    if (index < mParentSize) return base.GetIntByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetInt();
  }

  public override void SetIntByIndex(int index, int value) {
    if (index < mParentSize) {
      base.SetIntByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetInt(value);
  }

  public override long GetLongByIndex(int index) {
    if (index < mParentSize) return base.GetLongByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetLong();
  }

  public override void SetLongByIndex(int index, long value) {
    if (index < mParentSize) {
      base.SetLongByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetLong(value);
  }

  public override float GetFloatByIndex(int index) {
    if (index < mParentSize) return base.GetFloatByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetFloat();
  }

  public override void SetFloatByIndex(int index, float value) {
    if (index < mParentSize) {
      base.SetFloatByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetFloat(value);
  }

  public override double GetDoubleByIndex(int index) {
    if (index < mParentSize) return base.GetDoubleByIndex(index);
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    return mExtensionFields[index - mParentSize].GetDouble();
  }

  public override void SetDoubleByIndex(int index, double value) {
    if (index < mParentSize) {
      base.SetDoubleByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetDouble(value);
  }

  /// <summary>
  /// Enum values follow the same routing as the primitive setters.
  /// </summary>
  protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value) {
    if (index < mParentSize) {
      base.SetApiEnumByIndex(index, value);
      return;
    }
    if (index >= mSize) throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
    mExtensionFields[index - mParentSize].SetApiEnum(value);
  }

  /// <summary>
  /// After the base clone copies the two lists, the clone gets its own type description through
  /// CloneTypeInfo, its own copy of the name table and a cloned holder for each slot. AddField or a
  /// setter on one object then leaves the other's table and slots unchanged.
  /// </summary>
  public override object Clone() {
    var clone = (NVTriangleStripEx) base.Clone();
    clone.CloneTypeInfo();
    clone.mIndexes = (System.Collections.Hashtable) mIndexes.Clone();
    var len = mExtensionFields.GetLength(0);
    clone.mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[len];
    for (var i = 0; i < len; i++) {
      clone.mExtensionFields[i] = (SelviZa.ApiFramework.Core.NVNamedValues.AnyValue) mExtensionFields[i].Clone();
    }
    return clone;
  }

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
    // Each extra field is written under its own name after the parent's keys, so reading back
    // needs a description listing the same extra fields in the same order.
    base.SerializeFields(info, context);
    for (var i = mParentSize; i < TypeInfo.Fields.Count; i++) {
      mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
    }
  }

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
    // Rebuilds the slots when they are missing or fewer than the description's extra fields,
    // starting at mParentSize so only extra names are re-entered. mSize then matches the
    // description's field count, which bounds the read loop below.
    if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize) {
      CreateExtensionFields(mParentSize);
    }
    mSize = TypeInfo.Fields.Count;
    base.DeserializeFields(info, context);
    for (var i = mParentSize; i < mSize; i++) {
      mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
    }
  }

  /// <summary>
  /// The new field is nullable exactly when the given type's IsNullable says so.
  /// </summary>
  public void AddField(SelviZa.ApiFramework.Core.Identifier name, SelviZa.ApiFramework.Core.TypeInfo type, object value) {
    AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, type, type.IsNullable), value);
  }

  /// <summary>
  /// The value is stored through SetValueByIndex at the new position, the last slot. If that set
  /// throws, the field stays added.
  /// </summary>
  public void AddField(SelviZa.ApiFramework.Core.FieldDescription description, object value) {
    var index = AddField(description);
    SetValueByIndex(index, value);
  }

  /// <summary>
  /// Each primitive overload registers a non-nullable field of the matching type and stores the
  /// value with the matching typed setter. A duplicate name throws NameExists before anything is
  /// added.
  /// </summary>
  public void AddField(SelviZa.ApiFramework.Core.Identifier name, bool value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
    SetBooleanByIndex(index, value);
  }

  public void AddField(SelviZa.ApiFramework.Core.Identifier name, byte value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
    SetByteByIndex(index, value);
  }

  public void AddField(SelviZa.ApiFramework.Core.Identifier name, char value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(char)), false));
    SetCharByIndex(index, value);
  }

  public void AddField(SelviZa.ApiFramework.Core.Identifier name, short value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(short)), false));
    SetShortByIndex(index, value);
  }

  public void AddField(SelviZa.ApiFramework.Core.Identifier name, int value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(int)), false));
    SetIntByIndex(index, value);
  }

  public void AddField(SelviZa.ApiFramework.Core.Identifier name, long value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(long)), false));
    SetLongByIndex(index, value);
  }

  public void AddField(SelviZa.ApiFramework.Core.Identifier name, float value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(float)), false));
    SetFloatByIndex(index, value);
  }

  public void AddField(SelviZa.ApiFramework.Core.Identifier name, double value) {
    var index = AddField(new SelviZa.ApiFramework.Core.FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(double)), false));
    SetDoubleByIndex(index, value);
  }
}
}
