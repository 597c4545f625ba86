/*
 * Extends NVNamedValues with fields that can be added to one instance at run time, on top of the
 * fixed fields the parent type declares. Indexes below the parent's field count are handled by the
 * base class. Higher indexes map to an AnyValue array at the offset index minus that count. A
 * name-to-index Hashtable, returned through Indexes, is filled at construction, grown by AddField,
 * refilled for added fields on deserialization and copied by Clone. Every typed getter and setter
 * makes the same range split, so the TypeInfo field list, mIndexes, mExtensionFields and mSize
 * have to be changed together whenever a field is added.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Collections;
using System.Reflection;

 namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Extension point for class NamedValues.
	/// </summary>
	[Serializable]
	[ExtendedNamedValues]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx", TypeCategory.NamedValues)]
	public sealed class NVNamedValuesEx : NVNamedValues, IDynamicNamedValues
	{
		#region Fields

		/// <summary>
		/// Type description of this class; the parameterless constructor clones it and hands the
		/// clone, not this shared object, to the base.
		/// </summary>
		static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVNamedValuesEx));

		static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVNamedValues));
		/// <summary>
		/// Count of fields owned by NVNamedValues, and the boundary between base-handled indexes
		/// and extension slots. Example: with 3 parent fields, index 2 goes to the base and index 3
		/// to mExtensionFields[0].
		/// </summary>
		static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Maps each field name to its index for this instance. The initializer runs before the
		/// base constructor call, so the table exists before CreateExtensionFields fills it.
		/// </summary>
		Hashtable mIndexes= new Hashtable();
		/// <summary>
		/// Holds one AnyValue per field at or after mParentSize; after construction its length is
		/// the field count minus mParentSize.
		/// </summary>
		AnyValue[] mExtensionFields;
		/// <summary>
		/// Number of fields, parent plus extension: the next index AddField hands out and the
		/// exclusive upper bound for extension access.
		/// </summary>
		int mSize;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Shared by the public constructors, each of which passes an already cloned TypeInfo.
		/// Storage is built from index 0 so parent field names are indexed too. The TypeInfo must
		/// hold at least the parent's fields, or the array length goes negative and allocation
		/// throws.
		/// </summary>
		NVNamedValuesEx(TypeInfo typeInfo, bool fromSubclass)
			: base( typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}


		/// <summary>
		/// Constructs a NamedValues.
		/// </summary>
		/// <remarks>Use this constructor when you don't need any dynamic additions.</remarks>
		public NVNamedValuesEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{}



		/// <summary>
		/// Constructs a NamedValues with a given type definition.
		/// </summary>
		/// <remarks>Use this constructor for dynamically added named values. Note that <paramref name="typeInfo"/> is cloned.</remarks>
		public NVNamedValuesEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false)
		{}

		/// <summary>
		/// Constructs a NamedValues with a given list of additional FieldDescriptions.
		/// </summary>
		/// <remarks>Use this constructor for dynamically added named values.</remarks>
		public NVNamedValuesEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
			: this(CreateTypeInfoFromFields(additionalFields))
		{}

		/// <summary>
		/// Appends each description, in list order, after the fields this class declares, so with 3
		/// declared fields the first added one gets index 3; the TypeInfo constructor then clones
		/// the result.
		/// </summary>
		static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVNamedValuesEx));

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
			// Sizes the array for extension fields only. A start of 0 indexes every name, while
			// DeserializeFields passes mParentSize to register only extension names. Any earlier
			// array is replaced and its values are discarded.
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
			// Rejects a duplicate name before anything changes, so a failed add leaves the field
			// list, indexes and storage untouched.
			if (HasNamedField(description.Name))
				throw NameExists(description.Name);

			// The new field's index is the current count. Example with 3 parent fields and 1 added
			// field: mSize is 4, the index is 4, and the value lands in mExtensionFields[1].
			int index = mSize;
			TypeInfo.Fields.Add(description);

			Indexes[description.Name] = index;

			// Grows the array by one and copies the existing AnyValues across, so each add takes
			// time linear in the number of extension fields.
			AnyValue[] newConfigExtFields = new AnyValue[mExtensionFields.Length + 1];
			Array.Copy(mExtensionFields, newConfigExtFields, mExtensionFields.Length);
			newConfigExtFields[mExtensionFields.Length] = CreateAnyValue(description);
			mExtensionFields = newConfigExtFields;

			// Refreshed after the append so that the range checks in the accessors accept the new
			// index.
			mSize = TypeInfo.Fields.Count;

			return index;
		}

		// === ICloneable ==

		/// <summary>Member from ICloneable</summary>
		/// <seealso cref="ICloneable"/>
		public override object Clone()
		{
			// Gives the copy its own TypeInfo and index table, so a later AddField on either
			// object does not register a field in the other.
			NVNamedValuesEx result = (NVNamedValuesEx)base.Clone();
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
		/// Routes by range: indexes below mParentSize, including negative ones, go to the base;
		/// indexes at or past mSize throw IndexOutOfBounds; anything else reads the AnyValue at
		/// index minus mParentSize. Example: mParentSize 3, mSize 6, index 5 reads
		/// mExtensionFields[2].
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
		/// Uses the same routing as GetValueByIndex, with the AnyValue storing the value in the
		/// extension slot.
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
		/// Each typed getter and setter below repeats the same three-way split and calls the
		/// matching AnyValue accessor for extension indexes.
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
		/// Only the setter is overridden for ApiEnum; extension indexes go to AnyValue.SetApiEnum
		/// after the same range checks.
		/// </summary>
		protected override void SetApiEnumByIndex( int index, ApiEnum value)
		{
			if( index < mParentSize)
			{
				base.SetApiEnumByIndex( index, value);
				return;
			}

			if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds(index);

			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}
		#endregion // GetApiEnum and SetApiEnum

		#region Save and Load Members
		/// <summary>
		/// The base writes the parent fields first, then each extension value is written under its
		/// field name. Names are the keys, and AddField keeps them unique through HasNamedField.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields (info, context);

			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize (info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Reading needs storage for every field in TypeInfo. When the array is absent or shorter
		/// than the extension count, it is rebuilt and only extension names are indexed. mSize is
		/// set before base.DeserializeFields runs, and then each extension value is read back under
		/// its field name.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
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
		/// The new field's nullability follows the given type's IsNullable.
		/// </summary>
		public void AddField( Identifier name, TypeInfo type, object value)
		{
			AddField( new FieldDescription( name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Adds the field, then stores the value through SetValueByIndex, which routes it to the
		/// new extension slot. If the set throws, the field stays added.
		/// </summary>
		public void AddField( FieldDescription description, object value)
		{
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Each typed variant declares a non-nullable field of the matching primitive type and
		/// fills it with the matching typed setter.
		/// </summary>
		public void AddField( Identifier name, bool value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( bool)), false));
			SetBooleanByIndex( index, value);
		}

		public void AddField( Identifier name, byte value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( byte)), false));
			SetByteByIndex( index, value);
		}

		public void AddField( Identifier name, char value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( char)), false));
			SetCharByIndex( index, value);
		}

		public void AddField( Identifier name, short value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( short)), false));
			SetShortByIndex( index, value);
		}

		public void AddField( Identifier name, int value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( int)), false));
			SetIntByIndex( index, value);
		}

		public void AddField( Identifier name, long value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( long)), false));
			SetLongByIndex( index, value);
		}

		public void AddField( Identifier name, float value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( float)), false));
			SetFloatByIndex( index, value);
		}

		public void AddField( Identifier name, double value)
		{
			int index = AddField( new FieldDescription( name, TypeInfoFactory.GetTypeInfo( typeof( double)), false));
			SetDoubleByIndex( index, value);
		}
		#endregion // AddField variants
		#endregion // Methods

		#region Extensionpoint implementation
		/// <summary>
		/// Returns this instance's own table, so names added by AddField are visible wherever
		/// Indexes is read.
		/// </summary>
		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}
		#endregion // Extensionpoint implementation
	}
}
