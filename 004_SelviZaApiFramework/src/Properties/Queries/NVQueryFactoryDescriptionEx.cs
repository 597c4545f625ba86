/*
 * Extends a named-value query factory description with fields that can be added at run time.
 * Indices below mParentSize belong to the parent's own fields and are served by the base class.
 * Higher indices map into mExtensionFields at offset index - mParentSize. Every public constructor
 * works on a cloned TypeInfo, and AddField appends to it while updating the name index, the value
 * array and mSize together. Clone and serialization carry the extension values along with the
 * parent's fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
namespace SelviZa.ApiFramework.Properties.Queries
{
	/// <summary>
	/// Named-value object whose field list starts with the parent type's fields and can grow per
	/// instance; each by-index accessor splits on mParentSize and mSize.
	/// </summary>
	[Serializable]
	[ExtendedNamedValues]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.QueryFactoryDescriptionEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceDescriptionEx")]
	[Obfuscation(Exclude = true, ApplyToMembers = true)] 
	public sealed class NVQueryFactoryDescriptionEx : NVQueryFactoryDescription, IDynamicNamedValues, INamedValues, ICloneable, ISerializable
	{
		/// <summary>
		/// Type info describing this class itself; constructors clone it rather than altering it.
		/// </summary>
		static private readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQueryFactoryDescriptionEx));
		static private readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQueryFactoryDescription));
		/// <summary>
		/// Number of leading field indices owned by the base class, e.g. 5 means indices 0–4 go to
		/// base and 5 upward to mExtensionFields.
		/// </summary>
		static private readonly int mParentSize = mParentTypeInfo.Fields.Count;
		/// <summary>
		/// Maps field name to field index; initialised by the field initializer, which C# runs
		/// before the base constructor, so it already exists if that constructor uses the Indexes
		/// override.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// Values for fields at index mParentSize and above, stored at position index -
		/// mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Total field count; every accessor treats indices at or above it as out of range.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Rebuilds the extension array with fresh values sized from the current TypeInfo. Names
		/// are registered from index start, so start 0 indexes every field, while mParentSize
		/// indexes only extension fields. Example: 5 parent fields and 7 in TypeInfo give an array
		/// of length 2 and indexes 0–6.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

			for (int i=start; i<TypeInfo.Fields.Count; ++i)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;

				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Appends one field and returns its index; a duplicate name throws before anything
		/// changes.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			if (HasNamedField(description.Name)) throw NVNamedValues.NameExists(description.Name);

			// The new field takes the next index, e.g. with mSize 7 it gets index 7, lands in
			// array slot 2 and mSize becomes 8.
			int index = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = index;
			// The array is copied into one a slot longer, so existing values and their positions
			// are kept.
			NVNamedValues.AnyValue[] newFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newFields, mExtensionFields.Length);
			newFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);  
			mExtensionFields = newFields;
			mSize = TypeInfo.Fields.Count;
			return index;
		}

		/// <summary>
		/// The typeInfo argument is expected to be a copy private to this instance, because
		/// AddField later appends to it.
		/// </summary>
		private NVQueryFactoryDescriptionEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			// Starting at 0 registers parent and extension names alike in mIndexes.
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		public NVQueryFactoryDescriptionEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) {}

		/// <summary>
		/// Clones the caller's type info so fields added here don't appear in the caller's
		/// instance.
		/// </summary>
		public NVQueryFactoryDescriptionEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false) {}

		/// <summary>
		/// The built type info passes through the TypeInfo constructor, which clones it once more.
		/// </summary>
		public NVQueryFactoryDescriptionEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {}

		/// <summary>
		/// Appends the given descriptions after this class's own fields, in list order, so their
		/// indices follow mParentSize.
		/// </summary>
		static private TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQueryFactoryDescriptionEx));
			foreach (FieldDescription fd in additionalFields)
			{
				typeInfo.Fields.Add(fd);
			}

			return typeInfo;
		}

		/// <summary>
		/// Supplies the base class with this instance's name table, which also holds the added
		/// names.
		/// </summary>
		protected override Hashtable Indexes { get { return mIndexes; } }

		/// <summary>
		/// Index routing is the same in every typed getter and setter below: under mParentSize goes
		/// to base, at or over mSize throws, anything else uses slot index - mParentSize. Example:
		/// with mParentSize 5, index 6 reads slot 1.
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
			else
			{
				return mExtensionFields[index-mParentSize].GetValue();
			}
		}

		/// <summary>
		/// Setting a value never adds a field; an index at or beyond mSize throws instead of
		/// growing the array.
		/// </summary>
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
			else
			{
				mExtensionFields[index-mParentSize].SetValue(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetBoolean();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetBoolean(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetByte();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetByte(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetChar();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetChar(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetShort();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetShort(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetInt();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetInt(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetLong();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetLong(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetFloat();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetFloat(value);
			}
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
			else
			{
				return mExtensionFields[index-mParentSize].GetDouble();
			}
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
			else
			{
				mExtensionFields[index-mParentSize].SetDouble(value);
			}
		}

		/// <summary>
		/// Same routing as the public setters, used for enum values.
		/// </summary>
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
			else
			{
				mExtensionFields[index-mParentSize].SetApiEnum(value);
			}
		}

		/// <summary>
		/// Produces a copy that shares no mutable field state with this instance. Type info, name
		/// table and each extension value are duplicated, so fields added to the copy later don't
		/// reach the original.
		/// </summary>
		public override object Clone()
		{
			// clone all mandatory fields
			NVQueryFactoryDescriptionEx namedValues = (NVQueryFactoryDescriptionEx)base.Clone();

			// clone own TypeInfo
			namedValues.CloneTypeInfo();

			// clone lookup
			namedValues.mIndexes = (Hashtable)(namedValues.mIndexes.Clone());

			// clone all extension fields
			int extensionFieldsLength = mExtensionFields.GetLength(0);
			// A new array is required because the base clone would otherwise leave both objects
			// pointing at one array of values.
			namedValues.mExtensionFields = new NVNamedValues.AnyValue[extensionFieldsLength];
			for (int t=0; t<extensionFieldsLength; ++t)
			{
				namedValues.mExtensionFields[t] = (NVNamedValues.AnyValue)(mExtensionFields[t].Clone());
			}
	        
			return namedValues;
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);

			// Each extension value is written under its field name, after the fields the base
			// class writes.
			for (int i=mParentSize; i<TypeInfo.Fields.Count; ++i)
			{
				mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}

		}
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// A missing or too short array is rebuilt with default values, and only extension
			// names are registered, since it starts at mParentSize.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count-mParentSize))
			{
				CreateExtensionFields(mParentSize);
			}
			// Set before the base call and the loop so that index checks already cover every field
			// in TypeInfo.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);

			// Values are read back by field name, so the type info must list the same names the
			// serialized data was written with.
			for (int i=mParentSize; i<mSize; i++)
			{
				mExtensionFields[i-mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
			
		}

		/// <summary>
		/// The new field is nullable exactly when the given type reports IsNullable.
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Stores the value through the untyped setter, after the field has been appended.
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			int index = AddField(description);
			SetValueByIndex(index, value);
		}
			
		/// <summary>
		/// Typed overloads declare the field non-nullable with the matching primitive type info,
		/// then store through the matching typed setter.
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
