namespace SelviZa.PointCloudEngine
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using SelviZa.ApiFramework.Core;
    using System.Collections;

    namespace PointClouds
    {

        /// <summary>
        /// Instances can gain fields after construction, so each one works on its own clone of the
        /// type info rather than the shared one; adding a field to one record never changes
        /// another.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        [Serializable()]
        [SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.BlockDataEx", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
        [ExtendedNamedValues]
        public sealed class NVBlockDataEx : NVBlockData, IDynamicNamedValues
        {
            /// <summary>
            /// Cloned by the default constructor so that fields added to one instance stay out of
            /// this shared description.
            /// </summary>
            private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBlockDataEx));
            private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBlockData));
            /// <summary>
            /// Fields with an index below this count belong to the base record and are handled by
            /// the base class; the rest live in mExtensionFields at index minus this count.
            /// </summary>
            private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
            /// <summary>
            /// Holds only the extension fields, so position 0 here is field index mParentSize
            /// overall.
            /// </summary>
            private AnyValue[] mExtensionFields = null;
            /// <summary>
            /// Maps field name to overall index, covering both base and extension fields once
            /// CreateExtensionFields has run from 0.
            /// </summary>
            private Hashtable mIndexes = new Hashtable();
            /// <summary>
            /// Total number of fields, base plus extension; the accessors reject any index at or
            /// above it.
            /// </summary>
            private int mSize;

            /// <summary>
            /// Rebuilds the extension storage for all fields beyond the base ones, and registers
            /// names for fields from start onward. Passing mParentSize leaves the base names as
            /// they are and only registers the extension names.
            /// </summary>
            private void CreateExtensionFields(int start)
            {
                // The length is the field count minus the parent size. With 12 fields and a parent
                // size of 9, the array holds 3 values.
                mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
                for (int i = start; i < TypeInfo.Fields.Count; ++i)
                {
                    // Base fields below mParentSize get an index entry but no extension slot.
                    mIndexes[TypeInfo.Fields[i].Name] = i;
                    if (i >= mParentSize)
                        mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
                }
            }

            /// <summary>
            /// Appends one extension field and returns its overall index. A duplicate name throws
            /// before anything is changed.
            /// </summary>
            private int AddField(FieldDescription description)
            {
                if (HasNamedField(description.Name))
                    throw NameExists(description.Name);

                // The new field goes right after the current last one. With 12 fields, the new
                // index is 12.
                int newIndex = mSize;

                // The type info has to grow first, because mSize is read back from its field count
                // below.
                TypeInfo.Fields.Add(description);
                Indexes[description.Name] = newIndex;

                // The array is grown by copying into a new one, so each added field costs one copy
                // of the existing extension values.
                AnyValue[] newFields = new AnyValue[mExtensionFields.Length + 1];
                Array.Copy(mExtensionFields, newFields, mExtensionFields.Length);
                newFields[mExtensionFields.Length] = CreateAnyValue(description);
                mExtensionFields = newFields;
                // This is set last, so the new index only becomes reachable once its storage
                // exists.
                mSize = TypeInfo.Fields.Count;

                return newIndex;
            }

            /// <summary>
            /// The flag is ignored. The type info passed in must already be a private copy, because
            /// fields may be added to it later.
            /// </summary>
            private NVBlockDataEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
            {
                // Starting from 0 registers every name in mIndexes, base fields included.
                CreateExtensionFields(0);
                mSize = typeInfo.Fields.Count;
            }


            /// <summary>
            /// Instanciates a default <see cref="NVBlockDataEx"/>.
            /// </summary>
            public NVBlockDataEx() : this(((TypeInfo)mDefaultTypeInfo.Clone()), false)
            {
            }

            /// <summary>
            /// This constructor instanciates a <see cref="NVBlockDataEx"/> 
            /// using an arbitratry <paramref name="typeInfo"/>.
            /// </summary>
            public NVBlockDataEx(TypeInfo typeInfo)
                : this((TypeInfo)typeInfo.Clone(), false)
            { }

            /// <summary>
            /// Instanciates a <see cref="NVBlockDataEx"/> with the default fields 
            /// followed by the given additional fields.
            /// </summary>
            public NVBlockDataEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
                : this(CreateTypeInfoFromFields(additionalFields)) { }

            /// <summary>
            /// Starts from the type info of this class and appends the extra fields after the
            /// default ones. The result is cloned again by the public constructor.
            /// </summary>
            private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
            {
                TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBlockDataEx));
                foreach (FieldDescription d in additionalFields)
                {
                    typeInfo.Fields.Add(d);
                }
                return typeInfo;
            }

            /// <summary>
            /// The base name lookup is redirected here, so names added at run time resolve through
            /// the same map.
            /// </summary>
            protected override Hashtable Indexes
            {
                get { return mIndexes; }
            }

            /// <summary>
            /// Returns the value of the named value at the given index.
            /// </summary>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override object GetValueByIndex(int index)
            {
                // Each accessor below splits on the same rule: indices under mParentSize go to the
                // base class, and everything else maps to mExtensionFields at index minus
                // mParentSize.
                if (index < mParentSize)
                    return base.GetValueByIndex(index);
                // Needed because the extension array has no slot at or past mSize.
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetValue();
            }

            /// <summary>
            /// Sets the value of the named value at the given index.
            /// </summary>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetValueByIndex(int index, object value)
            {
                if (index < mParentSize)
                    base.SetValueByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetValue(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type Boolean.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Boolean.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override bool GetBooleanByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetBooleanByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetBoolean();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type Boolean.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Boolean.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetBooleanByIndex(int index, bool value)
            {
                if (index < mParentSize)
                    base.SetBooleanByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetBoolean(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type Unsigned 8-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Unsigned 8-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override byte GetByteByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetByteByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetByte();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type Unsigned 8-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Unsigned 8-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetByteByIndex(int index, byte value)
            {
                if (index < mParentSize)
                    base.SetByteByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetByte(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type Unsigned 16-bit character.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Unsigned 16-bit character.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override char GetCharByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetCharByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetChar();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type Unsigned 16-bit character.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Unsigned 16-bit character.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetCharByIndex(int index, char value)
            {
                if (index < mParentSize)
                    base.SetCharByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetChar(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type Signed 16-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Signed 16-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override short GetShortByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetShortByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetShort();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type Signed 16-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Signed 16-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetShortByIndex(int index, short value)
            {
                if (index < mParentSize)
                    base.SetShortByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetShort(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type Signed 32-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Signed 32-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override int GetIntByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetIntByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetInt();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type Signed 32-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Signed 32-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetIntByIndex(int index, int value)
            {
                if (index < mParentSize)
                    base.SetIntByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetInt(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type Signed 64-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Signed 64-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override long GetLongByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetLongByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetLong();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type Signed 64-bit integer.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type Signed 64-bit integer.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetLongByIndex(int index, long value)
            {
                if (index < mParentSize)
                    base.SetLongByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetLong(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type 32-bit IEEE floating point number.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type 32-bit IEEE floating point number.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override float GetFloatByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetFloatByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetFloat();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type 32-bit IEEE floating point number.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type 32-bit IEEE floating point number.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetFloatByIndex(int index, float value)
            {
                if (index < mParentSize)
                    base.SetFloatByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetFloat(value);
            }

            /// <summary>
            /// Returns the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of 
            /// the exact type 64-bit IEEE floating point number.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="GetValueByIndex(int)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to return.
            /// </param>
            /// <returns>
            /// The value of the named value at the given <paramref name="index"/>.
            /// </returns>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type 64-bit IEEE floating point number.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override double GetDoubleByIndex(int index)
            {
                if (index < mParentSize)
                    return base.GetDoubleByIndex(index);
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                return mExtensionFields[index - mParentSize].GetDouble();
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the exact type 64-bit IEEE floating point number.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type 64-bit IEEE floating point number.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            public override void SetDoubleByIndex(int index, double value)
            {
                if (index < mParentSize)
                    base.SetDoubleByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetDouble(value);
            }

            /// <summary>
            /// Sets the value of the named value at the given index. 
            /// Note that this method won't work, if the named value is not of
            /// the API enum type.
            /// </summary>
            /// <remarks>
            /// This method is faster than a call to <see cref="SetValueByIndex(int, object)"/>,
            /// because a boxing of the value to type Object is ommitted.
            /// </remarks>
            /// <param name="index">
            /// The zero-based index of the named value whose value to set.
            /// </param>
            /// <param name="value">The new value to set.</param>
            /// <exception cref="SelviZa.ApiFramework.Exceptions.NVTypeMismatchException">
            /// The actual type of the named value at <paramref name="index"/> is 
            /// not of the exact type API enum.
            /// </exception>
            /// <exception cref="System.IndexOutOfRangeException">
            /// <paramref name="index"/> is out of bounds.
            /// </exception>
            protected override void SetApiEnumByIndex(int index, ApiEnum value)
            {
                if (index < mParentSize)
                    base.SetApiEnumByIndex(index, value);
                else if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                else
                    mExtensionFields[index - mParentSize].SetApiEnum(value);
            }

            /// <summary>
            /// Clones the instance.
            /// </summary>
            /// <returns>A clone of the instance.</returns>
            public override Object Clone()
            {
                // The base clone shares the references to the type info, the index map and the
                // field array. Each is replaced below so that adding a field to the clone leaves
                // this instance unchanged.
                NVBlockDataEx dataClone = (NVBlockDataEx)base.Clone();
                dataClone.CloneTypeInfo();

                // A shallow copy of the map is enough, because its keys and values are names and
                // boxed indices.
                dataClone.mIndexes = (Hashtable)dataClone.mIndexes.Clone();
                int size = mExtensionFields.GetLength(0);
                dataClone.mExtensionFields = new AnyValue[size];
                for (int i = 0; i < size; ++i)
                    dataClone.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();

                return dataClone;
            }

            /// <summary>
            /// Called by the serialization framework to 
            /// serialize the instance.
            /// </summary>
            /// <param name="info">The serialization info.</param>
            /// <param name="context">The streaming context.</param>
            [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
            public override void SerializeFields(SerializationInfo info, StreamingContext context)
            {
                base.SerializeFields(info, context);

                // Extension fields are written under their own names after the base fields, and
                // DeserializeFields reads them back in the same order.
                for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
                    mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
            }

            /// <summary>
            /// Called by the serialization framework to deserialize
            /// the instance.
            /// </summary>
            /// <param name="info">The serialization info.</param>
            /// <param name="context">The streaming context.</param>
            [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
            public override void DeserializeFields(SerializationInfo info, StreamingContext context)
            {
                // After deserialization the extension array may be missing or too short for the
                // restored type info. In that case it is rebuilt, and only the extension names are
                // registered.
                if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize))
                    CreateExtensionFields(mParentSize);

                // This must be set before the base and extension reads, because the index checks
                // and the loop below rely on it.
                mSize = TypeInfo.Fields.Count;

                base.DeserializeFields(info, context);

                for (int i = mParentSize; i < mSize; ++i)
                    mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
            }

            public void AddField(Identifier name, TypeInfo type, Object value)
            {
                // The new field is nullable exactly when its type is.
                AddField(new FieldDescription(name, type, type.IsNullable), value);
            }

            public void AddField(FieldDescription description, Object value)
            {
                // The field is added first so that the set call after it falls inside the new
                // mSize.
                int newIndex = AddField(description);
                SetValueByIndex(newIndex, value);
            }

            public void AddField(Identifier name, bool value)
            {
                // The typed overloads create non-nullable fields of that exact primitive type,
                // which matches the typed setter they call.
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Boolean)), false));
                SetBooleanByIndex(newIndex, value);
            }

            public void AddField(Identifier name, byte value)
            {
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Byte)), false));
                SetByteByIndex(newIndex, value);
            }

            public void AddField(Identifier name, char value)
            {
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Char)), false));
                SetCharByIndex(newIndex, value);
            }

            public void AddField(Identifier name, short value)
            {
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Int16)), false));
                SetShortByIndex(newIndex, value);
            }

            public void AddField(Identifier name, int value)
            {
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Int32)), false));
                SetIntByIndex(newIndex, value);
            }

            public void AddField(Identifier name, long value)
            {
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Int64)), false));
                SetLongByIndex(newIndex, value);
            }

            public void AddField(Identifier name, float value)
            {
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Single)), false));
                SetFloatByIndex(newIndex, value);
            }

            public void AddField(Identifier name, double value)
            {
                int newIndex = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Double)), false));
                SetDoubleByIndex(newIndex, value);
            }
        }
    }
}
