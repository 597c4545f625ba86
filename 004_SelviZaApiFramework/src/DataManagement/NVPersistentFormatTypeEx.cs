/*
 * Holds a named-values record whose fixed fields are stored by the base type and whose extra
 * fields, added at run time, live in a local array of value slots. Every field has one global
 * index: indexes below the base field count go to the base implementation, higher ones map to slot
 * index minus that count, and mSize bounds the valid range. A name-to-index table is kept in step
 * with the TypeInfo field list by the constructor, AddField and deserialization. Adding a field
 * appends its description to this instance's TypeInfo, grows the slot array by one and then writes
 * the first value through the matching typed setter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Extends NVPersistentFormatType with fields that can be added or removed during run-time.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.PersistentFormatTypeEx",
		TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx"),
	Serializable,
	System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true),
	ExtendedNamedValues]
	public sealed class NVPersistentFormatTypeEx : NVPersistentFormatType, IDynamicNamedValues
	{
		#region Private
		/// <summary>
		/// Describes this class; the public parameterless constructor clones it, so field additions
		/// never touch this static copy.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo =
			TypeInfoFactory.GetTypeInfo(typeof(NVPersistentFormatTypeEx));

		/// <summary>
		/// Describes the base type; it is read once, only to learn how many fixed fields come
		/// before the extension fields.
		/// </summary>
		private static readonly TypeInfo mParentTypeInfo =
			TypeInfoFactory.GetTypeInfo(typeof(NVPersistentFormatType));

		/// <summary>
		/// Boundary between base-stored and locally stored fields. For example, with 5 base fields,
		/// global index 5 is extension slot 0 and index 6 is slot 1.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// One slot per field beyond the base fields, in the same order as TypeInfo.Fields from
		/// position mParentSize on.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;

		/// <summary>
		/// One past the highest valid global index; equals TypeInfo.Fields.Count after
		/// construction, after each added field and after deserialization.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Rebuilds the slot array from the current TypeInfo and registers names from start upward
		/// in the index table; start 0 registers every field, start mParentSize only the extension
		/// fields.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			// The array is sized to the extension fields only: 7 fields with 5 base fields gives 2
			// slots.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				// Each field name maps to its position in TypeInfo.Fields, which is the global
				// index the by-index accessors expect.
				mIndexes[TypeInfo.Fields[i].Name] = i;
				// Base fields get a name entry but no slot, because their values are held by the
				// base type.
				if (i >= mParentSize)
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
			}
		}

		/// <summary>
		/// Appends one field and returns its global index, which is always the old mSize, so the
		/// typed setters route it to the new last slot.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			// A duplicate name throws before anything changes, so TypeInfo, the index table and
			// the slot array stay consistent.
			if (HasNamedField(description.Name))
				throw NVNamedValues.NameExists(description.Name);
			// Read before the description is appended: with 7 fields the new field gets index 7
			// and Fields.Count becomes 8.
			int index = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = index;
			// The array grows by exactly one and existing slots are copied over, so earlier
			// extension values keep their positions and contents.
			NVNamedValues.AnyValue[] newValues = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newValues, mExtensionFields.Length);
			newValues[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = newValues;
			// Updated last, so the new index only becomes valid for the bounds checks once its
			// slot exists.
			mSize = TypeInfo.Fields.Count;
			return index;
		}

		/// <summary>
		/// Name-to-index table returned through the Indexes override; it is initialized here so it
		/// exists when the constructor fills it.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();

		#endregion // Private

		#region Constructors

		/// <summary>
		/// Every public constructor ends here with a TypeInfo that is already a private copy, so
		/// later AddField calls change only this instance's field list.
		/// </summary>
		private NVPersistentFormatTypeEx(TypeInfo typeInfo, bool fromSubclass) :
			base(typeInfo, true)
		{
			// Starting at 0 registers base and extension names alike and creates a default slot
			// for every extension field in the given TypeInfo.
			CreateExtensionFields(0);
			// Fields supplied through the TypeInfo are valid immediately, so mSize covers them
			// from the start.
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NVPersistentFormatTypeEx"/> class.
		/// </summary>
		public NVPersistentFormatTypeEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NVPersistentFormatTypeEx"/> class using a specific <see cref="TypeInfo"/>.
		/// </summary>
		public NVPersistentFormatTypeEx(TypeInfo typeInfo)
			: this((TypeInfo)typeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NVPersistentFormatTypeEx"/> class using an array of <see cref="FieldDescription"/>.
		/// </summary>
		public NVPersistentFormatTypeEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		/// <summary>
		/// Builds a TypeInfo from this class's own field list with the given fields appended in
		/// order; the receiving constructor then clones it.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVPersistentFormatTypeEx));
			foreach (FieldDescription field in additionalFields)
			{
				typeInfo.Fields.Add(field);
			}
			return typeInfo;
		}

		#endregion // Constructors

		#region Misc

		#region Base class overrides

		/// <summary>
		/// To be redefined by classes inheriting from NamedValues.
		/// </summary>
		protected override Hashtable Indexes { get { return mIndexes; } }

		/// <summary>
		/// see <see cref="INamedValues.GetValueByIndex"/>
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			// Negative indexes also take this branch and are left to the base implementation to
			// reject.
			if (index < mParentSize)
				return base.GetValueByIndex(index);
			// Indexes from mParentSize up to mSize - 1 are extension fields; anything higher
			// throws the framework's index error.
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			// The global index is shifted down by mParentSize to reach the slot, e.g. index 6 with
			// 5 base fields reads slot 1.
			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetValueByIndex"/>
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			// Setters use the same three-way routing as the getters: base field, out of range, or
			// extension slot.
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			// Conversion or type checking of the value is left to the slot created for the field's
			// declared type.
			mExtensionFields[index - mParentSize].SetValue(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetBooleanByIndex"/>
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetBooleanByIndex"/>
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetByteByIndex"/>
		/// </summary>
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetByte();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetByteByIndex"/>
		/// </summary>
		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetByte(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetCharByIndex"/>
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetChar();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetCharByIndex"/>
		/// </summary>
		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetShortByIndex"/>
		/// </summary>
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetShort();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetShortByIndex"/>
		/// </summary>
		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetShort(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetIntByIndex"/>
		/// </summary>
		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetInt();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetIntByIndex"/>
		/// </summary>
		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetLongByIndex"/>
		/// </summary>
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetLong();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetLongByIndex"/>
		/// </summary>
		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetFloatByIndex"/>
		/// </summary>
		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetFloatByIndex"/>
		/// </summary>
		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.GetDoubleByIndex"/>
		/// </summary>
		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		/// <summary>
		/// see <see cref="INamedValues.SetDoubleByIndex"/>
		/// </summary>
		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetDouble(value);
		}

		/// <summary>
		/// see <see cref="INamedValues.SetApiEnumByIndex"/>
		/// </summary>

		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			// Completes the typed set of setters with the same routing so ApiEnum values can also
			// be stored in extension fields.
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		#endregion // Base class overrides

		#region ICloneable overrides

		/// <summary>
		/// Creates a copy of the structure.
		/// </summary>
		/// <returns>A copy of the structure.</returns>
		public override object Clone()
		{
			// The base copy is shallow for this class's fields, so the following steps give the
			// clone its own field list, index table and slots.
			NVPersistentFormatTypeEx clone = (NVPersistentFormatTypeEx)base.Clone();
			clone.CloneTypeInfo();
			// Hashtable.Clone copies the entries, so adding a field to the clone later does not
			// add a name to the original.
			clone.mIndexes = (Hashtable)clone.mIndexes.Clone();
			int size = mExtensionFields.GetLength(0);
			// Each slot is cloned separately so writing a value in the clone leaves the original's
			// extension values unchanged.
			clone.mExtensionFields = new NVNamedValues.AnyValue[size];
			for (int i = 0; i < size; i++)
				clone.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			return clone;
		}

		#endregion // ICloneable overrides

		#region ISerializable overrides

		/// <summary>
		/// Serializes the fields of the structure.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, then each extension value under its field name, so a
			// reader can match values by name.
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
		}

		/// <summary>
		/// Deserializes into the structure from a <see cref="SerializationInfo"/>.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// The slot array is rebuilt when missing or too small for the current field list;
			// starting at mParentSize registers only extension names, leaving base names to the
			// base path.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize))
				CreateExtensionFields(mParentSize);
			// Set before any value is read so the extension range used below and by the accessors
			// matches the field list.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			// Each extension slot is filled from the entry stored under its field name, mirroring
			// SerializeFields.
			for (int i = mParentSize; i < mSize; i++)
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
		}

		#endregion // ISerializable overrides

		/// <summary> 
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, TypeInfo, object)"/>
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// The field's nullability is taken from the given type's IsNullable flag.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary> 
		/// see <see cref="IDynamicNamedValues.AddField(FieldDescription, Object)"/>
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			// The field is appended first so the returned index is valid for the setter; a
			// duplicate name throws before any value is written.
			int newIndex = AddField(description);
			SetValueByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, bool)"/>
		/// </summary>
		public void AddField(Identifier name, bool value)
		{
			// Typed overloads declare a non-nullable field of the matching primitive type and
			// store the value with the matching typed setter, avoiding the object-valued path.
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, byte)"/>
		/// </summary>
		public void AddField(Identifier name, byte value)
		{
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, char)"/>
		/// </summary>
		public void AddField(Identifier name, char value)
		{
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, short)"/>
		/// </summary>
		public void AddField(Identifier name, short value)
		{
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, int)"/>
		/// </summary>
		public void AddField(Identifier name, int value)
		{
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, long)"/>
		/// </summary>
		public void AddField(Identifier name, long value)
		{
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, float)"/>
		/// </summary>
		public void AddField(Identifier name, float value)
		{
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(newIndex, value);
		}

		/// <summary>
		/// see <see cref="IDynamicNamedValues.AddField(Identifier, double)"/>
		/// </summary>
		public void AddField(Identifier name, double value)
		{
			// Same pattern as the other typed overloads: the new index is at least mParentSize, so
			// the value always lands in the new extension slot.
			int newIndex = AddField(new FieldDescription(name,
				TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(newIndex, value);
		}
		#endregion
	}
}
