using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Mesh {
  /// <summary>
  /// See <see cref="MeshTriangleEx"/> for more Information.
  /// </summary>
  [Serializable]
  [Obfuscation(Exclude=true, ApplyToMembers=true)]
  [ExtendedNamedValues]
  [TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.MeshTriangleEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
  public sealed class NVMeshTriangleEx : NVMeshTriangle {
    #region ctor
    /// <summary>
    /// Each default-constructed instance clones this TypeInfo, so adding fields to one instance
    /// does not change the shared default.
    /// </summary>
    private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVMeshTriangleEx));
    private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVMeshTriangle));
    /// <summary>
    /// Positions 0 to mParentSize - 1 always belong to the base record, and extension field k lives
    /// at mParentSize + k. For example, with 5 parent fields the first added field has index 5 and
    /// sits in mExtensionFields[0].
    /// </summary>
    private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

    private System.Collections.Hashtable mIndexes = new System.Collections.Hashtable();
    private AnyValue[] mExtensionFields;
    private int mSize;

    /// <summary>
    /// Default constructor creates an instance with the default TypeInfo and set values to their default.
    /// </summary>
    public NVMeshTriangleEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) {}

    /// <summary>
    /// Constructor for an MeshTriangleEx using TypeInfo given. This would enable turning off
    /// certain fields in the type info using the TypeInfo to save space by not using not required fields.
    /// If the supplied typeInfo is compatible, this NamedValues may actually be fully compliant to the given extension
    /// interface. Please refer to the <see cref="TypeInfo"/> documentation for more information on compatibility.
    /// </summary>
    public NVMeshTriangleEx(TypeInfo typeInfo) : this(typeInfo, false) { }

    /// <summary>
    /// Constructor for an MeshTriangleEx using additional fields given. This will use the default type info
    /// and create a copy extended with the given additional fields. Defaults of additional fields will be used.
    /// </summary>
    public NVMeshTriangleEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {}

    private NVMeshTriangleEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
      // Passing 0 registers every field name, parent and extension, in mIndexes with its position.
      // The Indexes override hands this table to name-based lookup, so a name missing here cannot
      // be found by name. It runs after the base constructor so that TypeInfo already holds the
      // given fields.
      CreateExtensionFields(0);
      // mSize is the total field count. Valid indexes are 0 to mSize - 1. Indexes below
      // mParentSize go to the base class and the rest go to mExtensionFields.
      mSize = typeInfo.Fields.Count;
    }

    /// <summary>
    /// The added fields are appended after the standard ones in the order given, so their indexes
    /// run upward from mParentSize. An empty list gives a record with no extension fields.
    /// </summary>
    private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields) {
      TypeInfo result = TypeInfoFactory.GetTypeInfo(typeof(NVMeshTriangleEx));
      foreach (FieldDescription field in additionalFields) {
        result.Fields.Add(field);
      }
      return result;
    }
    #endregion

    #region NamedValues overrides
    protected override Hashtable Indexes {
      get { return mIndexes; }
    }


    public override object GetValueByIndex(int index) {
      if (index < mParentSize)
        return base.GetValueByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      // Negative indexes fall into the parent branch above. Only indexes from mParentSize to mSize
      // - 1 reach the extension array. Every typed getter and setter below follows this same
      // split.
      return mExtensionFields[index - mParentSize].GetValue();
    }

    public override void SetValueByIndex(int index, object value) {
      if (index < mParentSize) {
        base.SetValueByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetValue(value);
    }

    public override bool GetBooleanByIndex(int index) {
      if (index < mParentSize)
        return base.GetBooleanByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetBoolean();
    }

    public override void SetBooleanByIndex(int index, bool value) {
      if (index < mParentSize) {
        base.SetBooleanByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetBoolean(value);
    }

    public override byte GetByteByIndex(int index) {
      if (index < mParentSize)
        return base.GetByteByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetByte();
    }

    public override void SetByteByIndex(int index, byte value) {
      if (index < mParentSize) {
        base.SetByteByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetByte(value);
    }

    public override char GetCharByIndex(int index) {
      if (index < mParentSize)
        return base.GetCharByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetChar();
    }

    public override void SetCharByIndex(int index, char value) {
      if (index < mParentSize) {
        base.SetCharByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetChar(value);
    }

    public override short GetShortByIndex(int index) {
      if (index < mParentSize)
        return base.GetShortByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetShort();
    }

    public override void SetShortByIndex(int index, short value) {
      if (index < mParentSize) {
        base.SetShortByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetShort(value);
    }

    public override int GetIntByIndex(int index) {
      if (index < mParentSize)
        return base.GetIntByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetInt();
    }

    public override void SetIntByIndex(int index, int value) {
      if (index < mParentSize) {
        base.SetIntByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetInt(value);
    }

    public override long GetLongByIndex(int index) {
      if (index < mParentSize)
        return base.GetLongByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetLong();
    }

    public override void SetLongByIndex(int index, long value) {
      if (index < mParentSize) {
        base.SetLongByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetLong(value);
    }

    public override float GetFloatByIndex(int index) {
      if (index < mParentSize)
        return base.GetFloatByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetFloat();
    }

    public override void SetFloatByIndex(int index, float value) {
      if (index < mParentSize) {
        base.SetFloatByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetFloat(value);
    }

    public override double GetDoubleByIndex(int index) {
      if (index < mParentSize)
        return base.GetDoubleByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetDouble();
    }

    public override void SetDoubleByIndex(int index, double value) {
      if (index < mParentSize) {
        base.SetDoubleByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetDouble(value);
    }

    protected override void SetApiEnumByIndex(int index, ApiEnum value) {
      if (index < mParentSize) {
        base.SetApiEnumByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetApiEnum(value);
    }

    public override object Clone() {
      NVMeshTriangleEx result = (NVMeshTriangleEx) base.Clone();
      // Each AnyValue is cloned into a new array, so the copy and the original never share
      // extension values. A change to one record's added field does not show in the other.
      int size = mExtensionFields.GetLength(0);
      result.mExtensionFields = new AnyValue[size];
      for (int i=0; i<size; i++) {
        result.mExtensionFields[i] = (AnyValue) mExtensionFields[i].Clone();
      }
      return result;
    }

    /// <summary>
    /// Serializes structure values into the given serializationInfo object.
    /// </summary>
    /// <param name="info">The SerializationInfo in which to store the data.</param>
    /// <param name="context">The StreamingContext.</param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context) {
      base.SerializeFields(info, context);
      // Extension values are stored under their field names, after the base fields.
      // Deserialization reads them back by the same names.
      for (int i=mParentSize; i<TypeInfo.Fields.Count; i++)
        mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
    }

    /// <summary>
    /// Puts previously serialized data back into the structure.
    /// </summary>
    /// <param name="info">The SerializationInfo from which to retrieve the data.</param>
    /// <param name="context">The StreamingContext from which to retrieve the data.</param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
      // The extension array is rebuilt only when it is null or has fewer slots than the extension
      // fields the TypeInfo now lists. Starting at mParentSize registers only the extension field
      // names in mIndexes. Parent names are left as they already are.
      if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
        CreateExtensionFields(mParentSize);
      // mSize has to follow the current TypeInfo before any field is read back. The index checks
      // in the by-index methods compare against it.
      mSize = TypeInfo.Fields.Count;
      base.DeserializeFields(info, context);
      for (int i=mParentSize; i<mSize; i++)
        mExtensionFields[i-mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
    }

    /// <summary>
    /// Serialize an instance using a <see cref="PrimitiveNamedValuesSerializer"/>.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
      base.Serialize(serializer);
      // Whole-record serialization writes the base fields first and then every extension slot in
      // index order, with no names. Deserialize must read in exactly the same order and count, so
      // both sides need the same TypeInfo.
      for (int i=0, size=mExtensionFields.GetLength(0); i<size; i++)
        mExtensionFields[i].Serialize(serializer);
    }

    /// <summary>
    /// Deserialize an instance using a <see cref="PrimitiveNamedValuesDeserializer"/>.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      base.Deserialize(deserializer);
      // This reads in the same order as Serialize writes: base fields first, then the extension
      // slots by array length.
      for (int i=0, size=mExtensionFields.GetLength(0); i<size; i++)
        mExtensionFields[i].Deserialize(deserializer);
    }

    /// <summary>
    /// Serializes the field at the given index using the supplied <see cref="PrimitiveNamedValuesSerializer"/>.
    /// </summary>
    /// <param name="serializer">Serializer instance used for serialization.</param>
    /// <param name="index">Index of field to serialize.</param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
      if (index<mParentSize) {
        base.SerializeByIndex(serializer, index);
        return;
      }
      // Only indexes from mParentSize to mSize - 1 get here. For example, with 5 parent fields and
      // 2 added, index 6 maps to mExtensionFields[1] and index 7 throws.
      if (index>=mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index-mParentSize].Serialize(serializer);
    }

    /// <summary>
    /// Deserializes the field at the given index using the given <see cref="PrimitiveNamedValuesDeserializer"/>.
    /// </summary>
    /// <param name="deserializer">Deserializer instance used for deserialization.</param>
    /// <param name="index">Index of field to deserialize.</param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
      if (index<mParentSize) {
        base.DeserializeByIndex(deserializer, index);
        return;
      }
      if (index>=mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index-mParentSize].Deserialize(deserializer);
    }

    /// <summary>
    /// Serializes the fields in the given index range.
    /// </summary>
    /// <param name="serializer">PrimitiveNamedValuesSerializer to use.</param>
    /// <param name="start">First field to serialize (inclusive).</param>
    /// <param name="end">Last field to serialize (inclusive).</param>
    protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
      if (start<mParentSize) {
        // A range that crosses the boundary is split. For example, with 5 parent fields and a
        // range of 3 to 7, the base handles 3 to 4, then start moves to 5, and extension slots 0
        // to 2 are written.
        int parentEnd= (end<mParentSize) ? end : (mParentSize-1);
        base.InnerSerializeByIndexRange(serializer, start, parentEnd);
        start= mParentSize;
      }
      // When the whole range lies inside the parent, start has been moved to mParentSize, which is
      // past end. The extension loop is then skipped.
      if (end>=start) {
        start-= mParentSize;
        end-= mParentSize;
        // Both ends are inclusive, so the loop uses <=.
        for (int i=start; i<=end; i++) 
          mExtensionFields[i].Serialize(serializer);
      }
    }

    /// <summary>
    /// Deserializes the fields in the given index range.
    /// </summary>
    /// <param name="deserializer">PrimitiveNamedValuesDeserializer to use.</param>
    /// <param name="start">First field to deserialize (inclusive).</param>
    /// <param name="end">Last field to deserialize (inclusive).</param>
    protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
      if (start<mParentSize) {
        // This mirrors the split in InnerSerializeByIndexRange, so a range is read back in the
        // same order it was written.
        int parentEnd= (end<mParentSize) ? end : (mParentSize-1);
        base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
        start= mParentSize;
      }
      if (end>=start) {
        start-= mParentSize;
        end-= mParentSize;
        for (int i=start; i<=end; i++) 
          mExtensionFields[i].Deserialize(deserializer);
      }
    }

    private void CreateExtensionFields(int start) {
      // The array holds one AnyValue per field beyond the parent's. Each is created with its
      // field's default value.
      mExtensionFields = new AnyValue[TypeInfo.Fields.Count-mParentSize];
      for (int i=start; i<TypeInfo.Fields.Count; i++) {
        // A later entry with the same name overwrites an earlier one in mIndexes. Name lookup then
        // gives the higher index.
        mIndexes [TypeInfo.Fields[i].Name] = i;
        if (i>=mParentSize) {
          mExtensionFields[i-mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
        }
      }
    }
    #endregion

  }
}
