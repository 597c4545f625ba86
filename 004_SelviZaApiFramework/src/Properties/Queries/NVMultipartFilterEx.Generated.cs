/*
 * Extends the multipart filter named-values type with fields that can be added at run time, while
 * the base class keeps storing the inherited ones. Each field past the parent's field count lives
 * in an AnyValue slot in mExtensionFields, and mIndexes maps field names to positions. Every typed
 * getter and setter routes by index: below mParentSize to the base, below mSize to the matching
 * slot, and otherwise it throws. AddField appends a description to the instance's TypeInfo and
 * grows the slot array, and then a typed setter stores the value. Clone and deserialization copy
 * or rebuild the slots after the base class has done its part.
 */
namespace SelviZa.ApiFramework.Properties.Queries
{
	using SelviZa.ApiFramework.Core;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
    
	/// <summary>
	/// A multipart filter query that returns up to a specified number of child elements of and including a specified element of any kind.<para>&#160;Extension surface.</para>
	/// </summary>
	[Serializable] 
	[Obfuscation(Exclude = true, ApplyToMembers = true)] 
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.MultipartFilterEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.FilterEx")] 
	[ExtendedNamedValues()]
	public sealed class NVMultipartFilterEx : NVMultipartFilter, IDynamicNamedValues
	{
		/// <summary>
		/// Static type information for this class; the public constructors clone it, so fields
		/// added to one instance do not appear on another.
		/// </summary>
		private	static readonly TypeInfo mDefaultTypeInfo = (TypeInfo)TypeInfoFactory.GetTypeInfo(typeof(NVMultipartFilterEx));
		private	static readonly TypeInfo mParentTypeInfo = (TypeInfo)TypeInfoFactory.GetTypeInfo(typeof(NVMultipartFilter));
		/// <summary>
		/// The number of fields the parent type declares; positions below it belong to the base
		/// class, and positions at or above it belong to mExtensionFields.
		/// </summary>
		private	static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		/// <summary>
		/// One slot per field beyond the parent's, so field position p is stored at p -
		/// mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Name-to-position table returned by the Indexes override, so lookups by name also reach
		/// added fields.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// Total field count, kept equal to TypeInfo.Fields.Count; the bounds checks use it as the
		/// exclusive upper limit.
		/// </summary>
		private int mSize;
		
		private void CreateExtensionFields(int start)
		{
			// Sized to the fields past the parent's; for example, 7 fields with a parent of 5
			// gives 2 slots, and no extra fields gives an empty array that AddField can still
			// grow.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				// Fields from start onward get a name entry, including parent fields when start is
				// 0.
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Registers a new field and returns its position, without setting a value; the public
		/// AddField overloads store the value afterwards.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			// Duplicate names are rejected before anything changes, so the TypeInfo, the name
			// table and the slot array stay in step.
			if (HasNamedField(description.Name))
			{
				throw NVNamedValues.NameExists(description.Name);
			}
			// The new field goes at the current count, which matches its position in
			// TypeInfo.Fields after the Add below.
			int index = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = index;
			// Arrays cannot grow, so a copy one longer replaces the old one; existing values keep
			// their offsets and the new slot goes at the end.
			NVNamedValues.AnyValue[] extended = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, extended, mExtensionFields.Length);
			extended[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = extended;
			// Updated last, so the bounds checks accept the new index when the caller's setter
			// runs next.
			mSize = TypeInfo.Fields.Count;
			return index;
		}

		private NVMultipartFilterEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			// Starting at 0 maps every field name, both parent and extension, and creates a slot
			// for each extension field.
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public NVMultipartFilterEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) {}

