/*
 * Extends a cookie named-values record with fields added at run time: indexes below mParentSize
 * belong to the base type and are forwarded to it, and every later index maps to mExtensionFields
 * at index minus mParentSize. mIndexes maps each field name to its index and is exposed as
 * Indexes, so name lookups through the base see added fields too. AddField appends a description
 * to the instance's TypeInfo, grows the array by one and records the name, keeping mSize equal to
 * the field count. Clone and the serialization overrides walk the same layout, base fields first
 * and extension fields after.
 */
namespace SelviZa.ApiFramework.Core.Utilities
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.Serialization;

	using SelviZa.ApiFramework.Core;
	using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

	[ExtendedNamedValues]
	[Obfuscation(Exclude=true, ApplyToMembers = true)]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Utilities.CookieSerializedBytesEx",
		TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx")]
	[Serializable]
	public sealed class NVCookieSerializedBytesEx : NVCookieSerializedBytes, IDynamicNamedValues, INamedValues, ICloneable, ISerializable
	{
		#region fields

		/// <summary>
		/// static references for type descriptions of this type and its base type
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieSerializedBytesEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieSerializedBytes));

		/// <summary>
		/// number of fields in base type
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// field values
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;

		/// <summary>
		/// number of fields including extension fields
		/// </summary>
		private int mSize;
		#endregion

		#region internal helper methods

		/// <summary>
		/// initializes the extension fields array
		/// </summary>
		/// <param name="start">the index of the first extension field</param>
		private void CreateExtensionFields(int start)
		{
			// Sized to the fields beyond the base type; a fresh array drops any AnyValue objects
			// held before, e.g. 5 fields with mParentSize 3 gives length 2.
			mExtensionFields = new NVNamedValues.AnyValue[this.TypeInfo.Fields.Count - mParentSize];
			// Starting at 0 registers every name; starting at mParentSize, as DeserializeFields
			// does, registers only the extension names and leaves base entries as they were.
			for (int i = start; i < this.TypeInfo.Fields.Count; ++i)
			{
				mIndexes[this.TypeInfo.Fields[i].Name] = i;		// Key is the Identifer
				if (i >= mParentSize)
				{
					// Each extension slot gets an AnyValue built from its field description, so it
					// holds an object before any accessor touches it.
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(this.TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Add a description to the available information and create an AnyValue for it
		/// </summary>
		/// <returns>index of new field</returns>
		private int AddField(FieldDescription description)
		{
			// A duplicate name throws before the field list, the name map or the array changes.
			if (HasNamedField(description.Name))
			{
				throw NVNamedValues.NameExists(description.Name);
			}

			// The new field always takes the next index, e.g. mParentSize 3 and mSize 4 give index
			// 4 and grow mExtensionFields from 1 to 2 entries.
			int oldSize = mSize;
			this.TypeInfo.Fields.Add(description);
			Indexes[description.Name] = oldSize;
			// Arrays have fixed length, so the values are copied into one a slot longer and the
			// new AnyValue goes in the last slot, which matches the new index minus mParentSize.
			NVNamedValues.AnyValue[] newExtendedFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newExtendedFields, mExtensionFields.Length);
			newExtendedFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = newExtendedFields;
			// Keeps mSize in step with the field count, which the accessors use as their upper
			// bound.
			mSize = this.TypeInfo.Fields.Count;
			return oldSize;
		}

		/// <summary>
		/// mapping from names to indexes
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		#endregion

		#region constructors
		/// <summary>
		/// Field initializers run before the base constructor, so mIndexes already exists here;
		/// CreateExtensionFields reads this.TypeInfo, so it runs only after the base call has
		/// received the description.
		/// </summary>
		private NVCookieSerializedBytesEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Works on a clone of the static mDefaultTypeInfo, since AddField appends to this
		/// instance's field list.
		/// </summary>
		public NVCookieSerializedBytesEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false) {}

		public NVCookieSerializedBytesEx(TypeInfo typeInfo)
			: this((TypeInfo)(typeInfo.Clone()), false) {}
		
		/// <summary>
		/// Builds the combined description first; the constructor it chains to then clones it.
		/// </summary>
		public NVCookieSerializedBytesEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields)) { }
		
		/// <summary>
		/// helper function for constructor with list of additional fields
		/// </summary>
		/// <param name="additionalFields">list of fields</param>
		/// <returns>typeInfo object for the combination of base type fields and the given fields</returns>
		private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
		{
			// Additional fields follow the type's own fields in list order; an empty list yields
			// just those, and a null list makes foreach throw NullReferenceException.
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieSerializedBytesEx));
			foreach (FieldDescription fieldDescription in additionalFields)
			{
				typeInfo.Fields.Add(fieldDescription);
			}
			return typeInfo;
		}
		#endregion

		#region INamedValues members
		/// <summary>
		/// Overriding Indexes lets the base resolve names through the map that also holds the
		/// extension fields.
		/// </summary>
		protected override Hashtable Indexes
		{ 
			get { return mIndexes; } 
		}

		/// <summary>
		/// An index below mParentSize, negative ones included, goes to the base, one from mSize
		/// upward throws, and the rest is offset into mExtensionFields; with mParentSize 3 and
		/// mSize 5, index 4 reads mExtensionFields[1] and index 5 throws.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize) { return base.GetValueByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetValue();
		}

		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize) { base.SetValueByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetValue(value);
		}
		#endregion

		#region IValueAccess members
		/// <summary>
		/// Each typed getter and setter repeats the same three-way split; conversion of the stored
		/// value is left to that field's AnyValue.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize) { return base.GetBooleanByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize) { base.SetBooleanByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize) { return base.GetByteByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetByte();
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize) { base.SetByteByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetByte(value);
		}

		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize) { return base.GetCharByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetChar();
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize) { base.SetCharByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize) { return base.GetShortByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetShort();
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize) { base.SetShortByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetShort(value);
		}

		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize) { return base.GetIntByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetInt();
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize) { base.SetIntByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize) { return base.GetLongByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetLong();
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize) { base.SetLongByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize) { return base.GetFloatByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize) { base.SetFloatByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize) { return base.GetDoubleByIndex(index); }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize) { base.SetDoubleByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetDouble(value);
		}
		#endregion

		/// <summary>
		/// Enum values for extension fields go through AnyValue.SetApiEnum, while base fields go
		/// through the base override.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize) { base.SetApiEnumByIndex(index, value); return; }
			if (index >= mSize) { throw NVNamedValues.IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		#region ICloneable members
		/// <summary>
		/// After the base clone, the copy gets its own type description through CloneTypeInfo, its
		/// own name map and its own array of cloned AnyValue objects.
		/// </summary>
		public override object Clone()
		{
			NVCookieSerializedBytesEx newClone = (NVCookieSerializedBytesEx)base.Clone();
			newClone.CloneTypeInfo();
			// Hashtable.Clone copies the name-to-index entries into a new table, so fields added
			// to the copy are not registered in this object's map.
			newClone.mIndexes = (Hashtable)newClone.mIndexes.Clone();
			int count = mExtensionFields.GetLength(0);
			newClone.mExtensionFields = new NVNamedValues.AnyValue[count];
			for (int i = 0; i < count; ++i)
			{
				// Cloning each AnyValue rather than copying references keeps the extension values
				// of the two objects apart.
				newClone.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}
			return newClone;
		}
		#endregion

		#region ISerializable members
		/// <summary>
		/// adds extended fields to the serialization
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
			 Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, then each extension value under its field name, the
			// same key DeserializeFields reads back.
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < this.TypeInfo.Fields.Count; ++i)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, this.TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// deserializes extended fields
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
			 Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// The array is rebuilt when it is missing or shorter than the number of extension
			// fields in the current TypeInfo; starting at mParentSize leaves base name entries
			// alone.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < (this.TypeInfo.Fields.Count - mParentSize))
			{
				CreateExtensionFields(mParentSize);
			}
			// mSize must match the field count before the loop below, which uses it as its bound.
			mSize = this.TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; ++i)
			{
				// Reads each extension value under its field name; SerializationInfo throws
				// SerializationException when that name is absent.
				mExtensionFields[i - mParentSize].Deserialize(info, context, this.TypeInfo.Fields[i].Name);
			}
		}
		#endregion

		#region public additional properties

		/// <summary>
		/// adds a further field to this named values
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// The new field accepts null exactly when the given type reports IsNullable.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// adds a further field to this named values
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			// The field exists before the value is set, so if SetValueByIndex throws, the field
			// stays added with the value CreateAnyValue gave it.
			int newIndex = AddField(description);
			SetValueByIndex(newIndex, value);
		}

		public void AddField(Identifier name, bool value)
		{
			// Typed overloads register a non-nullable field of the matching type and store the
			// value through the typed setter for that type.
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(newIndex, value);
		}

		public void AddField(Identifier name, byte value)
		{
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(newIndex, value);
		}

		public void AddField(Identifier name, char value)
		{
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(newIndex, value);
		}

		public void AddField(Identifier name, short value)
		{
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(newIndex, value);
		}

		public void AddField(Identifier name, int value)
		{
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(newIndex, value);
		}

		public void AddField(Identifier name, long value)
		{
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(newIndex, value);
		}

		public void AddField(Identifier name, float value)
		{
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(newIndex, value);
		}

		public void AddField(Identifier name, double value)
		{
			// As with the other typed overloads, a duplicate name throws from AddField before
			// SetDoubleByIndex runs.
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(newIndex, value);
		}
		#endregion
	}
}
