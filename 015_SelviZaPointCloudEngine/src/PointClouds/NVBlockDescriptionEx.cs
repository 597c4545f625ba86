/*
 * Extends the block description with extra fields supplied at run time through a TypeInfo whose
 * field list continues after the parent's fields. An index below mParentSize goes to the parent
 * class. An index from mParentSize up to mSize - 1 selects the AnyValue slot at index -
 * mParentSize, and a higher one throws IndexOutOfBounds. Names map to indexes through a table
 * owned by each instance and filled when slots are created. Clone and each serialization path
 * handle the parent's data first and then the extension slots in field order, so writer and reader
 * must agree on the same field list.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using NamedValues = SelviZa.ApiFramework.Core.NVNamedValues;


namespace SelviZa.PointCloudEngine.PointClouds {
  [Obfuscation( Exclude=true, ApplyToMembers=true )]
  [Serializable]
  [TypeInfo( "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.BlockDescriptionEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx" )]
  [ExtendedNamedValues]
  public sealed class NVBlockDescriptionEx : NVBlockDescription {
    /// <summary>
    /// Resolved once for this class; the parameterless constructor clones it for each instance.
    /// </summary>
    private static readonly TypeInfo mDefaultTypeInfo=TypeInfoFactory.GetTypeInfo( typeof( NVBlockDescriptionEx ) );
    private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVBlockDescription ) );
    /// <summary>
    /// The number of fields the parent declares. It marks the boundary between parent indexes and
    /// extension slots and is fixed for the type, while the extension count can differ per
    /// instance.
    /// </summary>
    private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
    /// <summary>
    /// One slot per field past the parent's: slot i holds the value of TypeInfo.Fields[mParentSize
    /// + i].
    /// </summary>
    private NamedValues.AnyValue[] mExtensionFields;
    /// <summary>
    /// The total field count, used as the exclusive upper bound for extension indexes; it is set in
    /// the constructor and again in DeserializeFields.
    /// </summary>
    private int mSize;
    /// <summary>
    /// Kept per instance, not static, because two instances can carry different field lists;
    /// Indexes returns it in place of the parent's shared table.
    /// </summary>
    private System.Collections.Hashtable mIndexes = new System.Collections.Hashtable();

    /// <summary>
    /// Always allocates a new slot array sized to the extension count, registers names from start
    /// onward, and builds an AnyValue from each extension field's description. With a parent of 1
    /// field and a type info of 3 fields, the array has 2 slots: Fields[1] goes to slot 0 and
    /// Fields[2] to slot 1, while Fields[0] gets only a name entry, and only when start is 0.
    /// </summary>
    private void CreateExtensionFields( int start ) {
      mExtensionFields=new NamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
      for (int i=start; i < TypeInfo.Fields.Count; ++i) {
        mIndexes[TypeInfo.Fields[i].Name]=i;
        if (i>=mParentSize) {
          mExtensionFields[i-mParentSize]=NamedValues.CreateAnyValue( TypeInfo.Fields[i] );
        }
      }
    }

    /// <summary>
    /// Starting at 0 registers every name, the parent's fields included, because mIndexes starts
    /// empty; mSize comes from the typeInfo argument.
    /// </summary>
    private NVBlockDescriptionEx( TypeInfo typeInfo, bool fromSubclass )
      : base( typeInfo, true ) {
      CreateExtensionFields( 0 );
      mSize=typeInfo.Fields.Count;
    }

    public NVBlockDescriptionEx()
      : this( (TypeInfo)mDefaultTypeInfo.Clone(), false ) {
    }

    public NVBlockDescriptionEx( TypeInfo typeInfo )
      : this( typeInfo, false ) {
    }

    /// <summary>
    /// The extra fields get indexes in the order of the list, after the fields the type info
    /// already holds; a null list throws when it is enumerated.
    /// </summary>
    public NVBlockDescriptionEx( IList<FieldDescription> additionalFields )
      : this( CreateTypeInfoFromFields( additionalFields ) ) {
    }

    /// <summary>
    /// The fields are added to the object that TypeInfoFactory.GetTypeInfo returns; no Clone call
    /// is made here.
    /// </summary>
    private static TypeInfo CreateTypeInfoFromFields( IList<FieldDescription> additionalFields ) {
      TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVBlockDescriptionEx ) );
      foreach( FieldDescription f in additionalFields )
        typeInfo.Fields.Add( f );
      return typeInfo;
    }

    /// <summary>
    /// Returned instead of the parent's static table, so name lookups see this instance's extension
    /// fields.
    /// </summary>
    protected override System.Collections.Hashtable Indexes {
      get { return mIndexes; }
    }

    /// <summary>
    /// Every typed accessor down to SetApiEnumByIndex routes this way. With mParentSize 1 and mSize
    /// 3, index 0 goes to the parent, which returns BlockId, 1 reads slot 0, 2 reads slot 1 and 3
    /// throws. A negative index also goes to the parent, since it is below mParentSize.
    /// </summary>
    public override object GetValueByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetValueByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetValue();
      }
    }

    public override void SetValueByIndex( int index, object value ) {
      if (index < mParentSize) {
        base.SetValueByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetValue( value );
      }
    }

    /// <summary>
    /// AnyValue converts the extension fields, while the parent still rejects scalar access to
    /// BlockId at index 0.
    /// </summary>
    public override bool GetBooleanByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetBooleanByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetBoolean();
      }
    }

    public override void SetBooleanByIndex( int index, bool value ) {
      if (index < mParentSize) {
        base.SetBooleanByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetBoolean( value );
      }
    }

    public override byte GetByteByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetByteByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetByte();
      }
    }

    public override void SetByteByIndex( int index, byte value ) {
      if (index < mParentSize) {
        base.SetByteByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetByte( value );
      }
    }

    public override char GetCharByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetCharByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetChar();
      }
    }

    public override void SetCharByIndex( int index, char value ) {
      if (index < mParentSize) {
        base.SetCharByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetChar( value );
      }
    }

    public override short GetShortByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetShortByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetShort();
      }
    }

    public override void SetShortByIndex( int index, short value ) {
      if (index < mParentSize) {
        base.SetShortByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetShort( value );
      }
    }

    public override int GetIntByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetIntByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetInt();
      }
    }

    public override void SetIntByIndex( int index, int value ) {
      if (index < mParentSize) {
        base.SetIntByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetInt( value );
      }
    }

    public override long GetLongByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetLongByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetLong();
      }
    }

    public override void SetLongByIndex( int index, long value ) {
      if (index < mParentSize) {
        base.SetLongByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetLong( value );
      }
    }

    public override float GetFloatByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetFloatByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetFloat();
      }
    }

    public override void SetFloatByIndex( int index, float value ) {
      if (index < mParentSize) {
        base.SetFloatByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetFloat( value );
      }
    }

    public override double GetDoubleByIndex( int index ) {
      if (index < mParentSize) {
        return base.GetDoubleByIndex(index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        return mExtensionFields[index-mParentSize].GetDouble();
      }
    }

    public override void SetDoubleByIndex( int index, double value ) {
      if (index < mParentSize) {
        base.SetDoubleByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetDouble( value );
      }
    }

    protected override void SetApiEnumByIndex( int index, ApiEnum value ) {
      if (index < mParentSize) {
        base.SetApiEnumByIndex(index, value);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].SetApiEnum( value );
      }
    }


    /// <summary>
    /// The slots are cloned one by one into a new array, so the copy and this object never share
    /// the slot array; BlockId is handled by the parent's Clone.
    /// </summary>
    public override object Clone() {
      NVBlockDescriptionEx rsl=(NVBlockDescriptionEx)base.Clone();
      int n=mExtensionFields.GetLength( 0 );
      rsl.mExtensionFields=new NamedValues.AnyValue[n];
      for (int i=0;i<n;++i) {
        rsl.mExtensionFields[i]=(NamedValues.AnyValue)mExtensionFields[i].Clone();
      }
      return rsl;

    }

    /// <summary>
    /// Each extension value is stored under its own field name, after the parent's entries.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void SerializeFields( SerializationInfo info, StreamingContext context ) {
      base.SerializeFields(info, context);
      for (int i=mParentSize; i < TypeInfo.Fields.Count; ++i) {
        mExtensionFields[i-mParentSize].Serialize( info, context, TypeInfo.Fields[i].Name );
      }
    }

    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void DeserializeFields( SerializationInfo info, StreamingContext context ) {
      // The slot array may be missing or shorter than the field list at this point, so it is
      // rebuilt from mParentSize, which adds only extension names and drops any earlier slots.
      // mSize is updated first because the loop below uses it as its bound, and the slots must
      // exist before values are read into them.
      if (mExtensionFields==null || mExtensionFields.GetLength( 0 ) < TypeInfo.Fields.Count - mParentSize) CreateExtensionFields( mParentSize );
      mSize=TypeInfo.Fields.Count;
      base.DeserializeFields(info, context);
      for (int i=mParentSize; i < mSize; ++i) {
        mExtensionFields[i-mParentSize].Deserialize( info, context, TypeInfo.Fields[i].Name );
      }
    }

    /// <summary>
    /// Every slot is written in array order after the parent's data, with no count or names, so the
    /// data can only be read back into an object whose slot array has the same length and order.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void Serialize( PrimitiveNamedValuesSerializer serializer ) {
      base.Serialize(serializer);
      for (int i=0,n=mExtensionFields.GetLength( 0 ); i<n; ++i) {
        mExtensionFields[i].Serialize( serializer );
      }
    }

    /// <summary>
    /// Reads exactly as many values as this object has slots, so its slot array must already match
    /// the writer's fields.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer ) {
      base.Deserialize(deserializer);
      for (int i=0,n=mExtensionFields.GetLength( 0 ); i<n; ++i) {
        mExtensionFields[i].Deserialize( deserializer );
      }
    }

    /// <summary>
    /// Indexes below mParentSize, negative ones included, follow the parent's routing; the rest
    /// select a slot once the mSize check passes.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index ) {
      if (index < mParentSize) {
        base.SerializeByIndex(serializer, index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].Serialize( serializer );
      }

    }

    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index ) {
      if (index < mParentSize) {
        base.DeserializeByIndex(deserializer, index);
      } else {
        if (index >= mSize) {
          throw NamedValues.IndexOutOfBounds(index);
        }
        mExtensionFields[index-mParentSize].Deserialize( deserializer );
      }

    }

    /// <summary>
    /// Splits an inclusive range at mParentSize. The parent handles start through the lower of end
    /// and mParentSize - 1, and the rest is shifted into slot positions. With mParentSize 1, start
    /// 0 and end 2, the parent writes index 0 and then slots 0 and 1 are written; with start 2 and
    /// end 2 the parent is skipped and only slot 1 is written.
    /// </summary>
    protected override void InnerSerializeByIndexRange( PrimitiveNamedValuesSerializer serializer, int start, int end ) {
      if (start < mParentSize) {
        int indexP = end < mParentSize ? end : mParentSize - 1;
        base.InnerSerializeByIndexRange(serializer, start, indexP);
        start = mParentSize;
      }
      if (end>=start) {
        start-=mParentSize;
        end-=mParentSize;
        for (int i=start; i <= end; ++i) {
          mExtensionFields[i].Serialize( serializer );
        }
      }
    }
    /// <summary>
    /// Mirrors InnerSerializeByIndexRange; both sides must use the same range so that the values
    /// line up.
    /// </summary>
    protected override void InnerDeserializeByIndexRange( PrimitiveNamedValuesDeserializer deserializer, int start, int end ) {
      if (start < mParentSize) {
        int indexP = end < mParentSize ? end : mParentSize - 1;
        base.InnerDeserializeByIndexRange(deserializer, start, indexP);
        start = mParentSize;
      }
      if (end>=start) {
        start-=mParentSize;
        end-=mParentSize;
        for (int i=start; i <= end; ++i) {
          mExtensionFields[i].Deserialize( deserializer );
        }
      }
    }
  }
}
