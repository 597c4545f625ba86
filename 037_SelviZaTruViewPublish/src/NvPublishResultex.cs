/*
 * Holds a set of named values that keeps the fixed fields of NVPublishResult and lets more fields
 * be added at run time. Field indices below the parent's field count are handled by the base
 * class. Indices from that count up to mSize map to the mExtensionFields array at position index
 * minus mParentSize. Each public constructor works on its own copy of the type information.
 * AddField appends a field description, records the name in the per-instance name-to-index table
 * and grows the extension array by one slot. Clone and the serialization overrides carry the
 * extension values along with the base fields, keyed by field name.
 */
using System;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;

namespace SelviZa.TruViewPublish
{
	/// <summary>
    /// Dynamic structure of NVPublishResult.
	/// <para>
    /// You can add additional fields to this structure. They have to belong to any
    /// basic type of the API field boolean, byte, char, short, int, long, float,
    /// double, enum or a struct based on them. The structure implements the
    /// <see cref="SelviZa.ApiFramework.Core.IDynamicNamedValues"/>
    /// interface.
    /// </para>
	/// <para>
    /// Added fields are appended after the basic fields of NVPublishResult.
	/// </para>
	/// </summary> 
    [System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    [ExtendedNamedValues]
    [TypeInfo("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishResultEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[Serializable]
    public sealed class NVPublishResultEx : NVPublishResult, IDynamicNamedValues
    {
        /// <summary>
        /// Type information of this class; the parameterless constructor clones it to get the
        /// starting field list.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPublishResultEx));
        /// <summary>
        /// Type information of the base class, read once to find where the base fields end.
        /// </summary>
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPublishResult));
        /// <summary>
        /// Boundary between base and extension fields, the same for every instance: with 5 parent
        /// fields, index 4 is still a base field and index 5 is mExtensionFields[0].
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
        /// <summary>
        /// Value holders for the added fields; slot i belongs to field mParentSize + i of
        /// TypeInfo.Fields.
        /// </summary>
        private NVNamedValues.AnyValue[] mExtensionFields;
        /// <summary>
        /// Total field count of this instance; any index at or above it is rejected by the typed
        /// accessors.
        /// </summary>
        private int mSize;

        /// <summary>
        /// Rebuilds the extension array with one fresh holder for each field past the parent's,
        /// which drops any values held before. It also records names from start onward in the index
        /// table. The constructor passes 0 so that every field name is registered;
        /// DeserializeFields passes mParentSize so that only extension names are registered.
        /// Example: 7 fields and 5 parent fields give an array of length 2, with fields 5 and 6
        /// stored in slots 0 and 1.
        /// </summary>
        private void CreateExtensionFields(int start)
        {
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; ++i)
            {
                // Every visited field gets its name mapped to its position, base fields included
                // when start is 0.
                mIndexes[TypeInfo.Fields[i].Name] = i;
                if (i >= mParentSize)
                    mExtensionFields[i-mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
            }
        }

        /// <summary>
        /// Appends one field and returns its index; the caller then stores the value, because the
        /// new holder starts with whatever CreateAnyValue gives it.
        /// </summary>
        private int AddField(FieldDescription description)
        {
            // A duplicate name throws before anything is changed, so the type information, the
            // table and the array stay in step.
            if (HasNamedField(description.Name))
                throw (NVNamedValues.NameExists(description.Name));
            // The new index is the field count before the append. Example: with mSize 7 the field
            // gets index 7, lands in slot 7 - 5 = 2, and mSize becomes 8.
            int index = mSize;
            TypeInfo.Fields.Add(description);
            this.Indexes[description.Name] = index;
            // Arrays cannot grow, so the holders are copied into an array one slot longer and the
            // new holder goes into the last slot.
            NVNamedValues.AnyValue[] newFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
            Array.Copy(mExtensionFields, newFields, mExtensionFields.Length);
            newFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
            mExtensionFields = newFields;
            // mSize is updated last, so the bound checks in the accessors accept the new index
            // only after its holder exists.
            mSize = TypeInfo.Fields.Count;
            return index;
        }

        #region IContainElementaryNamedValues Override

		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetValueByIndex"/>
		///
		//*********************************************************************
		public override object GetValueByIndex(int index)
		{
            // Any index below mParentSize, negative ones included, goes to the base class, which
            // decides how to handle it.
            if (index < mParentSize)
                return base.GetValueByIndex(index);
            // Indices past the last added field are rejected here, before the array is indexed.
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // The offset turns the global field index into a slot in the extension array.
            return mExtensionFields[index - mParentSize].GetValue();
		}

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetValueByIndex"/>
        ///
		//*********************************************************************
		public override void SetValueByIndex(int index, object value)
		{
            // Setters follow the same routing as the getters: the base class handles the parent
            // range, and the return stops the value from also reaching the extension array.
            if (index < mParentSize)
			{
                base.SetValueByIndex(index, value);
				return;
			}
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // The holder created for the field's description receives the untyped value.
            mExtensionFields[index - mParentSize].SetValue(value);
		}

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetBooleanByIndex"/>
        ///
		//*********************************************************************
		public override bool GetBooleanByIndex(int index)
		{
            // Every typed getter and setter below repeats this three-way split: base range,
            // out-of-range check, then the extension slot at index - mParentSize.
            if (index < mParentSize)
                return base.GetBooleanByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetBoolean();
        }

        ///
        //*********************************************************************
        ///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetBooleanByIndex"/>
        ///
        //*********************************************************************
        public override void SetBooleanByIndex(int index, bool value)
        {
            if (index < mParentSize)
            {
                base.SetBooleanByIndex(index, value);
                return;
            }
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
			// A typed value is handed to the holder's typed setter; a holder of a different field
			// type still receives the call.
			mExtensionFields[index - mParentSize].SetBoolean(value);
        }

        ///
        //*********************************************************************
        ///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetByteByIndex"/>
        ///
        //*********************************************************************
        public override byte GetByteByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetByteByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // Byte fields added through AddField(Identifier, byte) are read back through this
            // path.
            return mExtensionFields[index - mParentSize].GetByte();
        }

        ///
        //*********************************************************************
        ///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetByteByIndex"/>
        ///
        //*********************************************************************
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

        ///
        //*********************************************************************
        ///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetCharByIndex"/>
        ///
        //*********************************************************************
		public override char GetCharByIndex(int index)
		{
            if (index < mParentSize)
				return base.GetCharByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // The same offset scheme applies to char fields.
            return mExtensionFields[index - mParentSize].GetChar();
		}

        ///
        //*********************************************************************
        ///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetCharByIndex"/>
        ///
        //*********************************************************************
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

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetShortByIndex"/>
        ///
		//*********************************************************************
		public override short GetShortByIndex(int index)
		{
            if (index < mParentSize)
                return base.GetShortByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // Short values stored in extension slots are read through their holder.
            return mExtensionFields[index - mParentSize].GetShort();
		}

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetShortByIndex"/>
        ///
		//*********************************************************************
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
        
        ///
        //*********************************************************************
        ///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetIntByIndex"/>
        ///
        //*********************************************************************
        public override int GetIntByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetIntByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // For example, with 5 parent fields and one added int field, GetIntByIndex(5) reads
            // mExtensionFields[0].
            return mExtensionFields[index - mParentSize].GetInt();
        }

