using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.DataManagement
{
  /// <summary>
  /// Positional layout: indexes below mParentSize go to the base record, indexes from mParentSize
  /// up to mSize go to mExtensionFields at index minus mParentSize. With a parent of 5 fields and 2
  /// extensions, index 6 reads mExtensionFields[1] and index 7 throws.
  /// </summary>
  [Serializable, ExtendedNamedValues,
   TypeInfo(
     "SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement." +
     "LocationRemapPathEx", TypeCategory.NamedValues,
     "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core." +
     "ElementaryNamedValuesEx"),
   System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public sealed class NVLocationRemapPathEx : NVLocationRemapPath, IDynamicNamedValues {
   
    /// <summary>
    /// The fields that are added to the type.  Integer-based access
    /// first refers to the parent fields, and then to these fields.
    /// </summary>
    private AnyValue[] mExtensionFields;
    /// <summary>
    /// The size of the type, that is, the sum of the sizes of the
    /// parent and this type.
    /// </summary>
    private int mSize;

    /// <summary>
    /// Allocates the extension fields array from the parent array; only
    /// refers to the parent.
    /// </summary>
    /// <param name="start">the index where the extension fields start</param>
    private void CreateExtensionFields(int start) {
      // The array always holds one slot per field past the parent's, whatever start is; if
      // TypeInfo holds fewer fields than the parent, the length is negative and the allocation
      // throws.
      mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
      // Starting at 0 registers every name, parent ones included, in mIndexes; starting at
      // mParentSize only maps the extension names and leaves parent names as already held.
      for(int i = start; i < TypeInfo.Fields.Count; ++i) {
        mIndexes[TypeInfo.Fields[i].Name] = i;
        if (i >= mParentSize) {
          // Each slot gets a fresh holder built from its field description, so every added field
          // starts with a default value.
          mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
        }
      }
    }
    
    
    
    /// <summary>
    /// Adds a newly defined field to the data type.  It handles the
    /// field creation and then copies all existing fields to a newly created
    /// array.  This is far from being the most efficient approach.
    /// 
    /// We do not expect that users wish to add fields to a type frequently.
    /// Typically we will expect that the fields are added at a definition 
    /// time, not at run time.
    /// </summary>
    /// <param name="description">The description defining the new field.</param>
    /// <returns>The new index for future accesses.</returns>
    private int AddField(FieldDescription description) {
      // we still need to check for duplicate name inside the current type
      if (HasNamedField(description.Name)) {
        // A repeated name is rejected before anything changes, so a failed add leaves the type
        // info, indexes and values untouched.
        throw NameExists(description.Name);
      }
      // store real index if new field
      int newindex = mSize;
      // add to the type info
      TypeInfo.Fields.Add(description);
      // and to indexes array
      Indexes[description.Name] = newindex;
      // add an element to extension fields
      AnyValue[] newFields = new AnyValue[mExtensionFields.Length + 1];
      // The array grows by exactly one slot per call, so adding n fields copies on the order of n
      // squared elements.
      Array.Copy(mExtensionFields, newFields, mExtensionFields.Length);
      // The new holder is placed last so that its array slot equals newindex minus mParentSize.
      newFields[mExtensionFields.Length] = CreateAnyValue(description);
      mExtensionFields = newFields;
      // increase size
      mSize = TypeInfo.Fields.Count;
      // newindex is the old mSize, which is the position the appended field now takes in
      // TypeInfo.Fields.
      return newindex;
    }
    

    #region Constructors
    
    /// <summary>
    /// Called by the final implementation of subclasses
    /// (it passes the correct type info).
    /// </summary>
    /// <param name="typeInfo">the fully qualified type info</param>
    /// <param name="fromSubclass"> whether it is called from a subclass </param>
    private NVLocationRemapPathEx(TypeInfo typeInfo, bool fromSubclass) :
      base(typeInfo, true) {
        // This must run before mSize is set; until then mSize is 0, so no extension index passes
        // the bounds checks.
        CreateExtensionFields(0);
        mSize = typeInfo.Fields.Count;
    }

    /// <summary>
    /// Create an instance of <code>NVLocationRemapPathEx</code> with the
    /// default parameters.
    /// </summary>
    public NVLocationRemapPathEx() : this((TypeInfo) mDefaultTypeInfo.Clone(), false) {
    }

    /// <summary>
    /// Create an instance of <code>NVLocationRemapPathEx</code> with the
    /// extended parameters supplied by the framework.
    /// 
    /// This initializes all new fields with a default value.
    /// </summary>
    /// <param name="typeInfo">The type information of this instance.</param>
    public NVLocationRemapPathEx(TypeInfo typeInfo) :
      this((TypeInfo) typeInfo.Clone(), false) {
    }

    /// <summary>
    /// Create an instance of <code>NVLocationRemapPathEx</code> and specify
    /// additional type information.
    /// 
    /// This is a convenience constructor that creates the type information
    /// from the required fields.
    /// </summary>
    /// <code>
    /// NVLocationRemapPathEx locRemap = new NVLocationRemapPathEx(
    ///   new List&lt;FieldDescription&gt;() {
    ///      new FieldDescription("C", TypeInfoFactory.GetTypeInfo(typeof(double))),
    ///      new FieldDescription("D", new TypeInfo(typeof(MyApiEnum<MySubEnum>)))
    ///   })
    /// );
    /// </code>
    /// <param name="additionalFields">the type information for specific fields</param>
    public NVLocationRemapPathEx(IList<FieldDescription> additionalFields)
      : this(CreateTypeInfoFromFields(additionalFields)) {
    }

    /// <summary>
    /// Creates the type info from a list of fields.
    /// </summary>
    /// <param name="additionalFields">additional field information</param>
    /// <returns>the described type infom including the local fields</returns>
    private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields) {
      // The type info comes back from the factory for this type and the extra fields are appended
      // after its own, so they get the positions after it.
      TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationRemapPathEx));
      foreach(FieldDescription field in additionalFields) {
        typeInfo.Fields.Add(field);
      }
      return typeInfo;
    }
    #endregion


    #region INamedValues Members

    protected override Hashtable Indexes {
      // Each instance owns its own table, because fields added to one record must not show up in
      // another.
      get { return mIndexes; }
    }

    /// <summary>
    /// The index lookup table.
    /// </summary>
    private Hashtable mIndexes = new Hashtable();
    #endregion

    private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationRemapPathEx));
    private static readonly TypeInfo mParentTypeInfo =  TypeInfoFactory.GetTypeInfo(typeof(NVLocationRemapPath));
    /// <summary>
    /// Evaluated once per type load; it is the fixed border between base fields and added fields.
    /// </summary>
    private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

    #region INamedValues Members

    /// <summary>
    /// Getters and setters share one rule: index below mParentSize goes to the base, below mSize
    /// goes to the extension slot, anything else throws. A negative index falls into the base
    /// branch.
    /// </summary>
    public override object GetValueByIndex(int index) {
      if (index < mParentSize) {
        return base.GetValueByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetValue();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetValueByIndex(int index, object value) {
      if (index < mParentSize) {
        base.SetValueByIndex(index, value);
      } else if(index < mSize) {
        mExtensionFields[index - mParentSize].SetValue(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override bool GetBooleanByIndex(int index) {
      if (index < mParentSize) {
        return base.GetBooleanByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetBoolean();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

     public override void SetBooleanByIndex(int index, bool value) {
      if (index < mParentSize) {
        base.SetBooleanByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetBoolean(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }
    
    public override byte GetByteByIndex(int index) {
      if (index < mParentSize) {
        return base.GetByteByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetByte();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetByteByIndex(int index, byte value) {
      if (index < mParentSize) {
        base.SetByteByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetByte(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }
    
    public override char GetCharByIndex(int index) {
      if (index < mParentSize) {
        return base.GetCharByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetChar();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetCharByIndex(int index, char value) {
      if (index < mParentSize) {
        base.SetCharByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetChar(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override short GetShortByIndex(int index) {
      if (index < mParentSize) {
        return base.GetShortByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetShort();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetShortByIndex(int index, short value) {
      if (index < mParentSize) {
        base.SetShortByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetShort(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }
    
    public override int GetIntByIndex(int index) {
      if (index < mParentSize) {
        return base.GetIntByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetInt();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetIntByIndex(int index, int value) {
      if (index < mParentSize) {
        base.SetIntByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetInt(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }
    
    public override long GetLongByIndex(int index) {
      if (index < mParentSize) {
        return base.GetLongByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetLong();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetLongByIndex(int index, long value) {
      if (index < mParentSize) {
        base.SetLongByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetLong(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }
    
    public override float GetFloatByIndex(int index) {
      if (index < mParentSize) {
        return base.GetFloatByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetFloat();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetFloatByIndex(int index, float value) {
      if (index < mParentSize) {
        base.SetFloatByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetFloat(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }
    
    public override double GetDoubleByIndex(int index) {
      if (index < mParentSize) {
        return base.GetDoubleByIndex(index);
      } else if (index < mSize) {
        return mExtensionFields[index - mParentSize].GetDouble();
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    public override void SetDoubleByIndex(int index, double value) {
      if (index < mParentSize) {
        base.SetDoubleByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetDouble(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }

    /// <summary>
    /// Enum values go through the same index split as the primitive setters.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value) {
      if (index < mParentSize) {
        base.SetApiEnumByIndex(index, value);
      } else if (index < mSize) {
        mExtensionFields[index - mParentSize].SetApiEnum(value);
      } else {
        throw NVNamedValues.IndexOutOfBounds(index);
      }
    }
    #endregion


    #region ICloneable Members
    public override object Clone() {
      // The base clone is shallow for these members, so the type info, index table and value
      // holders are replaced below; otherwise fields added to the clone would also change the
      // source.
      NVLocationRemapPathEx clone = (NVLocationRemapPathEx) base.Clone();
      clone.CloneTypeInfo();
      // this stuff is done since the parent CTOR will already create instances
      clone.mIndexes = (Hashtable) clone.mIndexes.Clone();
      // Each holder is cloned one by one so that setting a value on the clone leaves the source
      // unchanged.
      int count = mExtensionFields.GetLength(0);
      clone.mExtensionFields = new AnyValue[count];
      for (int i = 0; i < count; i++) {
        clone.mExtensionFields[i] = (AnyValue) mExtensionFields[i].Clone();
      }
      return clone;
    }
    #endregion


    #region ISerializable Members

    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context) {
      // Base fields are written first, then each added field under its own name, in type-info
      // order.
      base.SerializeFields(info, context);
      // serialize only new fields
      for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i) {
        mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
      }
    }

    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
      // A record built by the deserializer may have no extension array, or one shorter than its
      // type info, so the holders are rebuilt before anything is read.
      if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize)) {
        CreateExtensionFields(mParentSize);
      }
      // mSize has to be set before the reads below; without it the bounds checks reject every
      // added field.
      mSize = TypeInfo.Fields.Count;
      base.DeserializeFields(info, context);
      // deserialize only new fields
      for (int i = mParentSize; i < mSize; ++i) {
        mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
      }
    }
    #endregion

    public void AddField(Identifier name, TypeInfo type, object value) {
      // The new field's nullability is taken from the value type's own TypeInfo.
      AddField(new FieldDescription(name, type, type.IsNullable), value);
    }

    public void AddField(FieldDescription description, object value) {
      int index = AddField(description);
      // The value goes in only after the field exists; if the name already exists, AddField throws
      // before any value is written.
      SetValueByIndex(index, value);
    }
    
    public void AddField(Identifier name, bool value) {
      // Primitive fields are always declared non-nullable.
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
      SetBooleanByIndex(index, value);
    }
    
    public void AddField(Identifier name, byte value) {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
      SetByteByIndex(index, value);
    }

    public void AddField(Identifier name, char value) {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
      SetCharByIndex(index, value);
    }

    public void AddField(Identifier name, short value) {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
      SetShortByIndex(index, value);
    }

    public void AddField(Identifier name, int value) {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
      SetIntByIndex(index, value);
    }
    
    public void AddField(Identifier name, long value) {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
      SetLongByIndex(index, value);
    }

    public void AddField(Identifier name, float value) {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
      SetFloatByIndex(index, value);
    }

    public void AddField(Identifier name, double value) {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
      SetDoubleByIndex(index, value);
    }
  }
}
