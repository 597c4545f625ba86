/*
 * Lets a shape record carry named fields beyond those its parent type declares, added at
 * construction or later. Indices below the parent's field count go to the base class. Higher
 * indices, up to the current total, map into an array of extension values, offset by the parent
 * count. A name-to-index table serves lookups by name, and each instance works on its own clone of
 * the type info. Cloning and serialization both handle the parent's fields first and then walk the
 * extension array in field order.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;

#endregion

namespace SelviZa.PointCloudEngine.PointClouds
{

	#region Types

	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo( "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Extruded2DShapeEx", TypeCategory.NamedValues, 
	"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[ExtendedNamedValues]
	public sealed class NVExtruded2DShapeEx : NVExtruded2DShape, IDynamicNamedValues
	{
		#region Construction

		/// <summary>
		/// Field list of the extended shape; the default constructor clones it before use, so
		/// instances do not add fields to this shared copy.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVExtruded2DShapeEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVExtruded2DShape));
		/// <summary>
		/// Count of fields owned by the parent type; every index below it is handled by the base
		/// class, and extension slot k holds field index mParentSize + k.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Values for fields at index mParentSize and up, in field order; construction and AddField
		/// keep its length at TypeInfo.Fields.Count minus mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;

		private Hashtable mIndexes = new Hashtable();

		/// <summary>
		/// Total number of fields currently addressable; the accessors reject any index at or above
		/// it.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Allocates a fresh value for each extension field and records name-to-index entries from
		/// start onward; start 0 also indexes the parent's names, while start mParentSize indexes
		/// only extension names.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; ++i)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Appends the field to the type info and returns its index, which is the old total.
		/// Example: 5 parent fields and 1 extension give mSize 6, so the new field gets index 6 and
		/// lands in extension slot 1 of a two-element array. The slot is created from the
		/// description, and the caller sets its value afterwards.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			// A duplicate name is refused before anything changes, so a failed add leaves the type
			// info, index table and array untouched.
			if (HasNamedField(description.Name))
			{
				throw NVNamedValues.NameExists(description.Name);
			}
			int index = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = index;

			// The array grows by exactly one per added field, and existing values are copied
			// across so earlier fields keep what they hold.
			NVNamedValues.AnyValue[] newExtensionFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newExtensionFields, mExtensionFields.Length);
			newExtensionFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = newExtensionFields;

			// Until mSize is updated, the new index would still fail the accessors' bounds check.
			mSize = TypeInfo.Fields.Count;

			return index;
		}

		/// <summary>
		/// Builds the extension slots for every field past the parent's and indexes all field
		/// names, then sets the total count.
		/// </summary>
		private NVExtruded2DShapeEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		public NVExtruded2DShapeEx() :
			this((TypeInfo) mDefaultTypeInfo.Clone(), false)
		{
		}

		public NVExtruded2DShapeEx(TypeInfo typeInfo) :
			this((TypeInfo) typeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// The extra fields are appended to a fresh type info, which the TypeInfo constructor then
		/// clones, so each extra field gets its own extension slot.
		/// </summary>
		public NVExtruded2DShapeEx(IList<FieldDescription> additionalFields) :
			this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVExtruded2DShapeEx));
			foreach (FieldDescription desc in additionalFields)
			{
				typeInfo.Fields.Add(desc);
			}

			return typeInfo;
		}
		#endregion

		#region IDynamicNamedValues Interface
		protected override Hashtable Indexes
		{
			get
			{
				return mIndexes;
			}
		}

		/// <summary>
		/// Routes by index: below mParentSize to the base class, from mParentSize up to mSize minus
		/// 1 into the extension array, otherwise an out-of-bounds error. Example with 5 parent
		/// fields and 2 extensions: index 3 goes to the base, index 6 reads extension slot 1, and
		/// index 7 throws. Negative indices fall into the first branch and are left to the base
		/// class. Every typed getter and setter below uses the same three-way split.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetValue();
			}
		}

		/// <summary>
		/// Writes follow the same routing as reads; extension values are stored through their
		/// AnyValue slot.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetValue(value);
			}
		}

		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetBoolean();
			}
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetBoolean(value);
			}
		}

		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetByte();
			}
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetByte(value);
			}
		}

		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetChar();
			}
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetChar(value);
			}
		}

		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetShort();
			}
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetShort(value);
			}
		}

		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetInt();
			}
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetInt(value);
			}
		}

		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetLong();
			}
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetLong(value);
			}
		}

		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetFloat();
			}
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetFloat(value);
			}
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				return mExtensionFields[index - mParentSize].GetDouble();
			}
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetDouble(value);
			}
		}

		/// <summary>
		/// This enum setter is protected rather than public, but it routes indices exactly like the
		/// other setters.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
			}
			else if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			else
			{
				mExtensionFields[index - mParentSize].SetApiEnum(value);
			}
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// After the base copy, the clone gets its own type info, its own index table and a
		/// separately cloned value for each extension slot, so it does not share the index table or
		/// extension values with this instance.
		/// </summary>
		public override object Clone()
		{
			NVExtruded2DShapeEx clone = (NVExtruded2DShapeEx) base.Clone();
			clone.CloneTypeInfo();
			clone.mIndexes = (Hashtable) clone.mIndexes.Clone();
			int length = mExtensionFields.GetLength(0);
			clone.mExtensionFields = new NVNamedValues.AnyValue[length];
			for (int i = 0; i < length; ++i)
			{
				clone.mExtensionFields[i] = (NVNamedValues.AnyValue) mExtensionFields[i].Clone();
			}
			return clone;
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Writes the parent's fields first, then each extension value under its field name, in
		/// field order.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Rebuilds the extension slots when the array is missing or shorter than the field list
		/// requires, indexing only extension names. mSize is refreshed from the field count before
		/// any value is read. Extension values are then read back by name after the parent's
		/// fields.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				CreateExtensionFields(mParentSize);
			}

			mSize = TypeInfo.Fields.Count;

			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; ++i)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}
		#endregion

		#region Additional Fields

		/// <summary>
		/// Adds a field whose nullability follows the given type, then stores the value through the
		/// untyped setter.
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		public void AddField(FieldDescription description, object value)
		{
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Each typed overload declares a non-nullable field of the matching primitive type and
		/// writes the value with the matching typed setter at the returned index; a duplicate name
		/// throws before any value is written.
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
		#endregion

	}
	#endregion
}
