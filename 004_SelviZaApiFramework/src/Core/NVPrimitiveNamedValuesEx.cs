/*
 * Stores a named-value record whose fields are split in two: positions below the parent type's
 * field count go to the inherited NVPrimitiveNamedValues storage, and the rest go to an array of
 * NVNamedValues.AnyValue slots owned here. Every by-index accessor, per-field serializer and range
 * serializer uses the same three-way dispatch: delegate low indexes to base, reject indexes at or
 * past the total field count, otherwise use slot index - mParentSize. The field list comes from
 * this type's registered TypeInfo, optionally extended with caller-supplied FieldDescriptions. A
 * name-to-index table filled during construction or deserialization backs the Indexes override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Analyses;

namespace SelviZa.ApiFramework.Core {
	
	/// <summary>
	/// <see cref="NVPrimitiveNamedValues"/> with extended fields.
	/// </summary>
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx",
	              TypeCategory.NamedValues,
	              "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[ExtendedNamedValues]
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public sealed class NVPrimitiveNamedValuesEx : NVPrimitiveNamedValues {
		
		#region Static initialisation
		
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValues));
		/// <summary>
		/// The split point between base storage and extension slots, read once from the parent's
		/// TypeInfo; for example, with 5 parent fields, index 5 maps to mExtensionFields[0].
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		
		#endregion Static initialisation
		
		#region Private field storage
		
		/// <summary>
		/// One slot per field past the parent's fields, so its length is TypeInfo.Fields.Count -
		/// mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Total field count; indexes at or above it are rejected by every by-index member.
		/// </summary>
		private int mSize;
		
		/// <summary>
		/// Allocates a fresh slot array for every field past the parent's, and registers field
		/// names in mIndexes from position start onwards; start 0 registers parent names too, while
		/// start mParentSize registers only extension names.
		/// </summary>
		private void CreateExtensionFields(int start) {
			int num_fields = TypeInfo.Fields.Count;
			mExtensionFields = new NVNamedValues.AnyValue[num_fields - mParentSize];
			for (int i = start; i < num_fields; ++i) {
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize) {
					// Each slot is built from its FieldDescription, so its value kind follows the
					// declared field type.
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}
		
		#endregion Private field storage
		
		/// <summary>
		/// Extension slots are created only after the base constructor returns, and mSize is then
		/// fixed from the same TypeInfo.
		/// </summary>
		private NVPrimitiveNamedValuesEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}
		
		/// <summary>
		/// Creates an instance with all defined fields.
		/// </summary>
		public NVPrimitiveNamedValuesEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) {
		}
		
		/// <summary>
		/// Creates an instance with all defined fields as given by <paramref name="typeInfo"/>.
		/// </summary>
		public NVPrimitiveNamedValuesEx(TypeInfo typeInfo) : this(typeInfo, false) {
		}
		
		/// <summary>
		/// Create an instance from <paramref name="additionalFields"/>.
		/// </summary>
		public NVPrimitiveNamedValuesEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {
		}
		
		/// <summary>
		/// Appends the given fields after the ones registered for this type; for example, 7
		/// registered fields plus 2 additional ones give 9 fields, and with 5 parent fields that
		/// means 4 extension slots. Field order sets each field's index.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields) {
			TypeInfo mergedTI = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			foreach (FieldDescription field in additionalFields) {
				mergedTI.Fields.Add(field);
			}
			return mergedTI;
		}
		
		/// <summary>
		/// Built by the field initializer, so it already exists before any constructor body calls
		/// CreateExtensionFields.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		protected override System.Collections.Hashtable Indexes { get { return mIndexes; } }
		
		#region Implementation of IPrimitiveNamedValues (by index)
		
		/// <summary>
		/// Negative indexes also fall below mParentSize and go to the base, which handles them
		/// there.
		/// </summary>
		public override object GetValueByIndex(int index) {
			if (index < mParentSize) {
				return base.GetValueByIndex(index);
			}
			// Reached only for index >= mParentSize, so this one check bounds the extension slot
			// index from both sides.
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}
		
		/// <summary>
		/// Same dispatch as GetValueByIndex; each typed getter and setter below repeats it and
		/// differs only in the AnyValue call it makes.
		/// </summary>
		public override void SetValueByIndex(int index, object value) {
			if (index < mParentSize) {
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}
		
		public override bool GetBooleanByIndex(int index) {
			if (index < mParentSize) {
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetBoolean();
		}
		
		public override void SetBooleanByIndex(int index, bool value) {
			if (index < mParentSize) {
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}
		
		public override byte GetByteByIndex(int index) {
			if (index < mParentSize) {
				return base.GetByteByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetByte();
		}
		
		public override void SetByteByIndex(int index, byte value) {
			if (index < mParentSize) {
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetByte(value);
		}
		
		public override char GetCharByIndex(int index) {
			if (index < mParentSize) {
				return base.GetCharByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetChar();
		}
		
		public override void SetCharByIndex(int index, char value) {
			if (index < mParentSize) {
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		public override short GetShortByIndex(int index) {
			if (index < mParentSize) {
				return base.GetShortByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetShort();
		}
		
		public override void SetShortByIndex(int index, short value) {
			if (index < mParentSize) {
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}

		public override int GetIntByIndex(int index) {
			if (index < mParentSize) {
				return base.GetIntByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetInt();
		}
		
		public override void SetIntByIndex(int index, int value) {
			if (index < mParentSize) {
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		public override long GetLongByIndex(int index) {
			if (index < mParentSize) {
				return base.GetLongByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetLong();
		}
		
		public override void SetLongByIndex(int index, long value) {
			if (index < mParentSize) {
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		public override float GetFloatByIndex(int index) {
			if (index < mParentSize) {
				return base.GetFloatByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetFloat();
		}
		
		public override void SetFloatByIndex(int index, float value) {
			if (index < mParentSize) {
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		public override double GetDoubleByIndex(int index) {
			if (index < mParentSize) {
				return base.GetDoubleByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetDouble();
		}
		
		public override void SetDoubleByIndex(int index, double value) {
			if (index < mParentSize) {
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}
		
		/// <summary>
		/// Kept protected like the base member; extension fields store the enum through their
		/// AnyValue slot.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			if (index < mParentSize) {
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		#endregion Implementation of IPrimitiveNamedValues (by index)
		
		#region Implementation of ICloneable
		
		/// <summary>
		/// The base clone is cast back to this type and then given a new slot array of per-slot
		/// clones, so the copy does not share AnyValue objects with the original.
		/// </summary>
		public override object Clone() {
			NVPrimitiveNamedValuesEx clone = (NVPrimitiveNamedValuesEx)base.Clone();
			// Uses the array's own length rather than TypeInfo, so the copy gets exactly as many
			// slots as the source.
			int num_fields = mExtensionFields.GetLength(0);
			clone.mExtensionFields = new NVNamedValues.AnyValue[num_fields];
			for (int i = 0; i < num_fields; ++i) {
				clone.mExtensionFields[i] = (NVNamedValues.AnyValue)(mExtensionFields[i].Clone());
			}
			return clone;
		}
		
		#endregion Implementation of ICloneable
		
		#region Implementation of ISerializable
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {
			// Base fields are written first, then each extension slot under its field's name,
			// which DeserializeFields uses to find it again.
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i) {
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			// The slot array is rebuilt when it is missing or too short for the current field
			// list; registration starts at mParentSize, so only extension names are added to
			// mIndexes.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize) {
				CreateExtensionFields(mParentSize);
			}
			// mSize is set before the base call and the loop, so the loop and later by-index
			// bounds checks use the deserialized field count.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; ++i) {
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}
		
		#endregion Implementation of ISerializable
		
		#region Implementation of IPrimitiveNamedValuesIO
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
			// Base fields first, then slots in array order; Deserialize reads in the same order,
			// so the two must stay in step.
			base.Serialize(serializer);
			int num_fields = mExtensionFields.GetLength(0);
			for (int i = 0; i < num_fields; ++i) {
				mExtensionFields[i].Serialize(serializer);
			}
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			// Reads exactly as many slots as the array already holds, so the slot array must match
			// the field count that was written.
			base.Deserialize(deserializer);
			int num_fields = mExtensionFields.GetLength(0);
			for (int i = 0; i < num_fields; ++i) {
				mExtensionFields[i].Deserialize(deserializer);
			}
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			if (index < mParentSize) {
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
			if (index < mParentSize) {
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		/// start and end are inclusive. For example, with 5 parent fields, start 3 and end 7 send
		/// 3..4 to the base and then write slots 0..2. With start 1 and end 3, the base writes 1..3
		/// and the extension part is skipped. No check against mSize is made here.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			if (start < mParentSize) {
				// Clips the base part of the range at the last parent index, so the base never
				// receives an index it does not store.
				int parentEnd = (end < mParentSize) ? end : (mParentSize - 1);
				base.InnerSerializeByIndexRange(serializer, start, parentEnd);
				start = mParentSize;
			}
			// After start is moved to mParentSize, an end still below it means the whole range lay
			// in the base part.
			if (end >= start) {
				start -= mParentSize;
				end   -= mParentSize;
				for (int i = start; i <= end; ++i) {
					mExtensionFields[i].Serialize(serializer);
				}
			}
		}

		/// <summary>
		/// Mirrors InnerSerializeByIndexRange, with the same inclusive split, so a range read back
		/// matches the range written.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			if (start < mParentSize) {
				int parentEnd = (end < mParentSize) ? end : (mParentSize - 1);
				base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
				start = mParentSize;
			}
			if (end >= start) {
				start -= mParentSize;
				end   -= mParentSize;
				for (int i = start; i <= end; ++i) {
					mExtensionFields[i].Deserialize(deserializer);
				}
			}
		}

		#endregion Implementation of IPrimitiveNamedValuesIO
	}
}
