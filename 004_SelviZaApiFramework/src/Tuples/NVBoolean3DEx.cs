/*
 * Extends the NVBoolean3D tuple with extra fields that exist only in an instance's type info.
 * Indexes below mParentSize belong to the parent, and higher ones go to an array of AnyValue
 * holders at offset index - mParentSize. Every indexed accessor follows the same routing: low
 * indexes go to the base, indexes at or above mSize throw, and the rest use the array. The type
 * info can be the class default, supplied by the caller, or the default with FieldDescriptions
 * appended. Each serialization path writes the parent's fields first, then the extension values in
 * array order. DeserializeFields rebuilds the array if it is missing or too short.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
	[ExtendedNamedValues]
	[Obfuscation( Exclude = true, ApplyToMembers = true )]
		[Serializable]
	[TypeInfoAttribute(
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Boolean3DEx",
		TypeCategory.NamedValues,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx" )]
	
	public sealed class NVBoolean3DEx : NVBoolean3D
	{
		#region Private Static Fields

		/// <summary>
		/// Shared default. The parameterless constructor clones it so that each instance has its
		/// own.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = 
			TypeInfoFactory.GetTypeInfo( typeof(NVBoolean3DEx) );

		private static readonly TypeInfo mParentTypeInfo = 
			TypeInfoFactory.GetTypeInfo( typeof(NVBoolean3D) );

		/// <summary>
		/// The boundary between parent-handled indexes and the extension array. If this were 3,
		/// index 3 would map to mExtensionFields[0].
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		#endregion Private Static Fields

		#region Private Fields

		/// <summary>
		/// Holds one AnyValue for each field beyond the parent's, in type-info order.
		/// </summary>
		private AnyValue[] mExtensionFields;
		/// <summary>
		/// Kept per instance because the field list can differ from one instance to the next.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		/// <summary>
		/// The total field count, used as the exclusive upper bound in every index check.
		/// </summary>
		private int mSize;

		#endregion Private Fields

		#region Private Methods

		/// <summary>
		/// Always allocates a new array sized to the extension count. It maps every name from start
		/// onward and creates an AnyValue only for positions at or beyond mParentSize. The
		/// constructor passes 0 so that parent names are mapped too, while DeserializeFields passes
		/// mParentSize. A type info with fewer fields than the parent gives a negative length, and
		/// the allocation then throws OverflowException.
		/// </summary>
		void CreateExtensionFields( int start )
		{
			mExtensionFields = 
				new AnyValue[ TypeInfo.Fields.Count - mParentSize ];

			for( int i = start; i < TypeInfo.Fields.Count; i++ )
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if( i >= mParentSize )
				{
					mExtensionFields[i - mParentSize]=
						CreateAnyValue( TypeInfo.Fields[i] );
				}
			}
		}

		#endregion Private Methods
		
		#region Public Constructors

		/// <summary>
		/// Runs after the base constructor. mSize comes from the constructor argument.
		/// </summary>
		private NVBoolean3DEx( TypeInfo typeInfo, bool fromSubclass )
			: base( typeInfo, true )
		{
			CreateExtensionFields( 0 );
			
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// The clone keeps fields added to this instance's type info out of the shared default.
		/// </summary>
		public NVBoolean3DEx()
			: this( (TypeInfo)mDefaultTypeInfo.Clone(), false )
		{
		}

		public NVBoolean3DEx( TypeInfo typeInfo )
			: this( typeInfo, false )
		{
		}

		/// <summary>
		/// A null list throws when enumerated. An empty list leaves the returned type info
		/// unchanged.
		/// </summary>
		public NVBoolean3DEx( IList<FieldDescription> additionalFields )
			: this( CreateTypeInfoFromFields( additionalFields ) )
		{
		}

		#endregion Public Constructors

		#region Virtual Type Descriptor

		/// <summary>
		/// The additional fields are appended after the fields the factory returns for
		/// NVBoolean3DEx, so they take the indexes from that count upward.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(
			IList<FieldDescription> additionalFields )
		{
			TypeInfo info = TypeInfoFactory.GetTypeInfo( typeof(NVBoolean3DEx) );

			foreach( FieldDescription field in additionalFields )
				info.Fields.Add( field );

			return info;
		}

		#endregion Virtual Type Descriptor

		#region Indexer methods
		
		/// <summary>
		/// Returns the per-instance table filled by CreateExtensionFields.
		/// </summary>
		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}

		/// <summary>
		/// Negative indexes are also below mParentSize, so they go to the base. With mParentSize 3
		/// and mSize 5, index 4 reads mExtensionFields[1] and index 5 throws IndexOutOfBounds.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetValueByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetValue();
		}
		 

		
		/// <summary>
		/// Same routing as GetValueByIndex. The extension slot is updated in place rather than
		/// replaced.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			if( index < mParentSize )
			{
				base.SetValueByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetValue( value );
		}
		 
		
		/// <summary>
		/// Each typed accessor below calls the AnyValue method of the same type, and that holder
		/// decides whether the type fits.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetBooleanByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetBoolean();
		}
		 

		
		public override void SetBooleanByIndex(int index, bool value)
		{
			if( index < mParentSize )
			{
				base.SetBooleanByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetBoolean( value );
		}
		 
		
		public override byte GetByteByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetByteByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetByte();
		}
		 

		
		public override void SetByteByIndex(int index, byte value)
		{
			if( index < mParentSize )
			{
				base.SetByteByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetByte( value );
		}
		 
		
		public override char GetCharByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetCharByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetChar();
		}
		 

		
		public override void SetCharByIndex(int index, char value)
		{
			if( index < mParentSize )
			{
				base.SetCharByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetChar( value );
		}
		 
		
		public override short GetShortByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetShortByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetShort();
		}
		 

		
		public override void SetShortByIndex(int index, short value)
		{
			if( index < mParentSize )
			{
				base.SetShortByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetShort( value );
		}
		 
		
		public override int GetIntByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetIntByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetInt();
		}
		 

		
		public override void SetIntByIndex(int index, int value)
		{
			if( index < mParentSize )
			{
				base.SetIntByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetInt( value );
		}
		 
		
		public override long GetLongByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetLongByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetLong();
		}
		 

		
		public override void SetLongByIndex(int index, long value)
		{
			if( index < mParentSize )
			{
				base.SetLongByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetLong( value );
		}
		 
		
		public override float GetFloatByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetFloatByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetFloat();
		}
		 

		
		public override void SetFloatByIndex(int index, float value)
		{
			if( index < mParentSize )
			{
				base.SetFloatByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetFloat( value );
		}
		 
		
		public override double GetDoubleByIndex(int index)
		{
			if( index < mParentSize )
				return base.GetDoubleByIndex( index );
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			return mExtensionFields[index - mParentSize].GetDouble();
		}
		 

		
		public override void SetDoubleByIndex(int index, double value)
		{
			if( index < mParentSize )
			{
				base.SetDoubleByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetDouble( value );
		}
		 
		
		/// <summary>
		/// ApiEnum writes use the same three-way routing as the public setters.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if( index < mParentSize )
			{
				base.SetApiEnumByIndex( index, value );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );
		
			mExtensionFields[index - mParentSize].SetApiEnum( value );
		}
		 

		#endregion Indexer methods

		#region Public Methods

		/// <summary>
		/// base.Clone supplies the parent state. The clone then gets a new array of cloned AnyValue
		/// holders, so changing an extension value in the clone leaves the original untouched.
		/// </summary>
		public override object Clone()
		{
			// first clone the base object
			NVBoolean3DEx clone = (NVBoolean3DEx)base.Clone();
			// now, clone the fields
			int size = mExtensionFields.GetLength( 0 );
			// allocate mem
			clone.mExtensionFields = 
				new AnyValue[ size ];

			for( int i=0; i<size; ++i )
			{
				clone.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
			}

			// and return it
			return clone;
		}
		
		/// <summary>
		/// Each extension value is stored under its field name after the parent's fields.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void SerializeFields( SerializationInfo info,
			StreamingContext context )
		{
			base.SerializeFields( info, context );
			for( int i = mParentSize; i < TypeInfo.Fields.Count; i++ )
			{
				 mExtensionFields[i - mParentSize]
					.Serialize( info, context, TypeInfo.Fields[i].Name );
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void DeserializeFields( SerializationInfo info,
			StreamingContext context )
		{
			// Rebuilds the array when it is absent or shorter than the type info needs. Passing
			// mParentSize adds only the extension names to mIndexes. A longer existing array is
			// kept.
			if( mExtensionFields == null || 
				mExtensionFields.GetLength(0) < 
				TypeInfo.Fields.Count - mParentSize )
				CreateExtensionFields( mParentSize );
			
			// Reset so that the bounds checks match the field list just used.
			mSize = TypeInfo.Fields.Count;
			
			base.DeserializeFields( info, context );

			// The loop is bounded by mSize rather than the array length, which is why the array
			// must be at least that long by this point.
			for( int i = mParentSize; i < mSize; i++ )
			{
				 mExtensionFields[i - mParentSize]
					.Deserialize( info, context, TypeInfo.Fields[i].Name );
			}

		}

		// serialization/deserialization
		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void Serialize( PrimitiveNamedValuesSerializer serializer )
		{
			// The count comes from the array length, and Deserialize uses the same count, so the
			// reader's array must match the writer's in length and order.
			base.Serialize( serializer );
			int nRefs = mExtensionFields.GetLength( 0 );
			for( int i = 0; i < nRefs; i++ )
			{
				mExtensionFields[i].Serialize( serializer );
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer )
		{
			base.Deserialize( deserializer );
			int nRefs = mExtensionFields.GetLength( 0 );
			for( int i = 0; i < nRefs; i++ )
			{
				mExtensionFields[i].Deserialize( deserializer );
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index )
		{
			// Parent indexes, including negative ones, are written by the base.
			if( index < mParentSize )
			{
				base.SerializeByIndex( serializer, index );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			mExtensionFields[index - mParentSize].Serialize( serializer );
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index )
		{
			// Must mirror SerializeByIndex so that each index consumes what was written for it.
			if( index < mParentSize )
			{
				base.DeserializeByIndex( deserializer, index );
				return;
			}
		
			if( index >= mSize )
				throw NVNamedValues.IndexOutOfBounds( index );

			mExtensionFields[index - mParentSize].Deserialize( deserializer );
		}
		
		/// <summary>
		/// Writes start..end inclusive. With mParentSize 3, start 1 and end 4, the base writes
		/// indexes 1..2, then array offsets 0..1 are written here. With start 0 and end 1, the base
		/// writes everything, and the guard skips this part because start becomes 3.
		/// </summary>
		protected override void InnerSerializeByIndexRange( 
			PrimitiveNamedValuesSerializer serializer, int start, int end )
		{
			if( start < mParentSize )
			{
				// The base only receives indexes below mParentSize.
				int endBase = ( end < mParentSize ) ? end : mParentSize - 1;
				base.InnerSerializeByIndexRange( serializer, start, endBase );
				start = mParentSize;
			}

			if( end >= start ) // guard for case start < mParentSize <= end
			{
				// Converts field indexes to offsets into mExtensionFields.
				start -= mParentSize;
				end -= mParentSize;
				for( int index = start; index <= end; index++ )
				{
					mExtensionFields[index].Serialize( serializer );
				}
			}
		}

		/// <summary>
		/// Mirror of InnerSerializeByIndexRange, with the same split between base and array.
		/// </summary>
		protected override void InnerDeserializeByIndexRange( 
			PrimitiveNamedValuesDeserializer deserializer, int start, int end )
		{
			if( start < mParentSize )
			{
				int endBase = ( end < mParentSize ) ? end : mParentSize - 1;
				base.InnerDeserializeByIndexRange( deserializer, start, endBase );
				start = mParentSize;
			}

			if( end >= start ) // guard for case start < mParentSize <= end
			{
				// The same conversion to array offsets as on the writing side.
				start -= mParentSize;
				end -= mParentSize;
				for( int index = start; index <= end; index++ )
				{
					mExtensionFields[index].Deserialize( deserializer );
				}
			}
		}

		#endregion Public Methods
	}
}
