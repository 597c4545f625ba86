namespace SelviZa.TruViewPublish {

  #pragma warning disable 1591

  /// <summary>
  /// A named-value list whose standard options come from NVPublishOptions and whose extra fields
  /// can be added at run time. Positions are shared: standard fields come first, then added fields
  /// in the order they were added.
  /// </summary>
  [System.Serializable]
  [System.Reflection.Obfuscation(ApplyToMembers=true, Exclude=true)]
  [global::SelviZa.ApiFramework.Core.ExtendedNamedValues()]
  [global::SelviZa.ApiFramework.Core.TypeInfo("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishOptionsEx", global::SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
  public sealed class NVPublishOptionsEx : NVPublishOptions, global::SelviZa.ApiFramework.Core.IDynamicNamedValues {

#pragma warning restore 1591

    private static readonly global::SelviZa.ApiFramework.Core.TypeInfo
        mDefaultTypeInfo = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVPublishOptionsEx));
    private static readonly global::SelviZa.ApiFramework.Core.TypeInfo
        mParentTypeInfo = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVPublishOptions));
    /// <summary>
    /// Number of standard fields. Indexes below this go to the base class, and indexes from here up
    /// to mSize go to mExtensionFields[index - mParentSize]. For example, with 10 standard fields
    /// and 2 added ones, indexes 10 and 11 map to slots 0 and 1.
    /// </summary>
    private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

    /// <summary>
    /// Maps each field name to its position in the combined list. It is replaced with a copy in
    /// Clone so that names added to a clone do not show up in the original.
    /// </summary>
    private System.Collections.Hashtable mIndexes = new System.Collections.Hashtable();

    /// <summary>
    /// Holds one value for each field past the standard ones, in TypeInfo order. Its length is
    /// always TypeInfo.Fields.Count - mParentSize once construction or deserialization has
    /// finished.
    /// </summary>
    private global::SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[] mExtensionFields;

    /// <summary>
    /// Total field count: standard fields plus extension fields. Every accessor throws
    /// IndexOutOfBounds at or above this value, so it must only grow once the matching slot exists
    /// in mExtensionFields.
    /// </summary>
    private int mSize;

    /// <summary>
    /// Sizes the extension array to the fields beyond the standard ones and creates a fresh value
    /// for each. It registers names only from start onward: the constructor passes 0 to index every
    /// field, and deserialization passes mParentSize to touch only the extension fields.
    /// </summary>
    private void CreateExtensionFields(int start) {
      mExtensionFields = new global::SelviZa.ApiFramework.Core.NVNamedValues.AnyValue
          [TypeInfo.Fields.Count - mParentSize];
      for (int i = start; i < TypeInfo.Fields.Count; ++i) {
        mIndexes[TypeInfo.Fields[i].Name] = i;
        // Standard fields keep their values in the base class, so only later positions get a slot
        // here.
        if (i >= mParentSize) {
          mExtensionFields[i - mParentSize] =
              global::SelviZa.ApiFramework.Core.NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
        }
      }
    }

    /// <summary>
    /// Appends one field and returns its position. A name that already exists is rejected before
    /// anything is changed, so a duplicate leaves the list as it was.
    /// </summary>
    private int AddField(global::SelviZa.ApiFramework.Core.FieldDescription description) {
      if (HasNamedField(description.Name)) {
        throw global::SelviZa.ApiFramework.Core.NVNamedValues.NameExists(description.Name);
      }
      // The new field's position is the old total. For example, with 12 fields the new one gets
      // index 12 and mSize becomes 13.
      int result = mSize;
      TypeInfo.Fields.Add(description);
      // The name is registered at the position that the value will occupy in the combined list.
      this.Indexes[description.Name] = result;
      // The array grows by exactly one with each added field. Existing values are copied over so
      // that earlier settings survive.
      global::SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[] values =
          new global::SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[mExtensionFields.Length + 1];
      System.Array.Copy(mExtensionFields, values, mExtensionFields.Length);
      // The new slot starts with the default value that CreateAnyValue produces for the
      // description. Public AddField overloads then overwrite it.
      values[mExtensionFields.Length] = global::SelviZa.ApiFramework.Core.NVNamedValues.CreateAnyValue(description);
      mExtensionFields = values;
      // mSize is updated last, so index `result` is only accepted after its value slot exists.
      mSize = TypeInfo.Fields.Count;
      return result;
    }

    /// <summary>
    /// Takes ownership of typeInfo and adds fields to it directly. The public constructors pass a
    /// clone, so the shared default type info and the caller's instance are never changed.
    /// </summary>
    private NVPublishOptionsEx(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass)
        : base(typeInfo, true) {
      // Must run before mSize is set, because it builds the name table and extension slots for
      // every field already in typeInfo.
      CreateExtensionFields(0);
      mSize = typeInfo.Fields.Count;
    }

    /// <summary>
    /// Create a NVPublishOptionsEx with default TypeInfo
    /// </summary>
    public NVPublishOptionsEx()
        : this((global::SelviZa.ApiFramework.Core.TypeInfo) mDefaultTypeInfo.Clone(), false) {
    }

    /// <summary>
    /// Create a NVPublishOptionsEx with typeinfo
    /// </summary>
    public NVPublishOptionsEx(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo)
        : this((global::SelviZa.ApiFramework.Core.TypeInfo) typeInfo.Clone(), false) {
    }

    /// <summary>
    /// Create a NVPublishOptionsEx with customized type
    /// </summary>
    public NVPublishOptionsEx(
        System.Collections.Generic.IList<
        global::SelviZa.ApiFramework.Core.FieldDescription> additionalFields)
        : this(CreateTypeInfoFromFields(additionalFields)) {
    }

    /// <summary>
    /// Builds a type description made of the standard fields followed by additionalFields, in list
    /// order. The result is then cloned by the constructor that receives it. An empty list gives
    /// only the standard fields.
    /// </summary>
    private static global::SelviZa.ApiFramework.Core.TypeInfo CreateTypeInfoFromFields(
        System.Collections.Generic.IList<
        global::SelviZa.ApiFramework.Core.FieldDescription> additionalFields) {
      global::SelviZa.ApiFramework.Core.TypeInfo typeInfo =
          global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVPublishOptionsEx));
      foreach (global::SelviZa.ApiFramework.Core.FieldDescription description in additionalFields) {
        typeInfo.Fields.Add(description);
      }
      return typeInfo;
    }

    #region INamedValues implementation

    /// <summary>
    /// The hashtable which maps the names to the positions in the list.
    /// </summary>
    protected override System.Collections.Hashtable Indexes {
      get {
        return mIndexes;
      }
    }

    /// <summary>
    /// Gets the value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override object GetValueByIndex(int index) {
      // Same three-way split as every typed accessor below: standard fields go to the base,
      // extension fields go to their slot, and anything at or above mSize throws.
      if (index < mParentSize) {
        return base.GetValueByIndex(index);
      } else if (index < mSize) {
        // Conversion or type checks are left to the AnyValue slot.
        return mExtensionFields[index - mParentSize].GetValue();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetValueByIndex(int index, object value) {
      if (index < mParentSize) {
        base.SetValueByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetValue(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the bool value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override bool GetBooleanByIndex(int index) {
      if (index < mParentSize) {
        return base.GetBooleanByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetBoolean();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the bool value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetBooleanByIndex(int index, bool value) {
      if (index < mParentSize) {
        base.SetBooleanByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetBoolean(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the byte value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override byte GetByteByIndex(int index) {
      if (index < mParentSize) {
        return base.GetByteByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetByte();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the byte value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetByteByIndex(int index, byte value) {
      if (index < mParentSize) {
        base.SetByteByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetByte(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the char value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override char GetCharByIndex(int index) {
      if (index < mParentSize) {
        return base.GetCharByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetChar();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the char value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetCharByIndex(int index, char value) {
      if (index < mParentSize) {
        base.SetCharByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetChar(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the short value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override short GetShortByIndex(int index) {
      if (index < mParentSize) {
        return base.GetShortByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetShort();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the short value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetShortByIndex(int index, short value) {
      if (index < mParentSize) {
        base.SetShortByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetShort(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the int value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override int GetIntByIndex(int index) {
      if (index < mParentSize) {
        return base.GetIntByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetInt();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the int value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetIntByIndex(int index, int value) {
      if (index < mParentSize) {
        base.SetIntByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetInt(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the long value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override long GetLongByIndex(int index) {
      if (index < mParentSize) {
        return base.GetLongByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetLong();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the long value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetLongByIndex(int index, long value) {
      if (index < mParentSize) {
        base.SetLongByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetLong(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the float value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override float GetFloatByIndex(int index) {
      if (index < mParentSize) {
        return base.GetFloatByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetFloat();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the float value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetFloatByIndex(int index, float value) {
      if (index < mParentSize) {
        base.SetFloatByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetFloat(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Gets the double value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    public override double GetDoubleByIndex(int index) {
      if (index < mParentSize) {
        return base.GetDoubleByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetDouble();
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the double value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    public override void SetDoubleByIndex(int index, double value) {
      if (index < mParentSize) {
        base.SetDoubleByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetDouble(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Sets the ApiEnum value at the specified position in the list.
    /// </summary>
    /// <param name="index">
    /// The position in the list.
    /// </param>
    /// <param name="value">
    /// The value to be put at the specified position.
    /// </param>
    protected override void SetApiEnumByIndex(int index, global::SelviZa.ApiFramework.Core.ApiEnum value) {
      if (index < mParentSize) {
        base.SetApiEnumByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetApiEnum(value);
      } else {
        throw
            global::SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
      }
    }

    #endregion

    #region ICloneable implementation

    /// <summary>
    /// Creates an identical instance of a named value list.
    /// </summary>
    /// <returns>
    /// A new instance of a type derived from NamedValues containing the same
    /// elements as the original list.
    /// </returns>
    public override object Clone() {
      // The copy gets its own type info, name table and value slots. Adding a field to, or setting
      // a value on, either instance therefore does not affect the other.
      NVPublishOptionsEx t = (NVPublishOptionsEx) base.Clone();
      t.CloneTypeInfo();
      t.mIndexes = (System.Collections.Hashtable) t.mIndexes.Clone();
      // Every value is cloned individually rather than sharing the array.
      int fields = mExtensionFields.GetLength(0);
      t.mExtensionFields = new global::SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[fields];
      for (int i = 0; i < fields; ++i) {
        t.mExtensionFields[i] =
            (global::SelviZa.ApiFramework.Core.NVNamedValues.AnyValue) mExtensionFields[i].Clone();
      }
      return t;
    }

    #endregion

    #region ISerializable implementation

    /// <summary>
    /// Serializes the fields of a named value list into the specified
    /// serialization info.
    /// </summary>
    /// <param name="info">
    /// The SerializationInfo containing the fields of a named value list.
    /// </param>
    /// <param name="context">
    /// The StreamingContext for the serialization.
    /// </param>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
        Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) {
      // Standard fields are written first. Each extension value is stored under its field name,
      // which is how DeserializeFields finds it again.
      base.SerializeFields(info, context);
      for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i) {
        mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
      }
    }

    /// <summary>
    /// Deserializes the fields of a named value list from the specified
    /// serialization info.
    /// </summary>
    /// <param name="info">
    /// The SerializationInfo containing the fields of a named value list.
    /// </param>
    /// <param name="context">
    /// The StreamingContext for the deserialization.
    /// </param>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
        Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) {
      // After deserialization the array may be missing or shorter than the restored type info, so
      // it is rebuilt to match. Only the extension names are registered here.
      if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize) {
        CreateExtensionFields(mParentSize);
      }
      // mSize has to match the restored type info before any index-based access happens during
      // base deserialization.
      mSize = TypeInfo.Fields.Count;
      base.DeserializeFields(info, context);
      // Extension values are read by field name, so each name in TypeInfo must have been written
      // by SerializeFields.
      for (int i = mParentSize; i < mSize; ++i) {
        mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
      }
    }

    #endregion

    #region IDynamicNamedValuesFunctions

    /// <summary>
    /// Creates a new property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="type">The data type of the property.</param>
        global::SelviZa.ApiFramework.Core.TypeInfo type,
        /// <param name="value">The initial value of the property.</param>
        object value) {

      // Whether the new field may hold null is taken from the given type.
      AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name, type, type.IsNullable), value);
    }

    /// <summary>
    /// Creates a new property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="description">
        /// the field description containing name, type and default
        /// value.
        /// </param>
        global::SelviZa.ApiFramework.Core.FieldDescription description,
        /// <param name="value">
        /// The initial value of the property.
        /// </param>
        object value) {

      // The field is created with a default value first and then overwritten through the index
      // path. If the name already exists, the exception is thrown before any value is set.
      int position = AddField(description);
      SetValueByIndex(position, value);
    }

    /// <summary>
    /// Creates a new BOOL property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        bool value) {

      // The typed overloads below all create a non-nullable field of the matching primitive type
      // and then set its initial value by position.
      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
      SetBooleanByIndex(position, value);
    }

    /// <summary>
    /// Creates a new BYTE property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        byte value) {

      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
      SetByteByIndex(position, value);
    }

    /// <summary>
    /// Creates a new CHAR property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        char value) {

      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(char)), false));
      SetCharByIndex(position, value);
    }

    /// <summary>
    /// Creates a new SHORT property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        short value) {

      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(short)), false));
      SetShortByIndex(position, value);
    }

    /// <summary>
    /// Creates a new INT property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        int value) {

      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(int)), false));
      SetIntByIndex(position, value);
    }

    /// <summary>
    /// Creates a new LONG property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        long value) {

      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(long)), false));
      SetLongByIndex(position, value);
    }

    /// <summary>
    /// Creates a new FLOAT property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        float value) {

      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(float)), false));
      SetFloatByIndex(position, value);
    }

    /// <summary>
    /// Creates a new DOUBLE property for this NVPublishOptions.
    /// If the named value list is already part of a project, it should
    /// be created using the Project functions.
    /// </summary>
    public void AddField(
        /// <param name="name">The name of the property.</param>
        global::SelviZa.ApiFramework.Core.Identifier name,
        /// <param name="value">The initial value of the property.</param>
        double value) {

      int position = AddField(new global::SelviZa.ApiFramework.Core.FieldDescription(name,
        global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(double)), false));
      SetDoubleByIndex(position, value);
    }

    #endregion
  }
}
