using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Tuples
{
	/// <summary>
	/// Represents extensible NamedValues are a set of named values which are
	/// loosely typed, i.e., a variable of type NamedValues can hold any given
	/// number of named values.
	/// </summary>
	[System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = true)]
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int3DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[ExtendedNamedValues]
	public sealed class NVInt3DEx : NVInt3D
	{
		/// <summary>
		/// The parameterless constructor clones this, so fields added to one instance's type info
		/// do not reach the shared default.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt3DEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt3D));
		/// <summary>
		/// Indexes below this count belong to NVInt3D and go to the base class; indexes from it up
		/// to mSize - 1 map to mExtensionFields[index - mParentSize]. For example, with 3 parent
		/// fields and 5 fields in all, indexes 3 and 4 use slots 0 and 1.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		private Hashtable mIndexes = new Hashtable();
		private AnyValue[] mExtensionFields;

		int mSize;
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Creates the extension fields and registers the field indexes
		/// </summary>
		/// <param name="start">first field index to register</param>
		private void CreateExtensionFields(int start)
		{
			// Without added fields this array is empty, and every index at or above mParentSize
			// then fails the mSize check.
			mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];

			// The start argument only limits which names are registered. The array is always
			// recreated with every extension slot.
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				// If two fields share a name, the later index overwrites the earlier one, so a
				// lookup by that name reaches only the last of them.
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}
		/// <summary>
		/// NVInt3DEx constructor: Create a 3DEx of integers.
		/// </summary>
		/// <param name="typeInfo">custom type info</param>
		/// <param name="fromSubclass">unused</param>
		private NVInt3DEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			// Reads TypeInfo, so this runs after the base constructor and before mSize is set.
			CreateExtensionFields(0); // init array

			// This is the upper bound for every index check. It stays fixed until
			// DeserializeFields refreshes it.
			mSize = typeInfo.Fields.Count;
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// NVInt3DEx constructor: Create a 3DEx of integers.
		/// </summary>
		public NVInt3DEx() : this((TypeInfo) mDefaultTypeInfo.Clone(), false)
		{
		}
		/// <summary>
		/// NVInt3DEx constructor: Create a 3DEx of integers.
		/// </summary>
		/// <param name="typeInfo">custom type info</param>
		public NVInt3DEx(TypeInfo typeInfo)
			: this(typeInfo, false)
		{
		}

		public NVInt3DEx(IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		/// <summary>
		/// Starts from NVInt3DEx's own type info and appends the given fields in list order, so
		/// they take indexes from the current field count onward. An empty list adds nothing.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo tinfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt3DEx));
			foreach (FieldDescription fd in additionalFields)
			{
				tinfo.Fields.Add(fd);
			}
			return tinfo;
		}

		/// <summary>
		/// Field name to index table
		/// </summary>
		protected override Hashtable Indexes
		{
			// Built from this instance's type info, so added fields can be found by name.
			get { return mIndexes; }
		}


		//===========================================================================
		//
		// Indexer methods opetrating on indexes
		//
		//===========================================================================

		/// <summary>
		/// GetValueByIndex
		/// </summary>
		/// <param name="index">named value's index</param>
		public override object GetValueByIndex(int index)
		{
			// The parent check comes first, so negative indexes are handed to the base class
			// rather than to the mSize check.
			if (index < mParentSize) return base.GetValueByIndex(index);
			// Only indexes in [mParentSize, mSize) reach the extension array. Every typed accessor
			// below follows this same order of checks.
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index - mParentSize].GetValue();
		}
		/// <summary>
		/// SetValueByIndex
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">value to be stored</param>
		public override void SetValueByIndex(int index, object value)
		{
			// Writes to parent fields return early, so no extension slot is touched.
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetValue(value);
		}
		//
		// type specific by index
		//

		/// <summary>
		/// Get Boolean value.
		/// </summary>
		/// <param name="index">named value's index</param>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetBoolean();
		}
		/// <summary>
		/// Set Boolean value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">Boolean value to be stored</param>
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
		/// <summary>
		/// Get byte value.
		/// </summary>
		/// <param name="index">named value's index</param>
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetByte();
		}
		/// <summary>
		/// Set byte value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">byte value to be stored</param>
		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetByte(value);
		}
		/// <summary>
		/// Get char value.
		/// </summary>
		/// <param name="index">named value's index</param>
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetChar();
		}
		/// <summary>
		/// Set char value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">char value to be stored</param>
		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetChar(value);
		}
		/// <summary>
		/// Get a short value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <returns>the stored short value</returns>
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetShort();
		}
		/// <summary>
		/// Set short value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">short value to be stored</param>
		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetShort(value);
		}
		/// <summary>
		/// Get int value.
		/// </summary>
		/// <param name="index">named value's index</param>
		public override int GetIntByIndex(int index) {
			if (index < mParentSize)
				return base.GetIntByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetInt();
		}
		/// <summary>
		/// Set int value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">int value to be stored</param>
		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetInt(value);
		}
		/// <summary>
		/// Get a long value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <returns>the stored long value</returns>
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetLong();
		}
		/// <summary>
		/// Set long value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">long value to be stored</param>
		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetLong(value);
		}
		/// <summary>
		/// Get float value.
		/// </summary>
		/// <param name="index">named value's index</param>
		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetFloat();
		}
		/// <summary>
		/// Set float value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">float value to be stored</param>
		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetFloat(value);
		}
		/// <summary>
		/// Get double value.
		/// </summary>
		/// <param name="index">named value's index</param>
		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetDouble();
		}
		/// <summary>
		/// Set double value.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value">double value to be stored</param>
		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetDouble(value);
		}
		/// <summary>
		/// Sets an <see cref="ApiEnum"/>value by index.
		/// </summary>
		/// <param name="index">named value's index</param>
		/// <param name="value"><see cref="ApiEnum"/> value to be stored</param>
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
		//-----------------------------------------------------------------------------
		/// <summary>
		///   Creates a copy of this object including its extension fields
		/// </summary>
		public override object Clone()
		{
			// Each AnyValue is cloned into a new array, so writes to the copy's extension fields
			// do not land in this object's array.
			NVInt3DEx nv = (NVInt3DEx) base.Clone();
			int size = mExtensionFields.GetLength(0);

			nv.mExtensionFields = new AnyValue[size];

			for (int i = 0; i < size; i++)
			{
				nv.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
			}
			return nv;
		}


		/// <summary>
		/// Serializes object data (unlike the serializer method, cannot ignore default values)
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// serialize parent first
			base.SerializeFields(info, context);

			// followed by this class (assumes derivation)
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				// Extension fields are written after the parent's, each keyed by its field name
				// from the type info.
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}

		}

		/// <summary>
		/// Unserializes object data (unlike the serializer method, cannot ignore default values)
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// initialize if not done or if fields are missing
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				// This runs when the array is missing or shorter than the current type info
				// requires. It always builds a new array, so any extension values already held are
				// replaced by fresh defaults. Only names from mParentSize upward are registered
				// again.
				CreateExtensionFields(mParentSize);
			}
			
			// Refreshed before the base call and the loop, so index checks cover fields added to
			// the type info since construction.
			mSize = TypeInfo.Fields.Count;

			// deserialize first the parent
			base.DeserializeFields(info, context);

			// followed by this class
			for (int i = mParentSize; i < mSize; i++)
			{
				// Values are matched by field name, so their order inside the SerializationInfo
				// does not matter here.
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}
		
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// The stream form writes the parent first and then every extension slot in array
			// order, with no names. Deserialize must see the same field layout, or the values
			// shift.
			base.Serialize(serializer);

			// followed by this class (assumes derivation)
			for (int size = mExtensionFields.GetLength(0), i = 0; i < size; i++)
			{
				mExtensionFields[i].Serialize(serializer);
			}
		}
				
		/// <summary>
		/// Unserializes object data
		/// </summary>
		/// <param name="deserializer"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);

			// The number of values read comes from this instance's array, not from the stream.
			for (int size = mExtensionFields.GetLength(0), i = 0; i < size; i++)
			{
				mExtensionFields[i].Deserialize(deserializer);
			}
		}
						
		/// <summary>
		/// Serializes an entry by index.
		/// </summary>
		/// <param name="serializer"></param>
		/// <param name="index"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Writes a single entry. Parent indexes delegate, and the rest follow the same bounds
			// rule as the accessors.
			if (index < mParentSize) { base.SerializeByIndex(serializer, index); return; }

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}

		/// <summary>
		/// Deserializes an entry by index.
		/// </summary>
		/// <param name="deserializer"></param>
		/// <param name="index"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < mParentSize) { base.DeserializeByIndex(deserializer, index); return; }

			if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}
		
		/// <summary>
		/// Serializes a range of values
		/// </summary>
		/// <param name="serializer">Serializer</param>
		/// <param name="start">Starting index</param>
		/// <param name="end">Final index</param>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			// call parent's behavior if neccessary
			if (start < mParentSize)
			{
				// The range is inclusive at both ends and is split at the parent boundary. With 3
				// parent fields, start 1 and end 4, the base writes 1..2, then start becomes 3 and
				// slots 0..1 are written here. A range lying wholly in the parent leaves end below
				// start, so nothing further is written.
				int parentEnd = (end < mParentSize) ? end : mParentSize - 1;
	
				base.InnerSerializeByIndexRange(serializer, start, parentEnd);
				start = mParentSize;
			}

			// serialize the range in this level
			if (end >= start)
			{
				// Converts field indexes to array slots. The end index stays inclusive.
				start -= mParentSize;
				end -= mParentSize;

				for (int i = start; i <= end; i++)
				{
					mExtensionFields[i].Serialize(serializer);
				}
			}

		}

		/// <summary>
		/// Unserializes a range of values
		/// </summary>
		/// <param name="deserializer">Deserializer</param>
		/// <param name="start">Starting index</param>
		/// <param name="end">End index</param>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			// call parent's behavior if neccessary
			if (start < mParentSize)
			{
				// This uses the same split as the serializing range: the base reads up to
				// mParentSize - 1, and the remainder is read from the extension slots.
				int parentEnd = (end < mParentSize) ? end : mParentSize - 1;

				base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
				start = mParentSize;
			}

			// deserialize the range in this level
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;
				for (int i = start; i <= end; i++)
				{
					mExtensionFields[i].Deserialize(deserializer);
				}
			}
		}


	}
}
