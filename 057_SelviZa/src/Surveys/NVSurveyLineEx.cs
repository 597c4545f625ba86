/*
 * Extends a survey line with fields added at run time, on top of the fixed fields its parent type
 * declares. Every field has one index in the TypeInfo's field list: indexes below the parent's
 * field count go to the base class, and higher ones map to a slot in an array of AnyValue holders
 * at index minus that count. Each typed getter and setter applies this split and rejects indexes
 * at or past the current size. AddField appends a description to the TypeInfo, registers its name,
 * grows the holder array by one and then writes the value, while Clone and the serialization pair
 * carry the extra holders alongside the base fields.
 */
using System;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.Surveys
{
  /// <summary>
  /// Defines the values contained in one survey line of a survey.
  /// </summary>
  [Serializable]
  [TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveyLineEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
  [ExtendedNamedValues]
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  public sealed class NVSurveyLineEx : NVSurveyLine, IDynamicNamedValues
  {
    /// <summary>
    /// Declared field list of this class; the default constructor starts from a clone of it.
    /// </summary>
    private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof( NVSurveyLineEx ));
    private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof( NVSurveyLine ));
    /// <summary>
    /// Number of fields the parent declares; every index below it belongs to the base class and
    /// every index from it upward belongs to an extension slot.
    /// </summary>
    private static readonly int mParentSize = NVSurveyLineEx.mParentTypeInfo.Fields.Count;

    /// <summary>
    /// Holders for fields past the parent's; slot k belongs to field index mParentSize + k, so with
    /// 5 parent fields, index 6 lives in slot 1.
    /// </summary>
    private NVNamedValues.AnyValue[] mExtensionFields;
    /// <summary>
    /// Name-to-index table kept per instance, since AddField adds names to a single object.
    /// </summary>
    private Hashtable mIndexes = new Hashtable();
    /// <summary>
    /// Total field count the accessors accept; the constructor, AddField and DeserializeFields each
    /// set it to TypeInfo.Fields.Count.
    /// </summary>
    private int mSize;

    /// <summary>
    /// Sizes the array from the current TypeInfo and creates holders only for indexes at or above
    /// mParentSize; start only limits which names are registered, so start 0 also puts the parent's
    /// names into mIndexes, while mParentSize adds only extension names.
    /// </summary>
    private void CreateExtensionFields(int start)
    {
      mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
      for (int i = start; i < TypeInfo.Fields.Count; i++)
      {
        mIndexes[TypeInfo.Fields[i].Name] = i;
          if ( i >= mParentSize )
        {
          mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
        }
      }
    }

    /// <summary>
    /// Runs after the base constructor has received typeInfo and reads the fields back through the
    /// TypeInfo property; with 7 fields, 5 of them from the parent, it creates 2 holders and sets
    /// mSize to 7.
    /// </summary>
    private NVSurveyLineEx(TypeInfo typeInfo, bool fromSubclass)
      : base((TypeInfo)typeInfo, true)

    {
      CreateExtensionFields(0);
      mSize = typeInfo.Fields.Count;
    }

    public NVSurveyLineEx()
      : this((TypeInfo)mDefaultTypeInfo.Clone(), false)

    {
    }

    /// <summary>
    /// Passes a clone of the argument to the constructor rather than the caller's instance.
    /// </summary>
    public NVSurveyLineEx(TypeInfo typeInfo)
      : this((TypeInfo)typeInfo.Clone(), false)
    {
    }

    /// <summary>
    /// Builds the type from the declared fields plus additionalFields, then goes through the
    /// cloning constructor above.
    /// </summary>
    public NVSurveyLineEx(IList<FieldDescription> additionalFields)
      : this(CreateTypeInfoFromFields( additionalFields ) )
    {   
    }

    /// <summary>
    /// Appends the extra descriptions after the declared fields, so they receive the highest
    /// indexes and land in the extension array.
    /// </summary>
    static private TypeInfo CreateTypeInfoFromFields( IList<FieldDescription> additionalFields )
    {
      TypeInfo currentFullTypeInfo = TypeInfoFactory.GetTypeInfo(typeof( NVSurveyLineEx ));
      foreach( FieldDescription field in additionalFields )
      {
        currentFullTypeInfo.Fields.Add( field );
      }

      return currentFullTypeInfo;
    }
    /// <summary>
    /// Name lookups use this instance's table, which AddField extends.
    /// </summary>
    protected override Hashtable Indexes
    {
      get { return mIndexes;  }
    }
    

    /// <summary>
    /// Splits by range: the base class for parent fields, IndexOutOfBounds at or past mSize, the
    /// holder otherwise; with 5 parent fields and mSize 7, index 3 goes to the base, index 6 to
    /// slot 1, and index 7 throws. Every typed accessor below repeats this split.
    /// </summary>
    public override object GetValueByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetValueByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetValue();
    }

    public override void SetValueByIndex(int index, object value)
    {
      if (index < mParentSize)
      {
        base.SetValueByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetValue(value);
    }

    public override bool GetBooleanByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetBooleanByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetBoolean();
    }

    public override void SetBooleanByIndex(int index, bool value)
    {
      if (index < mParentSize)
      {
        base.SetBooleanByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetBoolean(value);
    }

    public override byte GetByteByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetByteByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetByte();
    }

    public override void SetByteByIndex(int index, byte value)
    {
      if (index < mParentSize)
      {
        base.SetByteByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetByte(value);
    }

    public override char GetCharByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetCharByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetChar();
    }

    public override void SetCharByIndex(int index, char value)
    {
      if (index < mParentSize)
      {
        base.SetCharByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetChar(value);
    }

    public override short GetShortByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetShortByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetShort();
    }

    public override void SetShortByIndex(int index, short value)
    {
      if (index < mParentSize)
      {
        base.SetShortByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetShort(value);
    }

    public override int GetIntByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetIntByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetInt();
    }

    public override void SetIntByIndex(int index, int value)
    {
      if (index < mParentSize)
      {
        base.SetIntByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetInt(value);
    }

    public override long GetLongByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetLongByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetLong();
    }

    public override void SetLongByIndex(int index, long value)
    {
      if (index < mParentSize)
      {
        base.SetLongByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetLong(value);
    }

    public override float GetFloatByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetFloatByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetFloat();
    }

    public override void SetFloatByIndex(int index, float value)
    {
      if (index < mParentSize)
      {
        base.SetFloatByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetFloat(value);
    }

    public override double GetDoubleByIndex(int index)
    {
      if (index < mParentSize)
        return base.GetDoubleByIndex(index);
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      return mExtensionFields[index - mParentSize].GetDouble();
    }

    public override void SetDoubleByIndex(int index, double value)
    {
      if (index < mParentSize)
      {
        base.SetDoubleByIndex(index, value);
        return;
      }
      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetDouble(value);
    }

    /// <summary>
    /// Enum values follow the same split, so an extension field takes an ApiEnum through its
    /// holder.
    /// </summary>
    protected override void SetApiEnumByIndex(int index, ApiEnum value)
    {
      if (index < mParentSize)
      {
        base.SetApiEnumByIndex(index, value);
        return;
      }

      if (index >= mSize)
        throw NVNamedValues.IndexOutOfBounds(index);
      mExtensionFields[index - mParentSize].SetApiEnum(value);
    }

    /// <summary>
    /// After base.Clone, CloneTypeInfo is called on the copy, and its index table and holders are
    /// replaced with copies so that adding names to the clone or setting its extension values does
    /// not touch this object.
    /// </summary>
    public override object Clone()
    {
      object obj = base.Clone();
      NVSurveyLineEx nvSurveyLineEx = (NVSurveyLineEx)obj;
      nvSurveyLineEx.CloneTypeInfo();
      nvSurveyLineEx.mIndexes = (Hashtable)mIndexes.Clone();
      // The copy's array has the same length, and each holder is cloned individually rather than
      // shared.
      int length = mExtensionFields.GetLength(0);
      nvSurveyLineEx.mExtensionFields = new NVNamedValues.AnyValue[length];
      for (int index = 0; index < length; ++index)
        nvSurveyLineEx.mExtensionFields[index] = (NVNamedValues.AnyValue)mExtensionFields[index].Clone();
      // obj and nvSurveyLineEx are the same reference, so returning obj returns the adjusted copy.
      return obj;
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context)
    {
      // Extension values are written after the base fields, each under its own field name, so
      // names must be unique across the whole TypeInfo.
      base.SerializeFields(info, context);
      for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
      {
        mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
      }
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context)
    {
      // If the holder array is absent or shorter than the deserialized TypeInfo needs, it is
      // rebuilt from that TypeInfo, registering only the extension names.
      if (mExtensionFields == null
          || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
        CreateExtensionFields(mParentSize);
      // mSize must match the TypeInfo before the loop below, which reads one entry per extension
      // field, and before later accessor bound checks.
      mSize = TypeInfo.Fields.Count;
      

      base.DeserializeFields(info, context);

      for (int i = mParentSize; i < mSize; i++)
      {
        // Each holder reads the entry that SerializeFields wrote under its field name.
        mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
      }
    }
    
    /// <summary>
    /// The new field's index is the old mSize, since Fields.Add appends at the end; with mSize 7
    /// the field gets index 7, the array grows from 2 to 3 slots and mSize becomes 8.
    /// </summary>
    int AddField(FieldDescription description)
    {
      // A duplicate name throws before any state changes.
      if (HasNamedField(description.Name))
        throw NVNamedValues.NameExists(description.Name);
      int current = mSize;
      TypeInfo.Fields.Add(description);
      Indexes[description.Name] = current;
      NVNamedValues.AnyValue[] newExtensionFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
      Array.Copy((Array)mExtensionFields, (Array)newExtensionFields, mExtensionFields.Length);
      // The new holder takes the last slot, which matches current - mParentSize.
      newExtensionFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
      mExtensionFields = newExtensionFields;
      mSize = TypeInfo.Fields.Count;
      return current;
    }
    
    public void AddField(Identifier name, TypeInfo type, object value)
    {
      // The new field's nullability follows the given type.
      AddField(new FieldDescription(name, type, type.IsNullable), value);
    }


    public void AddField(FieldDescription description, object value)
    {      
      // The field is registered before the value is written, so if SetValueByIndex throws, the
      // field stays added.
      int index = AddField(description);
      SetValueByIndex(index, value);      
    }

    public void AddField(Identifier name, bool value)
    {
      // Each typed overload declares a non-nullable field of the matching primitive type, then
      // writes through the typed setter for the returned index; the overloads below follow the
      // same pattern.
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof( bool )), false));
      SetBooleanByIndex(index, value);
    }

    public void AddField(Identifier name, byte value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof( byte )), false));
      SetByteByIndex(index, value);
    }

    public void AddField(Identifier name, char value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof( char )), false));
      SetCharByIndex(index, value);
    }

    public void AddField(Identifier name, short value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof( Int16 )), false));
      SetShortByIndex(index, value);
    }

    public void AddField(Identifier name, int value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof( int )), false));
      SetIntByIndex(index, value);
    }

    public void AddField(Identifier name, long value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof( long )), false));
      SetLongByIndex(index, value);
    }

    public void AddField(Identifier name, float value)
    {
      int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof( float )), false));
      SetFloatByIndex(index, value);
    }

    public void AddField(Identifier name,double value)
    {
        int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
        SetDoubleByIndex(index, value);
    }
  }
}
