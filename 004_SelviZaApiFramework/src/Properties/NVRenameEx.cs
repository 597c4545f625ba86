/*
 * Holds a named-value record that starts with the fields of NVRename and can gain more fields at
 * run time, each stored as an AnyValue in a separate extension array. Every index-based getter and
 * setter sends indexes below the parent field count to the base class, rejects indexes at or past
 * the current size, and otherwise uses the extension slot at index minus the parent count. Each
 * instance works on its own cloned TypeInfo, so AddField appends a description to that copy,
 * records its name in the index map and grows the array by one. Cloning and serialization handle
 * the parent part first, then the extension slots in field order.
 */
#pragma warning disable 0168, 0219

namespace SelviZa.ApiFramework.Properties
{

	using System;
	using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
	using System.Reflection;
	using System.Security.Permissions;

	using SelviZa.ApiFramework.Core;
	using SelviZa.Exceptions;
	using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

	
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.RenameEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [ExtendedNamedValues]
	[Serializable()]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
	public sealed class NVRenameEx : NVRename, IDynamicNamedValues
	{
		/// <summary>
		/// Type description of this class; the parameterless constructor clones it rather than
		/// using it directly, so fields added to one instance do not reach this shared description.
		/// </summary>
		static private readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRenameEx));
	
		static private readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRename));
		/// <summary>
		/// Number of fields NVRename itself declares; indexes below this go to the base class, and
		/// the extension array starts at this index.
		/// </summary>
		static private readonly int mParentSize = mParentTypeInfo.Fields.Count;
		/// <summary>
		/// Maps each field name to its index; returned by the Indexes override and filled by
		/// CreateExtensionFields and AddField.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// One slot per field beyond the parent's, so field i lives at position i minus
		/// mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Current total field count, parent fields included; any index from here on is out of
		/// bounds.
		/// </summary>
		private int mSize;
			
		/// <summary>
		/// Rebuilds the extension array with fresh values for every field past the parent's and
		/// maps names from start onward; start 0 also maps the parent names, while mParentSize maps
		/// only the extension names.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			// Any values held in a previous array are dropped here.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count-mParentSize];
			for (int i=start; i<TypeInfo.Fields.Count; i++)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i>=mParentSize)
					mExtensionFields[i-mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
			}
		}
		
		/// <summary>
		/// Appends one field to this instance's TypeInfo and returns its index; the public AddField
		/// overloads call this and then set the initial value through the matching setter.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			// Duplicate names are refused before anything changes, so a failed call leaves the
			// record as it was.
			if (HasNamedField(description.Name))
				throw NVNamedValues.NameExists(description.Name);

			// The new field goes at the end: with 3 parent fields and 2 extensions, mSize is 5, so
			// the new field gets index 5 and extension slot 2.
			int index = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = index;
			// The values are copied into an array one slot longer, so existing values keep their
			// positions.
			NVNamedValues.AnyValue[] newFields = new NVNamedValues.AnyValue[mExtensionFields.Length+1];
			Array.Copy(mExtensionFields, newFields, mExtensionFields.Length);
			newFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = newFields;
			// Updated last, so the range checks accept the new index only once its slot exists.
			mSize = TypeInfo.Fields.Count;
			return index;
		}

		/// <summary>
		/// Shared by all public constructors, which pass an already cloned TypeInfo; builds the
		/// name map and extension slots from it and then sets the size.
		/// </summary>
		private NVRenameEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			// Start 0 so the name map also receives the parent field names.
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		public NVRenameEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{
		}
		
		/// <summary>
		/// Clones the given description so later AddField calls leave the caller's TypeInfo
		/// unchanged.
		/// </summary>
		public NVRenameEx(TypeInfo typeInfo)
			: this((TypeInfo)typeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// Builds a description from this class's fields plus the given ones, which the TypeInfo
		/// constructor then clones.
		/// </summary>
		public NVRenameEx(IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRenameEx));
			foreach(FieldDescription fieldDescription in additionalFields)
				typeInfo.Fields.Add(fieldDescription);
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
		/// All typed getters and setters below follow this same three-way split: base class,
		/// out-of-range error, or extension slot.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetValueByIndex(index);
			// Example: with 3 parent fields and mSize 4, index 3 reads extension slot 0 and index
			// 4 throws.
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetValue();
		}
		
		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
				base.SetValueByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetValue(value);
		}
		
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetBoolean();
		}
		
		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
				base.SetBooleanByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetBoolean(value);
		}
		
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetByte();
		}
		
		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
				base.SetByteByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetByte(value);
		}
		
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetChar();
		}
		
		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
				base.SetCharByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetChar(value);
		}
		
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetShort();
		}
		
		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
				base.SetShortByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetShort(value);
		}

		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetInt();
		}
		
		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
				base.SetIntByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetInt(value);
		}
		
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetLong();
		}
		
		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
				base.SetLongByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetLong(value);
		}
		
		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetFloat();
		}
		
		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
				base.SetFloatByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetFloat(value);
		}
		
		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetDouble();
		}
		
		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
				base.SetDoubleByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetDouble(value);
		}
		
		/// <summary>
		/// Same split for ApiEnum values.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
				base.SetApiEnumByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			else
				mExtensionFields[index-mParentSize].SetApiEnum(value);
		}

		/// <summary>
		/// Copies the extension part in depth, so the clone can add fields or change values without
		/// affecting this instance.
		/// </summary>
		public override Object Clone()
		{
			NVRenameEx theClone = (NVRenameEx) base.Clone();
			theClone.CloneTypeInfo();
			// The name map is copied so fields added to the clone are not mapped in the original.
			theClone.mIndexes = (Hashtable)theClone.mIndexes.Clone();
			int length = mExtensionFields.GetLength(0);
			theClone.mExtensionFields = new NVNamedValues.AnyValue[length];
			// Each value is cloned on its own; copying the array alone would leave both objects
			// sharing the same AnyValue instances.
			for (int i=0; i<length; ++i)
			{
				theClone.mExtensionFields[i] = (NVNamedValues.AnyValue) mExtensionFields[i].Clone();
			}

			return theClone;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Parent fields are written first, then each extension value under its field name, the
			// same order DeserializeFields reads them in.
			base.SerializeFields(info, context);
			for (int i=mParentSize; i<TypeInfo.Fields.Count; i++)
				mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// The slots are rebuilt when the array is missing or shorter than the fields the
			// TypeInfo now lists; only names from mParentSize on are remapped.
			if (mExtensionFields==null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count-mParentSize))
				CreateExtensionFields(mParentSize);
			// Set before reading, so the loop below and the range checks cover every described
			// field.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i=mParentSize; i<mSize; i++)
				mExtensionFields[i-mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
		}

		/// <summary>
		/// The new field's nullability follows the given type's IsNullable.
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Adds the field, then stores the value through SetValueByIndex at the returned index.
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Each typed overload below registers a non-nullable field of that primitive type and
		/// writes the value with the matching typed setter.
		/// </summary>
		public void AddField(Identifier name, bool value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(index, value);
		}

		public void AddField(Identifier name, byte value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(index, value);
		}

		public void AddField(Identifier name, char value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(index, value);
		}

		public void AddField(Identifier name, short value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(index, value);
		}
		
		public void AddField(Identifier name, int value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(index, value);
		}
		
		public void AddField(Identifier name, long value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(index, value);
		}
		
		public void AddField(Identifier name, float value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(index, value);
		}

		public void AddField(Identifier name, double value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(index, value);
		}

	}
}

#pragma warning restore 0168, 0219
