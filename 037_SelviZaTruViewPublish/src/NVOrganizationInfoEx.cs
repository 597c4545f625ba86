using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;

namespace SelviZa.TruViewPublish
{
	/// <summary>
	/// A typed container for elementary values.
	/// </summary>
	/// <remarks>
	/// Provides an extended set of data members.
	/// </remarks>
	[Serializable, Obfuscation(Exclude=true, ApplyToMembers=true),
	 TypeInfoAttribute("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.OrganizationInfoEx",
	                   TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx"),
	 ExtendedNamedValues]
	public sealed class NVOrganizationInfoEx : NVOrganizationInfo, IDynamicNamedValues
	{
		#region private
		#region fields

		/// <summary>
		/// The default type info is cloned per instance by the constructors, so runtime additions
		/// go to the instance's copy.
		/// </summary>
		static private readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVOrganizationInfoEx));

		static private readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVOrganizationInfo));
		/// <summary>
		/// The parent's field count is fixed when the type loads. It is the boundary between base
		/// storage and extension storage.
		/// </summary>
		static private readonly int mParentSize = mParentTypeInfo.Fields.Count;

		private NVNamedValues.AnyValue[] mExtensionFields;
		private int mSize;

		private Hashtable mIndexes = new Hashtable();

		#endregion // fields

		#region auxiliary

		private void CreateExtensionFields(int start)
		{
			// The array always has one slot per field past the parent's, even when start is
			// higher. start only limits which names are registered and which slots are filled. For
			// example, with 5 parent fields and 7 in total, the array has 2 slots.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				// The position in TypeInfo.Fields is the field's index. This is the same index
				// that the ByIndex accessors split on at mParentSize.
				mIndexes[TypeInfo.Fields[i].Name] = i;

				if (i >= mParentSize)
				{
					// Index i is stored in slot i - mParentSize. With 5 parent fields, index 5
					// goes to slot 0 and index 6 to slot 1.
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		private int AddField(FieldDescription description)
		{
			// The duplicate name is checked before anything changes, so a clash leaves the type,
			// the name table and the values untouched.
			if (HasNamedField(description.Name))
				throw NVNamedValues.NameExists(description.Name);

			// The new field is appended at the end, so its index is the current size. With 6
			// fields, the new one gets index 6.
			int index = mSize;

			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = index;

			// The array grows by exactly one slot. Existing values are copied across, so earlier
			// fields keep their contents.
			NVNamedValues.AnyValue[] newFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newFields, mExtensionFields.Length);
			newFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);

			mExtensionFields = newFields;

			// mSize is updated last. After this step the bounds checks accept the new index.
			mSize = TypeInfo.Fields.Count;

			return index;
		}

		#endregion // auxiliary

		#endregion // private

		#region constructors
		/// <summary>
		/// The base is always told it is built from a subclass, whatever fromSubclass holds.
		/// CreateExtensionFields(0) then puts every field name, parent fields included, into
		/// mIndexes, because the Indexes override replaces the base's name table with this one.
		/// </summary>
		private NVOrganizationInfoEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, /*fromSubclass*/ true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Creates a default NVOrganizationInfoEx.
		/// </summary>
		public NVOrganizationInfoEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), /*fromSubclass*/ false)
		{
		}

		/// <summary>
		/// Clone constructor.
		/// </summary>
		public NVOrganizationInfoEx(TypeInfo typeInfo)
			: this((TypeInfo)typeInfo.Clone(), /*fromSubclass*/ false)
		{
		}
		
		/// <summary>
		/// Creates a NVOrganizationInfoEx with additional fields.
		/// </summary>
		public NVOrganizationInfoEx(IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		/// <summary>
		/// The additional fields are appended after the fields that GetTypeInfo returns. Their
		/// indexes therefore follow the existing ones, in list order.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVOrganizationInfoEx));

			foreach(FieldDescription field in additionalFields)
			{
				type.Fields.Add(field);
			}

			return type;
		}
		#endregion // constructors

		#region NamedValues overrides

		/// <summary>
		/// Provides the hashtable name-to-index from NamedValues.
		/// </summary>
		override protected Hashtable Indexes
		{
			get { return mIndexes; }
		}

		/// <summary>
		/// Returns the value of a field.
		/// </summary> 
		override public object GetValueByIndex(int index)
		{
			// Indexes below mParentSize belong to the base record. Indexes from mParentSize up to
			// mSize - 1 map to mExtensionFields. Anything at or above mSize throws.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			else
			{
				// Indexes at or past mSize are rejected here, before the array lookup.
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetValue();
			}
		}

		/// <summary>
		/// Sets the value of a field.
		/// </summary> 
		override public void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetValue(value);
			}
		}
		 

		/// <summary>
		/// Returns the boolean value of a field.
		/// </summary>
		override public bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetBoolean();
			}
		}

		/// <summary>
		/// Sets the boolean value of a field.
		/// </summary>
		override public void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetBoolean(value);
			}
		}

		/// <summary>
		/// Returns the byte value of a field.
		/// </summary>
		override public byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetByte();
			}
		}

		/// <summary>
		/// Sets the byte value of a field.
		/// </summary>
		override public void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetByte(value);
			}
		}

		/// <summary>
		/// Returns the char value of a field.
		/// </summary>
		override public char GetCharByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetChar();
			}
		}

		/// <summary>
		/// Sets the char value of a field.
		/// </summary>
		override public void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetChar(value);
			}
		}

		/// <summary>
		/// Returns the short value of a field.
		/// </summary>
		override public short GetShortByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetShort();
			}
		}

		/// <summary>
		/// Sets the short value of a field.
		/// </summary>
		override public void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetShort(value);
			}
		}

		/// <summary>
		/// Returns the int value of a field.
		/// </summary>
		override public int GetIntByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetInt();
			}
		}

		/// <summary>
		/// Sets the int value of a field.
		/// </summary>
		override public void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetInt(value);
			}
		}

		/// <summary>
		/// Returns the long value of a field.
		/// </summary>
		override public long GetLongByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetLong();
			}
		}

		/// <summary>
		/// Sets the long value of a field.
		/// </summary>
		override public void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetLong(value);
			}
		}

		/// <summary>
		/// Returns the float value of a field.
		/// </summary>
		override public float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetFloat();
			}
		}

		/// <summary>
		/// Sets the float value of a field.
		/// </summary>
		override public void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetFloat(value);
			}
		}

		/// <summary>
		/// Returns the double value of a field.
		/// </summary>
		override public double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				return mExtensionFields[index - mParentSize].GetDouble();
			}
		}

		/// <summary>
		/// Sets the double value of a field.
		/// </summary>
		override public void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetDouble(value);
			}
		}

		/// <summary>
		/// Sets the ApiEnum value of a field.
		/// </summary>
		override protected void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
			}
			else
			{
				if (index >= mSize)
					throw NVNamedValues.IndexOutOfBounds(index);

				mExtensionFields[index - mParentSize].SetApiEnum(value);
			}
		}

		/// <summary>
		/// Implements cloning for NVOrganizationInfoEx.
		/// </summary> 
		override public System.Object Clone()
		{ 
			NVOrganizationInfoEx clone = (NVOrganizationInfoEx)base.Clone();

			// The clone gets its own type info, name table and value holders. Adding a field to
			// the clone therefore does not change the source's fields or indexes.
			clone.CloneTypeInfo();
			clone.mIndexes = (Hashtable)clone.mIndexes.Clone();

			int count = mExtensionFields.GetLength(0);
			clone.mExtensionFields = new NVNamedValues.AnyValue[count];
			for (int i = 0; i < count; ++i)
			{
				// Each value holder is cloned one by one rather than sharing the source's holders.
				// Setting a value on the clone therefore leaves the source unchanged.
				clone.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}
			 
			return clone; 
		}
		#endregion // NamedValues overrides

		#region serialization	

		/// <summary>
		/// Implements serialization support for NVOrganizationInfoEx.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);

			// Parent fields are written by the base first. Each extra field follows under its own
			// name, so the saved data carries the extension fields too.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
 		}

		/// <summary>
		/// Implements deserialization support for NVOrganizationInfoEx.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Slots are rebuilt only when they are missing or fewer than the fields in TypeInfo.
			// Starting at mParentSize leaves the parent names in mIndexes as they are and
			// registers only the extra names.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				CreateExtensionFields(mParentSize);
			}
			// mSize must match the field count before the loop below and before any ByIndex call.
			// Otherwise the bounds check would reject the restored extra fields.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);

			// Extra values are read back under their own field names, the same names
			// SerializeFields wrote them with.
			for (int i = mParentSize; i < mSize; i++)
			{
				mExtensionFields[i-mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		#endregion // serialization

		#region methods

		/// <summary>
		/// Extends the type (add a new field) with a specified value (overload).
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Nullability is taken from the given type.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Extends the type (add a new field) with a specified value.
		/// </summary>
		/// <param name="description">a field type description</param>
		/// <param name="value">an initial value</param>
		public void AddField(FieldDescription description, object value)
		{
			// The field must exist before its value is set, because SetValueByIndex checks the
			// index against mSize.
			int index = AddField(description);

			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial bool value (overload)
		/// </summary>
		public void AddField(Identifier name, bool value)
		{
			// Fields added with a primitive initial value are always declared non-nullable.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), /*isNullable*/ false));

			SetBooleanByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial byte value (overload)
		/// </summary>
		public void AddField(Identifier name, byte value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), /*isNullable*/ false));

			SetByteByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial char value (overload)
		/// </summary>
		public void AddField(Identifier name, char value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), /*isNullable*/ false));

			SetCharByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial short value (overload)
		/// </summary>
		public void AddField(Identifier name, short value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), /*isNullable*/ false));

			SetShortByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial int value (overload)
		/// </summary>
		public void AddField(Identifier name, int value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), /*isNullable*/ false));

			SetIntByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial long value (overload)
		/// </summary>
		public void AddField(Identifier name, long value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), /*isNullable*/ false));

			SetLongByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial float value (overload)
		/// </summary>
		public void AddField(Identifier name, float value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), /*isNullable*/ false));

			SetFloatByIndex(index, value);
		}

		/// <summary>
		/// Extends the type (add a new field) with an initial double value (overload)
		/// </summary>
		public void AddField(Identifier name, double value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), /*isNullable*/ false));

			SetDoubleByIndex(index, value);
		}
		 
		#endregion // methods
	}
}
