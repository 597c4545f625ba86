/*
 * Stores a single byte-list field, BlockId, behind the named-values interface, where fields are
 * reached by name through a shared name-to-index table or by number through typed accessors. Index
 * 0 is BlockId: the object accessors read and write it, the scalar accessors reject it, and the
 * value accessors pass every other index to the base class. Clone and each serialization path run
 * the base step first and then handle BlockId, so base data always comes before BlockId and a
 * reader must take it in that order.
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
  [TypeInfo( "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.BlockDescription", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx" )]
  public class NVBlockDescription : NVPrimitiveNamedValues {
    /// <summary>
    /// Resolved once per type. The static constructor builds _Indexes from this shared object,
    /// while the parameterless constructor gives each instance a clone of it.
    /// </summary>
    private static readonly TypeInfo _DefaultTypeInfo;
    /// <summary>
    /// Maps each field name to its position in _DefaultTypeInfo.Fields. It is built once and
    /// Indexes returns it for every instance, so even an instance made with another TypeInfo looks
    /// names up here.
    /// </summary>
    private static readonly System.Collections.Hashtable _Indexes;
    private IList<byte> _BlockId;

    /// <summary>
    /// The type info is assigned before the loop because the loop reads its field list; a repeated
    /// name keeps the later position, since the assignment overwrites it.
    /// </summary>
    static NVBlockDescription() {
      _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVBlockDescription ) );
      _Indexes = new System.Collections.Hashtable();
      for( int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i )
        _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
    }

    protected override System.Collections.Hashtable Indexes {
      get { return _Indexes; }
    }

    /// <summary>
    /// The TypeInfo constructor uses the given object as is, and both public constructors end in
    /// the protected one, which always passes true to the base.
    /// </summary>
    public NVBlockDescription()
      : this( (TypeInfo)_DefaultTypeInfo.Clone(), false ) {
    }

    public NVBlockDescription( TypeInfo typeInfo )
      : this( typeInfo, false ) {
    }

    protected NVBlockDescription( TypeInfo typeInfo, bool fromSubclass )
      : base( typeInfo, true ) {
    }


    /// <summary>
    /// Every index switch below depends on the attribute placing BlockId at index 0. The getter and
    /// setter pass the list reference itself, so changing the returned list changes this object's
    /// value; the value may be null.
    /// </summary>
    [Field( "BlockId", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< :ubyte >", false )]
    public IList<byte> BlockId {
      get {
        return this._BlockId;
      }

      set {
        this._BlockId = value;
      }
    }

    /// <summary>
    /// Index 0 returns the list as object; the base class decides whether any other index exists.
    /// </summary>
    public override object GetValueByIndex( int index ) {
      switch( index ) {
      case 0: return BlockId;
      }
      return base.GetValueByIndex( index );
    }

    /// <summary>
    /// The cast accepts null and any IList&lt;byte&gt;; any other value throws InvalidCastException
    /// before the field is touched.
    /// </summary>
    public override void SetValueByIndex( int index, object value ) {
      switch( index ) {
      case 0: BlockId = (IList<byte>)value; break;
      default: base.SetValueByIndex( index, value ); break;
      }
    }

    /// <summary>
    /// No scalar getter can return a list, so index 0 throws NoSuchValue here and in each typed
    /// getter below, while other indexes go to the base.
    /// </summary>
    public override bool GetBooleanByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetBooleanByIndex( index );
    }

    /// <summary>
    /// Writing a scalar into the list field fails with InvalidCast; every typed setter below,
    /// SetApiEnumByIndex included, keeps the same rule.
    /// </summary>
    public override void SetBooleanByIndex( int index, bool value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetBooleanByIndex( index, value ); break;
      }
    }

    public override char GetCharByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetCharByIndex( index );
    }

    public override void SetCharByIndex( int index, char value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetCharByIndex( index, value ); break;
      }
    }

    public override byte GetByteByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetByteByIndex( index );
    }

    public override void SetByteByIndex( int index, byte value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetByteByIndex( index, value ); break;
      }
    }

    public override short GetShortByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetShortByIndex( index );
    }

    public override void SetShortByIndex( int index, short value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetShortByIndex( index, value ); break;
      }
    }

    public override int GetIntByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetIntByIndex( index );
    }

    public override void SetIntByIndex( int index, int value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetIntByIndex( index, value ); break;
      }
    }

    public override long GetLongByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetLongByIndex( index );
    }

    public override void SetLongByIndex( int index, long value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetLongByIndex( index, value ); break;
      }
    }

    public override float GetFloatByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetFloatByIndex( index );
    }

    public override void SetFloatByIndex( int index, float value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetFloatByIndex( index, value ); break;
      }
    }

    public override double GetDoubleByIndex( int index ) {
      switch( index ) {
      case 0: throw NamedValues.NoSuchValue();
      }
      return base.GetDoubleByIndex( index );
    }

    public override void SetDoubleByIndex( int index, double value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetDoubleByIndex( index, value ); break;
      }
    }

    protected override void SetApiEnumByIndex( int index, ApiEnum value ) {
      switch( index ) {
      case 0: throw NamedValues.InvalidCast();
      default: base.SetApiEnumByIndex( index, value ); break;
      }
    }

    /// <summary>
    /// base.Clone makes the copy, and then its BlockId is set to ObjectUtilities.Clone of this
    /// list, or to null when this list is null.
    /// </summary>
    public override object Clone() {
      NVBlockDescription rsl=(NVBlockDescription)base.Clone();
      rsl._BlockId=(IList<byte>)(this._BlockId!=null?ObjectUtilities.Clone(this._BlockId):null);
      return rsl;

    }

    /// <summary>
    /// DeserializeFields reads the same "BlockId" key, so renaming it on one side breaks the round
    /// trip.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void SerializeFields( SerializationInfo info, StreamingContext context ) {
      base.SerializeFields(info, context);
      info.AddValue( "BlockId", this._BlockId );
    }

    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void DeserializeFields( SerializationInfo info, StreamingContext context ) {
      base.DeserializeFields(info, context);
      this._BlockId = (IList<byte>) info.GetValue( "BlockId", typeof( IList<byte> ));

    }

    /// <summary>
    /// Base data is written first and BlockId last; Deserialize reads in the same order, so the two
    /// must change together.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void Serialize( PrimitiveNamedValuesSerializer serializer ) {
      base.Serialize(serializer);
      serializer.Write( this._BlockId );
    }

    /// <summary>
    /// Read gets the current list reference and cannot replace the field, so _BlockId points to the
    /// same list after this call.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer ) {
      base.Deserialize(deserializer);
      deserializer.Read( this._BlockId );
    }

    /// <summary>
    /// Negative indexes go to the base class and index 0 writes BlockId; a higher index throws
    /// IndexOutOfBounds and never reaches the base.
    /// </summary>
    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index ) {
      if (index < 0)
      {
        base.SerializeByIndex(serializer, index);
        return;
      }

      switch( index ) {
        case 0: serializer.Write( this._BlockId ); break;
        default: throw NamedValues.IndexOutOfBounds( index );
      }

    }

    [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
    public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index ) {
      if (index < 0)
      {
        base.DeserializeByIndex(deserializer, index);
        return;
      }

      switch( index ) {
        case 0: deserializer.Read( this._BlockId ); break;
        default: throw NamedValues.IndexOutOfBounds( index );
      }

    }

    /// <summary>
    /// Splits an inclusive range at 0. The base gets the negative part, from start up to end or -1,
    /// whichever is lower, and then BlockId is written once if the range reaches 0. With start -2
    /// and end 0 the base gets -2..-1 and BlockId is written; with -2..-1 only the base runs; with
    /// 0..5 only BlockId is written.
    /// </summary>
    protected override void InnerSerializeByIndexRange( PrimitiveNamedValuesSerializer serializer, int start, int end ) {
      if (start < 0)
      {
        int indexP = end < 0 ? end : -1;
        base.InnerSerializeByIndexRange(serializer, start, indexP);
        start = 0;
      }

      if (end>=start) {
        serializer.Write( this._BlockId );
      }
    }
    /// <summary>
    /// Mirrors InnerSerializeByIndexRange, so a range read here consumes exactly what the same
    /// range wrote.
    /// </summary>
    protected override void InnerDeserializeByIndexRange( PrimitiveNamedValuesDeserializer deserializer, int start, int end ) {
      if (start < 0)
      {
        int indexP = end < 0 ? end : -1;
        base.InnerDeserializeByIndexRange(deserializer, start, indexP);
        start = 0;
      }
      if (end>=start) {
        deserializer.Read( this._BlockId );
      }
    }


  }
}
