using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.PointClouds
{
	/// <summary>
	/// Quaternion primitive structure, with extended fields.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = true)]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.QuaternionEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[ExtendedNamedValues]
	public sealed class NVQuaternionEx : NVQuaternion
	{
		/// <summary>
		/// Static state shared by all instances. mParentSize is how many leading field indexes
		/// belong to NVQuaternion and are handled by the base class.
		/// </summary>
		static readonly new TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQuaternionEx));
		static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQuaternion));
		static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Maps each field name to its index. When a name is added twice, the later index replaces
		/// the earlier one.
		/// </summary>
		readonly Hashtable mIndexes = new Hashtable();
		
		/// <summary>
		/// Slot k holds the field at index mParentSize + k. For example, with 4 parent fields and 6
		/// fields in total, this holds 2 slots and index 5 maps to slot 1.
		/// </summary>
		NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Highest valid index plus one, used by every bounds check below. Fields added to the
		/// TypeInfo later stay out of range until DeserializeFields refreshes it.
		/// </summary>
		int mSize;
		
		/// <summary>
		/// The array is always sized for every extension field. start only limits which names go
		/// into mIndexes, and no slot is created below mParentSize. DeserializeFields passes
		/// mParentSize, so parent names are left untouched there.
		/// </summary>
		void CreateExtensionFields(int start)
		{
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; ++i)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}
		
		/// <summary>
		/// Passing start 0 records every name, parent and extension, in mIndexes.
		/// </summary>
		NVQuaternionEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Constructor with the default Type Info.
		/// </summary>
		public NVQuaternionEx()
			: this((TypeInfo) mDefaultTypeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// Constructor with the custom Type Info.
		/// </summary>
		/// <param name="typeInfo">TypeInfo.</param>
		public NVQuaternionEx(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		/// <summary>
		/// Constructor with the extension fields.
		/// </summary>
		/// <param name="additionalFields">Extension fields.</param>
		public NVQuaternionEx(IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{
		}

        /// <summary>
        /// Additional fields are appended after the type's own fields, in list order, so they take
        /// the highest indexes. A null list throws when the foreach starts.
        /// </summary>
        static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQuaternionEx));
            foreach (FieldDescription field in additionalFields)
            {
                typeInfo.Fields.Add(field);
            }
            return typeInfo;
        }

		/// <summary>
		/// Return the field name to index map.
		/// </summary>
		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}

		/// <summary>
		/// Returns the value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based)</param>
		/// <returns>The value.</returns>
		public override object GetValueByIndex(int index)
		{
			// A negative index also goes to the base class, which decides how to reject it. Every
			// typed accessor below follows this same split.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			// Only indexes from mParentSize up to mSize - 1 reach the extension array.
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <summary>
		/// Set the field's value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The value.</param>
		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}

		/// <summary>
		/// Returns the boolean value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The boolean value.</returns>
		public override Boolean GetBooleanByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		/// <summary>
		/// Set the field's boolean value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The boolean value.</param>
		public override void SetBooleanByIndex(Int32 index, Boolean value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		/// <summary>
		/// Returns the byte value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The byte.</returns>
		public override Byte GetByteByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetByte();
		}

		/// <summary>
		/// Set the field's byte value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The byte.</param>
		public override void SetByteByIndex(Int32 index, Byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetByte(value);
		}

		/// <summary>
		/// Returns the char value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The char.</returns>
		public override Char GetCharByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetChar();
		}

		/// <summary>
		/// Set the field's char value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The char.</param>
		public override void SetCharByIndex(Int32 index, Char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		/// <summary>
		/// Returns the short value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The short.</returns>
		public override Int16 GetShortByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetShort();
		}

		/// <summary>
		/// Set the field's short value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The short.</param>
		public override void SetShortByIndex(Int32 index, Int16 value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}

		/// <summary>
		/// Returns the int value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The int.</returns>
		public override Int32 GetIntByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetInt();
		}

		/// <summary>
		/// Set the field's int value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The int.</param>
		public override void SetIntByIndex(Int32 index, Int32 value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		/// <summary>
		/// Returns the long value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The long.</returns>
		public override Int64 GetLongByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetLong();
		}

		/// <summary>
		/// Set the field's long value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The long.</param>
		public override void SetLongByIndex(Int32 index, Int64 value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		/// <summary>
		/// Returns the float value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The float.</returns>
		public override Single GetFloatByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		/// <summary>
		/// Set the field's float value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The float.</param>
		public override void SetFloatByIndex(Int32 index, Single value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		/// <summary>
		/// Returns the double value of the field at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <returns>The double value</returns>
		public override Double GetDoubleByIndex(Int32 index)
		{
			if (index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		/// <summary>
		/// Set the field's double value at the specific index.
		/// </summary>
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The double value.</param>
		public override void SetDoubleByIndex(Int32 index, Double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}

		/// <summary>
		/// Set the field's api enumeration value at the specific index.
		/// </summary> 
		/// <param name="index">Index (0-based).</param>
		/// <param name="value">The enumeration value.</param>
		protected override void SetApiEnumByIndex(Int32 index, ApiEnum value)
		{
			// Same split as the public setters. This lets enum values reach extension slots too.
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}
		
		/// <summary>
		/// Returns a deep copy of the object.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public override object Clone()
		{
			// The copy gets its own array of cloned slots. Setting an extension field on one
			// object then leaves the other unchanged.
			NVQuaternionEx nv = (NVQuaternionEx) base.Clone();
			Int32 length = mExtensionFields.GetLength(0);
			nv.mExtensionFields = new NVNamedValues.AnyValue[length];
			for (Int32 i = 0; i < length; ++ i)
			{ 
				nv.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}
			return nv;
		}

		/// <summary>
		/// Method used internally only, by the serialization mechanism; not recommended for direct use.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// Extension values are written under their field names. The loop follows
			// TypeInfo.Fields.Count, so the array must cover every field the TypeInfo lists.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Method used internally only, by the serialization mechanism; not recommended for direct use.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the slots when they are absent or fewer than the TypeInfo needs. An array
			// that is already long enough keeps its slots and is filled in place.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				CreateExtensionFields(mParentSize);
			}
			// Refreshed before any value is read, so the bounds checks match the TypeInfo being
			// deserialized.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; ++i)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Method used internally only, by the serialization mechanism; not recommended for direct use.
		/// </summary>
		/// <param name="serializer">Serializer..</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// Positional format: parent fields first, then every extension slot in index order.
			// Deserialize must read the same count in the same order, or later values shift.
			base.Serialize(serializer);
			Int32 size = mExtensionFields.GetLength(0);
			for (Int32 i = 0; i < size; ++i)
			{
				mExtensionFields[i].Serialize(serializer);
			}
		}

		/// <summary>
		/// Method used internally only, by the serialization mechanism; not recommended for direct use.
		/// </summary>
		/// <param name="deserializer">Deserializer.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			// The count comes from the existing array, so it must already match the writer's field
			// count before reading.
			Int32 size = mExtensionFields.GetLength(0);
			for (Int32 i = 0; i < size; ++i)
			{
				mExtensionFields[i].Deserialize(deserializer);
			}
		}

		/// <summary>
		/// Method used internally only, by the serialization mechanism; not recommended for direct use.
		/// </summary>
		/// <param name="serializer">Serializer.</param>
		/// <param name="index">Index (0-based).</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, Int32 index)
		{
			if (index < mParentSize)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}

		/// <summary>
		/// Method used internally only, by the serialization mechanism; not recommended for direct use.
		/// </summary>
		/// <param name="deserializer">Deserializer.</param>
		/// <param name="index">Index (0-based).</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, Int32 index)
		{
			if (index < mParentSize)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		/// Both start and end are inclusive. The parent part goes to the base class and the rest
		/// maps onto slots. For example, with 4 parent fields, start 2 and end 6 send 2..3 to the
		/// base and slots 0..2 (indexes 4..6) here.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, Int32 start, Int32 end)
		{
			if (start < mParentSize)
			{
				// Clamps the base part to the last parent index so the base never sees an
				// extension index.
				Int32 break1 = end < mParentSize ? end : mParentSize - 1; 
				base.InnerSerializeByIndexRange(serializer, start, break1);
				start = mParentSize;
			}
			// When the whole range lies inside the parent fields, start is now past end and
			// nothing more is written.
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;
				for (int i = start; i <= end; ++i)
				{
					mExtensionFields[i].Serialize(serializer);	
				}
			}
		}

		/// <summary>
		/// Mirrors InnerSerializeByIndexRange. The same start and end must be used on both sides so
		/// each value lands in the same index.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, Int32 start, Int32 end)
		{
			if (start < mParentSize)
			{
				Int32 break1 = end < mParentSize ? end : mParentSize - 1; 
				base.InnerDeserializeByIndexRange(deserializer, start, break1);
				start = mParentSize;
			}
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;
				for (int i = start; i <= end; ++i)
				{
					mExtensionFields[i].Deserialize(deserializer);	
				}
			}
		}

	}
}
