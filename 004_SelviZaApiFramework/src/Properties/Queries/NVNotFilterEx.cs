/*
 * Extends NVNotFilter with fields that can be added to one instance at run time, leaving the
 * parent's declared fields to the base class. An index is split at the parent's field count: lower
 * indexes go to the base, and higher ones go to an AnyValue array at index minus that count. A
 * per-instance Hashtable returned by Indexes maps names to indexes. It is filled at construction,
 * extended by AddField, refilled for added fields during deserialization and copied by Clone. The
 * field list, that table, the AnyValue array and mSize have to change together whenever a field is
 * added.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Reflection;
using System.Collections;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties.Queries
{
	/// <summary>
	/// Extension point for class NotFilter.
	/// </summary>
	[Serializable]
	[ExtendedNamedValues]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.NotFilterEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.MultipartFilterEx")]
	public sealed class NVNotFilterEx : NVNotFilter, IDynamicNamedValues
	{
		#region Fields

		/// <summary>
		/// Description of this class; the parameterless constructor passes a clone of it to the
		/// base instead of this shared instance.
		/// </summary>
		static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVNotFilterEx));

		static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVNotFilter));
		/// <summary>
		/// Number of fields declared by NVNotFilter, separating base-handled indexes from extension
		/// slots. Example: with 4 parent fields, index 3 is the base's and index 4 is
		/// mExtensionFields[0].
		/// </summary>
		static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Name-to-index map for this instance. Field initializers run before the base constructor
		/// call, so the map is allocated before CreateExtensionFields writes to it.
		/// </summary>
		Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// Storage for fields at or after mParentSize; the constructor sizes it to the field count
		/// minus mParentSize.
		/// </summary>
		AnyValue[] mExtensionFields;
		/// <summary>
		/// Total field count, parent and extension; AddField uses it as the next index, and the
		/// accessors use it as the exclusive upper limit.
		/// </summary>
		int mSize;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Receives an already cloned TypeInfo from every public constructor and builds storage
		/// from index 0, so parent names are indexed as well. A TypeInfo with fewer fields than the
		/// parent would give a negative array length, and allocation throws.
		/// </summary>
		NVNotFilterEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Constructs a NamedValues.
		/// </summary>
		/// <remarks>Use this constructor when you don't need any dynamic additions.</remarks>
		public NVNotFilterEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{}

		/// <summary>
		/// Constructs a NamedValues with a given type definition.
		/// </summary>
		/// <remarks>Use this constructor for dynamically added named values. Note that <paramref name="typeInfo"/> is cloned.</remarks>
		public NVNotFilterEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false)
		{}

		/// <summary>
		/// Constructs a NamedValues with a given list of additional FieldDescriptions.
		/// </summary>
		/// <remarks>Use this constructor for dynamically added named values.</remarks>
		public NVNotFilterEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{}

		/// <summary>
		/// Adds each description after this class's declared fields in list order; with 4 declared
		/// fields the first added field gets index 4. The TypeInfo constructor clones what is
		/// returned.
		/// </summary>
		static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVNotFilterEx));

			foreach (FieldDescription description in additionalFields)
			{
				typeInfo.Fields.Add(description);
			}
			return typeInfo;
		}

		#endregion // Constructors

		#region Properties

		#endregion // Properties

		#region Methods

		// == CreateExtensionFields ==

		void CreateExtensionFields(int start)
		{
			// Allocates slots for extension fields only. A start of 0 registers every name;
			// DeserializeFields passes mParentSize so that only extension names are registered.
			// Values in any earlier array are lost.
			mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];

			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;

				if (i >= mParentSize)
					mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
			}
		}

		// == AddField ==

		int AddField(FieldDescription description)
		{
			// A duplicate name throws before any state changes, so nothing is left half-added.
			if (HasNamedField(description.Name))
				throw NameExists(description.Name);

			// The index handed out equals the current count. Example with 4 parent fields and 2
			// added fields: mSize is 6, the new index is 6, and its slot is mExtensionFields[2].
			int index = mSize;
			TypeInfo.Fields.Add(description);

			Indexes[description.Name] = index;

			// Copies the existing slots into an array one longer, so every add costs time
			// proportional to the number of extension fields.
			AnyValue[] newConfigExtFields = new AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newConfigExtFields, mExtensionFields.Length);
			newConfigExtFields[mExtensionFields.Length] = CreateAnyValue(description);
			mExtensionFields = newConfigExtFields;

			// Updated only after the field is in place, so the accessors' upper bound now admits
			// the new index.
			mSize = TypeInfo.Fields.Count;

			return index;
		}

		// === ICloneable ==

		/// <summary>Member from ICloneable</summary>
		/// <seealso cref="ICloneable"/>
		public override object Clone()
		{
			// The copy receives its own TypeInfo and index table, so adding a field to one object
			// does not register it in the other.
			NVNotFilterEx result = (NVNotFilterEx)base.Clone();
			result.CloneTypeInfo();

			result.mIndexes = (Hashtable)result.mIndexes.Clone();

			// need to clone AnyValues, too!
			int cfgExtFieldsLength = mExtensionFields.GetLength(0);

			result.mExtensionFields = new AnyValue[cfgExtFieldsLength];
			for (int i = 0; i < cfgExtFieldsLength; i++)
			{
				result.mExtensionFields[i] = (AnyValue)(mExtensionFields[i].Clone());
			}

			return result;
		}


		#region GetValue and SetValue: redirect to parent
		/// <summary>
		/// Three cases: an index below mParentSize, negative ones included, goes to the base; an
		/// index at or past mSize throws IndexOutOfBounds; otherwise the AnyValue at index minus
		/// mParentSize is read. Example: mParentSize 4, mSize 7, index 6 reads mExtensionFields[2].
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetValueByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <summary>
		/// Routes exactly as GetValueByIndex, and the extension AnyValue stores the value.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetValue(value);
		}
		#endregion // GetValue and SetValue

		#region GetBoolean and SetBoolean: redirect to parent
		/// <summary>
		/// The typed accessors that follow repeat this split and use the AnyValue accessor of the
		/// same type for extension indexes.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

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
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetBoolean(value);
		}
		#endregion // GetBoolean and SetBoolean

		#region GetByte and SetByte: redirect to parent
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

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
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetByte(value);
		}
		#endregion // GetByte and SetByte

		#region GetChar and SetChar: redirect to parent
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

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
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetChar(value);
		}
		#endregion // GetChar and SetChar

		#region GetShort and SetShort: redirect to parent
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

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
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetShort(value);
		}
		#endregion // GetShort and SetShort

		#region GetInt and SetInt: redirect to parent
		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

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
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetInt(value);
		}
		#endregion // GetInt and SetInt

		#region GetLong and SetLong: redirect to parent
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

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
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetLong(value);
		}
		#endregion // GetLong and SetLong

		#region GetFloat and SetFloat: redirect to parent
		public override float GetFloatByIndex(int index)
		{
			if( index < mParentSize)
				return base.GetFloatByIndex( index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			return mExtensionFields[index - mParentSize].GetFloat();
		}

		public override void SetFloatByIndex( int index, float value)
		{
			if( index < mParentSize)
			{
				base.SetFloatByIndex( index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetFloat(value);
		}
		#endregion // GetFloat and SetFloat

		#region GetDouble and SetDouble: redirect to parent
		public override double GetDoubleByIndex(int index)
		{
			if( index < mParentSize)
				return base.GetDoubleByIndex( index);

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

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
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetDouble(value);
		}
		#endregion // GetDouble and SetDouble

		#region GetApiEnum and SetApiEnum
		/// <summary>
		/// ApiEnum has an overridden setter only; extension indexes reach AnyValue.SetApiEnum after
		/// the same checks.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}
		#endregion // GetApiEnum and SetApiEnum

		#region Save and Load Members
		/// <summary>
		/// Parent fields are written by the base first, then each extension value under its field
		/// name; AddField's HasNamedField check keeps those names unique.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);

			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Ensures there is a slot for every field in TypeInfo before reading: a missing or too
		/// short array is rebuilt, indexing only the extension names. mSize is set before
		/// base.DeserializeFields runs, and each extension value is then read by its field name.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void  DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
				CreateExtensionFields(mParentSize);

			mSize = TypeInfo.Fields.Count;

			base.DeserializeFields (info, context);

			for (int i = mParentSize; i < mSize; i++)
				mExtensionFields[i - mParentSize].Deserialize (info, context, TypeInfo.Fields[i].Name);
		}
		#endregion // Save and Load Members

		#region AddField variants
		/// <summary>
		/// Takes the new field's nullability from IsNullable of the supplied type.
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Registers the field, then sets its value through SetValueByIndex, which lands in the new
		/// extension slot. A throwing set leaves the field registered.
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Typed variants declare a non-nullable field of the matching primitive type and fill it
		/// with the matching typed setter.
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
		#endregion // AddField variants
		#endregion // Methods

		#region Extensionpoint implementation
		/// <summary>
		/// Hands out this instance's own map, so fields added through AddField are found wherever
		/// Indexes is consulted.
		/// </summary>
		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}
		#endregion // Extensionpoint implementation
	}
}
