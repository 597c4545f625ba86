/*
 * Extends the two-char tuple with extra fields whose descriptions come after the parent's fields
 * in the instance's TypeInfo. Each extra field lives in an AnyValue slot of mExtensionFields, so
 * field index i maps to slot i - mParentSize. Accessors and serialization split on that boundary.
 * Indexes below mParentSize go to NVChar2D, those from mParentSize to mSize - 1 go to the slots,
 * and those at or above mSize throw IndexOutOfBounds. Serialization emits the parent's values
 * before the extension slots, in slot order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Tuples
{
	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[ExtendedNamedValues]
	[TypeInfo("SelviZa.ApiFramework:" + "com.SelviZa.ApiFramework.Tuples.Char2DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:" + "com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public sealed class NVChar2DEx : NVChar2D
	{
		/// <summary>
		/// Type description used by the parameterless constructor, which clones it for each
		/// instance.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVChar2DEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVChar2D));
		/// <summary>
		/// Number of fields in NVChar2D's type description; the first extension field has this
		/// index.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		
		/// <summary>
		/// One AnyValue per extension field, in TypeInfo order; slot 0 holds field index
		/// mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Each instance keeps its own name-to-index map because each instance's TypeInfo may carry
		/// different extension fields.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// Total field count, parent plus extensions; any index at or above it is out of range.
		/// </summary>
		private int mSize;

		public NVChar2DEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone())
		{
		}


		public NVChar2DEx(TypeInfo typeInfo)
			: this(typeInfo, false)
		{
		}

		/// <param name="additionalFields">an initialized <see cref="IList">list</see> of 
		/// values describing the type of the extension fields to be created</param>
		public NVChar2DEx(IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{
		}


		/// <summary>
		/// Takes the type description from TypeInfoFactory and appends each given description in
		/// list order, so the first one becomes field index mParentSize. An empty list adds
		/// nothing.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo ti = TypeInfoFactory.GetTypeInfo(typeof(NVChar2DEx));
			foreach(FieldDescription fieldDesc in additionalFields)
			{
				ti.Fields.Add(fieldDesc);
			}
			return ti;
		}


		/// <summary>
		/// CreateExtensionFields reads TypeInfo.Fields, so it runs only after the base constructor.
		/// Starting it at 0 also registers the parent's names, so Indexes covers every field.
		/// </summary>
		private NVChar2DEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}


		/// <summary>
		/// Allocates a fresh array sized to the extension count, then walks from start. Each
		/// visited name is mapped to its index, and each index at or past mParentSize gets a new
		/// AnyValue built from its FieldDescription. Example: with a parent size of 2 and four
		/// fields, the array has 2 slots, and fields 2 and 3 fill slots 0 and 1. Start only limits
		/// which names are registered; if it exceeded mParentSize, some slots would stay null.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
			}
		}


		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}


		/// <summary>
		/// Negative indexes also reach the base because they are below mParentSize. For a slot, the
		/// AnyValue decides what each requested type returns or accepts, and every accessor below
		/// uses the same split.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetValueByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetValue();
		}


		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
				base.SetValueByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetValue(value);
		}


		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetBoolean();
		}


		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
				base.SetBooleanByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetBoolean(value);
		}


		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetByte();
		}


		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
				base.SetByteByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetByte(value);
		}


		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetChar();
		}


		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
				base.SetCharByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetChar(value);
		}


		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetShort();
		}


		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
				base.SetShortByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetShort(value);
		}


		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetInt();
		}


		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
				base.SetIntByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetInt(value);
		}


		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetLong();
		}


		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
				base.SetLongByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetLong(value);
		}


		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetFloat();
		}


		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
				base.SetFloatByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else 
				mExtensionFields[index - mParentSize].SetFloat(value);
		}


		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);
			if (index >= mSize)
				throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetDouble();
		}


		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
				base.SetDoubleByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetDouble(value);
		}


		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
				base.SetApiEnumByIndex(index, value);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetApiEnum(value);
		}


		/// <summary>
		/// Replaces the array taken over by base.Clone with a new array of cloned slots, so the
		/// copy and the original do not share slot objects.
		/// </summary>
		public override object Clone()
		{
			NVChar2DEx copy = (NVChar2DEx)base.Clone();

			int cnt = mExtensionFields.GetLength(0);
			copy.mExtensionFields = new NVNamedValues.AnyValue[cnt];
			for (int i = 0; i < cnt; i++)
				copy.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			return copy;
		}


		/// <summary>
		/// After the parent's values, each extension value is stored under its own field name.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
		}


		/// <summary>
		/// When the array is missing or shorter than the extension count, it is rebuilt from the
		/// current TypeInfo and only the extension names are registered. mSize is set before any
		/// read so index checks cover every field. Values are then read by field name, matching
		/// SerializeFields.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
				CreateExtensionFields(mParentSize);

			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);

			for (int i = mParentSize; i < mSize; i++)
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
		}


		/// <summary>
		/// Positional format: parent values first, then each slot in array order. Deserialize reads
		/// back in exactly this order.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			base.Serialize(serializer);
			for (int cnt = mExtensionFields.GetLength(0), i = 0; i < cnt; i++)
				mExtensionFields[i].Serialize(serializer);
		}


		/// <summary>
		/// The slot count comes from the existing array, not from the stream, so the array must
		/// already match the written layout.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			for (int cnt = mExtensionFields.GetLength(0), i = 0; i < cnt; i++)
				mExtensionFields[i].Deserialize(deserializer);
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			if (index < mParentSize)
				base.SerializeByIndex(serializer, index);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].Serialize(serializer);
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < mParentSize)
				base.DeserializeByIndex(deserializer, index);
			else if (index >= mSize)
				throw IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}


		/// <summary>
		/// Splits an inclusive range at the parent boundary. The parent writes start through
		/// min(end, mParentSize - 1), and the rest is shifted to slot positions. Example: with a
		/// parent size of 2, start 1 and end 3 give base(1, 1) for Y, then slots 0 and 1 for fields
		/// 2 and 3. A range ending inside the parent leaves end below the new start, so no slot is
		/// written.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int k = end < mParentSize ? end : mParentSize - 1;
				base.InnerSerializeByIndexRange(serializer, start, k);
				start = mParentSize;
			}
			if (end >= start)
			{
				start = start - mParentSize;
				end = end - mParentSize;
				for (int i = start; i <= end; i++)
					mExtensionFields[i].Serialize(serializer);
			}
		}


		/// <summary>
		/// Mirrors InnerSerializeByIndexRange; both must split the range the same way or values
		/// would be read into the wrong fields.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int k = end < mParentSize ? end : mParentSize - 1;
				base.InnerDeserializeByIndexRange(deserializer, start, k);
				start = mParentSize;
			}
			if (end >= start)
			{
				start = start - mParentSize;
				end = end - mParentSize;
				for (int i = start; i <= end; i++)
					mExtensionFields[i].Deserialize(deserializer);
			}
		}
	}
}
