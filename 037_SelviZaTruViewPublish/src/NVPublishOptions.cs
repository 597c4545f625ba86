/*
 * Holds twelve optional publishing settings, each a nullable int, double or bool, as a
 * named-values record that the framework base class can read and write by index as well as through
 * the typed properties. A static constructor builds one shared type description and a table from
 * field name to index, and each default-constructed instance gets its own clone of that
 * description. The index-based overrides map indexes 0 to 11 onto the properties and pass every
 * other index to the base class. Serialization writes and reads each backing field under its
 * property name, after the base class has handled its own fields.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Core;

namespace SelviZa.TruViewPublish
{
   /// <summary>
   /// Represents a set of options for publishing.
   /// </summary>
   [ Obfuscation( Exclude = true, ApplyToMembers = true )]
   [ Serializable ]
   [ TypeInfo( "SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishOptions", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
   public class NVPublishOptions : NVElementaryNamedValues
   {
      /// <summary>
      /// Runs once, before the type is first used, so the template type info and the name-to-index
      /// table exist before any constructor or index lookup needs them.
      /// </summary>
      static NVPublishOptions()
      {
         // Kept as a template that instances never use directly: the default constructor clones
         // it, so an instance that changes its type info does not change the object shared through
         // this static field.
         _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVPublishOptions ));
         _Indexes = new Hashtable();
         // Maps each field name to its position in the type info's field list, stored as a boxed
         // int. The switch statements below assume these positions match the numbers in the Field
         // attributes, for example "UpAxis" at 0 and "Units" at 11. If two fields shared a name,
         // the later position would overwrite the earlier one.
         for ( int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i ) _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
      }
      
      /// <summary>
      /// Returns an instance with default type info.
      /// </summary>
      public NVPublishOptions():this(( TypeInfo ) _DefaultTypeInfo.Clone(), false )
      {
      }
      
      /// <summary>
      /// Returns an empty instance with the given type info.
      /// </summary>
      public NVPublishOptions( TypeInfo typeInfo ):this( typeInfo, false )
      {
      }
      
      /// <summary>
      /// The fromSubclass argument is not used in this body, and both public constructors pass
      /// false. The base constructor always receives true, whichever value is given here.
      /// </summary>
      protected NVPublishOptions( TypeInfo typeInfo, bool fromSubclass ) : base( typeInfo, true )
      {
      }
      
      /// <summary>
      /// The attribute gives the field name, its index, a framework type name and a flag. The index
      /// must equal the case number used for this property in every switch below, or index-based
      /// access would reach the wrong property.
      /// </summary>
      [Field( "UpAxis", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32", true )]
      public int? UpAxis
      {
         // Returns null while the option is unset. Every backing field starts as null, and null
         // can be restored by passing null to SetValueByIndex.
         get { return _UpAxis; }
         set { _UpAxis = value; }
      }
      
      [Field( "Resolution", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32", true )]
      public int? Resolution
      {
         get { return _Resolution; }
         set { _Resolution = value; }
      }
      
      /// <summary>
      /// Precision is one of only three double-valued options, with MaxRange and MinRange, so it is
      /// the only kind besides them that accepts float and double through the typed setters.
      /// </summary>
      [Field( "Precision", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Real64", true )]
      public double? Precision
      {
         get { return _Precision; }
         set { _Precision = value; }
      }
      
      /// <summary>
      /// The three bool options (indexes 3, 4 and 9) are the only ones that SetBooleanByIndex
      /// accepts, and they reject every numeric setter.
      /// </summary>
      [Field( "IncludeBackground", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Boolean", true )]
      public bool? IncludeBackground
      {
         get { return _IncludeBackground; }
         set { _IncludeBackground = value; }
      }
      
      [Field( "IncludePointData", 4, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Boolean", true )]
      public bool? IncludePointData
      {
         get { return _IncludePointData; }
         set { _IncludePointData = value; }
      }
      
      [Field( "VisibleNeighborLimit", 5, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32", true )]
      public int? VisibleNeighborLimit
      {
         get { return _VisibleNeighborLimit; }
         set { _VisibleNeighborLimit = value; }
      }
      
      [Field( "MaxRange", 6, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Real64", true )]
      public double? MaxRange
      {
         get { return _MaxRange; }
         set { _MaxRange = value; }
      }
      
      /// <summary>
      /// MinRange and MaxRange are stored separately; nothing in this class checks that one is
      /// smaller than the other.
      /// </summary>
      [Field( "MinRange", 7, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Real64", true )]
      public double? MinRange
      {
         get { return _MinRange; }
         set { _MinRange = value; }
      }
      
      [Field( "CoordinateType", 8, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32", true )]
      public int? CoordinateType
      {
         get { return _CoordinateType; }
         set { _CoordinateType = value; }
      }
      
      [Field( "ShowTruviewLabels", 9, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Boolean", true )]
      public bool? ShowTruviewLabels
      {
         get { return _ShowTruviewLabels; }
         set { _ShowTruviewLabels = value; }
      }
      
      [Field( "StationMarkRadius", 10, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32", true )]
      public int? StationMarkRadius
      {
         get { return _StationMarkRadius; }
         set { _StationMarkRadius = value; }
      }
      
      /// <summary>
      /// Units has the highest index, 11, so any index from 12 upward, or any negative index, falls
      /// through to the base class in every switch.
      /// </summary>
      [Field( "Units", 11, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32", true )]
      public int? Units
      {
         get { return _Units; }
         set { _Units = value; }
      }
      
      /// <summary>
      /// Returns the property boxed as object. An unset nullable boxes to a null reference, while a
      /// set one boxes to its underlying value; for example UpAxis = 2 gives a boxed int 2, not a
      /// boxed int?. This is the only getter here that returns any of the twelve values.
      /// </summary>
      public override object GetValueByIndex( int index )
      {
         switch ( index )
         {
            case 0 : return UpAxis;
            case 1 : return Resolution;
            case 2 : return Precision;
            case 3 : return IncludeBackground;
            case 4 : return IncludePointData;
            case 5 : return VisibleNeighborLimit;
            case 6 : return MaxRange;
            case 7 : return MinRange;
            case 8 : return CoordinateType;
            case 9 : return ShowTruviewLabels;
            case 10 : return StationMarkRadius;
            case 11 : return Units;
            default : return base.GetValueByIndex( index );
         }
      }
      
      /// <summary>
      /// A null value clears the option here because the typed setters take non-nullable parameters
      /// and cannot carry null. Any non-null value is passed, with the same index, to
      /// SetPrimitiveByIndex.
      /// </summary>
      public override void SetValueByIndex( int index, object value )
      {
         switch ( index )
         {
            case 0 : if ( value == null ) UpAxis = null; else SetPrimitiveByIndex( index, value ); break;
            case 1 : if ( value == null ) Resolution = null; else SetPrimitiveByIndex( index, value ); break;
            case 2 : if ( value == null ) Precision = null; else SetPrimitiveByIndex( index, value ); break;
            case 3 : if ( value == null ) IncludeBackground = null; else SetPrimitiveByIndex( index, value ); break;
            case 4 : if ( value == null ) IncludePointData = null; else SetPrimitiveByIndex( index, value ); break;
            case 5 : if ( value == null ) VisibleNeighborLimit = null; else SetPrimitiveByIndex( index, value ); break;
            case 6 : if ( value == null ) MaxRange = null; else SetPrimitiveByIndex( index, value ); break;
            case 7 : if ( value == null ) MinRange = null; else SetPrimitiveByIndex( index, value ); break;
            case 8 : if ( value == null ) CoordinateType = null; else SetPrimitiveByIndex( index, value ); break;
            case 9 : if ( value == null ) ShowTruviewLabels = null; else SetPrimitiveByIndex( index, value ); break;
            case 10 : if ( value == null ) StationMarkRadius = null; else SetPrimitiveByIndex( index, value ); break;
            case 11 : if ( value == null ) Units = null; else SetPrimitiveByIndex( index, value ); break;
            default : base.SetValueByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// Throws for all twelve indexes, including the bool options 3, 4 and 9, so a caller cannot
      /// read these options through the typed getters and must use GetValueByIndex.
      /// </summary>
      public override bool GetBooleanByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetBooleanByIndex( index );
         }
      }
      
      /// <summary>
      /// Accepts a bool only for IncludeBackground, IncludePointData and ShowTruviewLabels.
      /// Assigning one makes that option non-null. Numeric options throw the exception built by
      /// InvalidCast.
      /// </summary>
      public override void SetBooleanByIndex( int index, bool value )
      {
         switch ( index )
         {
            case 0 : throw InvalidCast();
            case 1 : throw InvalidCast();
            case 2 : throw InvalidCast();
            case 3 : IncludeBackground = value; break;
            case 4 : IncludePointData = value; break;
            case 5 : throw InvalidCast();
            case 6 : throw InvalidCast();
            case 7 : throw InvalidCast();
            case 8 : throw InvalidCast();
            case 9 : ShowTruviewLabels = value; break;
            case 10 : throw InvalidCast();
            case 11 : throw InvalidCast();
            default : base.SetBooleanByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// No option holds a char, so every index from 0 to 11 throws.
      /// </summary>
      public override char GetCharByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetCharByIndex( index );
         }
      }
      
      /// <summary>
      /// Every option rejects a char, including the int ones, so no character codes are converted
      /// to numbers.
      /// </summary>
      public override void SetCharByIndex( int index, char value )
      {
         switch ( index )
         {
            case 0 : throw InvalidCast();
            case 1 : throw InvalidCast();
            case 2 : throw InvalidCast();
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : throw InvalidCast();
            case 6 : throw InvalidCast();
            case 7 : throw InvalidCast();
            case 8 : throw InvalidCast();
            case 9 : throw InvalidCast();
            case 10 : throw InvalidCast();
            case 11 : throw InvalidCast();
            default : base.SetCharByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// Like the other typed getters, this throws for every index from 0 to 11 and defers only the
      /// other indexes to the base.
      /// </summary>
      public override byte GetByteByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetByteByIndex( index );
         }
      }
      
      /// <summary>
      /// Widens the byte to the field's type for every numeric option. A byte ranges from 0 to 255,
      /// so the value always fits: for example 200 sets UpAxis to 200 or MaxRange to 200.0. The
      /// bool options throw.
      /// </summary>
      public override void SetByteByIndex( int index, byte value )
      {
         switch ( index )
         {
            case 0 : UpAxis = ( int ) value; break;
            case 1 : Resolution = ( int ) value; break;
            case 2 : Precision = ( double ) value; break;
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : VisibleNeighborLimit = ( int ) value; break;
            case 6 : MaxRange = ( double ) value; break;
            case 7 : MinRange = ( double ) value; break;
            case 8 : CoordinateType = ( int ) value; break;
            case 9 : throw InvalidCast();
            case 10 : StationMarkRadius = ( int ) value; break;
            case 11 : Units = ( int ) value; break;
            default : base.SetByteByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// Throws for each of the twelve indexes; a short value cannot be read back from any option.
      /// </summary>
      public override short GetShortByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetShortByIndex( index );
         }
      }
      
      /// <summary>
      /// Same mapping as the byte setter. Every short, from -32768 to 32767, fits exactly in both
      /// int and double, so for example -5 sets MinRange to -5.0 with no loss.
      /// </summary>
      public override void SetShortByIndex( int index, short value )
      {
         switch ( index )
         {
            case 0 : UpAxis = ( int ) value; break;
            case 1 : Resolution = ( int ) value; break;
            case 2 : Precision = ( double ) value; break;
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : VisibleNeighborLimit = ( int ) value; break;
            case 6 : MaxRange = ( double ) value; break;
            case 7 : MinRange = ( double ) value; break;
            case 8 : CoordinateType = ( int ) value; break;
            case 9 : throw InvalidCast();
            case 10 : StationMarkRadius = ( int ) value; break;
            case 11 : Units = ( int ) value; break;
            default : base.SetShortByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// Even the int options (0, 1, 5, 8, 10 and 11) throw here, so their values come back only as
      /// objects from GetValueByIndex.
      /// </summary>
      public override int GetIntByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetIntByIndex( index );
         }
      }
      
      /// <summary>
      /// The int options take the value unchanged. The double options convert it, which is exact
      /// for every int because a double holds 53 bits of mantissa: for example 7 sets Precision to
      /// 7.0. The bool options throw.
      /// </summary>
      public override void SetIntByIndex( int index, int value )
      {
         switch ( index )
         {
            case 0 : UpAxis = value; break;
            case 1 : Resolution = value; break;
            case 2 : Precision = ( double ) value; break;
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : VisibleNeighborLimit = value; break;
            case 6 : MaxRange = ( double ) value; break;
            case 7 : MinRange = ( double ) value; break;
            case 8 : CoordinateType = value; break;
            case 9 : throw InvalidCast();
            case 10 : StationMarkRadius = value; break;
            case 11 : Units = value; break;
            default : base.SetIntByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// Throws for each of the twelve indexes, matching the other typed getters.
      /// </summary>
      public override long GetLongByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetLongByIndex( index );
         }
      }
      
      /// <summary>
      /// No narrowing is tried. A long is rejected by every option, including the int and double
      /// ones, even when the value would fit; for example 5L for UpAxis throws.
      /// </summary>
      public override void SetLongByIndex( int index, long value )
      {
         switch ( index )
         {
            case 0 : throw InvalidCast();
            case 1 : throw InvalidCast();
            case 2 : throw InvalidCast();
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : throw InvalidCast();
            case 6 : throw InvalidCast();
            case 7 : throw InvalidCast();
            case 8 : throw InvalidCast();
            case 9 : throw InvalidCast();
            case 10 : throw InvalidCast();
            case 11 : throw InvalidCast();
            default : base.SetLongByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// No option can be read as a float; each index from 0 to 11 throws.
      /// </summary>
      public override float GetFloatByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetFloatByIndex( index );
         }
      }
      
      /// <summary>
      /// Only the three double options accept a float, and widening a float to double is exact:
      /// 0.5f becomes 0.5. The int options reject floats rather than truncate them, and the bool
      /// options throw as well.
      /// </summary>
      public override void SetFloatByIndex( int index, float value )
      {
         switch ( index )
         {
            case 0 : throw InvalidCast();
            case 1 : throw InvalidCast();
            case 2 : Precision = ( double ) value; break;
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : throw InvalidCast();
            case 6 : MaxRange = ( double ) value; break;
            case 7 : MinRange = ( double ) value; break;
            case 8 : throw InvalidCast();
            case 9 : throw InvalidCast();
            case 10 : throw InvalidCast();
            case 11 : throw InvalidCast();
            default : base.SetFloatByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// Even the double options (2, 6 and 7) throw here; GetValueByIndex is the only way to read
      /// them by index.
      /// </summary>
      public override double GetDoubleByIndex( int index )
      {
         switch ( index )
         {
            case 0 : throw NoSuchValue();
            case 1 : throw NoSuchValue();
            case 2 : throw NoSuchValue();
            case 3 : throw NoSuchValue();
            case 4 : throw NoSuchValue();
            case 5 : throw NoSuchValue();
            case 6 : throw NoSuchValue();
            case 7 : throw NoSuchValue();
            case 8 : throw NoSuchValue();
            case 9 : throw NoSuchValue();
            case 10 : throw NoSuchValue();
            case 11 : throw NoSuchValue();
            default : return base.GetDoubleByIndex( index );
         }
      }
      
      /// <summary>
      /// Accepts a double only for Precision, MaxRange and MinRange, where it is stored without
      /// conversion. The int options do not truncate and throw instead.
      /// </summary>
      public override void SetDoubleByIndex( int index, double value )
      {
         switch ( index )
         {
            case 0 : throw InvalidCast();
            case 1 : throw InvalidCast();
            case 2 : Precision = value; break;
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : throw InvalidCast();
            case 6 : MaxRange = value; break;
            case 7 : MinRange = value; break;
            case 8 : throw InvalidCast();
            case 9 : throw InvalidCast();
            case 10 : throw InvalidCast();
            case 11 : throw InvalidCast();
            default : base.SetDoubleByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// Every option rejects an ApiEnum, including the int-valued CoordinateType and Units, so
      /// enum values must be passed as plain ints to set them.
      /// </summary>
      protected override void SetApiEnumByIndex( int index, ApiEnum value )
      {
         switch ( index )
         {
            case 0 : throw InvalidCast();
            case 1 : throw InvalidCast();
            case 2 : throw InvalidCast();
            case 3 : throw InvalidCast();
            case 4 : throw InvalidCast();
            case 5 : throw InvalidCast();
            case 6 : throw InvalidCast();
            case 7 : throw InvalidCast();
            case 8 : throw InvalidCast();
            case 9 : throw InvalidCast();
            case 10 : throw InvalidCast();
            case 11 : throw InvalidCast();
            default : base.SetApiEnumByIndex( index, value ); break;
         }
      }
      
      /// <summary>
      /// The cast assumes base.Clone returns an object of this runtime type. Nothing further is
      /// copied here, so the twelve backing fields reach the clone only as far as base.Clone
      /// carries them.
      /// </summary>
      public override object Clone()
      {
         NVPublishOptions result = ( NVPublishOptions ) base.Clone();
         return result;
      }
      
      /// <summary>
      /// The link demand requires the immediate caller to hold the serialization formatter
      /// permission. Base fields are written first, then each option under its property name, with
      /// an unset option stored as null.
      /// </summary>
      [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
      public override void SerializeFields( SerializationInfo info, StreamingContext context )
      {
         // The key names written below must match those read in DeserializeFields exactly, or
         // loading fails for the renamed option.
         base.SerializeFields( info, context );
         info.AddValue( "UpAxis", _UpAxis );
         info.AddValue( "Resolution", _Resolution );
         info.AddValue( "Precision", _Precision );
         info.AddValue( "IncludeBackground", _IncludeBackground );
         info.AddValue( "IncludePointData", _IncludePointData );
         info.AddValue( "VisibleNeighborLimit", _VisibleNeighborLimit );
         info.AddValue( "MaxRange", _MaxRange );
         info.AddValue( "MinRange", _MinRange );
         info.AddValue( "CoordinateType", _CoordinateType );
         info.AddValue( "ShowTruviewLabels", _ShowTruviewLabels );
         info.AddValue( "StationMarkRadius", _StationMarkRadius );
         info.AddValue( "Units", _Units );
      }
      
      /// <summary>
      /// Under the same link demand, this restores the base fields first and then each option by
      /// name.
      /// </summary>
      [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
      public override void DeserializeFields( SerializationInfo info, StreamingContext context )
      {
         base.DeserializeFields( info, context );
         // SerializationInfo looks values up by name, so the order of these reads does not matter.
         // GetValue throws if a name is absent, so data saved without any one of these twelve keys
         // cannot be loaded. A stored null casts back to an unset nullable.
         _UpAxis = ( int? ) info.GetValue( "UpAxis", typeof( int? ) );
         _Resolution = ( int? ) info.GetValue( "Resolution", typeof( int? ) );
         _Precision = ( double? ) info.GetValue( "Precision", typeof( double? ) );
         _IncludeBackground = ( bool? ) info.GetValue( "IncludeBackground", typeof( bool? ) );
         _IncludePointData = ( bool? ) info.GetValue( "IncludePointData", typeof( bool? ) );
         _VisibleNeighborLimit = ( int? ) info.GetValue( "VisibleNeighborLimit", typeof( int? ) );
         _MaxRange = ( double? ) info.GetValue( "MaxRange", typeof( double? ) );
         _MinRange = ( double? ) info.GetValue( "MinRange", typeof( double? ) );
         _CoordinateType = ( int? ) info.GetValue( "CoordinateType", typeof( int? ) );
         _ShowTruviewLabels = ( bool? ) info.GetValue( "ShowTruviewLabels", typeof( bool? ) );
         _StationMarkRadius = ( int? ) info.GetValue( "StationMarkRadius", typeof( int? ) );
         _Units = ( int? ) info.GetValue( "Units", typeof( int? ) );
      }
      
      /// <summary>
      /// The shared template built by the static constructor. Only clones of it are handed to
      /// instances, and it is never assigned again.
      /// </summary>
      private static readonly TypeInfo _DefaultTypeInfo;
      /// <summary>
      /// The name-to-index table, filled once by the static constructor and shared by every
      /// instance.
      /// </summary>
      private static readonly Hashtable _Indexes;
      
      /// <summary>
      /// Returns the static table rather than a per-instance one, so every instance gives the same
      /// answer for a given name, whatever type info it was constructed with.
      /// </summary>
      protected override Hashtable Indexes
      {
         get { return _Indexes; }
      }
      
      /// <summary>
      /// Backing fields for the twelve options. As nullable types they all start as null, so a new
      /// instance has every option unset until something assigns it.
      /// </summary>
      private int? _UpAxis;
      private int? _Resolution;
      private double? _Precision;
      private bool? _IncludeBackground;
      private bool? _IncludePointData;
      private int? _VisibleNeighborLimit;
      private double? _MaxRange;
      private double? _MinRange;
      private int? _CoordinateType;
      private bool? _ShowTruviewLabels;
      private int? _StationMarkRadius;
      private int? _Units;
   }
}