        ///
        //*********************************************************************
        ///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetIntByIndex"/>
        ///
        //*********************************************************************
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

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetLongByIndex"/>
        ///
		//*********************************************************************
		public override long GetLongByIndex(int index)
		{
            if (index < mParentSize)
                return base.GetLongByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // Long values come from the holder in the matching slot.
            return mExtensionFields[index - mParentSize].GetLong();
		}

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetLongByIndex"/>
        ///
		//*********************************************************************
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

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetFloatByIndex"/>
        ///
		//*********************************************************************
		public override float GetFloatByIndex(int index)
		{
            if (index < mParentSize)
                return base.GetFloatByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // Float extension values are read from their holder.
            return mExtensionFields[index - mParentSize].GetFloat();
		}

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetFloatByIndex"/>
        ///
		//*********************************************************************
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

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.GetDoubleByIndex"/>
        ///
		//*********************************************************************
		public override double GetDoubleByIndex(int index)
		{
            if (index < mParentSize)
                return base.GetDoubleByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // Double extension values are read from their holder.
            return mExtensionFields[index - mParentSize].GetDouble();
		}

		///
		//*********************************************************************
		///
        /// <see cref="SelviZa.ApiFramework.Core.INamedValues.SetDoubleByIndex"/>
        ///
		//*********************************************************************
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
        /// Enum values use the same routing; this setter is protected, so the base class reaches it
        /// when it stores enum values.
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
            // Extension slots receive enum values through SetApiEnum on their holder.
            mExtensionFields[index - mParentSize].SetApiEnum(value);
        }

        #endregion

		#region Hashtable

        /// <summary>
        /// Each instance has its own name-to-index table. The initializer runs before the base
        /// constructor, so the table already exists during base construction.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();

		/// <summary>
		/// A hashtable of the field-names to the field-index.
		/// </summary>
        protected override Hashtable Indexes
		{
			// Hands this instance's table to the base class through the overridden property;
			// AddField and CreateExtensionFields write to the same table.
			get { return mIndexes; }
		}

		#endregion

        #region Fields

        /// <summary>
        /// Every public constructor ends here with type information that it owns. Base construction
        /// comes first, then all field names are registered and holders are made for the fields
        /// past the parent's.
        /// </summary>
        private NVPublishResultEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
        {
			// CreateExtensionFields does not read mSize, so setting mSize afterwards is safe.
			CreateExtensionFields(0);
            // After construction, mSize equals the field count of the owned type information, so
            // every declared field is addressable.
            mSize = typeInfo.Fields.Count;
        }

		/// <summary>
		/// Constructs a dynamic structure with the default fields.
		/// </summary>
        public NVPublishResultEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// Constructs a dynamic structure from a copy of the given type information.
        /// </summary>
        public NVPublishResultEx(TypeInfo typeInfo)
            : this((TypeInfo)typeInfo.Clone(), false)
        {
        }

		/// <summary>
        /// Constructs a dynamic structure with the default fields and the given additional fields.
        /// </summary>
		/// <param name="additionalFields">Gets a list of field descriptions to create a typeInfo.</param>
        public NVPublishResultEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
        {
		}

		/// <summary>
		/// Starts from the default field list of this class and appends the given fields in order,
		/// so added fields get indices from mParentSize upward. The TypeInfo constructor then
		/// clones the result.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo result = TypeInfoFactory.GetTypeInfo(typeof(NVPublishResultEx));
			// An empty list leaves only the default fields and gives an extension array of length
			// 0.
			foreach (FieldDescription description in additionalFields)
				result.Fields.Add(description);
			return result;
		}

		#endregion

		#region Cloning and Serialization

		/// <summary>
		/// A copy of the instance with its own type information, indexes and extension fields.
		/// </summary>
		public override object Clone()
		{
			// The base copy may still share references with this instance, so the steps below give
			// the copy its own type information, name table and holders. AddField on either object
			// then leaves the other unchanged.
			NVPublishResultEx result = (NVPublishResultEx)base.Clone();
			result.CloneTypeInfo();
			// Hashtable.Clone copies the entries into a new table; the keys and boxed indices are
			// not copied themselves.
			result.mIndexes = (Hashtable)result.mIndexes.Clone();
			// The extension array is one-dimensional, so GetLength(0) is its length.
			int len = mExtensionFields.GetLength(0);
			result.mExtensionFields = new NVNamedValues.AnyValue[len];
			for (int i=0; i<len; ++i)
                result.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			return result;
		}

		///
		//*********************************************************************
		///
		/// <see cref="SelviZa.ApiFramework.Core.Serializable.SerializeFields"/>
		///
		//*********************************************************************
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, then each extension value under its field name.
			// DeserializeFields reads them in the same order.
			base.SerializeFields(info, context);
            for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
                mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
		}

		///
		//*********************************************************************
		///
		/// <see cref="SelviZa.ApiFramework.Core.ISerializable.DeserializeFields"/>
		///
		//*********************************************************************
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
            // When the type information lists more fields than the array can hold, the holders are
            // rebuilt from mParentSize. Example: 5 parent fields, 8 listed fields and a null array
            // give a new array of length 3.
            if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
                CreateExtensionFields(mParentSize);
            // mSize is set before the loop so that the bound checks and the loop both cover every
            // listed field.
            mSize = TypeInfo.Fields.Count;
			// Base fields are read before the extension values, matching the write order.
			base.DeserializeFields(info, context);
            for (int i = mParentSize; i < mSize; ++i)
                mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
		}

		#endregion

		#region IDynamicNamedValues members

		/// <summary>
		/// Adds a field to the structure. It must belong to one of 
		/// the basic types (bool, byte, char, short, int, long, 
		/// float, double, string) or a struc based on them.
		/// </summary>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// The field's nullability is taken from the given type information, and the value is
			// stored through the untyped setter.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Adds a field to the structure. It must belong to one of 
		/// the basic types (bool, byte, char, short, int, long, 
		/// float, double, string) or a struc based on them.
		/// </summary>
		public void AddField(FieldDescription description, object value)
		{
			// A duplicate name throws inside AddField before any value is set. Otherwise the
			// returned index is at least mParentSize, so the value goes to the new extension
			// holder.
			int index = AddField(description);
			this.SetValueByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type bool to the structure.
		/// </summary>
		public void AddField(Identifier name, bool value)
		{
			// The typed overloads build a description that is not nullable, from the type
			// information of the runtime type, and then call the matching typed setter on the
			// returned index.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			this.SetBooleanByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type byte to the structure.
		/// </summary>
		public void AddField(Identifier name, byte value)
		{
			// The value is stored with SetByteByIndex through the same extension path.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			this.SetByteByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type char to the structure.
		/// </summary>
		public void AddField(Identifier name, char value)
		{
			// The new char field goes into the next extension slot.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			this.SetCharByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type short to the structure.
		/// </summary>
		public void AddField(Identifier name, short value)
		{
			// Short values are appended as a field that is not nullable.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			this.SetShortByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type int to the structure.
		/// </summary>
		public void AddField(Identifier name, int value)
		{
			// Example: on a fresh instance with no added fields, this creates slot 0 at index
			// mParentSize and stores the int there.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			this.SetIntByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type long to the structure.
		/// </summary>
		public void AddField(Identifier name, long value)
		{
			// Long fields follow the same append-then-set order.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			this.SetLongByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type float to the structure.
		/// </summary>
		public void AddField(Identifier name, float value)
		{
			// Float fields follow the same append-then-set order.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			this.SetFloatByIndex(index, value);
		}

		/// <summary>
		/// Adds a field of type double to the structure.
		/// </summary>
		public void AddField(Identifier name, double value)
		{
			// The last overload appends a double field and stores its value right away.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
            this.SetDoubleByIndex(index, value);
		}

		#endregion IDynamicNamedValues members
    }
}
