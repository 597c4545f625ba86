/*
 * Extends a data management service description with fields added at run time: indexes below
 * mParentSize are handled by the base type, and each later index lives in mExtensionFields at
 * index minus mParentSize. mIndexes maps field names to indexes and is returned by Indexes, so the
 * base resolves added names as well. AddField appends to the instance's TypeInfo, grows the value
 * array by one, records the name and resets mSize to the field count. Clone copies description,
 * map and values, and serialization writes and reads base fields before extension fields.
 */
namespace SelviZa.ApiFramework.DataManagement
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
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.DataManagementServiceDescriptionEx",
		TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceDescriptionEx")]
	[Serializable]
	public sealed class NVDataManagementServiceDescriptionEx : NVDataManagementServiceDescription, IDynamicNamedValues, INamedValues, ICloneable, ISerializable
	{
		/// <summary>
		/// static references for type descriptions of this type and its base type
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVDataManagementServiceDescriptionEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVDataManagementServiceDescription));

		/// <summary>
		/// number of fields in base type
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// field values
		/// </summary>
		private AnyValue[] mExtensionFields;

		/// <summary>
		/// number of fields including extension fields
		/// </summary>
		private int mSize;

		/// <summary>
		/// initializes the extension fields array
		/// </summary>
		/// <param name="start">the index of the first extension field</param>
		private void CreateExtensionFields(int start)
		{
			// A new array sized to the extension count replaces any previous one and its values,
			// e.g. 6 fields with mParentSize 4 gives 2 slots.
			mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
			// With start 0 every field name is registered; with start mParentSize, as used by
			// DeserializeFields, only extension names are written into mIndexes.
			for (int i = start; i < (int)TypeInfo.Fields.Count; ++i)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;		// Key is the Identifer
				if (i >= mParentSize)
				{
					// Fills every extension slot with an AnyValue created from its description, so
					// accessors never meet an empty slot after this runs.
					mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Add a description to the available information and create an AnyValue for it
		/// </summary>
		/// <returns>index of new field</returns>
		private int AddField(FieldDescription description)
		{
			// Rejects a name that is already present before anything is modified.
			if (HasNamedField(description.Name))
			{
				throw NameExists(description.Name);
			}

			// The new field's index is the previous size, e.g. mParentSize 4 and mSize 4 give
			// index 4 and an array growing from 0 to 1 entries.
			int oldSize = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = oldSize;
			// Copying into an array one slot longer keeps existing extension values at their
			// positions and puts the new AnyValue at index minus mParentSize.
			AnyValue[] newExtendedFields = new AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newExtendedFields, mExtensionFields.Length);
			newExtendedFields[mExtensionFields.Length] = CreateAnyValue(description);
			mExtensionFields = newExtendedFields;
			// mSize now equals the field count again, the bound the accessors check against.
			mSize = TypeInfo.Fields.Count;
			return oldSize;
		}

		/// <summary>
		/// mapping from names to indexes
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		#region constructors
		/// <summary>
		/// mIndexes is initialized before the base constructor runs; CreateExtensionFields reads
		/// the TypeInfo handed to the base, so it must come after the base call.
		/// </summary>
		private NVDataManagementServiceDescriptionEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Each instance gets a clone of mDefaultTypeInfo because AddField appends to the
		/// instance's own field list.
		/// </summary>
		public NVDataManagementServiceDescriptionEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false) {}

		public NVDataManagementServiceDescriptionEx(TypeInfo typeInfo)
			: this((TypeInfo)(typeInfo.Clone()), false) {}

		/// <summary>
		/// The combined description is built first and then cloned by the chained constructor.
		/// </summary>
		public NVDataManagementServiceDescriptionEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields)) { }

		/// <summary>
		/// helper function for constructor with list of additional fields
		/// </summary>
		/// <param name="additionalFields">list of fields</param>
		/// <returns>typeInfo object for the combination of base type fields and the given fields</returns>
		private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
		{
			// Given fields are appended after the type's own fields in list order; an empty list
			// adds nothing and a null list throws NullReferenceException in foreach.
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVDataManagementServiceDescriptionEx));
			foreach (FieldDescription fieldDescription in additionalFields)
			{
				typeInfo.Fields.Add(fieldDescription);
			}
			return typeInfo;
		}
		#endregion

		#region INamedValues members
		/// <summary>
		/// Returning mIndexes lets base lookups by name find extension fields too.
		/// </summary>
		protected override Hashtable Indexes
		{ 
			get { return mIndexes; } 
		}

		/// <summary>
		/// Below mParentSize the base answers, from mSize upward IndexOutOfBounds is thrown,
		/// otherwise the slot is index minus mParentSize; with mParentSize 4 and mSize 6, index 5
		/// reads mExtensionFields[1] and index 6 throws.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize) { return base.GetValueByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetValue();
		}

		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize) { base.SetValueByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetValue(value);
		}
		#endregion

		#region IValueAccess members
		/// <summary>
		/// Every typed accessor uses the same routing; how a stored value is converted to the
		/// requested type is up to the field's AnyValue.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize) { return base.GetBooleanByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize) { base.SetBooleanByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize) { return base.GetByteByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetByte();
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize) { base.SetByteByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetByte(value);
		}

		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize) { return base.GetCharByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetChar();
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize) { base.SetCharByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize) { return base.GetShortByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetShort();
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize) { base.SetShortByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetShort(value);
		}

		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize) { return base.GetIntByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetInt();
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize) { base.SetIntByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize) { return base.GetLongByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetLong();
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize) { base.SetLongByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize) { return base.GetFloatByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize) { base.SetFloatByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize) { return base.GetDoubleByIndex(index); }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize) { base.SetDoubleByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetDouble(value);
		}
		#endregion

		/// <summary>
		/// Base fields take enum values through the base override, extension fields through their
		/// AnyValue.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize) { base.SetApiEnumByIndex(index, value); return; }
			if (index >= mSize) { throw IndexOutOfBounds(index); }
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		#region ICloneable members
		/// <summary>
		/// The base clone is given its own type description through CloneTypeInfo, a copied name
		/// map and newly cloned AnyValue objects.
		/// </summary>
		public override object Clone()
		{
			NVDataManagementServiceDescriptionEx newClone = (NVDataManagementServiceDescriptionEx)base.Clone();
			newClone.CloneTypeInfo();
			// A separate table means names added to the clone do not appear in this object's map.
			newClone.mIndexes = (Hashtable)newClone.mIndexes.Clone();
			int count = mExtensionFields.GetLength(0);
			newClone.mExtensionFields = new AnyValue[count];
			for (int i = 0; i < count; ++i)
			{
				// Each AnyValue is cloned so that setting an extension value on one object does
				// not show up in the other.
				newClone.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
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
			// Writes base fields, then each extension value keyed by its field name for
			// DeserializeFields to read back.
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// deserializes extended fields
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
			 Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the array if it is null or too short for the extension fields the current
			// TypeInfo lists; base name entries are not touched.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize))
			{
				CreateExtensionFields(mParentSize);
			}
			// Set before the loop because the loop stops at mSize.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; ++i)
			{
				// Each extension value is read by its field name; a name missing from the stream
				// makes SerializationInfo throw SerializationException.
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}
		#endregion

		#region public additional properties

		/// <summary>
		/// adds a further field to this named values
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Nullability of the new field follows type.IsNullable.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// adds a further field to this named values
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			// The field is added before its value is set; if SetValueByIndex then throws, the
			// field remains with its initial AnyValue.
			int newIndex = AddField(description);
			SetValueByIndex(newIndex, value);
		}

		public void AddField(Identifier name, bool value)
		{
			// Typed overloads add a non-nullable field of the matching type, then set the value
			// through the typed setter.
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
			// A name already in use makes AddField throw before SetDoubleByIndex is reached.
			int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(newIndex, value);
		}
		#endregion
	}
}
