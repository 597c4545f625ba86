using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Properties
{
	/// <summary>
	/// Extended version of transform named value wrapper.
	/// </summary>
    [Serializable]
    [ExtendedNamedValues]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.TransformEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public sealed class NVTransformEx : NVTransform, IDynamicNamedValues
	{
		/// <summary>
		/// Default <c>TypeInfo</c> used in constructor that can be used to clone <c>TypeInfo</c> instance.
		/// </summary>
		/// <seealso cref="TypeInfo"/>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTransformEx));
		/// <summary>
		/// Parent <c>TypeInfo</c> instance.
		/// </summary>
		/// <seealso cref="TypeInfo"/>
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTransform));
		/// <summary>
		/// Number of named values of this object's parent.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Additional named value fields.
		/// </summary>
		/// <seealso cref="AnyValue"/>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// The number of available named value fields.
		/// </summary>
		private int mSize;

		/// <summary>
		/// The hashtable containing named value names mapped to their indexes.
		/// It's initialized in ctor and used in <c>GetValue</c> and <c>SetValue</c> methods.
		/// </summary>
		/// <seealso cref="GetValueEx"/>
		/// <seealso cref="SetValueEx"/>
		private Hashtable mIndexes = new Hashtable();

		/// <summary>
		/// Descentant constructor.
		/// </summary>
		/// <param name="typeInfo"><c>TypeInfo</c> instance for derived classes.</param>
		/// <param name="fromSubclass">Indicates if constructor is called from subclass.</param>
		private NVTransformEx(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
			// Builds the name-to-index map for every field, parent and extra alike, and allocates
			// one value slot per extra field. It runs before mSize is set, so no by-index access
			// is possible yet. For example, with 5 parent fields and 7 in typeInfo, indexes 0..6
			// are mapped and the extension array has length 2.
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <remarks>Creates a named value object named Transform with default fields.</remarks>
		public NVTransformEx()
			: this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{}

		/// <summary>
		/// Allows to create additional named value fields.
		/// </summary>
        /// <param name="typeInfo">An object containing additional fields descriptions.</param>
        /// <remarks>
        /// Additional data fields should have unique names to avoid name conflicts exception
        /// when be created.
        /// </remarks>
        /// <seealso cref="FieldDescription"/>
        /// <exception type="L3Exception">Name exists</exception>
        /// <exception type="L3Exception">Parameter out of bounds.</exception>        
		public NVTransformEx(TypeInfo typeInfo)
			: this((TypeInfo)typeInfo.Clone(), false)
		{}

        /// <summary>
        /// Allows to create additional named value fields.
        /// </summary>
        /// <param name="additionalFields">An object containing additional fields descriptions.</param>
        /// <remarks>
        /// Additional data fields should have unique names to avoid name conflicts exception
        /// when be created.
        /// </remarks>
        /// <seealso cref="FieldDescription"/>
        /// <exception type="L3Exception">Name exists</exception>
        /// <exception type="L3Exception">Parameter out of bounds.</exception>
        public NVTransformEx(IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {}

        /// <summary>
        /// Starts from the factory's type info for this class and appends the caller's fields after
        /// the standard ones. The public constructor then clones the result. An empty list gives
        /// only the standard fields.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTransformEx));
            foreach (FieldDescription fieldDescription in additionalFields)
            {
                typeInfo.Fields.Add(fieldDescription);
            }
            return typeInfo;
        }

        /// <summary>
        /// Gets the hashtable mapping named value names to their indexes.
        /// </summary>
        /// <seealso cref="GetValueEx"/>
        /// <seealso cref="SetValueEx"/>
        protected override Hashtable Indexes
        {
            // The base class looks names up through this table, so names added with AddField also
            // resolve by name.
            get { return mIndexes; }
        }

        /// <devdoc>
        /// Create extension fields.
        /// </devdoc>
        private void CreateExtensionFields(int start)
        {
            // The array length is total fields minus parent fields, so it is empty when there are
            // no extra fields. The array is always reallocated, whatever start is, which drops any
            // values it held before.
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; ++i)
            {
                // With start equal to mParentSize, only the extra fields' names are mapped again
                // and parent entries are left as they are. If a name repeats, the later index
                // overwrites the earlier one.
                mIndexes[TypeInfo.Fields[i].Name] = i;
                // Parent fields get an index entry only. Their values are held by the base class,
                // so no value slot is created for them here.
                if (i >= mParentSize)
                    mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
            }
        }

        /// <devdoc>
        /// Add additional field.
        /// </devdoc>
        private int AddField(FieldDescription description)
        {
            // A duplicate name throws before the type info, the index map or the value array is
            // touched, so a rejected add leaves the object unchanged.
            if (HasNamedField(description.Name)) throw NVNamedValues.NameExists(description.Name);
            // The new field always goes at the end. Its index is the field count before the add,
            // for example 7 when there are 5 parent fields and 2 extra fields.
            int index = mSize; // there might be some issues in case of multithreading
            TypeInfo.Fields.Add(description);
            Indexes[description.Name] = index;
			// The array grows by exactly one slot per added field. Existing values are copied
			// over, so earlier extra fields keep their values and positions.
			NVNamedValues.AnyValue[] tempArray = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			
			// Copy with Array.Copy instead of List.CopyTo because the destination array must be of the same type as the source array.
			Array.Copy(mExtensionFields, tempArray, mExtensionFields.Length);
			
			// The new slot is filled with a fresh value for the field's type. Only then does it
			// replace the old array, so the field array is never seen with an empty last slot.
			tempArray[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
            mExtensionFields = tempArray;
            // I have to write it second time, because there might be
            // thread that was invoked before TypeInfo.Fields.Add(...)
            // and bad value will be written to mSize.
            mSize = TypeInfo.Fields.Count;
            // in fact we should wait for all threads to finish their statements, but
            // finish method might be called after that statement anyway
            return index;
        }

		#region // [Get/Set][Value|Boolean|...][ByIndex] //
        /// <summary>
        /// All by-index accessors share one routing rule. Indexes below mParentSize go to the base
        /// class, and that includes negative ones, whose checking is left to the base. Indexes from
        /// mParentSize up to mSize - 1 map to slot index - mParentSize. For example, index 6 with 5
        /// parent fields reads slot 1. Anything at or above mSize throws.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            // The parent range is checked first, so the standard fields behave exactly as in the
            // base type.
            if (index < mParentSize) return base.GetValueByIndex(index);
            // mSize, not the array length, bounds the extra range, so an index counts as valid
            // only once mSize includes it.
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetValue();
        }

        public override void SetValueByIndex(int index, object value)
        {
            if (index < mParentSize) { base.SetValueByIndex(index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetValue(value);
        }

        public override bool GetBooleanByIndex(int index)
        {
            if (index < mParentSize) return base.GetBooleanByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetBoolean();
        }

        public override void SetBooleanByIndex(int index, bool value)
        {
            if (index < mParentSize) { base.SetBooleanByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetBoolean(value);
        }

        public override byte GetByteByIndex(int index)
        {
            if (index < mParentSize) return base.GetByteByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetByte();
        }

        public override void SetByteByIndex(int index, byte value)
        {
            if (index < mParentSize) { base.SetByteByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetByte(value);
        }

        public override char GetCharByIndex(int index)
        {
            if (index < mParentSize) return base.GetCharByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetChar();
        }

        public override void SetCharByIndex(int index, char value)
        {
            if (index < mParentSize) { base.SetCharByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetChar(value);
        }

        public override short GetShortByIndex(int index)
        {
            if (index < mParentSize) return base.GetShortByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetShort();
        }

        public override void SetShortByIndex(int index, short value)
        {
            if (index < mParentSize) { base.SetShortByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetShort(value);
        }

        public override int GetIntByIndex(int index)
        {
            if (index < mParentSize) return base.GetIntByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetInt();
        }

        public override void SetIntByIndex(int index, int value)
        {
            if (index < mParentSize) { base.SetIntByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetInt(value);
        }

        public override long GetLongByIndex(int index)
        {
            if (index < mParentSize) return base.GetLongByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetLong();
        }

        public override void SetLongByIndex(int index, long value)
        {
            if (index < mParentSize) { base.SetLongByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetLong(value);
        }

        public override float GetFloatByIndex(int index)
        {
            if (index < mParentSize) return base.GetFloatByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetFloat();
        }

        public override void SetFloatByIndex(int index, float value)
        {
            if (index < mParentSize) { base.SetFloatByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetFloat(value);
        }

        public override double GetDoubleByIndex(int index)
        {
            if (index < mParentSize) return base.GetDoubleByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetDouble();
        }

        public override void SetDoubleByIndex(int index, double value)
        {
            if (index < mParentSize) { base.SetDoubleByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetDouble(value);
        }

        /// <summary>
        /// Follows the same routing as the public setters.
        /// </summary>
        protected override void SetApiEnumByIndex (int index, ApiEnum value)
        {
            if (index < mParentSize) { base.SetApiEnumByIndex (index, value); return; }
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds (index);
            mExtensionFields[index - mParentSize].SetApiEnum (value);
        }
		#endregion

		#region // [Add|Set]Field [used for additional field] //
		/// <summary>
		/// Allows to add additional data field and its value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="type">Type of the additional field.</param>
		/// <param name="value">Additional field value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <seealso cref="TypeInfo"/>
		/// <exception type="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Nullability is taken from the field's type, while the typed overloads below always
			// create non-nullable fields.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Allows to add additional data field and its value.
		/// </summary>
		/// <param name="description">Description of the additional field.</param>
		/// <param name="value">Additional field value.</param>
        /// <remarks>
        /// Additional data fields should have unique names to avoid name conflicts exception
        /// when be created.
        /// </remarks>
        /// <seealso cref="FieldDescription"/>
		/// <exception type="L3Exception">Name exists.</exception>
		public void AddField(FieldDescription description, object value)
		{
			// The field is added before its value is set. If setting the value throws, the field
			// stays added and keeps the value created for it.
			int index = AddField(description);
			SetValueByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its boolean value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="value">Additional field boolean value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, bool value)
		{
			// These overloads fix the field type to match the value passed, so the typed setter
			// that follows always matches the slot's type.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (bool)), false));
			SetBooleanByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its byte value.
		/// </summary>
		/// <param name="name">Name of the field</param>
		/// <param name="value">Additional field byte value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, byte value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (byte)), false));
			SetByteByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its char value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="value">Additional field char value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, char value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (char)), false));
			SetCharByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its short value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="value">Additional field short value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, short value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (short)), false));
			SetShortByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its int value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="value">Additional field int value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, int value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (int)), false));
			SetIntByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its long value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="value">Additional field long value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, long value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (long)), false));
			SetLongByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its float value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="value">Additional field float value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, float value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (float)), false));
			SetFloatByIndex(index, value);
		}

		/// <summary>
		/// Allows to define additional data field and set its double value.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <param name="value">Additional field double value.</param>
		/// <remarks>Additional data fields should have unique names to avoid name conflicts exception when be created.</remarks>
		/// <exception name="L3Exception">Name exists.</exception>
		public void AddField(Identifier name, double value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof (double)), false));
			SetDoubleByIndex(index, value);
		}
		#endregion

		#region // Clone | Serialize | Deserialize //
		public override object Clone()
		{
			// The base clone supplies the standard values. The extra state is then duplicated
			// below.
			NVTransformEx copy = (NVTransformEx)base.Clone();
			copy.CloneTypeInfo();
			// The copy gets its own index table and value array. A field added later to either
			// object then does not appear in the other's name map or slots.
			copy.mIndexes = (Hashtable)copy.mIndexes.Clone();
			// The array is one-dimensional, so this is its length.
			int length = mExtensionFields.GetLength(0);
			copy.mExtensionFields = new NVNamedValues.AnyValue[length];
			for (int i = 0; i < length; i++)
			{
				// Each value is cloned one by one rather than shared, so setting a value on the
				// copy leaves the original unchanged.
				copy.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}
			return copy;
		}

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Standard fields are written first, then each extra field under its own name, so the
			// reader can match them by name.
			base.SerializeFields(info, context);
			// Loops over TypeInfo.Fields.Count rather than mSize. Both are equal after
			// construction or AddField.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
		}

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// The value array may be missing or too short when this runs, for example when the
			// type info has more fields than slots exist. It is then rebuilt and only the extra
			// field indexes are remapped. An array that is already long enough keeps its slots.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize) CreateExtensionFields(mParentSize);
			// mSize is set before any value is read, so the by-index bounds match the type info
			// that is being restored.
			mSize = TypeInfo.Fields.Count;
			// The base fields are restored before the extra ones, in the same order used when
			// saving.
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; ++i)
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
		}
		#endregion
	}
}
