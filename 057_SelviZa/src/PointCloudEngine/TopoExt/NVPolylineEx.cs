using System;
using System.Reflection;
using System.Collections.Generic;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using System.Runtime.Serialization;
using System.Collections;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.PointCloudEngine.TopoExt
{
	/// <summary>
	/// This is a red-flagged dynamic type (see PolylineExMetadataOnly for the associated metadata)
	/// </summary>
	[Serializable]
	[ExtendedNamedValues]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public sealed class NVPolylineEx: NVPolyline, IDynamicNamedValues
	{
		private readonly static TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPolylineEx));
		private readonly static TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPolyline));
		private readonly static int mParentSize = mParentTypeInfo.Fields.Count;
		private AnyValue[] mExtensionFields;
		private Hashtable mIndexes = new Hashtable();
		private int mSize;
		private void CreateExtensionFields(int start)
		{
			// Extension values are stored apart from the parent's fields; the array covers only
			// the indices from mParentSize up to the end of the field list.
			mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				// Every field from start onward is mapped by name to its index, but only indices
				// at or past mParentSize get a new extension value. Parent fields keep their
				// storage in the base class.
				mIndexes[TypeInfo.Fields[i].Name] = i;
				// For example, with 5 parent fields and 7 fields in all, indices 5 and 6 land in
				// slots 0 and 1 of the extension array.
				if (i >= mParentSize)
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
			}
		}

		private int AddField(FieldDescription description)
		{
			// Duplicate names are rejected before anything is changed, so a failed add leaves the
			// field list, index table and storage as they were.
			if (HasNamedField(description.Name))
				throw NVNamedValues.NameExists(description.Name);

			// The new field's index is the current size, which equals the field count before the
			// add. Adding to a polyline of 7 fields gives index 7.
			int index = mSize;
			// The description is appended to this instance's own type info. The public
			// constructors pass a clone, so other instances built from the same type info do not
			// gain the field.
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = (index);
			// The array grows by one slot per added field and the old values are copied across, so
			// adding n fields one at a time copies on the order of n squared values.
			var extFields = new AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, extFields, mExtensionFields.Length);
			extFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = extFields;
			// mSize is set last and taken from the field count, so the bounds checks in the
			// accessors accept the new index only once its storage exists.
			mSize = TypeInfo.Fields.Count;
			return index;
		}

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="typeInfo">The documented type info information.</param>
		/// <param name="fromSubclass">Not used.</param>
		private NVPolylineEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			// Starting at 0 fills the name table for the parent fields as well as the extension
			// fields, so name lookup covers every field of the type info.
			CreateExtensionFields(0);
			// mSize is the total field count, parent plus extension, and is the upper bound every
			// accessor checks against.
			mSize = typeInfo.Fields.Count;
		}

        /// <summary>
        /// Construct a PolylineEx (with no additional attribute fields) with the default type info instance.
        /// </summary>
        public NVPolylineEx()
            : this(mDefaultTypeInfo.Clone() as TypeInfo, false)
        {
		}

        /// <summary>
        /// Construct a PolylineEx (with no additional attribute fields) with its type info instance.
        /// </summary>
        /// <param name="typeInfo">The type info instance.</param>
        public NVPolylineEx(SelviZa.ApiFramework.Core.TypeInfo typeInfo)
            : this(typeInfo.Clone() as TypeInfo, false)
        {
		}

        /// <summary>
        /// Construct a PolylineEx from a list of supplemental field descriptions.
        /// </summary>
        /// <param name="additionalFields">An optional list of supplemental field descriptions.</param>
		public NVPolylineEx(IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {
		}

        /// <summary>
        /// Build a Polyline type info instance from an optional list of supplemental field descriptions.
        /// </summary>
        /// <returns>TypeInfoFactory.GetTypeInfo(typeof(PolylineEx))</returns>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			// Supplemental fields are appended after the fields the type already declares, so they
			// always get indices at or past mParentSize. The public constructor clones this result
			// before using it.
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPolylineEx));

			//Add the new fields to the type info (only)
			foreach (FieldDescription field in additionalFields)
			{
				typeInfo.Fields.Add(field);
			}
			return typeInfo;
		}

		/// <summary>
		/// Access the index table, which maps field names to field indices.
		/// </summary>
		protected override Hashtable Indexes
		{
			get
			{
				return mIndexes;
			}
		}

		/// <summary>
		/// See NamedValues.GetValueByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override object GetValueByIndex(int index)
		{
			// Indices below the parent's field count go to the base class. Higher ones are
			// bounds-checked against mSize and then read from the extension array at index minus
			// mParentSize. Every typed accessor below follows the same split.
			if (index < mParentSize)
				return base.GetValueByIndex(index);
			// A negative index is less than mParentSize, so it reaches the base class and never
			// this check.
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <summary>
		/// See NamedValues.SetValueByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
				base.SetValueByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetValue(value);
		}

		/// <summary>
		/// See NamedValues.GetBooleanByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		/// <summary>
		/// See NamedValues.SetBooleanByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
				base.SetBooleanByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		/// <summary>
		/// See NamedValues.GetByteByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetByte();
		}

		/// <summary>
		/// See NamedValues.SetByteByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
				base.SetByteByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetByte(value);
		}

		/// <summary>
		/// See NamedValues.GetCharByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetChar();
		}

		/// <summary>
		/// See NamedValues.SetCharByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
				base.SetCharByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetChar(value);
		}

		/// <summary>
		/// See NamedValues.GetShortByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetShort();
		}

		/// <summary>
		/// See NamedValues.SetShortByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
				base.SetShortByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetShort(value);
		}

		/// <summary>
		/// See NamedValues.GetIntByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetInt();
		}

		/// <summary>
		/// See NamedValues.SetIntByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
				base.SetIntByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetInt(value);
		}

		/// <summary>
		/// See NamedValues.GetLongByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetLong();
		}

		/// <summary>
		/// See NamedValues.SetLongByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
				base.SetLongByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetLong(value);

		}

		/// <summary>
		/// See NamedValues.GetFloatByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		/// <summary>
		/// See NamedValues.SetFloatByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
				base.SetFloatByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetFloat(value);
		}

		/// <summary>
		/// See NamedValues.GetDoubleByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <returns>The field value.</returns>
		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		/// <summary>
		/// See NamedValues.SetDoubleByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
				base.SetDoubleByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetDouble(value);
		}

		/// <summary>
		/// See NamedValues.SetApiEnumByIndex().
		/// </summary>
		/// <param name="index">The value field index.</param>
		/// <param name="value">The field value.</param>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
				base.SetApiEnumByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		/// <summary>
		/// See ICloneable.Clone().
		/// </summary>
		/// <returns>The cloned instance.</returns>
		public override object Clone()
		{
			// The base clone is followed by a private copy of the type info, so fields added to
			// the clone later do not appear in the original.
			NVPolylineEx clone = (NVPolylineEx)base.Clone();
			clone.CloneTypeInfo();
			clone.mIndexes = (Hashtable)mIndexes.Clone();
			// Each extension value is cloned as well, so setting a value on the clone does not
			// change the original.
			int maxfield = mExtensionFields.GetLength(0);
			clone.mExtensionFields = new AnyValue[maxfield];
			for (int i = 0; i < maxfield; i++)
			{
				clone.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
			}

			return clone;
		}

		/// <summary>
		/// See NamedValues.SerializeFields().
		/// </summary>
		/// <param name="info">The serialization information object.</param>
		/// <param name="context">The serialization context object.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// Extension fields are written under their own field names after the parent's fields.
			// DeserializeFields reads them back by name in the same index order.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// See NamedValues.DeserializeFields().
		/// </summary>
		/// <param name="info">The serialization information object.</param>
		/// <param name="context">The serialization context object.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// After deserialization the extension array may be missing or shorter than the type
			// info now needs, so it is rebuilt from mParentSize. Only extension names are then
			// added to the index table.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
				CreateExtensionFields(mParentSize);
			// mSize must match the field count before any value is read, or the bounds checks
			// would reject the extension indices.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; i++)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Add a field of the given type and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="type">The field type.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// The field's nullability is taken from the given type's IsNullable.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Add a field from its description and set its value.
		/// </summary>
		/// <param name="description">The field description.</param>
		/// <param name="value">The field value.</param>
		public void AddField(FieldDescription description, object value)
		{
			// The field is added first, and its value is set through the returned index. A
			// duplicate name throws before any value is set.
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// See NamedValues.AddField().
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, bool value)
		{
			// Fields added from a primitive value are never nullable.
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(index, value);
		}

		/// <summary>
		/// Add a byte field and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, byte value)
		{
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(index, value);
		}

		/// <summary>
		/// Add a char field and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, char value)
		{
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(index, value);
		}

		/// <summary>
		/// Add a short field and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, short value)
		{
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(index, value);
		}

		/// <summary>
		/// Add an int field and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, int value)
		{
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(index, value);
		}

		/// <summary>
		/// Add a long field and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, long value)
		{
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(index, value);
		}

		/// <summary>
		/// Add a float field and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, float value)
		{
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(index, value);
		}

		/// <summary>
		/// Add a double field and set its value.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <param name="value">The field value.</param>
		public void AddField(Identifier name, double value)
		{
			int index = AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(index, value);
		}
	}
}
