/*
 * Extends the three-char tuple with extra fields described at run time by the instance's TypeInfo.
 * Indices below the parent's field count go to NVChar3D, indices from that count up to the total
 * field count map onto an array of AnyValue slots, and anything higher throws. Each instance keeps
 * its own name-to-index map, because its field list can differ from the default one. Every
 * serialization form handles the parent's data first and the extension slots after it, so readers
 * must follow the same order and slot count.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Char3DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Serializable]
	[ExtendedNamedValues]
	public sealed class NVChar3DEx : NVChar3D
	{
		#region Class implementation

		/// <summary>
		/// Default metadata for this type; the parameterless constructor clones it for each
		/// instance.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVChar3DEx));
		/// <summary>
		/// Parent metadata, used only to count how many leading indices belong to NVChar3D.
		/// </summary>
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVChar3D));
		/// <summary>
		/// Kept per instance, unlike the static map in NVChar3D, since each instance may carry a
		/// different set of fields.
		/// </summary>
		private System.Collections.Hashtable mIndexes = new System.Collections.Hashtable();

		/// <summary>
		/// Declared after mParentTypeInfo because static initializers run in textual order; placed
		/// above it, this would read a null field during type initialization.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		/// <summary>
		/// Slot i holds the value of field i + mParentSize; its length is the total field count
		/// minus mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Total field count, the exclusive upper bound that every indexed accessor checks.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Builds the slots and the full name map from index 0 after the base constructor has run,
		/// then records the total field count.
		/// </summary>
		private NVChar3DEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Always allocates a new slot array sized from the current TypeInfo, discarding any
		/// earlier one; a field list shorter than the parent's gives a negative size and an
		/// OverflowException. Names are mapped from start upward, and slots are created only for
		/// indices at or above mParentSize; with 5 fields and mParentSize 3, fields 3 and 4 land in
		/// slots 0 and 1.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count-mParentSize];

			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				// Overwrites any earlier entry, so a call starting at mParentSize refreshes only
				// the extension names.
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
					mExtensionFields[i-mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
			}
		}

		/// <summary>
		/// Clones the default metadata so the instance owns its TypeInfo.
		/// </summary>
		public NVChar3DEx() : this((TypeInfo)mDefaultTypeInfo.Clone())
		{
		}

		public NVChar3DEx(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		/// <summary>
		/// The listed fields are appended in list order after the fields the factory reports for
		/// this type, so they take the indices that follow.
		/// </summary>
		public NVChar3DEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{}

		private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVChar3DEx));

			// An empty list leaves the factory's field list as it was returned.
			foreach (FieldDescription field in additionalFields)
				typeInfo.Fields.Add(field);

			return typeInfo;
		}

		#endregion

		#region Interface NVNamedValues

		/// <summary>
		/// Replaces the parent's static map with this instance's map, which also holds the
		/// extension field names.
		/// </summary>
		protected override System.Collections.Hashtable Indexes
		{
			get {return this.mIndexes;}
		}

		/// <summary>
		/// Three-way routing shared by every accessor below: an index below mParentSize, including
		/// negatives, goes to NVChar3D; an index at or above mSize throws; otherwise slot index -
		/// mParentSize answers. With mParentSize 3 and mSize 5, index 4 reads slot 1 and index 5
		/// throws.
		/// </summary>
		public override System.Object GetValueByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetValueByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetValue();
		}

		/// <summary>
		/// Extension slots do their own conversion in SetValue, while parent indices still follow
		/// NVChar3D's rules.
		/// </summary>
		public override void SetValueByIndex(int index, System.Object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetValue(value);
		}

		/// <summary>
		/// For extension fields, whether a bool read works is left to the slot's AnyValue, not to
		/// the NVChar3D rule that rejects it for indices 0 to 2.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetBoolean(value);
		}

		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetByte();
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetByte(value);
		}

		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetChar();
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetChar(value);
		}

		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetShort();
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetShort(value);
		}

		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetInt();
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetInt(value);
		}

		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetLong();
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetLong(value);
		}

		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetFloat();
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetFloat(value);
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index-mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetDouble(value);
		}

		#region Result and info type

		/// <summary>
		/// ApiEnum values for extension fields go to the slot's SetApiEnum; parent indices reach
		/// NVChar3D, which throws for X, Y and Z.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].SetApiEnum(value);
		}
		#endregion

		#endregion

		#region Interface ICloneable

		/// <summary>
		/// Gives the clone a new slot array filled with per-slot clones, so the two objects do not
		/// share the array or its AnyValue entries.
		/// </summary>
		public override System.Object Clone()
		{
			NVChar3DEx clone = (NVChar3DEx)base.Clone();

			int length = this.mExtensionFields.GetLength(0);
			clone.mExtensionFields = new NVNamedValues.AnyValue[length];

			for (int i=0; i<length; i++)
				clone.mExtensionFields[i] = (NVNamedValues.AnyValue)this.mExtensionFields[i].Clone();

			return clone;
		}

		#endregion

		#region Interface ISerializable

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);

			// Each slot writes itself under its field name, after the parent's entries.
			for (int i=mParentSize; i<TypeInfo.Fields.Count; i++)
				this.mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the slots when none exist or the array is shorter than the TypeInfo now
			// requires; the rebuild starts at mParentSize, so only extension names are added to
			// the map again.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count-mParentSize)
				CreateExtensionFields(mParentSize);

			// Set before reading, so the loop and later bounds checks use the current field count.
			mSize = TypeInfo.Fields.Count;

			base.DeserializeFields(info, context);

			// Reads each slot under the same field name that SerializeFields used.
			for (int i=mParentSize; i<mSize; i++)
				this.mExtensionFields[i-mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
		}
		#endregion

		#region Interface IExternalizable

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			base.Serialize(serializer);

			// The slot count comes from the array, not the TypeInfo, so writer and reader must
			// have the same number of extension slots for the stream to line up.
			int length = this.mExtensionFields.GetLength(0);
			for (int i=0; i<length; i++)
				this.mExtensionFields[i].Serialize(serializer);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);

			// Unlike DeserializeFields, this does not rebuild the slots first, so the array must
			// already match the stream.
			int length = this.mExtensionFields.GetLength(0);
			for (int i=0; i<length; i++)
				this.mExtensionFields[i].Deserialize(deserializer);
		}

		#endregion

		#region Interface NVPrimitiveNamedValues

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Same routing as the accessors: parent indices, including negatives, go to NVChar3D,
			// and indices at or above mSize throw.
			if (index < mParentSize)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].Serialize(serializer);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < mParentSize)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index-mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		/// Splits the inclusive range at mParentSize: the parent writes from start up to
		/// mParentSize-1 at most, and the remainder is shifted into slot numbers. With mParentSize
		/// 3, start 1 and end 4, the parent writes 1 to 2 and slots 0 and 1 follow.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int parentEnd = end < mParentSize ? end : mParentSize-1;
				base.InnerSerializeByIndexRange(serializer, start, parentEnd);
				start = mParentSize;
			}

			// Returns when the whole range fell inside the parent part.
			if (end < start)
				return;

			start -= mParentSize;
			end -= mParentSize;

			for (int i=start; i<=end; i++)
				mExtensionFields[i].Serialize(serializer);
		}

		/// <summary>
		/// Reads the range with the same split and order as InnerSerializeByIndexRange, so both
		/// sides must use identical start and end.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int parentEnd = end < mParentSize ? end : mParentSize-1;
				base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
				start = mParentSize;
			}

			if (end < start)
				return;

			start -= mParentSize;
			end -= mParentSize;

			for (int i=start; i<=end; i++)
				mExtensionFields[i].Deserialize(deserializer);
		}

		#endregion
	}
}
