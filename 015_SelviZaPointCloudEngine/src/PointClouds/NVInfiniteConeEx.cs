/*
 * Extends an infinite-cone value set with extra fields whose number is fixed per instance by the
 * TypeInfo it is built with. Fields below the parent's field count are handled by the base class.
 * The rest live in an array of generic value holders: field i sits at slot i minus that count, and
 * every accessor applies this split with an upper bound check against the instance's field count.
 * Cloning deep-copies the holders, and named, positional and ranged serialization each handle the
 * parent's fields first and then the extension fields in index order.
 */
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.Exceptions;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace SelviZa.PointCloudEngine.PointClouds
{
	[Serializable]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.InfiniteConeEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx"), ExtendedNamedValues]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public sealed class NVInfiniteConeEx : NVInfiniteCone
	{
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInfiniteConeEx));

		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInfiniteCone));

		/// <summary>
		/// Number of fields the plain parent type has, which is also the first index that belongs
		/// to the extension array.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// One holder per field beyond the parent's, in field order.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;

		/// <summary>
		/// Total field count, parent plus extensions. Any index at or above it throws
		/// IndexOutOfBounds.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Kept per instance rather than static because instances can carry different extra field
		/// lists.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		protected override Hashtable Indexes
		{
			get
			{
				return this.mIndexes;
			}
		}

		/// <summary>
		/// The array is always sized for every extension field, but names are registered only from
		/// start on, so a start equal to the parent size keeps the existing parent entries. Each
		/// holder is made from its own field description. A call replaces the array and drops the
		/// values held in the previous one.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			this.mExtensionFields = new NVNamedValues.AnyValue[base.TypeInfo.Fields.Count - NVInfiniteConeEx.mParentSize];
			for (int i = start; i < base.TypeInfo.Fields.Count; i++)
			{
				this.mIndexes[base.TypeInfo.Fields[i].Name] = i;
				if (i >= NVInfiniteConeEx.mParentSize)
				{
					this.mExtensionFields[i - NVInfiniteConeEx.mParentSize] = NVNamedValues.CreateAnyValue(base.TypeInfo.Fields[i]);
				}
			}
		}

		private NVInfiniteConeEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			// Start 0 registers the parent field names too, so name lookup covers every field.
			this.CreateExtensionFields(0);
			this.mSize = typeInfo.Fields.Count;
		}

		public NVInfiniteConeEx() : this((TypeInfo)NVInfiniteConeEx.mDefaultTypeInfo.Clone(), false)
		{
		}

		public NVInfiniteConeEx(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		public NVInfiniteConeEx(System.Collections.Generic.IList<FieldDescription> additionalFields) : this(NVInfiniteConeEx.CreateTypeInfoFromFields(additionalFields))
		{
		}

		/// <summary>
		/// Appends the extra fields, in list order, to the TypeInfo the factory returns, so their
		/// indexes continue from that TypeInfo's field count. An empty list leaves the fields
		/// unchanged.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInfiniteConeEx));
			foreach (FieldDescription current in additionalFields)
			{
				typeInfo.Fields.Add(current);
			}
			return typeInfo;
		}

		/// <summary>
		/// Three-way split repeated by every ByIndex method. Indexes below the parent count,
		/// negatives included, go to the base, indexes at or above mSize throw, and the rest use
		/// slot index minus mParentSize. Example with 5 parent fields and mSize 7: index 6 reads
		/// mExtensionFields[1], and index 7 throws.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetValue();
		}

		/// <summary>
		/// The holder receives the object as given, and any type checking is up to the holder.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetValue(value);
		}

		/// <summary>
		/// Typed reads of extension fields call the holder's matching getter, so whether a
		/// mismatched type converts or throws depends on the holder made for that field.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetBoolean(value);
		}

		public override byte GetByteByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetByte();
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetByte(value);
		}

		public override char GetCharByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetChar();
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetChar(value);
		}

		public override short GetShortByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetShort();
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetShort(value);
		}

		public override int GetIntByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetInt();
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetInt(value);
		}

		public override long GetLongByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetLong();
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetLong(value);
		}

		public override float GetFloatByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetFloat();
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetFloat(value);
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetDouble(value);
		}

		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].SetApiEnum(value);
		}

		/// <summary>
		/// Each holder is cloned one by one, so writes to the clone's extension fields leave the
		/// original's untouched. The length comes from this instance's array, not from mSize.
		/// </summary>
		public override object Clone()
		{
			NVInfiniteConeEx nVInfiniteConeEx = (NVInfiniteConeEx)base.Clone();
			int length = this.mExtensionFields.GetLength(0);
			nVInfiniteConeEx.mExtensionFields = new NVNamedValues.AnyValue[length];
			for (int i = 0; i < length; i++)
			{
				nVInfiniteConeEx.mExtensionFields[i] = (NVNamedValues.AnyValue)this.mExtensionFields[i].Clone();
			}
			return nVInfiniteConeEx;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// Loops over field indexes and subtracts the parent count to find the slot. Each
			// holder writes under its field's name, which is the key DeserializeFields looks up.
			for (int i = NVInfiniteConeEx.mParentSize; i < base.TypeInfo.Fields.Count; i++)
			{
				this.mExtensionFields[i - NVInfiniteConeEx.mParentSize].Serialize(info, context, base.TypeInfo.Fields[i].Name);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the holders when the array is missing or shorter than the current field
			// list needs. Only extension names are registered again, and a rebuilt array starts
			// from fresh holders.
			if (this.mExtensionFields == null || this.mExtensionFields.GetLength(0) < base.TypeInfo.Fields.Count - NVInfiniteConeEx.mParentSize)
			{
				this.CreateExtensionFields(NVInfiniteConeEx.mParentSize);
			}
			// Set before the base call, because the loop below and the bound checks in the ByIndex
			// methods depend on it.
			this.mSize = base.TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = NVInfiniteConeEx.mParentSize; i < this.mSize; i++)
			{
				this.mExtensionFields[i - NVInfiniteConeEx.mParentSize].Deserialize(info, context, base.TypeInfo.Fields[i].Name);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// No names are written here, so reading back depends only on order: parent fields
			// first, then each extension field in index order.
			base.Serialize(serializer);
			int length = this.mExtensionFields.GetLength(0);
			for (int i = 0; i < length; i++)
			{
				this.mExtensionFields[i].Serialize(serializer);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			// The count comes from this object's own array, so it must have the same number and
			// order of extension fields as the object that wrote the data.
			int length = this.mExtensionFields.GetLength(0);
			for (int i = 0; i < length; i++)
			{
				this.mExtensionFields[i].Deserialize(deserializer);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Single-field form of the same split; the holder writes its value without a name.
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].Serialize(serializer);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < NVInfiniteConeEx.mParentSize)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= this.mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			this.mExtensionFields[index - NVInfiniteConeEx.mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		/// start and end are inclusive. A range that crosses the boundary is cut: the base handles
		/// start to mParentSize - 1, and start then moves to mParentSize. Example with 5 parent
		/// fields: 3..7 sends 3..4 to the base and slots 0..2 to the array. With 2..3, end stays
		/// below the moved start, so only the base writes. With 6..8, only slots 1..3 are written.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < NVInfiniteConeEx.mParentSize)
			{
				int num = (end < NVInfiniteConeEx.mParentSize) ? end : (NVInfiniteConeEx.mParentSize - 1);
				base.InnerSerializeByIndexRange(serializer, start, num);
				start = NVInfiniteConeEx.mParentSize;
			}
			if (end >= start)
			{
				// Both bounds are shifted from field indexes to array slots before the loop.
				start -= NVInfiniteConeEx.mParentSize;
				end -= NVInfiniteConeEx.mParentSize;
				for (int i = start; i <= end; i++)
				{
					this.mExtensionFields[i].Serialize(serializer);
				}
			}
		}

		/// <summary>
		/// Mirror of InnerSerializeByIndexRange with the same cut and inclusive bounds, so a range
		/// that is read must match the range that was written.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < NVInfiniteConeEx.mParentSize)
			{
				int num = (end < NVInfiniteConeEx.mParentSize) ? end : (NVInfiniteConeEx.mParentSize - 1);
				base.InnerDeserializeByIndexRange(deserializer, start, num);
				start = NVInfiniteConeEx.mParentSize;
			}
			if (end >= start)
			{
				start -= NVInfiniteConeEx.mParentSize;
				end -= NVInfiniteConeEx.mParentSize;
				for (int i = start; i <= end; i++)
				{
					this.mExtensionFields[i].Deserialize(deserializer);
				}
			}
		}
	}
}
