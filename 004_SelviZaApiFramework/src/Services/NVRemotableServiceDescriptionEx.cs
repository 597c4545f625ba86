#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;

using SelviZa.ApiFramework;

using SelviZa.ApiFramework.Core;

#endregion

namespace SelviZa.ApiFramework.Services
{
  /// <summary>
  /// Description of a remotable service with capabilities for extending the description
  /// </summary>
  [
  Serializable(),
  System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true),
  ExtendedNamedValues,
  TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceDescriptionEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")
  ]
  public sealed class NVRemotableServiceDescriptionEx : NVRemotableServiceDescription, IDynamicNamedValues, INamedValues, ICloneable, ISerializable
  {
    #region Static Fields
    /// <summary>
    /// Type info for this class, cloned by the parameterless constructor so fields added to one
    /// instance never reach the shared static copy.
    /// </summary>
    private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVRemotableServiceDescriptionEx));
    private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVRemotableServiceDescription));
    /// <summary>
    /// Fields with an index below this count belong to the parent and are handled by the base
    /// class; every index at or above it maps to mExtensionFields[index - mParentSize]. For
    /// example, with 6 parent fields, index 8 is extension slot 2.
    /// </summary>
    private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
    #endregion

    #region Non-Static Fields
    /// <summary>
    /// Holds one AnyValue per field beyond the parent fields, in field order. Its length stays
    /// equal to TypeInfo.Fields.Count - mParentSize.
    /// </summary>
    private AnyValue[] mExtensionFields;
    /// <summary>
    /// Maps field names to their absolute index, parent fields included, so the inherited
    /// named-value methods can resolve names for both kinds.
    /// </summary>
    private Hashtable mIndexes = new Hashtable();
    /// <summary>
    /// Total field count, parent fields included. Any index at or above it is out of bounds.
    /// </summary>
    private int mSize;
    #endregion

    #region Constructor
    /// <summary>
    /// constructs from type info that already is a copy of what we want
    /// </summary>
    private NVRemotableServiceDescriptionEx(TypeInfo typeInfo, bool fromSubclass)
      : base(typeInfo, true)
    {
      // Starting at 0 puts parent field names into mIndexes as well as extension names, but only
      // fields at or above mParentSize get an AnyValue.
      CreateExtensionFields(0);
      mSize = typeInfo.Fields.Count;
    }
    
    /// <summary>
    /// Instantiates a NVRemotableServiceDescriptionEx m
    /// with TypeInfo from RemotableServiceDescriptionEx
    /// </summary>
    public NVRemotableServiceDescriptionEx()
      : this((TypeInfo) mDefaultTypeInfo.Clone(), false)
    { }

    /// <summary>
    /// Instantiates a NVRemotableServiceDescriptionEx from a copy of the given type info.
    /// </summary>
    /// <param name="typeInfo">The type info describing the fields.</param>
    public NVRemotableServiceDescriptionEx(TypeInfo typeInfo)
      : this((TypeInfo) typeInfo.Clone(), false)
    { }

    /// <summary>
    /// Instantiates a NVRemotableServiceDescriptionEx from an additional field
    /// </summary>
    /// <param name="additionalFields">The additional field.</param>
    public NVRemotableServiceDescriptionEx(IList<FieldDescription> additionalFields) : 
      this(CreateTypeInfoFromFields(additionalFields))
    {}

    /// <summary>
    /// Builds the type info from this class's own type info plus the given fields, in list order.
    /// The public constructor then clones the result before it is used.
    /// </summary>
    private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
    {
      TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVRemotableServiceDescriptionEx));
      foreach (FieldDescription field in additionalFields)
      {
        typeInfo.Fields.Add(field);
      }
      return typeInfo;
    }

    private void CreateExtensionFields(int start)
    {
      // The array is sized from the current type info, so a type info holding only parent fields
      // gives an empty array, not null.
      mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
      for (int i = start; i < TypeInfo.Fields.Count; i++)
      {
        // A later field with the same name overwrites the earlier index, so duplicate names in a
        // type info are not rejected here.
        mIndexes[TypeInfo.Fields[i].Name] = i;
        if (i >= mParentSize)
        {
          mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
        }
      }
    }
    #endregion

    #region Propertie(s)
    /// <summary>
    /// Hashtable of names to indexes will be asked for by the NVNamedValues
    /// implementation so that we don't have to reimplement the named value
    /// methods.
    /// </summary>
    protected override Hashtable Indexes
    {
      get { return mIndexes; }
    }
    #endregion

    #region Index Based Setset(s)

    #region All
    /// <summary>
    /// Get the value at the specified index
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    public override object GetValueByIndex(int index)
    {
      // Every typed getter and setter below follows the same routing. Parent indexes go to the
      // base class, indexes at or above mSize throw, and the rest are offset into
      // mExtensionFields. A negative index takes the base branch.
      if (index < mParentSize)
      {
        return base.GetValueByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetValue();
    }

    /// <summary>
    /// Set the value at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">value to set</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is incompatible with index position value type</exception>
    public override void SetValueByIndex(int index, object value)
    {
      if (index < mParentSize)
      {
        base.SetValueByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetValue(value);
    }

    #endregion

    #region Boolean
    /// <summary>
    /// Gets the value of the Boolean at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Boolean</exception>
    public override bool GetBooleanByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetBooleanByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetBoolean();
    }

    /// <summary>
    /// Sets the value of the Boolean at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Boolean</exception>
    public override void SetBooleanByIndex(int index, bool value)
    {
      if (index < mParentSize)
      {
        base.SetBooleanByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetBoolean(value);
    }

    #endregion

    #region Byte
    /// <summary>
    /// Gets the value of the Byte at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Byte</exception>
    public override byte GetByteByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetByteByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetByte();
    }

    /// <summary>
    /// Sets the value of the Byte at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Byte</exception>
    public override void SetByteByIndex(int index, byte value)
    {
      if (index < mParentSize)
      {
        base.SetByteByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetByte(value);
    }

    #endregion

    #region Char
    /// <summary>
    /// Gets the value of the Char at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Char</exception>
    public override char GetCharByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetCharByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetChar();
    }

    /// <summary>
    /// Sets the value of the Char at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Char</exception>
    public override void SetCharByIndex(int index, char value)
    {
      if (index < mParentSize)
      {
        base.SetCharByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetChar(value);
    }

    #endregion

    #region Short
    /// <summary>
    /// Gets the value of the Short at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Short</exception>
    public override short GetShortByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetShortByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetShort();
    }

    /// <summary>
    /// Sets the value of the Short at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Short</exception>
    public override void SetShortByIndex(int index, short value)
    {
      if (index < mParentSize)
      {
        base.SetShortByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetShort(value);
    }

    #endregion

    #region Int
    /// <summary>
    /// Gets the value of the Int at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Int</exception>
    public override int GetIntByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetIntByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetInt();
    }

    /// <summary>
    /// Sets the value of the Int at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Int</exception>
    public override void SetIntByIndex(int index, int value)
    {
      if (index < mParentSize)
      {
        base.SetIntByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetInt(value);
    }

    #endregion

    #region Long
    /// <summary>
    /// Gets the value of the Long at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Long</exception>
    public override long GetLongByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetLongByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetLong();
    }

    /// <summary>
    /// Sets the value of the Long at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Long</exception>
    public override void SetLongByIndex(int index, long value)
    {
      if (index < mParentSize)
      {
        base.SetLongByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetLong(value);
    }

    #endregion

    #region Float
    /// <summary>
    /// Gets the value of the Float at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Float</exception>
    public override float GetFloatByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetFloatByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetFloat();
    }

    /// <summary>
    /// Sets the value of the Float at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Float</exception>
    public override void SetFloatByIndex(int index, float value)
    {
      if (index < mParentSize)
      {
        base.SetFloatByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetFloat(value);
    }

    #endregion

    #region Double
    /// <summary>
    /// Gets the value of the Double at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Double</exception>
    public override double GetDoubleByIndex(int index)
    {
      if (index < mParentSize)
      {
        return base.GetDoubleByIndex(index);
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      return mExtensionFields[index - mParentSize].GetDouble();
    }

    /// <summary>
    /// Sets the value of the Double at the specified index.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">The value to store</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a Double</exception>
    public override void SetDoubleByIndex(int index, double value)
    {
      if (index < mParentSize)
      {
        base.SetDoubleByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetDouble(value);
    }

    #endregion

    #region ApiEnum
    /// <summary>
    /// Set the value at the specified index as an ApiEnum.
    /// </summary>
    /// <param name="index">index of value</param>
    /// <param name="value">value to set</param>
    /// <exception cref="System.IndexOutOfRangeException">index is out of bounds</exception>
    /// <exception cref="System.InvalidCastException">value is not a ApiEnum</exception>
    protected override void SetApiEnumByIndex(int index, ApiEnum value)
    {
      if (index < mParentSize)
      {
        base.SetApiEnumByIndex(index, value);
        return;
      }
      if (index >= mSize)
      {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
      mExtensionFields[index - mParentSize].SetApiEnum(value);
    }

    #endregion

    #endregion

    #region Clone
    /// <summary>
    /// Clones a NVRemotableServiceDescriptionEx.
    /// </summary>
    /// <remarks>
    /// The Clone method will return a copy of the NVRemotableServiceDescriptionEx.
    /// </remarks>
    public override object Clone()
    {
      // The base clone leaves the clone sharing this instance's table, array and type info. Each
      // is replaced below so that adding a field to the clone cannot change this instance.
      NVRemotableServiceDescriptionEx result = (NVRemotableServiceDescriptionEx) base.Clone();
      result.CloneTypeInfo();
      // The table holds only names and integer indexes, so a shallow copy is enough to separate
      // the two instances.
      result.mIndexes = (Hashtable) result.mIndexes.Clone();
      int length = mExtensionFields.GetLength(0);
      result.mExtensionFields = new AnyValue[length];
      for (int i = 0; i < length; i++)
      {
        // Each AnyValue is cloned on its own, so values set on the clone stay separate from this
        // instance.
        result.mExtensionFields[i] = (AnyValue) mExtensionFields[i].Clone();
      }
      return result;
    }
    #endregion


    #region Serialization

    #region SerializeFields
    /// <summary>
    /// Serializes the fields of the NVRemotableServiceDescriptionEx.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The streaming context.</param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context)
    {
      base.SerializeFields(info, context);
      // Extension values are written under their field names after the parent fields.
      // DeserializeFields reads them back by the same names.
      for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
      {
        mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
      }
    }
    #endregion

    #region DeserializeFields
    /// <summary>
    /// Deserializes the fields of the NVRemotableServiceDescriptionEx.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The streaming context.</param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context)
    {
      // During deserialization the type info may list more fields than the array holds. The array
      // is then rebuilt, and starting at mParentSize adds only extension names to mIndexes.
      if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
      {
        CreateExtensionFields(mParentSize);
      }
      // mSize must be updated before the extension reads, because the loop and the bounds checks
      // depend on it.
      mSize = TypeInfo.Fields.Count;
      base.DeserializeFields(info, context);
      for (int i = mParentSize; i < mSize; i++)
      {
        mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
      }
    }
    #endregion

    #endregion

    #region Extended Named Value Methods

    /// <summary>
    /// Adds a field with a specified name, type and value to the structure.
    /// </summary>
    /// <param name="name">The name of the field to add.</param>
    /// <param name="type">The type of this field; its nullability is taken over for the field.</param>
    /// <param name="value">The value to set.</param>
    public void AddField(Identifier name, TypeInfo type, object value)
    {
      // The new field takes its nullability from the given type. The typed overloads below always
      // add non-nullable fields.
      AddField(new FieldDescription(name, type, type.IsNullable), value);
    }

    /// <summary>
    /// Adds a field with a specified FieldDescription to the structure.
    /// </summary>
    /// <param name="description">The FieldDescription.</param>
    /// <param name="value">The value to set into the field.</param>
    public void AddField(FieldDescription description, object value)
    {
      // The field is registered first, so SetValueByIndex sees the new index as in range. A value
      // of the wrong type throws only after the field has already been added.
      int index = AddField(description);
      SetValueByIndex(index, value);
    }

    #region Strongly-type simple value types

    #region Boolean
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, bool value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (bool)), false));
      SetBooleanByIndex(index, value);
    }

    #endregion

    #region Byte
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, byte value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (byte)), false));
      SetByteByIndex(index, value);
    }

    #endregion

    #region Char
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, char value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (char)), false));
      SetCharByIndex(index, value);
    }

    #endregion

    #region Short
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, short value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (short)), false));
      SetShortByIndex(index, value);
    }

    #endregion

    #region Int
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, int value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (int)), false));
      SetIntByIndex(index, value);
    }

    #endregion

    #region Long
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, long value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (long)), false));
      SetLongByIndex(index, value);
    }

    #endregion

    #region Float
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, float value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (float)), false));
      SetFloatByIndex(index, value);
    }

    #endregion

    #region Double
    /// <summary>
    /// Adds a field with a specified name and a value to the structure.
    /// </summary>
    /// <param name="name">The field to add.</param>
    /// <param name="value">The value to store</param>
    public void AddField(Identifier name, double value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (double)), false));
      SetDoubleByIndex(index, value);
    }

    #endregion

    #endregion

    #region private helpers:

    /// <summary>
    /// stores a new field in the AnyValue structure
    /// </summary>
    /// <param name="description">FieldDescription containing name and Type.</param>
    /// <returns>int index of the added field</returns>
    private int AddField(FieldDescription description)
    {
      // A duplicate name throws before anything is changed, so a failed add leaves the instance
      // unchanged.
      if (HasNamedField(description.Name))
      {
        throw NVNamedValues.NameExists(description.Name);
      }
      // The new field goes at the end, so its index is the old total count. For example, with 6
      // parent and 2 extension fields, mSize is 8 and the new field gets index 8.
      int index = mSize;
      TypeInfo.Fields.Add(description);
      Indexes[description.Name] = index;
      // The array grows by exactly one element on each add, so adding n fields copies the array n
      // times.
      AnyValue[] temp = new AnyValue[mExtensionFields.Length + 1];
      Array.Copy(mExtensionFields, temp, mExtensionFields.Length);
      temp[mExtensionFields.Length] = CreateAnyValue(description);
      mExtensionFields = temp;

      // mSize is updated last. Until then the new index is still out of bounds for the index-based
      // accessors.
      mSize = TypeInfo.Fields.Count;

      return index;
    }

    #endregion

    #endregion
  }
}
