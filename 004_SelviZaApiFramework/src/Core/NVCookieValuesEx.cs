using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core
{
   /// <summary>
   /// Implementation of an extended <see cref="NVCookieValues" /> object holding an additional number of values.
   /// </summary>
   /// <remarks>
   /// Notes: 
   /// This class is intended to be used only internally. Hierarchies of classes representing cookies and their fields are serialized. If a field type is derived from <see cref="NVCookieValues" />, additional fields will not be serialized. The reason is that we cannot check it at runtime because there might be no common interface that all classes representing cookies implement. This class fixes such problems for classes that derive directly from <see cref="NVCookieValues" />
   /// </remarks>
   [ExtendedNamedValues]
   [Serializable()]
   [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieValuesEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx")]
   [Obfuscation(Exclude=true, ApplyToMembers=true)]
   public sealed class NVCookieValuesEx : NVCookieValues, IDynamicNamedValues, ISerializable, ICloneable
   {
      #region Class variables

      /// <summary>
      /// Cached description of this type; each public constructor clones it so that fields added to
      /// one instance never reach the shared copy or any other instance.
      /// </summary>
      private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVCookieValuesEx ) );
      /// <summary>
      /// Description of the base record, read only to learn how many fixed fields precede the
      /// extension fields.
      /// </summary>
      private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVCookieValues ) );
      /// <summary>
      /// Absolute indexes below this count belong to the base class; every index at or above it
      /// maps to mExtensionFields[index - mParentSize]. For example, with 5 inherited fields,
      /// absolute index 7 is extension slot 2.
      /// </summary>
      private static readonly int      mParentSize = mParentTypeInfo.Fields.Count;
      /// <summary>
      /// Holds one value holder per field beyond the inherited ones, kept in the same order as
      /// TypeInfo.Fields so that slot i matches field mParentSize + i.
      /// </summary>
      private NVNamedValues.AnyValue[] mExtensionFields;
      /// <summary>
      /// Total field count, inherited plus extension; every by-index accessor treats indexes at or
      /// above it as out of range.
      /// </summary>
      private int                      mSize;

      /// <summary>
      /// Rebuilds the extension array from the current TypeInfo and records name-to-index entries
      /// starting at start. Passing 0 also maps the inherited names; passing mParentSize maps only
      /// the extensions. Any previous extension values are discarded.
      /// </summary>
      private void CreateExtensionFields( int start )
      {
         // The array is sized from the field count, not from start, so every extension slot exists
         // even when start is greater than mParentSize.
         mExtensionFields = new NVNamedValues.AnyValue[
            TypeInfo.Fields.Count - mParentSize ];
         for( int i = start; i < TypeInfo.Fields.Count; ++i )
         {
            // Stores absolute indexes, so a name lookup can be passed straight to the by-index
            // accessors.
            mIndexes[ TypeInfo.Fields[ i ].Name ] = i;

            // Inherited fields get only an index entry; their values stay in the base class
            // storage.
            if( i >= mParentSize )
               mExtensionFields[ i - mParentSize ] = NVNamedValues.CreateAnyValue( TypeInfo.Fields[ i ] );
         }
      }

      #endregion

      #region Instance variables

      /// <summary>
      /// Field initializer, so it runs before any constructor body and is already present when
      /// CreateExtensionFields fills it.
      /// </summary>
      private Hashtable mIndexes = new Hashtable();

      #endregion

      #region Construction

      /// <summary>
      /// Every public constructor ends up here with a description it already owns. The fromSubclass
      /// flag is never read in this body.
      /// </summary>
      private NVCookieValuesEx( TypeInfo typeInfo, bool fromSubclass )
         : base( typeInfo, true )
      {
         // Needs the description the base constructor has just installed; TypeInfo must already
         // return typeInfo at this point.
         CreateExtensionFields( 0 );
         // Set after the array is built; until then every extension index counts as out of range.
         mSize = typeInfo.Fields.Count;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      public NVCookieValuesEx() : this( (TypeInfo) mDefaultTypeInfo.Clone(), false )
      {
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="typeInfo">A type description object describing the type of these named values.</param>
      public NVCookieValuesEx( TypeInfo typeInfo )
         : this( (TypeInfo) typeInfo.Clone(), false )
      {
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="additionalFields">A number of <see cref="FieldDescription" /> objects describing the additional field of this intance.</param>
      public NVCookieValuesEx( IList<FieldDescription> additionalFields )
         : this( CreateTypeInfoFromFields( additionalFields ) )
      {}

      /// <summary>
      /// Appends the extra descriptions to a description of this type, so the extras come after the
      /// inherited fields. The result is then cloned again by the public constructor it is passed
      /// to.
      /// </summary>
      private static TypeInfo CreateTypeInfoFromFields( IList<FieldDescription> additionalFields )
      {
         TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVCookieValuesEx ) );
         foreach( FieldDescription description in additionalFields )
         {
            typeInfo.Fields.Add( description );
         }
         return typeInfo;
      }

      #endregion

      #region General value access

      /// <summary>
      /// Gets the indexes to extension fields.
      /// </summary>
      /// <remarks>
      /// If this object has no extensions, this will be an empty Hashtable.
      /// </remarks>
      protected override Hashtable Indexes
      {
         // Base lookups by name go through this table, so it must hold both inherited and
         // extension names with absolute indexes.
         get
         {
            return mIndexes;
         }
      }

      /// <summary>
      /// Gets the value of the specified field by its index.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the field.</returns>
      public override object GetValueByIndex( int index )
      {
         // Inherited range: the base class storage owns these values and does its own checks.
         if( index < mParentSize )
            return base.GetValueByIndex( index );
         // Upper bound only; anything below mParentSize has already gone to the base class.
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         return mExtensionFields[ index - mParentSize ].GetValue();
      }

      /// <summary>
      /// Sets the specified field to the specified value.
      /// </summary>
      /// <param name="index">Zero-based index of the field.</param>
      /// <param name="value">Value to be set.</param>
      public override void SetValueByIndex( int index, object value )
      {
         // Inherited fields are written through the base class and never through mExtensionFields.
         if( index < mParentSize )
         {
            base.SetValueByIndex( index, value );
            return;
         }
         // Catches indexes past the last added field, including stale indexes kept after a clone
         // or a rebuild.
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the field's declared type; a value of the wrong type is rejected
         // there and not converted here.
         mExtensionFields[ index - mParentSize ].SetValue( value );
      }

      /// <summary>
      /// Returns the value of the specified field. Boolean variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Boolean" />.</exception>
      public override bool GetBooleanByIndex( int index )
      {
         // The same split as every accessor below: base class for low indexes, bound check, then
         // the holder at index - mParentSize.
         if( index < mParentSize )
            return base.GetBooleanByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // Type checking is left to the holder, which raises the violation for a non-boolean
         // field.
         return mExtensionFields[ index - mParentSize ].GetBoolean();
      }

      /// <summary>
      /// Sets the specified field to the specified value. Boolean variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Boolean" />.</exception>
      public override void SetBooleanByIndex( int index, bool value )
      {
         // Writes to inherited fields go only to the base class.
         if( index < mParentSize )
         {
            base.SetBooleanByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder rejects the write if the field is not boolean.
         mExtensionFields[ index - mParentSize ].SetBoolean( value );
      }

      /// <summary>
      /// Returns the value of the specified field.  Byte variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Byte" />.</exception>
      public override byte GetByteByIndex( int index )
      {
         // Inherited range is handled by the base class.
         if( index < mParentSize )
            return base.GetByteByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces that the field is a byte.
         return mExtensionFields[ index - mParentSize ].GetByte();
      }

      /// <summary>
      /// Sets the specified field to the specified value. Byte variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Byte" />.</exception>
      public override void SetByteByIndex( int index, byte value )
      {
         // Inherited byte fields go to the base class.
         if( index < mParentSize )
         {
            base.SetByteByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // Extension slot is the absolute index minus the inherited count.
         mExtensionFields[ index - mParentSize ].SetByte( value );
      }

      /// <summary>
      /// Returns the value of the specified field. Char variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Char" />.</exception>
      public override char GetCharByIndex( int index )
      {
         // Inherited range is handled by the base class.
         if( index < mParentSize )
            return base.GetCharByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the char type.
         return mExtensionFields[ index - mParentSize ].GetChar();
      }

      /// <summary>
      /// Sets the specified field to the specified value. Char variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Char" />.</exception>
      public override void SetCharByIndex( int index, char value )
      {
         // Inherited char fields go to the base class.
         if( index < mParentSize )
         {
            base.SetCharByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder rejects the write for a non-char field.
         mExtensionFields[ index - mParentSize ].SetChar( value );
      }

      /// <summary>
      /// Returns the value of the specified field.  Short variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Short" />.</exception>
      public override short GetShortByIndex( int index )
      {
         // Inherited range is handled by the base class.
         if( index < mParentSize )
            return base.GetShortByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the short type.
         return mExtensionFields[ index - mParentSize ].GetShort();
      }

      /// <summary>
      /// Sets the specified field to the specified value.  Short variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Short" />.</exception>
      public override void SetShortByIndex( int index, short value )
      {
         // Inherited short fields go to the base class.
         if( index < mParentSize )
         {
            base.SetShortByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder rejects the write for a non-short field.
         mExtensionFields[ index - mParentSize ].SetShort( value );
      }

      /// <summary>
      /// Returns the value of the specified field.  Int variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Int" />.</exception>
      public override int GetIntByIndex( int index )
      {
         // Inherited range is handled by the base class.
         if( index < mParentSize )
            return base.GetIntByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the int type.
         return mExtensionFields[ index - mParentSize ].GetInt();
      }

      /// <summary>
      /// Sets the specified field to the specified value.  Int variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Int" />.</exception>
      public override void SetIntByIndex( int index, int value )
      {
         // Inherited int fields go to the base class.
         if( index < mParentSize )
         {
            base.SetIntByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder rejects the write for a non-int field.
         mExtensionFields[ index - mParentSize ].SetInt( value );
      }

      /// <summary>
      /// Returns the value of the specified field.  Long variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Long" />.</exception>
      public override long GetLongByIndex( int index )
      {
         // Inherited range is handled by the base class.
         if( index < mParentSize )
            return base.GetLongByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the long type.
         return mExtensionFields[ index - mParentSize ].GetLong();
      }

      /// <summary>
      /// Sets the specified field to the specified value.  Long variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Long" />.</exception>
      public override void SetLongByIndex( int index, long value )
      {
         // Inherited long fields go to the base class.
         if( index < mParentSize )
         {
            base.SetLongByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder rejects the write for a non-long field.
         mExtensionFields[ index - mParentSize ].SetLong( value );
      }

      /// <summary>
      /// Returns the value of the specified field.  Float variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Float" />.</exception>
      public override float GetFloatByIndex( int index )
      {
         // Inherited range is handled by the base class.
         if( index < mParentSize )
            return base.GetFloatByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the float type.
         return mExtensionFields[ index - mParentSize ].GetFloat();
      }

      /// <summary>
      /// Sets the specified field to the specified value.  Float variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Float" />.</exception>
      public override void SetFloatByIndex( int index, float value )
      {
         // Inherited float fields go to the base class.
         if( index < mParentSize )
         {
            base.SetFloatByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder rejects the write for a non-float field.
         mExtensionFields[ index - mParentSize ].SetFloat( value );
      }

      /// <summary>
      /// Returns the value of the specified field.  Double variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <returns>The value of the specified field.</returns>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Double" />.</exception>
      public override double GetDoubleByIndex( int index )
      {
         // Inherited range is handled by the base class.
         if( index < mParentSize )
            return base.GetDoubleByIndex( index );
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the double type.
         return mExtensionFields[ index - mParentSize ].GetDouble();
      }

      /// <summary>
      /// Sets the specified field to the specified value.  Double variant.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="Double" />.</exception>
      public override void SetDoubleByIndex( int index, double value )
      {
         // Inherited double fields go to the base class.
         if( index < mParentSize )
         {
            base.SetDoubleByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder rejects the write for a non-double field.
         mExtensionFields[ index - mParentSize ].SetDouble( value );
      }

      /// <summary>
      /// Sets the specified field of type <see cref="ApiEnum" /> to the specified value.
      /// </summary>
      /// <param name="index">Zero-based index of the field.  This value is expected as an absolute index, that is, of the inherited and this object's fields.</param>
      /// <param name="value">Value to be set.</param>
      /// <exception cref="TypeSafetyViolation">If the field is not of type <see cref="ApiEnum" />.</exception>
      protected override void SetApiEnumByIndex( int index, ApiEnum value )
      {
         // Inherited enum fields go to the base class.
         if( index < mParentSize )
         {
            base.SetApiEnumByIndex( index, value );
            return;
         }
         if( index >= mSize )
            throw NVNamedValues.IndexOutOfBounds( index );

         // The holder enforces the ApiEnum type.
         mExtensionFields[ index - mParentSize ].SetApiEnum( value );
      }

      #endregion

      #region ICloneable Member

      /// <summary>
      /// Clones this <see cref="NVCookieValuesEx" />. First, calls <see cref="NVNamedValues.Clone "/>, then clones this object's extended fields.
      /// </summary>
      /// <returns>A clone of this <see cref="NVCookieValuesEx" />.</returns>
      public override object Clone()
      {
         // The base clone supplies the inherited state. Until the steps below run, the copy may
         // still share the description, index table and holders with this object.
         NVCookieValuesEx newValues = (NVCookieValuesEx) base.Clone();

         // Gives the copy its own description, so AddField on one object does not change the
         // other's field list.
         newValues.CloneTypeInfo();
         // The clone of the table is shallow, but its keys and index values are not changed in
         // place, so a separate table is enough to keep later additions apart.
         newValues.mIndexes = (Hashtable) newValues.mIndexes.Clone();

         // Length is taken from the source array; the copy has the same number of extension
         // fields.
         int length = mExtensionFields.GetLength( 0 );

         // A new array plus cloned holders; copying only the array reference would let writes to
         // one object show up in the other.
         newValues.mExtensionFields = new NVNamedValues.AnyValue[ length ];
         for( int i = 0; i < length; ++i )
            newValues.mExtensionFields[ i ] = (NVNamedValues.AnyValue) mExtensionFields[ i ].Clone();

         return newValues;
      }

      #endregion

      #region Serialization / deserialization

      /// <summary>
      /// Serialize the object.
      /// </summary>
      /// <param name="info">The info object to serialize into.</param>
      /// <param name="context">The streaming context.</param>
      [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
      public override void SerializeFields( SerializationInfo info, StreamingContext context )
      {
         // Inherited fields are written first, then the extension fields are added under their own
         // field names.
         base.SerializeFields( info, context );

         // Driven by the description's field count, so each described extension field must have a
         // holder in mExtensionFields.
         for( int i = mParentSize; i < TypeInfo.Fields.Count; ++i )
            mExtensionFields[ i - mParentSize ].Serialize( info, context, TypeInfo.Fields[ i ].Name );
      }


      /// <summary>
      /// Deserializes a (derived) object and initializes instance variables.
      /// </summary>
      /// <param name="info">The info object to receive the object's variables.</param>
      /// <param name="context">The context.</param>
      [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
      public override void DeserializeFields( SerializationInfo info, StreamingContext context )
      {
         // When the object is restored, the array may be missing or shorter than the restored
         // description needs; it is then rebuilt and any holders already there are replaced.
         if( mExtensionFields == null || mExtensionFields.GetLength( 0 ) < TypeInfo.Fields.Count - mParentSize )
            CreateExtensionFields( mParentSize );
         // Must be set before the reads below, since it is the loop bound and the bound every
         // accessor checks.
         mSize = TypeInfo.Fields.Count;

         // Inherited fields are read before the extension fields, matching the order in which
         // SerializeFields wrote them.
         base.DeserializeFields( info, context );

         // Each value is read by field name, so the stored names must match this object's
         // description.
         for( int i = mParentSize; i < mSize; ++i )
            mExtensionFields[ i - mParentSize ].Deserialize( info, context, TypeInfo.Fields[ i ].Name );
      }

      #endregion

      #region "Untyped" field access

      /// <summary>
      /// Adds a field with the specified name and type and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="type">Type of the field.</param>
      /// <param name="value">Value of the field.</param>
      /// <exception cref="TypeSafetyViolation">If the value is not of the specified type.</exception>
      public void AddField( Identifier name, TypeInfo type, object value )
      {
         // Nullability is taken from the field type itself.
         AddField( new FieldDescription( name, type, type.IsNullable ), value );
      }

      /// <summary>
      /// Adds a field with the specified name and type and sets it to the specified value.
      /// </summary>
      /// <param name="description">A <see cref="FieldDescription" /> describing the field.</param>
      /// <param name="value">Value of the field.</param>
      /// <exception cref="TypeSafetyViolation">If the value is not of the specified type.</exception>
      public void AddField( FieldDescription description, object value )
      {
         // The field is created first and then assigned; if the assignment throws, the field stays
         // in place with its initial value.
         int index = AddField( description );
         SetValueByIndex( index, value );
      }

      /// <summary>
      /// Adds a boolean field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, bool value )
      {
         // Fixed, non-nullable boolean description; the typed setter then writes without boxing.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( bool ) ), false ) );
         SetBooleanByIndex( index, value );
      }

      /// <summary>
      /// Adds a byte field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, byte value )
      {
         // Non-nullable byte field, then a typed write.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( byte ) ), false ) );
         SetByteByIndex( index, value );
      }

      /// <summary>
      /// Adds a character field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, char value )
      {
         // Non-nullable char field, then a typed write.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( char ) ), false ) );
         SetCharByIndex( index, value );
      }

      /// <summary>
      /// Adds a short field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, short value )
      {
         // Non-nullable short field, then a typed write.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( short ) ), false ) );
         SetShortByIndex( index, value );
      }

      /// <summary>
      /// Adds an int field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, int value )
      {
         // Non-nullable int field, then a typed write.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( int ) ), false ) );
         SetIntByIndex( index, value );
      }

      /// <summary>
      /// Adds a long field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, long value )
      {
         // Non-nullable long field, then a typed write.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( long ) ), false ) );
         SetLongByIndex( index, value );
      }

      /// <summary>
      /// Adds a float field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, float value )
      {
         // Non-nullable float field, then a typed write.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( float ) ), false ) );
         SetFloatByIndex( index, value );
      }

      /// <summary>
      /// Adds a double field and sets it to the specified value.
      /// </summary>
      /// <param name="name">Name of the field.</param>
      /// <param name="value">Value of the field.</param>
      public void AddField( Identifier name, double value )
      {
         // Non-nullable double field, then a typed write.
         int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( double ) ), false ) );
         SetDoubleByIndex( index, value );
      }

      /// <summary>
      /// Appends one extension field and returns its absolute index. Four things must stay in step:
      /// the description, the index table, the holder array and mSize.
      /// </summary>
      private int AddField( FieldDescription description )
      {
         // A duplicate name throws before anything changes, so a rejected add leaves the object as
         // it was.
         if( HasNamedField( description.Name ) )
            throw NVNamedValues.NameExists( description.Name );

         // The new field's absolute index equals the old total. For example, 5 inherited plus 2
         // added fields give index 7.
         int index = mSize;
         TypeInfo.Fields.Add( description );
         // Writes through the overridable table, which here is mIndexes.
         Indexes[ description.Name ] = index;
         // The array grows by exactly one slot per added field, so each add costs one copy of the
         // existing holders.
         NVNamedValues.AnyValue[] tmp = new NVNamedValues.AnyValue[ mExtensionFields.Length + 1 ];
         Array.Copy( mExtensionFields, tmp, mExtensionFields.Length );
         tmp[ mExtensionFields.Length ] = NVNamedValues.CreateAnyValue( description );
         mExtensionFields = tmp;
         // Updated last, so the new index becomes valid only after its holder is in the array.
         mSize = TypeInfo.Fields.Count;
         return index;
      }
      #endregion
   }
}
