/*
 * Extends the linear segment with fields added at run time. The first mParentSize indexes belong
 * to NVLinearSegment and are handled by the base class. Every later index maps to a slot in
 * mExtensionFields at index minus mParentSize. Each instance owns its type info and a
 * name-to-index table, so an added field belongs to that instance alone. The public AddField
 * overloads append a field description, grow the slot array by one and then store the value
 * through the matching index setter. Cloning copies the table and each slot, and serialization
 * writes and reads extension slots by field name after the base fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;

using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Mesh;
namespace SelviZa.Surveys
{
	#region LinearSegmentEx
	[ExtendedNamedValuesAttribute]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo(@"SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.LinearSegmentEx", TypeCategory.NamedValues, @"SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveySegmentEx")]
	[Serializable]
	public sealed class NVLinearSegmentEx : NVLinearSegment, IDynamicNamedValues, ICloneable, ISerializable
	{
		#region TypeInfo
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLinearSegmentEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLinearSegment));
		/// <summary>
		/// Number of fields in NVLinearSegment's type info. Indexes below it are base fields; the
		/// rest are extension slots.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		#endregion

		#region Construction
		/// <summary>
		/// In C#, field initializers such as mIndexes run before the base constructor, so the table
		/// exists when CreateExtensionFields fills it here. mSize is then set to the total field
		/// count, which bounds the extension indexes.
		/// </summary>
		private NVLinearSegmentEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}
		public NVLinearSegmentEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{
		}
		/// <summary>
		/// The caller's type info is cloned, so fields added later through AddField do not change
		/// the object passed in.
		/// </summary>
		public NVLinearSegmentEx(TypeInfo typeInfo)
			: this((TypeInfo)typeInfo.Clone(), false)
		{
		}
		public NVLinearSegmentEx(IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		/// <summary>
		/// Starts from this class's type info and appends the extra fields in order. For example,
		/// if that info has P fields and two are passed, they get indexes P and P+1. The TypeInfo
		/// constructor then clones the result.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLinearSegmentEx));
			foreach(FieldDescription field in additionalFields)
			{
				typeInfo.Fields.Add(field);
			}
			return typeInfo;
		}
		#endregion

		#region Extension
		/// <summary>
		/// One slot per field past mParentSize; slot i holds field mParentSize + i.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Total field count of this instance. Any index at or beyond it is out of range.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Allocates a new slot array sized to the extension field count, dropping any earlier
		/// slots, and registers names from start onward. The constructor passes 0 so base fields
		/// are registered too, while DeserializeFields passes mParentSize. Example: with
		/// mParentSize 3 and 5 fields, the array has 2 slots and field 4 lands in slot 1.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new NVNamedValues.AnyValue[ TypeInfo.Fields.Count - mParentSize ];
			for ( int i = start; i < TypeInfo.Fields.Count; i++ )
			{
				mIndexes[ TypeInfo.Fields[ i ].Name ] = i;
				if ( i >= mParentSize )
				{
					mExtensionFields[ i - mParentSize ] = NVNamedValues.CreateAnyValue( TypeInfo.Fields[ i ] );
				}
			}
		}
		
		/// <summary>
		/// Rejects a duplicate name before changing anything. It then takes the current mSize as
		/// the new index, appends the description, records the index and copies the slots into an
		/// array one longer. Example: with mParentSize 3 and mSize 5, the new field gets index 5
		/// and slot 2, and mSize becomes 6. The index is returned for the caller's setter.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			if (HasNamedField(description.Name))
			{
				throw NVNamedValues.NameExists(description.Name);
			}
			
			int index = mSize;
			
			TypeInfo.Fields.Add(description);
			
			this.Indexes[description.Name] = index;
			
			NVNamedValues.AnyValue[] tbl = new NVNamedValues.AnyValue[this.mExtensionFields.Length + 1];
			
			System.Array.Copy(this.mExtensionFields, tbl, this.mExtensionFields.Length);
			
			tbl[this.mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			
			this.mExtensionFields = tbl;
			
			this.mSize = TypeInfo.Fields.Count;
			
			return index;
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Per instance, unlike the static table in NVLinearSegment, because each instance can
		/// carry different added fields.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		protected override Hashtable Indexes
		{
			get
			{
				return mIndexes;
			}
		}
		#endregion

		#region Untyped Accessors
		/// <summary>
		/// Three ranges apply. An index below mParentSize goes to the base class, one at or above
		/// mSize throws IndexOutOfBounds, and anything else reads slot index - mParentSize. Every
		/// typed accessor below uses the same split.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetValueByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetValue();
		}
		
		public override void SetValueByIndex(int index, object value)
		{
			if ( index < mParentSize )
			{
				base.SetValueByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetValue( value );
			}
		}
		#endregion
		#region Typed Accessors

		public override bool GetBooleanByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetBooleanByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetBoolean();
		}
		public override void SetBooleanByIndex(int index, bool value)
		{
			if ( index < mParentSize )
			{
				base.SetBooleanByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetBoolean( value );
			}
		}
		public override byte GetByteByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetByteByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetByte();
		}
		public override void SetByteByIndex(int index, byte value)
		{
			if ( index < mParentSize )
			{
				base.SetByteByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetByte( value );
			}
		}
		public override char GetCharByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetCharByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetChar();
		}
		public override void SetCharByIndex(int index, char value)
		{
			if ( index < mParentSize )
			{
				base.SetCharByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetChar( value );
			}
		}
		public override short GetShortByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetShortByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetShort();
		}
		public override void SetShortByIndex(int index, short value)
		{
			if ( index < mParentSize )
			{
				base.SetShortByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetShort( value );
			}
		}
		public override int GetIntByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetIntByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetInt();
		}
		public override void SetIntByIndex(int index, int value)
		{
			if ( index < mParentSize )
			{
				base.SetIntByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetInt( value );
			}
		}
		public override long GetLongByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetLongByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetLong();
		}
		public override void SetLongByIndex(int index, long value)
		{
			if ( index < mParentSize )
			{
				base.SetLongByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetLong( value );
			}
		}
		public override float GetFloatByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetFloatByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetFloat();
		}
		public override void SetFloatByIndex(int index, float value)
		{
			if ( index < mParentSize )
			{
				base.SetFloatByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetFloat( value );
			}
		}
		public override double GetDoubleByIndex(int index)
		{
			if ( index < mParentSize )
			{
				return base.GetDoubleByIndex( index );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			return mExtensionFields[ index - mParentSize ].GetDouble();
		}
		public override void SetDoubleByIndex(int index, double value)
		{
			if ( index < mParentSize )
			{
				base.SetDoubleByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetDouble( value );
			}
		}

		/// <summary>
		/// Same three-way split for enum values.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value)
		{
			if ( index < mParentSize )
			{
				base.SetApiEnumByIndex( index, value );
			}
			else if ( index >= mSize )
			{
				throw NVNamedValues.IndexOutOfBounds( index );
			}
			else
			{
				mExtensionFields[ index - mParentSize ].SetApiEnum( value );
			}
		}
		#endregion
		
		#region Cloneable
		/// <summary>
		/// After base.Clone copies the base fields, the clone gets its own index table and a new
		/// slot array with each AnyValue cloned. Adding a field to one object therefore does not
		/// alter the other's table or array.
		/// </summary>
		public override object Clone()
		{
			NVLinearSegmentEx clone = (NVLinearSegmentEx) base.Clone();
			clone.CloneTypeInfo();
			clone.mIndexes = (Hashtable) mIndexes.Clone();
			
			int length = mExtensionFields.GetLength( 0 );
			clone.mExtensionFields = new NVNamedValues.AnyValue[ length ];
			for ( int i = 0; i < length; i++ )
			{
				clone.mExtensionFields[ i ] = (NVNamedValues.AnyValue) mExtensionFields[ i ].Clone();
			}
			return clone;
		}
		#endregion

		#region Serialization
#pragma warning disable 672 
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
#pragma warning restore 672 
		{
			base.SerializeFields(info, context);
			// After the base fields, each extension slot writes itself under its field's name.
			for ( int i = NVLinearSegmentEx.mParentSize; i < TypeInfo.Fields.Count; i++ )
			{
				mExtensionFields[ i - NVLinearSegmentEx.mParentSize ].Serialize( info, context, TypeInfo.Fields[ i ].Name );
			}
		}
#pragma warning disable 672 
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
#pragma warning restore 672 
		{
			// Rebuilds the slots when the array is null or shorter than the current extension
			// field count. Starting at mParentSize registers only the extension names.
			if ( mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize )
			{
				CreateExtensionFields(NVLinearSegmentEx.mParentSize );
			}
			// Set before the base and extension reads, so the range checks cover every field now
			// in TypeInfo.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for ( int i = NVLinearSegmentEx.mParentSize; i < mSize; i++ )
			{
				// Slots are read by the same field names that SerializeFields wrote.
				mExtensionFields[ i - mParentSize ].Deserialize( info, context, TypeInfo.Fields[ i ].Name );
			}	
		}
		#endregion
		
		#region Dynamic Fields
		/// <summary>
		/// The new field's nullability comes from the supplied type.
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}
		
		/// <summary>
		/// A duplicate name throws inside AddField before any change. Otherwise the value is stored
		/// at the index the new field received.
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Each primitive overload declares a non-nullable field of that type and stores the value
		/// with the matching typed setter.
		/// </summary>
		public void AddField(Identifier name, bool value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false);
			int index = AddField(fieldDescription);
			SetBooleanByIndex(index, value);
		}
		
		public void AddField(Identifier name, byte value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false);
			int index = AddField(fieldDescription);
			SetByteByIndex(index, value);
		}
		
		public void AddField(Identifier name, char value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false);
			int index = AddField(fieldDescription);
			SetCharByIndex(index, value);
		}
		
		public void AddField(Identifier name, short value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false);
			int index = AddField(fieldDescription);
			SetShortByIndex(index, value);
		}
		
		public void AddField(Identifier name, int value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false);
			int index = AddField(fieldDescription);
			SetIntByIndex(index, value);
		}
		
		public void AddField(Identifier name, long value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false);
			int index = AddField(fieldDescription);
			SetLongByIndex(index, value);
		}
		
		public void AddField(Identifier name, float value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false);
			int index = AddField(fieldDescription);
			SetFloatByIndex(index, value);
		}
		
		public void AddField(Identifier name, double value)
		{
			FieldDescription fieldDescription = new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false);
			int index = AddField(fieldDescription);
			SetDoubleByIndex(index, value);
		}
		#endregion
	}
	#endregion
}
