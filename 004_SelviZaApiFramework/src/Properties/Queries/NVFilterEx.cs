using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties.Queries
{
	/// <summary>
	/// This class represents the Filter structure, but it can have extended fields.
	/// <br/><small>COM: <b>Skin</b>:com.SelviZa.ApiFramework.Properties.Queries.FilterEx</small>
	/// </summary>
	[Serializable, TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.FilterEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[ExtendedNamedValues()]
	public sealed class NVFilterEx : NVFilter, IDynamicNamedValues
	{
		/// <summary>
		/// Each filter gets its own clone of this type info before fields are added, so the shared
		/// static copy is never extended.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVFilterEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVFilter));
		/// <summary>
		/// Indexes below this count belong to the base filter and are forwarded to it; indexes from
		/// here up address mExtensionFields at offset index minus mParentSize.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		private NVNamedValues.AnyValue[] mExtensionFields;
		private Hashtable mIndexes = new Hashtable();
		private int mSize;

		private void CreateExtensionFields(int start)
		{
			// The array always covers every field past the parent's, even when start skips some
			// indexes, so a later deserialize can fill it by position.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

			// A start of 0 also maps the parent's field names, which the base class reads through
			// the overridden Indexes table.
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;

				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		private int AddField(FieldDescription description)
		{
			// The duplicate check runs before any state changes, so a rejected name leaves the
			// type info, the indexes and the values untouched.
			if (HasNamedField(description.Name))
			{
				throw NVNamedValues.NameExists(description.Name);
			}

			// The new field takes the next position. With 20 inherited fields and 2 extensions,
			// mSize is 22 and the new field gets index 22.
			int index = mSize;

			// add a description
			TypeInfo.Fields.Add(description);
			// This writes through the Indexes property, which returns mIndexes, so name lookups in
			// the base class find the new field.
			Indexes[description.Name] = index;

			// extend fields
			NVNamedValues.AnyValue[] newExtensionFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];

			// The array grows by one on every add: existing values keep their positions and the
			// old array is dropped.
			System.Array.Copy(mExtensionFields, newExtensionFields, mExtensionFields.Length);

			// add a new AnyValue
			newExtensionFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = newExtensionFields;

			// mSize is raised only after the value slot exists, so the bounds checks never admit
			// an index that has no backing AnyValue.
			mSize = TypeInfo.Fields.Count;

			return index;
		}


		/// <summary>
		/// The fromSubclass flag is not read. The true passed to the base constructor is what
		/// separates this path from the public ones.
		/// </summary>
		private NVFilterEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			// mSize is set after the slots are built. Until then it is 0, so index checks reject
			// every extension index.
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// The clone keeps fields added to one filter out of every other filter created from the
		/// default type info.
		/// </summary>
		public NVFilterEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{
		}

		public NVFilterEx(TypeInfo typeInfo)
			: this((TypeInfo)typeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// The added fields go into a fresh type info, which the overload below clones again before
		/// use.
		/// </summary>
		public NVFilterEx(IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			// This relies on the factory handing back a separate instance, since the added fields
			// are appended straight onto it.
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVFilterEx));

			foreach (FieldDescription field in additionalFields)
			{
				typeInfo.Fields.Add(field);
			}
			return typeInfo;
		}

		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}

		#region Access by name/index methods

		public override object GetValueByIndex(int index)
		{
			// Indexes below zero also take this branch, so the base class decides how they fail.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}

			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}

			// A typed getter or setter on an extension slot may throw when the stored field type
			// differs. That behavior comes from AnyValue, not from this class.
			return mExtensionFields[index - mParentSize].GetValue();
		}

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

		#region Cloning, Serialization

		public override object Clone()
		{
			// base.Clone leaves the clone sharing type info, indexes and value slots with this
			// instance. Each one is replaced below so that adding a field to either copy cannot
			// change the other.
			NVFilterEx result = (NVFilterEx)base.Clone();

			// The type info must be cloned separately, because AddField appends to TypeInfo.Fields
			// and a shared list would grow in both filters.
			result.CloneTypeInfo();
			result.mIndexes = (Hashtable)result.mIndexes.Clone();

			int n = this.mExtensionFields.GetLength(0);
			result.mExtensionFields = new NVNamedValues.AnyValue[n];
			for (int i = 0; i < n; i++)
			{
				// Each slot is cloned so that setting a value on the copy does not write into the
				// original.
				result.mExtensionFields[i] = (NVNamedValues.AnyValue)this.mExtensionFields[i].Clone();
			}

			return result;
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);

			// Extension values are stored under their field names, in field order after the base
			// fields.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// The slot array is rebuilt only when it is missing or too short. Starting at
			// mParentSize maps only the extension names, which the base class may already have set
			// up.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				CreateExtensionFields(mParentSize);
			}

			// mSize must be set before the base deserialize and the loop below run, because both
			// index through the bounds checks.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);

			for (int i = mParentSize; i < mSize; i++)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		#endregion

		#region AddField methods

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field.</param>
		/// <param name="type">The type of the new field.</param>
		/// <param name="value">The value of this new field.</param>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Nullability is taken from the type, so passing null for a non-nullable type is left
			// to SetValueByIndex to reject.
			this.AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="description">The field description of the new field. If the field type is nullable, the value can be null.</param>
		/// <param name="value">The value of the field. For non nullable types null value cannot be specified.</param>
		public void AddField(FieldDescription description, object value)
		{
			int index = this.AddField(description);
			// The field is added before the value is set. If the set throws, the field stays in
			// place with its default value.
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, bool value)
		{
			// The primitive overloads declare the field non-nullable, so these fields can never be
			// null.
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field to add.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, byte value)
		{
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field to add.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, char value)
		{
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field to add.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, short value)
		{
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field to add.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, int value)
		{
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field to add.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, long value)
		{
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field to add.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, float value)
		{
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(index, value);
		}

		/// <summary>
		/// Adds a new field to the NVFilterEx structure. A field with the same name must not exist yet.
		/// </summary>
		/// <param name="name">The name of the field to add.</param>
		/// <param name="value">Value to add.</param>
		public void AddField(Identifier name, double value)
		{
			int index = this.AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(index, value);
		}

		#endregion
	}
}
