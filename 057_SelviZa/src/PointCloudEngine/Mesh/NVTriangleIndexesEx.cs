/*
 * Lets the triangle-index named-values type carry extra fields that are only known at run time, as
 * described by a TypeInfo. Indices below the parent's field count go to the base class. Indices
 * from there up to mSize - 1 map to slots in an AnyValue array, where slot = index - parent count,
 * and any higher index throws. Every typed getter and setter, the per-index serializers and the
 * range serializers use that same split. Field names resolve to indices through a per-instance
 * table, which is filled when the extension slots are built. DeserializeFields rebuilds the slots
 * and mSize when the incoming type info has more fields.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;

using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Mesh
{
	[TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.TriangleIndexesEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Serializable()]
	[System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
	[ExtendedNamedValues()]
	public sealed class NVTriangleIndexesEx : SelviZa.PointCloudEngine.Mesh.NVTriangleIndexes
	{
		/// <summary>
		/// Type info for this class, looked up once; the default constructor hands the base a clone
		/// of it rather than this shared instance.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTriangleIndexesEx));

		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTriangleIndexes));
		/// <summary>
		/// Number of fields owned by the parent class, taken from the parent's type info once per
		/// type; it is the boundary of every index split below.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Extension field values; slot i holds field index mParentSize + i.
		/// </summary>
		private AnyValue[] mExtensionFields;
		
		/// <summary>
		/// Total field count accepted by the index checks, so indices at or above it throw; set by
		/// the constructor and again by DeserializeFields.
		/// </summary>
		private int mSize;
		
		/// <summary>
		/// Replaces the extension array with fresh AnyValues for every field past the parent's,
		/// which discards earlier extension values, and maps names to indices from start onward.
		/// With start 0 all names are mapped, parent ones included; with start mParentSize only the
		/// extension names are. Example: 3 parent fields and 5 in total give a 2-slot array, with
		/// fields 3 and 4 in slots 0 and 1.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new AnyValue[this.TypeInfo.Fields.Count - mParentSize];
			for (int index = start; index < this.TypeInfo.Fields.Count; index++)
			{
				mIndexes[this.TypeInfo.Fields[index].Name] = index;

				if (index >= mParentSize)
				{
					mExtensionFields[index - mParentSize] = CreateAnyValue(this.TypeInfo.Fields[index]);
				}
			}
		}

		/// <summary>
		/// Per-instance name-to-index table returned by Indexes; its initializer runs before any
		/// constructor body, so it already exists when the constructor calls CreateExtensionFields.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		/// <summary>
		/// All public constructors end here; the slots and mSize come from the type info as it is
		/// now, so fields added to it later are rejected by the index checks until
		/// DeserializeFields rebuilds them.
		/// </summary>
		private NVTriangleIndexesEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			this.CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		public NVTriangleIndexesEx() : this((TypeInfo)NVTriangleIndexesEx.mDefaultTypeInfo.Clone(), false)
		{
		}

		public NVTriangleIndexesEx(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		/// <summary>
		/// Builds the type info from the class's fields plus the given descriptions, then chains on
		/// so slots are created for the added fields.
		/// </summary>
		public NVTriangleIndexesEx(System.Collections.Generic.IList<FieldDescription> additionalFields): this(CreateTypeInfoFromFields(additionalFields)) {
		}

		/// <summary>
		/// Appends the descriptions after the fields already present, so they take the next indices
		/// in list order; an empty list leaves the field set unchanged.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields) {
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTriangleIndexesEx));
			foreach(FieldDescription field in additionalFields) {
				typeInfo.Fields.Add(field);
			}
			return typeInfo;
		}

		protected override Hashtable Indexes
		{
			get
			{
				return mIndexes;
			}
		}

		/// <summary>
		/// Parent indices go to the base, and so do negative ones, since they are also below
		/// mParentSize. Indices from mParentSize to mSize - 1 read slot index - mParentSize, and
		/// higher ones throw. Example: with 3 parent fields and mSize 5, index 4 reads slot 1 and
		/// index 5 throws. Every typed accessor below repeats this pattern.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}

		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}
		
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetByte();
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetByte(value);
		}
		
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetChar();
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetChar(value);
		}
		
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetShort();
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}
		
		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetInt();
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetInt(value);
		}
		
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetLong();
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetLong(value);
		}
		
		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetFloat(value);
		}
		
		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}

		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		/// <summary>
		/// Gives the clone its own array holding a clone of each AnyValue, instead of the array
		/// reference it would otherwise share with this object.
		/// </summary>
		public override object Clone()
		{
			NVTriangleIndexesEx clone = (NVTriangleIndexesEx) base.Clone();	

			int size = mExtensionFields.GetLength(0);
			clone.mExtensionFields = new AnyValue[size];	
			for (int i=0; i<size; i++)
			{
				clone.mExtensionFields[i] = (AnyValue) mExtensionFields[i].Clone();
			}

			return clone;
		}

		/// <summary>
		/// Writes the parent fields first, then each extension value under its field name; the loop
		/// bound is TypeInfo.Fields.Count, not mSize.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{            
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < this.TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, this.TypeInfo.Fields[i].Name);
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the slots when they are missing or too few for the current type info; only
			// extension names are registered, because the rebuild starts at mParentSize.
			if ((mExtensionFields == null) || (mExtensionFields.GetLength(0) < this.TypeInfo.Fields.Count - mParentSize))
			{
				CreateExtensionFields(mParentSize);
			}
			// Updated before reading so the index checks afterwards accept every field of the
			// current type info.
			mSize = this.TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; i++)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, this.TypeInfo.Fields[i].Name);
			}
		}
		
		/// <summary>
		/// Writes values by position, with no names: parent fields first, then every extension slot
		/// in order, so Deserialize must read the same number of slots in the same order.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			base.Serialize(serializer);
			int size = mExtensionFields.GetLength(0);
			for (int i = 0; i < size; i++)
			{
				mExtensionFields[i].Serialize(serializer);
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			// Reads in the order Serialize writes; the slot count comes from the existing array,
			// so it must already match the writer's layout.
			base.Deserialize(deserializer);
			int size = mExtensionFields.GetLength(0);
			for (int i = 0; i < size; i++)
			{
				mExtensionFields[i].Deserialize(deserializer);
			}
		}

		/// <summary>
		/// Writes one field: parent indices go to the base, extension indices write their own slot,
		/// and indices at or past mSize throw.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			if (index < mParentSize)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < mParentSize)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		/// Handles the inclusive range start..end, passing the parent part to the base and writing
		/// the rest from slots. Example with 3 parent fields, start 1 and end 4: the base writes 1
		/// and 2, start becomes 3, and slots 0 and 1 follow. With start 0 and end 1 only the base
		/// runs, because end is then below the new start. No check against mSize is made here.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int lastParenIndex = end < mParentSize ? end : mParentSize -1;
				base.InnerSerializeByIndexRange(serializer, start, lastParenIndex);
				start = mParentSize;
			}

			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;

				for (int index = start; index <= end; index++)
				{
					mExtensionFields[index].Serialize(serializer);
				}
			}
		}

		/// <summary>
		/// Reads with the same inclusive bounds and split as InnerSerializeByIndexRange, so a range
		/// must be read back with the start and end it was written with.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int lastParenIndex = end < mParentSize ? end : mParentSize -1;
				base.InnerDeserializeByIndexRange(deserializer, start, lastParenIndex);
				start = mParentSize;
			}

			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;

				for (int index = start; index <= end; index++)
				{
					mExtensionFields[index].Deserialize(deserializer);
				}
			}
		}
	}
}
