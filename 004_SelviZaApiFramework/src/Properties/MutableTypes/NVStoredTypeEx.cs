/*
 * Holds a named-values record whose field list can grow at runtime. Fields known to the parent
 * type are stored by the base class, and fields past the parent's count live in a per-instance
 * array of AnyValue slots. Each instance works on a cloned TypeInfo, so AddField appends to that
 * instance's own field list, name-to-index map and slot array together, keeping mSize equal to the
 * field count. Every typed index accessor sends indexes below the parent count to the base class,
 * rejects indexes at or past mSize, and maps the rest to index minus parent count. Clone,
 * serialization and deserialization repeat that split for the extension slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using AnyValue = SelviZa.ApiFramework.Core.NVNamedValues.AnyValue;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
  /// <summary>
  /// Special version of NVStoredType for runtime extension of fields.
  /// We use a separate class from NVStoredType to minimize the performance
  /// penalty for normal objects, which should never have a reason to use
  /// extensible fields.
  /// - Can be extended in runtime with AddField()
  /// - Does not support inheritance. The type hierarchy is that it is inherited from
  ///   NamedValues. (it may seem odd to inherit a class that exists at run-time from
  ///   something that is declared at compile-time, but the semantics is actually correct:
  ///   any StoredTypeEx is also a NamedValues, whatever fields it may contain).
  /// </summary>
  [Serializable]
  [System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
  [ExtendedNamedValues]
  [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.StoredTypeEx",
    TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
  public sealed class NVStoredTypeEx : NVStoredType, IDynamicNamedValues
  {
    /// <summary>
    /// The parameterless constructor clones this default type info for each instance; the parent's
    /// type info only supplies the field count that separates base-stored fields from extension
    /// fields.
    /// </summary>
    private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVStoredTypeEx));
    private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVStoredType));

    /// <summary>
    /// One slot per field past the parent's count; slot k holds the field at index mParentSize + k.
    /// </summary>
    private AnyValue[] mExtensionFields;
    /// <summary>
    /// Total field count of this instance and the exclusive upper bound for every index accessor.
    /// </summary>
    private int mSize;

    /// <summary>
    /// Per-instance name-to-index map returned by Indexes, so lookups by name see this object's own
    /// extension fields.
    /// </summary>
    private Hashtable mIndexes = new Hashtable();
    /// <summary>
    /// Must stay below mParentTypeInfo, because static fields initialize in textual order and an
    /// earlier position would read it while still null.
    /// </summary>
    private static readonly int mParentSize = mParentTypeInfo.Fields.Count; //exludes extension fields, if any

    /// <summary>
    /// Allocates a fresh slot array sized to the fields past the parent count, discarding any
    /// earlier slots, and maps names to indexes for fields from start on; slots are created only
    /// for indexes at or past mParentSize. The constructor passes 0 to map every field,
    /// deserialization passes mParentSize to map only extension fields.
    /// </summary>
    private void CreateExtensionFields(int start)
    {
      mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
      for (int i = start; i < TypeInfo.Fields.Count; i++)
      {
        mIndexes[TypeInfo.Fields[i].Name] = i;
        if (i >= mParentSize)
        {
          mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
        }
      }
    }

    /// <summary>
    /// Appends one field and returns its index; a duplicate name throws before anything changes.
    /// Example: with 5 parent fields and one extension, mSize is 6, so the new field gets index 6,
    /// the slot array grows from 1 to 2, slot 1 (6 - 5) gets a fresh value, and mSize becomes 7.
    /// </summary>
    private int AddField(FieldDescription description)
    {
      if (HasNamedField(description.Name))
      {
        throw (NVNamedValues.NameExists(description.Name));
      }

      // The new index is the old mSize, which relies on mSize still matching the field count.
      int size = mSize;
      TypeInfo.Fields.Add(description);
      Indexes[description.Name] = size;

      // Growing by copying into an array one longer keeps the existing slot objects and their
      // values.
      AnyValue[] oldValues = mExtensionFields;
      mExtensionFields = new AnyValue[mExtensionFields.Length + 1];
      Array.Copy(oldValues, mExtensionFields, oldValues.Length);
      mExtensionFields[oldValues.Length] = NVNamedValues.CreateAnyValue(description);

      // Updated last, so the bounds checks accept the new index only once its slot exists.
      mSize = TypeInfo.Fields.Count;
      return size;
    }

    /// <summary>
    /// Every public constructor ends here with an already cloned TypeInfo; after the base class
    /// gets it, slots and the name map are built for all its fields.
    /// </summary>
    private NVStoredTypeEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
    {
      CreateExtensionFields(0);
      mSize = typeInfo.Fields.Count;
    }

    /// <summary>
    /// creates named values with same field as base class
    /// </summary>
    public NVStoredTypeEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
    {
    }
    /// <summary>
    /// Clones the given type info so fields added later reach only this instance, not the caller's
    /// TypeInfo.
    /// </summary>
    public NVStoredTypeEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false)
    {
    }

    /// <summary>
    /// Initialize object with same fields as base class plus additionalFields
    /// </summary>
    public NVStoredTypeEx(IList<FieldDescription> additionalFields)
        : this(CreateTypeInfoFromFields(additionalFields))
    {
    }

    /// <summary>
    /// Starts from the type info returned for NVStoredTypeEx and appends the given fields in order,
    /// so they take the indexes right after the existing ones; the chained constructor then clones
    /// the result.
    /// </summary>
    private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
    {
      TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVStoredTypeEx));
      foreach (FieldDescription field in additionalFields)
      {
        typeInfo.Fields.Add(field);
      }
      return typeInfo;
    }

    /// <summary>
    /// Returns the instance map rather than a shared one, because extension fields differ per
    /// object.
    /// </summary>
    protected override Hashtable Indexes
    {
      get
      {
        return mIndexes;
      }
    }

    /// <summary>
    /// Example with 5 parent fields and 2 extensions (mSize 7): index 3 goes to the base class,
    /// index 6 reads slot 1, index 7 throws. Negative indexes take the first branch and are left to
    /// the base class.
    /// </summary>
    public override object GetValueByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetValueByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetValue();
    }

    /// <summary>
    /// Writes follow the same three-way split as reads; a value for an extension field goes into
    /// its AnyValue slot.
    /// </summary>
    public override void SetValueByIndex(int index, object value)
    {
      if (index < mParentSize)
      {
        base.SetValueByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetValue(value);
    }

    // Getters must be overwritten, to call of super class, if the
    // index is below mParentSize, but must overwrite, if
    // its above mparentSize for accessing the extension fields
    public override Boolean GetBooleanByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetBooleanByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetBoolean();
    }

    public override void SetBooleanByIndex(int index, Boolean value)
    {
      if (index < mParentSize)
      {
        base.SetBooleanByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetBoolean(value);
    }

    public override Byte GetByteByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetByteByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetByte();
    }

    public override void SetByteByIndex(int index, Byte value)
    {
      if (index < mParentSize)
      {
        base.SetByteByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetByte(value);
    }

    public override Char GetCharByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetCharByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetChar();
    }

    public override void SetCharByIndex(int index, Char value)
    {
      if (index < mParentSize)
      {
        base.SetCharByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetChar(value);
    }

    public override Int16 GetShortByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetShortByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetShort();
    }

    public override void SetShortByIndex(int index, Int16 value)
    {
      if (index < mParentSize)
      {
        base.SetShortByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetShort(value);
    }

    public override Int32 GetIntByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetIntByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetInt();
    }

    public override void SetIntByIndex(int index, Int32 value)
    {
      if (index < mParentSize)
      {
        base.SetIntByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetInt(value);
    }

    public override Int64 GetLongByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetLongByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetLong();
    }

    public override void SetLongByIndex(int index, Int64 value)
    {
      if (index < mParentSize)
      {
        base.SetLongByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetLong(value);
    }

    public override Single GetFloatByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetFloatByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetFloat();
    }

    public override void SetFloatByIndex(int index, Single value)
    {
      if (index < mParentSize)
      {
        base.SetFloatByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetFloat(value);
    }

    public override Double GetDoubleByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetDoubleByIndex(index);
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      return mExtensionFields[index - mParentSize].GetDouble();
    }

    public override void SetDoubleByIndex(int index, Double value)
    {
      if (index < mParentSize)
      {
        base.SetDoubleByIndex(index, value);
        return;
      }

      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }

      mExtensionFields[index - mParentSize].SetDouble(value);
    }

    /// <summary>
    /// Same split as the public setters, kept protected like the base member it overrides.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value)
    {
      if (index < mParentSize)
      {
        base.SetApiEnumByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw (NVNamedValues.IndexOutOfBounds(index));
      }
      mExtensionFields[index - mParentSize].SetApiEnum(value);
    }

    /// <summary>
    /// Gives the clone its own TypeInfo, name map and separately cloned extension slots, so adding
    /// a field to one object or setting an extension value on it does not show on the other.
    /// </summary>
    public override object Clone()
    {
      NVStoredTypeEx clone = (NVStoredTypeEx)base.Clone();
      clone.CloneTypeInfo();
      // A shallow Hashtable copy is enough here, since the values are index integers and nothing
      // inside them is shared.
      clone.mIndexes = (Hashtable)clone.mIndexes.Clone();
      int size = mExtensionFields.GetLength(0);
      clone.mExtensionFields = new AnyValue[size];
      for (int i = 0; i < size; i++)
      {
        clone.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
      }
      return clone;
    }

    // both, deserialize and serialize must be overwritten
    // to support extension
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context)
    {
      base.SerializeFields(info, context);
      // Extension values are written under their field names after the base class writes its own
      // fields.
      for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
      {
        mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
      }
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context)
    {
      // Rebuilds the slots when they are absent or fewer than the field list needs; passing
      // mParentSize adds only extension names to the map.
      if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize))
      {
        CreateExtensionFields(mParentSize);
      }
      // Set before the base call and the loop so the index bounds and the loop limit cover every
      // field in the type info.
      mSize = TypeInfo.Fields.Count;
      base.DeserializeFields(info, context);

      // Each slot reads the entry stored under its field name, mirroring SerializeFields.
      for (int i = mParentSize; i < mSize; i++)
      {
        mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
      }
    }

    /// <summary>
    /// Nullability of the new field follows the given type's IsNullable.
    /// </summary>
    public void AddField(Identifier name, TypeInfo type, Object value)
    {
      FieldDescription description = new FieldDescription(name, type, type.IsNullable);
      AddField(description, value);
    }

    /// <summary>
    /// Registers the field first, then stores the value through the generic setter at the returned
    /// index.
    /// </summary>
    public void AddField(FieldDescription description, Object value)
    {
      int size = AddField(description);
      SetValueByIndex(size, value);
    }

    /// <summary>
    /// Typed overloads declare non-nullable fields of the matching primitive type and store through
    /// the typed setter instead of the object path.
    /// </summary>
    public void AddField(Identifier name, bool value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
      SetBooleanByIndex(size, value);
    }

    public void AddField(Identifier name, byte value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
      SetByteByIndex(size, value);
    }

    public void AddField(Identifier name, char value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
      SetCharByIndex(size, value);
    }

    public void AddField(Identifier name, short value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
      SetShortByIndex(size, value);
    }

    public void AddField(Identifier name, int value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
      SetIntByIndex(size, value);
    }

    public void AddField(Identifier name, long value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
      SetLongByIndex(size, value);
    }

    public void AddField(Identifier name, float value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
      SetFloatByIndex(size, value);
    }

    /// <summary>
    /// Same pattern as the other typed overloads; a duplicate name throws before the field list
    /// changes, so no value is stored.
    /// </summary>
    public void AddField(Identifier name, double value)
    {
      int size = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
      SetDoubleByIndex(size, value);
    }
  }
}
