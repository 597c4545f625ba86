using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

using UInt8 = System.Byte;


namespace SelviZa.ApiFramework.Services
{
	/// <summary>
	/// Implementation type named values that can be extended with dynamic fields.
	/// </summary>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.ImplementationTypeEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[ExtendedNamedValues]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public sealed class NVImplementationTypeEx : NVImplementationType, IDynamicNamedValues
	{
		#region Private fields

		/// <summary>
		/// Holds only the dynamic fields, in field order: slot 0 belongs to the field at index
		/// mParentSize. For example, with 10 built-in fields and 2 added ones, index 11 is read
		/// from slot 1.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Total field count, built-in plus dynamic. Index checks treat every index at or above
		/// this value as out of range.
		/// </summary>
		private int mSize;
		/// <summary>
		/// Maps each field name to its absolute index. This instance owns the table, and Clone
		/// gives the copy its own table so that adding a field to one object does not register a
		/// name in the other.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVImplementationTypeEx));

		/// <summary>
		/// The built-in layout. Indexes below mParentSize go to the base class, and every dynamic
		/// field comes after them.
		/// </summary>
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVImplementationType));
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Builds the value slots for every field beyond the built-in ones and records names from
		/// start onward. A start of 0 registers the built-in names too. A start of mParentSize
		/// registers only the extension names and leaves the existing built-in entries in place.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			// Length is the number of fields past the built-in ones. It is zero when the type info
			// has no additions.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

			for (int r = start; r < TypeInfo.Fields.Count; ++r)
			{
				mIndexes[TypeInfo.Fields[r].Name] = r;
				// Built-in fields keep their values in the base class, so they only get a name
				// entry here.
				if (r < mParentSize)
				{
					continue;
				}
				// dynamic extension field:
				mExtensionFields[r - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[r]);
			}
		}

		/// <summary>
		/// Appends one field and returns its absolute index. The order of the steps keeps the name
		/// table, the type info and the value array in step with each other.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			// Duplicate names are rejected before anything changes, so a failed add leaves the
			// object as it was.
			if (HasNamedField(description.Name))
			{
				throw NVNamedValues.NameExists(description.Name);
			}
			// The new field's index is the current size, taken before the field list grows. For
			// example, with 12 fields the new one gets index 12.
			int r = mSize;

			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = r;
			// Arrays cannot grow, so a new array one slot longer is built and the old values are
			// copied across. Values already stored keep their slots.
			NVNamedValues.AnyValue[] t = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, t, mExtensionFields.Length);
			t[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = t;
			// mSize is updated only after the slot exists. This way the bound checks never admit
			// an index that has no backing value.
			mSize = TypeInfo.Fields.Count;
			return r;
		}

		#endregion

		#region Private constructors

		/// <summary>
		/// Every public constructor goes through here with type info it already cloned. Fields
		/// added later therefore change only this instance's copy, never mDefaultTypeInfo or the
		/// caller's object.
		/// </summary>
		private NVImplementationTypeEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			CreateExtensionFields(0);
			// Set after the slots are created so the size matches the type info that was actually
			// used.
			mSize = typeInfo.Fields.Count;
		}

		#endregion

		#region Public constructors

		/// <summary>
		/// Initializes named values with default type info.
		/// </summary>
		public NVImplementationTypeEx() : this((TypeInfo)(mDefaultTypeInfo.Clone()), false)
		{
		}

		/// <summary>
		/// Initializes named values with specific type info.
		/// </summary>
		/// <param name="typeInfo"></param>
		public NVImplementationTypeEx(TypeInfo typeInfo) : this((TypeInfo)(typeInfo.Clone()), false)
		{
		}

		/// <summary>
		/// Initializes named values with specific type infos.
		/// </summary>
		/// <param name="additionalFields"></param>
		public NVImplementationTypeEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		/// <summary>
		/// Starts from the type info of this class and appends the caller's fields after the
		/// built-in ones, which keeps the layout rule that extensions follow index mParentSize. An
		/// empty list gives the plain built-in layout.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVImplementationTypeEx));
			foreach (FieldDescription field in additionalFields)
			{
				typeInfo.Fields.Add(field);
			}
			return typeInfo;
		}

		#endregion

		#region Protected properties

		/// <summary></summary>
		protected override Hashtable Indexes
		{
			// The base class resolves names through this table, so names of dynamic fields resolve
			// the same way as built-in ones.
			get { return mIndexes; }
		}

		#endregion

		#region Get/Set methods

		/// <summary>
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>
		/// The value of the parameter or a return value reference, which can hold child parameters.
		/// </returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		public override object GetValueByIndex(int index)
		{
			// The index-based getters and setters below all follow one pattern. Indexes below
			// mParentSize go to the base class, indexes at or above mSize throw, and the rest are
			// shifted by mParentSize into mExtensionFields.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			// The value shifts from an absolute index to an extension slot. For example, with 10
			// built-in fields, index 10 maps to slot 0.
			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <summary>
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value or a return value reference, which can hold child parameters.</param>
		/// <exception cref="TypeMismatchException">When the type of the specified parameter does not match.</exception>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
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
			// The typed checks and conversions for this slot are done by the AnyValue it holds.
			mExtensionFields[index - mParentSize].SetValue(value);
		}

		/// <summary>
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Gets the value of a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <returns>The value of the parameter.</returns>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		/// <exception cref="InvalidCastException">When the specified parameter is not of the correct type.</exception>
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
		/// Sets a parameter of enumeration type specified by its zero-based index.
		/// </summary>
		/// <param name="index">The zero-based parameter index.</param>
		/// <param name="value">The parameter value.</param>
		/// <exception cref="ArgumentOutOfRangeException">When the specified parameter index is invalid.</exception>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			// Enumeration values for dynamic fields are routed the same way as the other typed
			// setters.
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

		#region Runtime type methods

		/// <summary>
		/// Creates a copy of the object.
		/// </summary>
		/// <returns>The copy of the object.</returns>
		public override object Clone()
		{
			// The base clone copies the references to the index table and the value array, so both
			// are replaced below. Without this, the original and the copy would share storage.
			NVImplementationTypeEx clone = (NVImplementationTypeEx)base.Clone();

			// deep clone type info
			clone.CloneTypeInfo();

			// A separate table is needed because AddField on the clone writes new names into it.
			clone.mIndexes = (Hashtable)clone.mIndexes.Clone();
			int length = mExtensionFields.GetLength(0);
			clone.mExtensionFields = new NVNamedValues.AnyValue[length];
			for (int r = 0; r < length; ++r)
			{
				// Each value is cloned one by one, so setting a value on the copy leaves the
				// original unchanged.
				clone.mExtensionFields[r] = (NVNamedValues.AnyValue)mExtensionFields[r].Clone();
			}
			return clone;
		}

		/// <summary>
		/// Serializes the object into the specified serialization context.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Built-in fields are written first. Each extension is then stored under its own field
			// name, so the order of the dynamic fields in the stream is the same as in the type
			// info.
			base.SerializeFields(info, context);
			for (int r = mParentSize; r < TypeInfo.Fields.Count; ++r)
			{
				mExtensionFields[r - mParentSize].Serialize(info, context, TypeInfo.Fields[r].Name);
			}
		}

		/// <summary>
		/// Deserializes the object from the specified serialization context.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// recreate extension fields container, if they haven't been deep cloned yet but need
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				// Only extension slots are rebuilt here. Built-in names are already registered,
				// and built-in values are restored by the base class.
				CreateExtensionFields(mParentSize);
			}
			// This must be set before the loop below and before any index access, because the size
			// is not read back from the stream but taken from the type info.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int r = mParentSize; r < mSize; ++r)
			{
				// Each extension value is read back under its field name, so the fields in the
				// type info must match the names that were serialized.
				mExtensionFields[r - mParentSize].Deserialize(info, context, TypeInfo.Fields[r].Name);
			}
		}

		#endregion

		#region IDynamicNamedValues

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="type">The parameter type info.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Whether the new field accepts null is taken from the field type itself.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="description">The parameter description.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(FieldDescription description, object value)
		{
			// The value is assigned through the general setter, so it is checked against the
			// field's type after the field has been added. If the assignment fails, the field
			// remains in the container.
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, bool value)
		{
			// The typed overloads create non-nullable fields of the matching primitive type and
			// use the typed setter, which avoids boxing the value.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, UInt8 value)
		{
			// The field is described as System.Byte, which is the same type as the UInt8 alias
			// used for the parameter.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Byte)), false));
			SetByteByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, char value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, short value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, int value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, long value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, float value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(index, value);
		}

		/// <summary>
		/// Adds a dynamic parameter to the named values container.
		/// </summary>
		/// <param name="name">The parameter identifier.</param>
		/// <param name="value">The parameter value.</param>
		public void AddField(Identifier name, double value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(index, value);
		}

		#endregion
	}
}
