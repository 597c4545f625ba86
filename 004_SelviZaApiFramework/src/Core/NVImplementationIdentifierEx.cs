using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// TPS1200+ ImplementationIdentifier.
	/// </summary>
	[Serializable]
	[ExtendedNamedValues]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ImplementationIdentifierEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
	public sealed class NVImplementationIdentifierEx : NVImplementationIdentifier, IDynamicNamedValues
	{
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVImplementationIdentifierEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVImplementationIdentifier));
		/// <summary>
		/// The parent's field count is taken once for the whole type; every instance relies on the
		/// base class keeping this many fields ahead of the extensions.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		private NVNamedValues.AnyValue[] mExtensionFields;
		private int mSize;

		/// <summary>
		/// Creates the extension fields.
		/// </summary>
		/// <param name="start">The start index.</param>
		private void CreateExtensionFields(int start)
		{
			// The array always holds one slot per field beyond the parent's, whatever start is, so
			// the slots below start are left null; a start of 0 fills every slot and also records
			// every field name in mIndexes.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				// The name table maps each field name to its overall position, parent fields
				// included, so lookups by name resolve to the same index the ByIndex methods take.
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <returns>the field positionindex.</returns>
		private int AddField(FieldDescription description)
		{
			// A duplicate name throws before anything changes, so a rejected add leaves the field
			// list, the name table and the array as they were.
			if (HasNamedField(description.Name))
			{
				throw NVNamedValues.NameExists(description.Name);
			}

			// The new field's index is the current total field count, which is the position it
			// takes once appended to TypeInfo.Fields.
			int newIndex = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = newIndex;

			// The array grows by exactly one per added field, copying the old slots, so each
			// extension keeps its index and the array length stays equal to the field count minus
			// mParentSize.
			NVNamedValues.AnyValue[] temp = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, temp, mExtensionFields.Length);
			temp[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = temp;

			// mSize is raised only after the slot exists, so the bounds checks never let an index
			// through to a slot that is not there yet.
			mSize = (TypeInfo.Fields.Count);

			return newIndex;
		}

		/// <summary>
		/// Table with fieldnames as key and their index in the fieldlist as value.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		#region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="NVImplementationIdentifierEx"/> class.
		/// </summary>
		/// <param name="typeInfo">The type info.</param>
		/// <param name="fromSubclass">if set to <c>true</c> [from subclass].</param>
		private NVImplementationIdentifierEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			// CreateExtensionFields reads TypeInfo, so this relies on the base constructor having
			// already stored typeInfo; mSize is set afterwards because CreateExtensionFields does
			// not touch it.
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NVImplementationIdentifierEx"/> class.
		/// </summary>
		public NVImplementationIdentifierEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="NVImplementationIdentifierEx"/> class.
		/// </summary>
		/// <param name="typeInfo">The type info.</param>
		public NVImplementationIdentifierEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="NVImplementationIdentifierEx"/> class.
		/// </summary>
		/// <param name="additionalFields">The additional fields.</param>
		public NVImplementationIdentifierEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {}

		/// <summary>
		/// Creates the TypeInfo from the fields.
		/// </summary>
		/// <param name="additionalFields">The additional fields.</param>
		/// <returns>TypeInfo instance</returns>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			// The added fields are appended after the type's own fields, so they take the indexes
			// that follow the parent's; the public constructor then clones this TypeInfo before
			// using it.
			TypeInfo ti = TypeInfoFactory.GetTypeInfo(typeof(NVImplementationIdentifierEx));
			foreach (FieldDescription fd in additionalFields)
			{
				ti.Fields.Add(fd);
			}
			return ti;
		}
		#endregion
		#region namedvalues interface
		/// <summary>
		/// Gets the indexes.
		/// </summary>
		/// <value>The indexes.</value>
		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}

		/// <summary>
		/// Gets the value by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		public override object GetValueByIndex(int index)
		{
			// Indexes below mParentSize belong to the base class, which applies its own checks,
			// including to negative values.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			// Anything from mSize upward is rejected, which keeps the subtraction below inside the
			// extension array.
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <summary>
		/// Sets the value by index.
		/// </summary>
		/// <param name="index">The index.</param>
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
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}

		/// <summary>
		/// Gets the boolean by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the boolean by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">if set to <c>true</c> [value].</param>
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

		/// <summary>
		/// Gets the byte by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the byte by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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

		/// <summary>
		/// Gets the char by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the char by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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

		/// <summary>
		/// Gets the short by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the short by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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

		/// <summary>
		/// Gets the int by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the int by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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

		/// <summary>
		/// Gets the long by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the long by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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

		/// <summary>
		/// Gets the float by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the float by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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

		/// <summary>
		/// Gets the double by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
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

		/// <summary>
		/// Sets the double by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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

		/// <summary>
		/// Sets the API enum by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The value.</param>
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
		#endregion
		#region cloneable interface
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override object Clone()
		{
			NVImplementationIdentifierEx x = (NVImplementationIdentifierEx)base.Clone();

			// base.Clone gives the copy the same TypeInfo, name table and array references; each
			// is replaced here so that fields added to one object later never show up in the
			// other.
			x.CloneTypeInfo();
			x.mIndexes = (Hashtable)x.mIndexes.Clone();
			int n = mExtensionFields.GetLength(0);
			x.mExtensionFields = new NVNamedValues.AnyValue[n];
			for (int i = 0; i < n; i++)
			{
				// Every extension value is cloned on its own, so setting a value on the copy
				// leaves the source unchanged.
				x.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}
			return x;
		}
		#endregion

		#region serialization
		/// <summary>
		/// Serializes the fields.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// Parent fields are written first by the base class; each extension follows under its
			// field name, walking the same index mapping that the accessors use.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Deserializes the fields.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Deserialization may run on an instance whose extension array is missing or shorter
			// than the field list now describes; then the slots are rebuilt from mParentSize on,
			// leaving parent name entries as they are.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				CreateExtensionFields(mParentSize);
			}
			// mSize must match the field count before the loop below and before any ByIndex call
			// made while reading, or the upper bound checks would reject the new fields.
			mSize = (TypeInfo.Fields.Count);
			base.DeserializeFields(info, context);

			// Values are read under each field's own name, so a stream holds them by name, in the
			// order SerializeFields wrote them.
			for (int i = mParentSize; i < mSize; i++)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}
		#endregion

		#region typedefinition
		#region Add dynamic Fields
		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="type">The type.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// The field takes its nullability from the given type; the value is then set through
			// SetValueByIndex at the new index.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="description">The description.</param>
		/// <param name="value">The value.</param>
		public void AddField(FieldDescription description, object value)
		{
			int idx = AddField(description);
			// The field exists from AddField on; if setting the value throws, the field stays
			// added with its initial value.
			SetValueByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">if set to <c>true</c> [value].</param>
		public void AddField(Identifier name, bool value)
		{
			// The typed overloads register a non-nullable field of the matching primitive type,
			// then write the value with the matching typed setter, so the stored kind agrees with
			// the description.
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, byte value)
		{
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, char value)
		{
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, short value)
		{
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, int value)
		{
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, long value)
		{
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, float value)
		{
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(idx, value);
		}

		/// <summary>
		/// Adds the field.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public void AddField(Identifier name, double value)
		{
			int idx = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(idx, value);
		}
		#endregion

		#endregion
	}
}