		/// <summary>
		/// Creates a new instance of this class with a cloned type information instead 
		/// of the hard coded static one.
		/// </summary>
		public NVMultipartFilterEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false) {}
		
		/// <summary>
		/// Creates a new instance with the given additional fields.
		/// </summary>
		/// <param name="additionalFields">
		/// A list of additional <see cref="FieldDescription"/>s.
		/// </param>
		public NVMultipartFilterEx(IList<FieldDescription> additionalFields): this(CreateTypeInfoFromFields(additionalFields)) {}

		/// <summary>
		/// Builds type information from the class's own fields plus the given extra ones, in list
		/// order, so the extras get positions after the declared fields.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVMultipartFilterEx));
			foreach (FieldDescription fieldDescription in additionalFields)
			{
				typeInfo.Fields.Add(fieldDescription);
			}
			return typeInfo;
		}

		//
		// Core class implementation
		//
		protected override Hashtable Indexes {
			// Returns the per-instance table, so name-based lookups in the base class see fields
			// added with AddField.
			get { return mIndexes; }
		}

		/// <summary>
		/// For example, with a parent of 5 fields and one added field (mSize 6), index 3 goes to
		/// the base, index 5 reads mExtensionFields[0], and index 6 throws.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			// Inherited positions are handled entirely by the base class.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			// Subtracting mParentSize turns the field position into a slot offset.
			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <summary>
		/// Uses the same routing as GetValueByIndex; every typed getter and setter below follows
		/// this pattern with the matching AnyValue accessor.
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
			mExtensionFields[index - mParentSize].SetValue(value);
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
			return mExtensionFields[index - mParentSize].GetBoolean();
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
			mExtensionFields[index - mParentSize].SetBoolean(value);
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
			return mExtensionFields[index - mParentSize].GetByte();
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
			mExtensionFields[index - mParentSize].SetByte(value);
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
			return mExtensionFields[index - mParentSize].GetChar();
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
			mExtensionFields[index - mParentSize].SetChar(value);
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
			return mExtensionFields[index - mParentSize].GetShort();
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
			mExtensionFields[index - mParentSize].SetShort(value);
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
			return mExtensionFields[index - mParentSize].GetInt();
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
			mExtensionFields[index - mParentSize].SetInt(value);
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
			return mExtensionFields[index - mParentSize].GetLong();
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
			mExtensionFields[index - mParentSize].SetLong(value);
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
			return mExtensionFields[index - mParentSize].GetFloat();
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
			mExtensionFields[index - mParentSize].SetFloat(value);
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
			return mExtensionFields[index - mParentSize].GetDouble();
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
			mExtensionFields[index - mParentSize].SetDouble(value);
		}

		/// <summary>
		/// Uses the same routing for enum values, which have only a protected setter here.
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
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		public override object Clone()
		{
			NVMultipartFilterEx clone = (NVMultipartFilterEx)base.Clone();
			// The copy gets its own type information, so adding a field to it does not change the
			// original's field list.
			clone.CloneTypeInfo();
			// Clone indexes and hold them up to date.
			clone.mIndexes = (Hashtable)clone.mIndexes.Clone();
			// This is tricky because the AnyValues clone method might return
			// the same instance as long as it is immutable.
			int length = this.mExtensionFields.GetLength(0);
			// A fresh array gives the copy its own slots, so setting a value on one object does
			// not change the other.
			clone.mExtensionFields = new NVNamedValues.AnyValue[length];
			for (int idx = 0; idx < length; idx++)
			{
				clone.mExtensionFields[idx] = (NVNamedValues.AnyValue) this.mExtensionFields[idx].Clone();
			}
			return clone;
		}

		/// <summary>
		/// Serializes this object.
		/// </summary>
		/// <param name="info">
		/// Serialization info object.
		/// </param>
		/// <param name="context">
		/// Serialization context.
		/// </param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]  
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Serialize parent type.
			base.SerializeFields(info, context);
			// And this type, skipping the inherited fields.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				// Each extension value is written under its field name, which DeserializeFields
				// uses to read it back.
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Deserializes this object. And fills all serialized object properties.
		/// </summary>
		/// <param name="info">
		/// The deserialization info.
		/// </param>
		/// <param name="context">
		/// The deserialization context.
		/// </param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]  
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Recreate the extension fields if the number of fields has changed.
			if (mExtensionFields == null || (mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize))
			{
				// Rebuilds the slots when they are missing or fewer than the fields now described;
				// starting at mParentSize adds name entries only for the extension fields.
				CreateExtensionFields(mParentSize);
			}
			// Set before the base call and the loop, so the bounds checks and the loop limit match
			// the current field list.
			mSize = TypeInfo.Fields.Count;
			// The base class restores the inherited fields first, matching the order
			// SerializeFields writes them.
			base.DeserializeFields(info, context);
			// Deserialize this type.
			for (int i = mParentSize; i < mSize; i++)
			{
				// Reads each extension value by the same field name SerializeFields used.
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		//
		// IDynamicNamedValues implementation
		//

		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Whether the field accepts null comes from the given type's IsNullable.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		public void AddField(FieldDescription description, object value)
		{
			int index = AddField(description);
			// The returned position is at or above mParentSize, so the value goes into the newly
			// added slot.
			SetValueByIndex(index, value);
		}

		public void AddField(Identifier name, bool value)
		{
			// Each typed overload builds a non-nullable description from the primitive's type
			// information and then stores the value through the matching typed setter.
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
