/*
 * Two named-value record types for publishing are defined here: NVPublisherInfo holds a publisher
 * name, URL identifier and email, and NVPublishResult holds a count of completed scanworlds. Each
 * class stores its values in private fields and exposes them three ways: typed properties,
 * index-based getters and setters that pick a field by its position, and a
 * SerializeFields/DeserializeFields pair keyed by the field names. A static constructor in each
 * class fills a shared name-to-position Hashtable from the type's TypeInfo, and the Indexes
 * override hands that table to the base. Each switch handles only the class's own field positions
 * and passes every other index to the NVElementaryNamedValues implementation.
 */
using System;
using System.Collections;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Core;
using SelviZa.Cyclone;
using SelviZa.Exceptions;
using SelviZa.TruViewPublish;

namespace SelviZa.TruViewPublish
{
  // C# class SelviZa.TruViewPublish.NVPublisherInfo
  [Obfuscation(
      ApplyToMembers = true,
      Exclude = true)]
  [Serializable]
  [TypeInfoAttribute( "SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublisherInfo", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx" )]
  public class NVPublisherInfo : NVElementaryNamedValues
  {
    // C# Constructors
    public NVPublisherInfo() : this( ( TypeInfo )( _DefaultTypeInfo.Clone() ), false ) {}
    /// <summary>
    /// The public constructors all go through the protected one. The parameterless constructor
    /// passes the result of cloning the shared _DefaultTypeInfo rather than the shared object. The
    /// static constructor has already set _DefaultTypeInfo before any instance constructor can run.
    /// </summary>
    public NVPublisherInfo( SelviZa.ApiFramework.Core.TypeInfo typeInfo ) : this( typeInfo, false ) {}
    /// <summary>
    /// The fromSubclass argument is not forwarded; the base constructor always receives true,
    /// whichever public constructor was called.
    /// </summary>
    protected NVPublisherInfo( SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass ) : base( typeInfo, true ) {}
    /// <summary>
    /// None of the three fields is a primitive (two Strings and an Identifier), so this getter
    /// throws NoSuchValue for positions 0 to 2. The same holds for every other primitive getter
    /// below. These values are reachable only through GetValueByIndex or the properties.
    /// </summary>
    public override bool GetBooleanByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetBooleanByIndex( index );
      }
    }
    public override byte GetByteByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetByteByIndex( index );
      }
    }
    public override char GetCharByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetCharByIndex( index );
      }
    }
    public override double GetDoubleByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetDoubleByIndex( index );
      }
    }
    public override float GetFloatByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetFloatByIndex( index );
      }
    }
    /// <summary>
    /// An int read of PublisherName is refused rather than parsed, even if the string holds digits.
    /// </summary>
    public override int GetIntByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetIntByIndex( index );
      }
    }
    public override long GetLongByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetLongByIndex( index );
      }
    }
    public override short GetShortByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.NoSuchValue();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.NoSuchValue();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetShortByIndex( index );
      }
    }
    /// <summary>
    /// This is the only index getter that returns this class's fields. Each value is returned as
    /// stored, so a field that was never set comes back null. For example, GetValueByIndex(2)
    /// yields the current _PublisherEmail.
    /// </summary>
    public override object GetValueByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
          return ( _PublisherName );
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
          return ( _PublisherUrl );
      case 2: // System.String PublisherEmail
          return ( _PublisherEmail );
      default:
        return base.GetValueByIndex( index );
      }
    }
    /// <summary>
    /// Every primitive setter in this class rejects positions 0 to 2 with InvalidCast, because no
    /// primitive value is converted into a String or Identifier here. Indices outside 0 to 2 still
    /// reach the base setter.
    /// </summary>
    public override void SetBooleanByIndex( System.Int32 index, System.Boolean value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetBooleanByIndex( index, value );
        break;
      }
    }
    public override void SetByteByIndex( System.Int32 index, System.Byte value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetByteByIndex( index, value );
        break;
      }
    }
    public override void SetCharByIndex( System.Int32 index, System.Char value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetCharByIndex( index, value );
        break;
      }
    }
    public override void SetDoubleByIndex( System.Int32 index, System.Double value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetDoubleByIndex( index, value );
        break;
      }
    }
    public override void SetFloatByIndex( System.Int32 index, System.Single value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetFloatByIndex( index, value );
        break;
      }
    }
    /// <summary>
    /// This setter is protected, unlike the public setters, but it follows the same rule: an
    /// ApiEnum cannot be stored in any of the three fields.
    /// </summary>
    override protected void SetApiEnumByIndex( System.Int32 index, SelviZa.ApiFramework.Core.ApiEnum value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetApiEnumByIndex( index, value );
        break;
      }
    }
    public override void SetIntByIndex( System.Int32 index, System.Int32 value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetIntByIndex( index, value );
        break;
      }
    }
    public override void SetLongByIndex( System.Int32 index, System.Int64 value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetLongByIndex( index, value );
        break;
      }
    }
    public override void SetShortByIndex( System.Int32 index, System.Int16 value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
        throw NVNamedValues.InvalidCast();
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
        throw NVNamedValues.InvalidCast();
      case 2: // System.String PublisherEmail
        throw NVNamedValues.InvalidCast();
      default:
        base.SetShortByIndex( index, value );
        break;
      }
    }
    /// <summary>
    /// This is the only index setter that writes this class's fields. The explicit casts mean an
    /// object of the wrong type raises InvalidCastException before the field changes. A null passes
    /// the String casts and clears that field.
    /// </summary>
    public override void SetValueByIndex( System.Int32 index, System.Object m_Value )
    {
      switch( index )
      {
      case 0: // System.String PublisherName
          _PublisherName = ( System.String )m_Value;
        break;
      case 1: // SelviZa.ApiFramework.Core.Identifier PublisherUrl
          _PublisherUrl = ( SelviZa.ApiFramework.Core.Identifier )m_Value;
        break;
      case 2: // System.String PublisherEmail
          _PublisherEmail = ( System.String )m_Value;
        break;
      default:
        base.SetValueByIndex( index, m_Value );
        break;
      }
    }
    /// <summary>
    /// Gets or sets the name of the publisher.
    /// </summary>
    [FieldAttribute( "PublisherName", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true )]
    public System.String PublisherName
    {
      get
      {
        return ( _PublisherName );
      }

      // There is no validation, so null or empty strings are stored as given. GetValueByIndex(0)
      // and SerializeFields return them unchanged.
      set
      {
        _PublisherName = value;
      }
    }
    /// <summary>
    /// Gets or sets the URL to be used for publishing purposes.
    /// </summary>
    [FieldAttribute( "PublisherUrl", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", true )]
    public SelviZa.ApiFramework.Core.Identifier PublisherUrl
    {
      get
      {
        return ( _PublisherUrl );
      }

      // Like the other setters, this replaces the stored Identifier with no checks.
      set
      {
        _PublisherUrl = value;
      }
    }
    /// <summary>
    /// Gets or sets the email where the publisher can be contacted if additional information is needed
    /// </summary>
    [FieldAttribute( "PublisherEmail", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true )]
    public System.String PublisherEmail
    {
      get
      {
        return ( _PublisherEmail );
      }

      set
      {
        _PublisherEmail = value;
      }
    }
    /// <summary>
    /// The copy is produced entirely by base.Clone, and this override only narrows its type. No
    /// field of this class is touched here.
    /// </summary>
    public override object Clone()
    {
      NVPublisherInfo clone = ( NVPublisherInfo )base.Clone();
      return clone;
    }
    /// <summary>
    /// LinkDemand requires the immediate caller to hold SerializationFormatter permission, the same
    /// demand placed on DeserializeFields.
    /// </summary>
    [System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
    public override void SerializeFields( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
    {
      // Base fields are written before this class's fields, and DeserializeFields reads them in
      // the same order. Each key is the field name, so a key renamed here must also be renamed in
      // DeserializeFields, or reading back fails.
      base.SerializeFields( info, context );
      info.AddValue( "PublisherName", _PublisherName ); // PublisherName
      info.AddValue( "PublisherUrl", _PublisherUrl ); // PublisherUrl
      info.AddValue( "PublisherEmail", _PublisherEmail ); // PublisherEmail
    }
    [System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
    public override void DeserializeFields( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
    {
      // Each name read here must have been written by SerializeFields. SerializationInfo throws
      // SerializationException for a missing name, so data lacking these entries cannot be
      // restored.
      base.DeserializeFields( info, context );
      _PublisherName = ( System.String )info.GetString( "PublisherName" ); // PublisherName
      // GetValue is given typeof(Identifier), so the SerializationInfo returns the stored entry as
      // that type before the cast.
      _PublisherUrl = ( SelviZa.ApiFramework.Core.Identifier )info.GetValue( "PublisherUrl", typeof( SelviZa.ApiFramework.Core.Identifier ) ); // PublisherUrl
      _PublisherEmail = ( System.String )info.GetString( "PublisherEmail" ); // PublisherEmail
    }
    /// <summary>
    /// Built once per type by TypeInfoFactory. Instances created with the parameterless constructor
    /// get clones of it.
    /// </summary>
    private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
    /// <summary>
    /// This table is shared by every instance and maps each field name to its position. It is
    /// filled only in the static constructor and never written by this class afterwards.
    /// </summary>
    private static readonly System.Collections.Hashtable _Indexes;
    private System.String _PublisherName;
    private SelviZa.ApiFramework.Core.Identifier _PublisherUrl;
    private System.String _PublisherEmail;
    /// <summary>
    /// Runs once, before the first use of the type. Positions follow the order of
    /// _DefaultTypeInfo.Fields, and the switch cases assume this order matches the FieldAttribute
    /// ordinals: PublisherName is 0, PublisherUrl is 1 and PublisherEmail is 2.
    /// </summary>
    static NVPublisherInfo()
    {
      _DefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo( typeof( SelviZa.TruViewPublish.NVPublisherInfo ) );
      _Indexes = new System.Collections.Hashtable();
      for( int i = 0; i < _DefaultTypeInfo.Fields.Count; i++ )
      {
        // Hashtable assignment overwrites, so if two fields shared a name, the later position
        // would be the one kept.
        _Indexes[ _DefaultTypeInfo.Fields[i].Name ] = i;
      }
    }
    /// <summary>
    /// Gives the base this type's single static name-to-position table instead of one built per
    /// instance.
    /// </summary>
    override protected System.Collections.Hashtable Indexes
    {
      get { return _Indexes; }
    }
  }
}

namespace SelviZa.TruViewPublish
{
  // C# class SelviZa.TruViewPublish.NVPublishResult
  [Obfuscation(
      ApplyToMembers = true,
      Exclude = true)]
  [Serializable]
  [TypeInfoAttribute( "SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishResult", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx" )]
  public class NVPublishResult : NVElementaryNamedValues
  {
    // C# Constructors
    public NVPublishResult() : this( ( TypeInfo )( _DefaultTypeInfo.Clone() ), false ) {}
    /// <summary>
    /// Construction follows the same pattern as NVPublisherInfo. The parameterless constructor
    /// clones the shared _DefaultTypeInfo, and fromSubclass is not forwarded.
    /// </summary>
    public NVPublishResult( SelviZa.ApiFramework.Core.TypeInfo typeInfo ) : this( typeInfo, false ) {}
    protected NVPublishResult( SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass ) : base( typeInfo, true ) {}
    /// <summary>
    /// ScanworldsCompleted is an Int32. Double, Int and Long reads return it, while Boolean, Byte,
    /// Char, Short and Float reads throw NoSuchValue.
    /// </summary>
    public override bool GetBooleanByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetBooleanByIndex( index );
      }
    }
    public override byte GetByteByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetByteByIndex( index );
      }
    }
    public override char GetCharByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetCharByIndex( index );
      }
    }
    public override double GetDoubleByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          // The int widens to double exactly; a count of 12 reads back as 12.0.
          return ( _ScanworldsCompleted );
      default:
        return base.GetDoubleByIndex( index );
      }
    }
    /// <summary>
    /// This read throws even though C# converts int to float implicitly, so a caller needing a
    /// floating value must use GetDoubleByIndex.
    /// </summary>
    public override float GetFloatByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetFloatByIndex( index );
      }
    }
    public override int GetIntByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          return ( _ScanworldsCompleted );
      default:
        return base.GetIntByIndex( index );
      }
    }
    public override long GetLongByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          // Widening to long never loses range, so every stored count reads back unchanged.
          return ( _ScanworldsCompleted );
      default:
        return base.GetLongByIndex( index );
      }
    }
    /// <summary>
    /// A short read would need narrowing; a count such as 40000 does not fit in a short, so it is
    /// refused for all values.
    /// </summary>
    public override short GetShortByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.NoSuchValue();
      default:
        return base.GetShortByIndex( index );
      }
    }
    public override object GetValueByIndex( System.Int32 index )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          return ( _ScanworldsCompleted );
      default:
        return base.GetValueByIndex( index );
      }
    }
    /// <summary>
    /// The setters mirror the getters: Byte, Short and Int values widen into the Int32 field, while
    /// Boolean, Char, Double, Float, Long and ApiEnum values throw InvalidCast.
    /// </summary>
    public override void SetBooleanByIndex( System.Int32 index, System.Boolean value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.InvalidCast();
      default:
        base.SetBooleanByIndex( index, value );
        break;
      }
    }
    public override void SetByteByIndex( System.Int32 index, System.Byte value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          // A byte widens without loss; setting 200 stores 200.
          _ScanworldsCompleted = value;
        break;
      default:
        base.SetByteByIndex( index, value );
        break;
      }
    }
    public override void SetCharByIndex( System.Int32 index, System.Char value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.InvalidCast();
      default:
        base.SetCharByIndex( index, value );
        break;
      }
    }
    public override void SetDoubleByIndex( System.Int32 index, System.Double value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.InvalidCast();
      default:
        base.SetDoubleByIndex( index, value );
        break;
      }
    }
    public override void SetFloatByIndex( System.Int32 index, System.Single value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.InvalidCast();
      default:
        base.SetFloatByIndex( index, value );
        break;
      }
    }
    override protected void SetApiEnumByIndex( System.Int32 index, SelviZa.ApiFramework.Core.ApiEnum value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.InvalidCast();
      default:
        base.SetApiEnumByIndex( index, value );
        break;
      }
    }
    public override void SetIntByIndex( System.Int32 index, System.Int32 value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          _ScanworldsCompleted = value;
        break;
      default:
        base.SetIntByIndex( index, value );
        break;
      }
    }
    /// <summary>
    /// A long is refused because it would have to be narrowed into the Int32 field.
    /// </summary>
    public override void SetLongByIndex( System.Int32 index, System.Int64 value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
        throw NVNamedValues.InvalidCast();
      default:
        base.SetLongByIndex( index, value );
        break;
      }
    }
    public override void SetShortByIndex( System.Int32 index, System.Int16 value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          // The short widens as is, with no range check, so -5 is stored as -5.
          _ScanworldsCompleted = value;
        break;
      default:
        base.SetShortByIndex( index, value );
        break;
      }
    }
    /// <summary>
    /// Unlike NVPublisherInfo, no cast is done here. The object and index go to the base
    /// SetPrimitiveByIndex, which handles converting the boxed value.
    /// </summary>
    public override void SetValueByIndex( System.Int32 index, System.Object m_Value )
    {
      switch( index )
      {
      case 0: // System.Int32 ScanworldsCompleted
          base.SetPrimitiveByIndex( index, m_Value );
        break;
      default:
        base.SetValueByIndex( index, m_Value );
        break;
      }
    }
    /// <summary>
    /// Gets or sets the number of scanworlds successfully uploaded to Truview
    /// </summary>
    [FieldAttribute( "ScanworldsCompleted", 0, ":int", false )]
    public System.Int32 ScanworldsCompleted
    {
      get
      {
        return ( _ScanworldsCompleted );
      }

      // A negative count is accepted because nothing checks the range.
      set
      {
        _ScanworldsCompleted = value;
      }
    }
    /// <summary>
    /// As in NVPublisherInfo, base.Clone makes the copy and this override only narrows its type.
    /// </summary>
    public override object Clone()
    {
      NVPublishResult clone = ( NVPublishResult )base.Clone();
      return clone;
    }
    [System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
    public override void SerializeFields( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
    {
      // The count is stored as an Int32 under the field's name, and DeserializeFields reads it
      // back with GetInt32 using the same key.
      base.SerializeFields( info, context );
      info.AddValue( "ScanworldsCompleted", _ScanworldsCompleted ); // ScanworldsCompleted
    }
    [System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
    public override void DeserializeFields( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
    {
      base.DeserializeFields( info, context );
      // GetInt32 returns the stored entry as an Int32 and throws SerializationException if no
      // entry named ScanworldsCompleted was written.
      _ScanworldsCompleted = ( System.Int32 )info.GetInt32( "ScanworldsCompleted" ); // ScanworldsCompleted
    }
    private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
    /// <summary>
    /// This is the same shared name-to-position table as in NVPublisherInfo, filled only by the
    /// static constructor below.
    /// </summary>
    private static readonly System.Collections.Hashtable _Indexes;
    private System.Int32 _ScanworldsCompleted;
    /// <summary>
    /// Uses the same scheme as NVPublisherInfo. With one field, the table should map
    /// ScanworldsCompleted to 0, matching its FieldAttribute ordinal and every case 0 label in this
    /// class.
    /// </summary>
    static NVPublishResult()
    {
      _DefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo( typeof( SelviZa.TruViewPublish.NVPublishResult ) );
      _Indexes = new System.Collections.Hashtable();
      for( int i = 0; i < _DefaultTypeInfo.Fields.Count; i++ )
      {
        // As above, a repeated field name would keep only the later position.
        _Indexes[ _DefaultTypeInfo.Fields[i].Name ] = i;
      }
    }
    /// <summary>
    /// Exposes the static table to the base, so every instance shares one mapping.
    /// </summary>
    override protected System.Collections.Hashtable Indexes
    {
      get { return _Indexes; }
    }
  }
}
