/*
 * Extends the X,Y named value list with extra fields that are described at run time in a TypeInfo.
 * Positions below the parent's field count go to NVDouble2D. Higher positions index an array of
 * AnyValue holders at position minus that count, each created from its field description. Each
 * instance keeps its own name-to-index table, filled when the extension array is built, and mSize
 * bounds extension access. Serialization appends the extension values after the parent's in field
 * order, so the TypeInfo used to read must list the same fields as the one used to write.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Reflection;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
	#region CLASS: Double2DEx

	/// <summary>
	/// Extendable named value list representing X,Y coordinates.
	/// </summary>
	[Serializable]
	[ExtendedNamedValues()]
	[TypeInfo( "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double2DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx" )]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public sealed class NVDouble2DEx : NVDouble2D
	{
		#region Contructors

		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVDouble2DEx ) );
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVDouble2D ) );

		/// <summary>
		/// Number of fields owned by NVDouble2D; it splits every index into a parent part and an
		/// extension part. Its initializer uses mParentTypeInfo, and static initializers run in
		/// textual order, so it must stay declared after that field.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		private void CreateExtensionFields( int start )
		{
			// Allocates a fresh array of Fields.Count minus mParentSize slots each time,
			// discarding any previous extension values. With 2 parent fields and 5 in total, the
			// array holds 3.
			mExtensionFields = new NVNamedValues.AnyValue[ TypeInfo.Fields.Count - mParentSize ];
			// Names are recorded from start onward, so a call with start mParentSize leaves
			// existing parent-name entries untouched. Only positions at or past mParentSize get an
			// AnyValue, stored at slot i minus mParentSize.
			for( int i = start; i < TypeInfo.Fields.Count; ++i )
			{
				mIndexes[ TypeInfo.Fields[i].Name ] = i;
				if( i >= mParentSize ) { mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue( TypeInfo.Fields[i] ); }
			}
		}

		/// <summary>
		/// Kept per instance rather than static because instances can carry different field lists.
		/// The initializer runs before the constructor body calls CreateExtensionFields, which
		/// fills it.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		private NVDouble2DEx( TypeInfo typeInfo, bool fromSubclass )
			: base( typeInfo, true )
		{
			// Start 0 also puts the parent's field names into mIndexes, because this table
			// replaces the parent's static one through Indexes.
			CreateExtensionFields( 0 );
			// Upper bound on extension indices; an index at or above it throws IndexOutOfBounds in
			// the accessors.
			mSize = typeInfo.Fields.Count;
		}
		
		public NVDouble2DEx()
			: this( mDefaultTypeInfo.Clone() as TypeInfo, false )
		{
		}

		public NVDouble2DEx( TypeInfo typeInfo )
			: this( typeInfo, false )
		{
		}

		public NVDouble2DEx( System.Collections.Generic.IList<FieldDescription> additionalFields )
			: this( CreateTypeInfoFromFields( additionalFields ) ) 
		{
		}

		private static TypeInfo CreateTypeInfoFromFields( System.Collections.Generic.IList<FieldDescription> additionalFields )
		{
			// The extra descriptions are appended after the fields the factory lists for
			// NVDouble2DEx, so they take the next positions in order.
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo( typeof(NVDouble2DEx) );
			foreach( FieldDescription fd in additionalFields ) {
				typeInfo.Fields.Add( fd );
			}
			return typeInfo;
		}

		protected override Hashtable Indexes
		{
			// Returns this instance's table, not the parent's static one.
			get { return mIndexes; }
		}

		#endregion
		#region Properties

		private NVNamedValues.AnyValue[] mExtensionFields;

		private int mSize;

		#endregion
		#region Methods

		public override object GetValueByIndex( int index )
		{
			// The same pattern runs through every accessor below. Positions under mParentSize go
			// to NVDouble2D with its type rules, positions from mParentSize to mSize minus 1 go to
			// the matching AnyValue, and anything higher throws. For example, with mParentSize 2,
			// index 3 reads mExtensionFields[1].
			if( index < mParentSize) { return base.GetValueByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetValue();
		}

		public override void SetValueByIndex( int index, object value )
		{
			if( index < mParentSize) { base.SetValueByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetValue( value );
		}

		public override bool GetBooleanByIndex( int index )
		{
			if( index < mParentSize) { return base.GetBooleanByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			// For extension fields, conversion rules come from the AnyValue holder, not from the
			// coordinate rules of the parent.
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex( int index, bool value )
		{
			if( index < mParentSize) { base.SetBooleanByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetBoolean( value );
		}

		public override byte GetByteByIndex( int index )
		{
			if( index < mParentSize) { return base.GetByteByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetByte();
		}

		public override void SetByteByIndex( int index, byte value )
		{
			if( index < mParentSize) { base.SetByteByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetByte( value );
		}

		public override char GetCharByIndex( int index )
		{
			if( index < mParentSize) { return base.GetCharByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetChar();
		}

		public override void SetCharByIndex( int index, char value )
		{
			if( index < mParentSize) { base.SetCharByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetChar( value );
		}

		public override short GetShortByIndex( int index )
		{
			if( index < mParentSize) { return base.GetShortByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetShort();
		}

		public override void SetShortByIndex( int index, short value )
		{
			if( index < mParentSize) { base.SetShortByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetShort( value );
		}

		public override int GetIntByIndex( int index )
		{
			if( index < mParentSize) { return base.GetIntByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetInt();
		}

		public override void SetIntByIndex( int index, int value )
		{
			if( index < mParentSize) { base.SetIntByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetInt( value );
		}

		public override long GetLongByIndex( int index )
		{
			if( index < mParentSize) { return base.GetLongByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetLong();
		}

		public override void SetLongByIndex( int index, long value )
		{
			// A long at index 0 or 1 still reaches NVDouble2D, which throws InvalidCast. An
			// extension field applies its own AnyValue handling instead.
			if( index < mParentSize) { base.SetLongByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetLong( value );
		}

		public override float GetFloatByIndex( int index )
		{
			if( index < mParentSize) { return base.GetFloatByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetFloat();
		}

		public override void SetFloatByIndex( int index, float value )
		{
			if( index < mParentSize) { base.SetFloatByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetFloat( value );
		}

		public override double GetDoubleByIndex( int index )
		{
			if( index < mParentSize) { return base.GetDoubleByIndex( index ); }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			return mExtensionFields[index - mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex( int index, double value )
		{
			if( index < mParentSize) { base.SetDoubleByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetDouble( value );
		}

		protected override void SetApiEnumByIndex( int index, ApiEnum value )
		{
			if( index < mParentSize ) { base.SetApiEnumByIndex( index, value ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].SetApiEnum( value );
		}

		public override object Clone()
		{
			NVDouble2DEx that = base.Clone() as NVDouble2DEx;

			// The clone gets a new array filled with each element's Clone(), so the two instances
			// do not share array slots.
			int count = mExtensionFields.GetLength( 0 );
			that.mExtensionFields = new NVNamedValues.AnyValue[count];

			for( int i = 0; i < count; i++ )
			{
				that.mExtensionFields[i] = mExtensionFields[i].Clone() as NVNamedValues.AnyValue;
			}

			return that;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields( SerializationInfo info, StreamingContext context ) 
		{
			base.SerializeFields( info, context );

			for( int i = mParentSize; i < TypeInfo.Fields.Count; i++ ) {
				// Each extension value is stored under its own field name, after the parent's
				// entries.
				mExtensionFields[i - mParentSize].Serialize( info, context, TypeInfo.Fields[i].Name );
			}
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields( SerializationInfo info, StreamingContext context ) 
		{
			// Rebuilds the array when it is missing or shorter than the TypeInfo requires.
			// Starting at mParentSize adds only the extension names to mIndexes.
			if( ( mExtensionFields == null ) || 
				( mExtensionFields.GetLength(0) < ( TypeInfo.Fields.Count - mParentSize ) ) ) {
				
				CreateExtensionFields( mParentSize );
			}
			// mSize must be set before the loop below, which uses it as the upper bound.
			mSize = TypeInfo.Fields.Count;

			base.DeserializeFields( info, context );

			for( int i = mParentSize; i < mSize; i++ ) {
				mExtensionFields[i - mParentSize].Deserialize( info, context, TypeInfo.Fields[i].Name );
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize( PrimitiveNamedValuesSerializer serializer )
		{
			base.Serialize( serializer );

			// Positional: base data first, then one entry per extension slot in array order.
			// Deserialize reads as many entries as its own array has, so both sides need the same
			// number of extension fields.
			int size = mExtensionFields.GetLength(0);
			for( int i = 0; i < size; ++i ) {
				mExtensionFields[i].Serialize( serializer );
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer )
		{
			base.Deserialize( deserializer );

			int size = mExtensionFields.GetLength(0);
			for( int i = 0; i < size; ++i ) {
				mExtensionFields[i].Deserialize( deserializer );
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index )
		{
			if( index < mParentSize) { base.SerializeByIndex( serializer, index ); return; }
			// Only indices from mParentSize up to mSize minus 1 reach an extension slot; lower
			// ones go to the parent.
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].Serialize( serializer );
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index )
		{
			if( index < mParentSize) { base.DeserializeByIndex( deserializer, index ); return; }
			if( index >= mSize ) { throw IndexOutOfBounds( index ); }

			mExtensionFields[index - mParentSize].Deserialize( deserializer );
		}

		protected override void InnerSerializeByIndexRange( PrimitiveNamedValuesSerializer serializer, int start, int end )
		{
			// Splits the range at mParentSize. For example, with mParentSize 2, start 1 and end 3
			// sends (1, 1) to the parent, then writes extension slots 0 and 1 for positions 2 and
			// 3.
			if( start < mParentSize ) {
				int maxEnd = end < mParentSize ? end : mParentSize - 1;
				base.InnerSerializeByIndexRange( serializer, start, maxEnd );
				start = mParentSize;
			}
			// True when the whole range lay in the parent part.
			if( end < start ) {
				return;
			}

			// Converts positions to array slots by subtracting the parent's field count.
			start -= mParentSize;
			end -= mParentSize;

			for( int i = start; i <= end; ++i ) {
				mExtensionFields[i].Serialize( serializer );
			}
		}

		protected override void InnerDeserializeByIndexRange( PrimitiveNamedValuesDeserializer deserializer, int start, int end )
		{
			// Uses the same split as InnerSerializeByIndexRange, so the read order matches the
			// write order.
			if( start < mParentSize ) {
				int maxEnd = end < mParentSize ? end : mParentSize - 1;
				base.InnerDeserializeByIndexRange( deserializer, start, maxEnd );
				start = mParentSize;
			}
			if( end < start ) {
				return;
			}

			start -= mParentSize;
			end -= mParentSize;

			for( int i = start; i <= end; ++i ) {
				mExtensionFields[i].Deserialize( deserializer );
			}
		}

		#endregion


	}
	#endregion

}
