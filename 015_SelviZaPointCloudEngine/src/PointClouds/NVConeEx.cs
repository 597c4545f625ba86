/*
 * Extends NVCone with extra fields whose number is known only at run time, taken from the TypeInfo
 * passed in or built from a list of FieldDescription entries. Each extra field lives in an
 * AnyValue slot of mExtensionFields. Every by-index method splits the index three ways: below the
 * parent's field count it goes to NVCone, from there up to mSize it goes to the slot at index
 * minus that count, and at or above mSize it throws IndexOutOfBounds. Each instance keeps its own
 * name table because instances can differ in their fields. Serialization writes the parent's
 * values first and then the slots in field order, and reading follows the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.PointCloudEngine.PointClouds
{

	[Serializable]
	[SelviZa.ApiFramework.Core.ExtendedNamedValuesAttribute]
	[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.ConeEx", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public sealed class NVConeEx : NVCone
	{
		/// <summary>
		/// Holds one slot per field beyond the parent's; with a parent of 3 fields and a TypeInfo
		/// of 5, there are 2 slots and index 4 maps to slot 1.
		/// </summary>
		ApiFramework.Core.NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Total field count of the instance's TypeInfo, used as the exclusive upper bound in every
		/// index check.
		/// </summary>
		int mSize;

		/// <summary>
		/// Static initializers run in textual order, so mParentTypeInfo is set before mParentSize
		/// reads its field count.
		/// </summary>
		readonly static TypeInfo mDefaultTypeInfo = ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVConeEx));
		readonly static TypeInfo mParentTypeInfo = ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVCone));
		readonly static int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Sizes the array as the TypeInfo's total field count minus the parent's and registers
		/// names from start onward in mIndexes. It creates an AnyValue only for positions at or
		/// above mParentSize. Passing 0 registers every name; passing mParentSize registers only
		/// the extension names.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new ApiFramework.Core.NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++) {
				mIndexes[TypeInfo.Fields[i].Name] = i;

				if (i >= mParentSize) {
					mExtensionFields[i - mParentSize] = ApiFramework.Core.NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Instance field initializers run before the base constructor, so this table already
		/// exists when the constructor body fills it.
		/// </summary>
		Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// Builds the slots and the full name table from the TypeInfo handed to the base, then
		/// records its field count as mSize.
		/// </summary>
		private NVConeEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Clones the static default TypeInfo so the instance gets its own TypeInfo object rather
		/// than the shared one.
		/// </summary>
		public NVConeEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{
		}

		public            NVConeEx(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

        /// <summary>
        /// Creates an instance of NVConeEx with additional fields.
        /// </summary>
        public NVConeEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
        {
        }


        /// <summary>
        /// Appends each description after the fields TypeInfoFactory returns for NVConeEx, so
        /// extension indices continue from the existing count. An empty list adds nothing, and a
        /// null list throws NullReferenceException in the foreach.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVConeEx));

            foreach (FieldDescription fd in additionalFields) {
                typeInfo.Fields.Add(fd);
            }

            return typeInfo;
        }

		/// <summary>
		/// Returns this instance's own table, which also holds the extension names registered at
		/// construction.
		/// </summary>
		protected override Hashtable Indexes
		{
			get {
				return mIndexes;
			}
		}
	
		
        /// <summary>
        /// For example, with mParentSize 3 and mSize 5, index 2 goes to NVCone, index 3 reads slot
        /// 0 and index 5 throws. Negative indices are also below mParentSize and so go to the base.
        /// </summary>
        public override object GetValueByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetValueByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index-mParentSize].GetValue();
		}

		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize) {
base.SetValueByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
				mExtensionFields[index-mParentSize].SetValue(value);
			}
		}

		/// <summary>
		/// Every typed getter and setter below uses the same three-way routing and calls the
		/// matching AnyValue method for extension indices.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetBooleanByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize) {
base.SetBooleanByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
mExtensionFields[index-mParentSize].SetBoolean(value);
			}
		}

		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetByteByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetByte();
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize) {
base.SetByteByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
mExtensionFields[index-mParentSize].SetByte(value);
			}
		}

		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetCharByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetChar();
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize) {
base.SetCharByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
mExtensionFields[index-mParentSize].SetChar(value);
			}
		}

		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetShortByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetShort();
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize) {
base.SetShortByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
				mExtensionFields[index-mParentSize].SetShort(value);
			}
		}

		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetIntByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetInt();
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize) {
base.SetIntByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
mExtensionFields[index-mParentSize].SetInt(value);
			}
		}

		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetLongByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetLong();
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize) {
base.SetLongByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
mExtensionFields[index-mParentSize].SetLong(value);
			}
		}

		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetFloatByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetFloat();
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize) {
base.SetFloatByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
mExtensionFields[index-mParentSize].SetFloat(value);
			}
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize) {
return base.GetDoubleByIndex(index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
return mExtensionFields[index-mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize) {
base.SetDoubleByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
				mExtensionFields[index-mParentSize].SetDouble(value);
			}
		}

		protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value)
		{
			if (index < mParentSize) {
base.SetApiEnumByIndex(index, value);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
else {
mExtensionFields[index-mParentSize].SetApiEnum(value);
			}
		}

		/// <summary>
		/// Gives the copy a new array of cloned AnyValue objects, so setting an extension value on
		/// one instance leaves the other's unchanged.
		/// </summary>
		public override object Clone()
		{
			NVConeEx m = (NVConeEx)base.Clone();
			int length = mExtensionFields.GetLength(0);
			m.mExtensionFields = new ApiFramework.Core.NVNamedValues.AnyValue[length];
			for (int i = 0; i < length; i++) {
				m.mExtensionFields[i] = (ApiFramework.Core.NVNamedValues.AnyValue) mExtensionFields[i].Clone();
			}
			return m;
		}

		[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
			base.SerializeFields(info, context);

			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++) {
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
        }

		[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
			// Rebuilds the slots when the array is missing or has fewer slots than the TypeInfo
			// has extension fields. Starting at mParentSize registers only the extension names in
			// mIndexes.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize) {
				CreateExtensionFields(mParentSize);
			}

			// mSize is refreshed before any reads, so the index checks match the TypeInfo in use
			// for this deserialization.
			mSize = TypeInfo.Fields.Count;
			
			base.DeserializeFields(info, context);

			// Reads each slot under its field name, the same key SerializeFields wrote it with.
			for (int i = mParentSize; i < mSize; i++) {
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
        }


        [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            base.Serialize(serializer);

			// Writes every slot in array order after the base values. The loop bound is the array
			// length, not mSize.
			for (int i = mExtensionFields.GetLength(0), j = 0; j < i; j++) {
				mExtensionFields[j].Serialize(serializer);
			}
        }

        [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize(deserializer);

			// Reads the slots in the order Serialize wrote them, so the reading instance needs the
			// same extension fields in the same order.
			for (int i = mExtensionFields.GetLength(0), j = 0; j < i; j++) {
				mExtensionFields[j].Deserialize(deserializer);
			}
       }

        [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
        {
			// Uses the same routing as the accessors; DeserializeByIndex must be called with the
			// same index to read the value back.
			if (index < mParentSize) {
				base.SerializeByIndex(serializer, index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
				mExtensionFields[index - mParentSize].Serialize(serializer);
			}
        }

        [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
        {
			if (index < mParentSize) {
				base.DeserializeByIndex(deserializer, index);
			}
			else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else {
				mExtensionFields[index - mParentSize].Deserialize(deserializer);
			}
        }

        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
			// Splits the range at the parent boundary. For mParentSize 3 and the range 1 to 4, the
			// base handles 1 to 2, start becomes 3, and slots 0 and 1 are written. The range 0 to
			// 1 lies wholly in the parent, so end stays below start and no slot is written.
			if (start < mParentSize) {
				int innerEnd = end < mParentSize? end: mParentSize - 1;
				base.InnerSerializeByIndexRange(serializer, start, innerEnd);
				start = mParentSize;
			}
			if (end >= start) {
				// Shifts both bounds from field indices to slot positions; end stays inclusive.
				start -= mParentSize;
				end   -= mParentSize;
				for (int i = start; i <= end; i++) {
					mExtensionFields[i].Serialize(serializer);
				}
			}
        }

        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
			// Uses the same split and shift as InnerSerializeByIndexRange, so reads must use the
			// range that was used for writing.
			if (start < mParentSize) {
				int innerEnd = end < mParentSize? end: mParentSize - 1;
				base.InnerDeserializeByIndexRange(deserializer, start, innerEnd);
				start = mParentSize;
			}
			if (end >= start) {
				start -= mParentSize;
				end   -= mParentSize;
				for (int i = start; i <= end; i++) {
					mExtensionFields[i].Deserialize(deserializer);
				}
			}
       }
	}
}
