/*
 * Extends the cookie value type with fields that can be added at run time: fields of the parent
 * type keep their base-class storage, and each field past the parent's field count lives in an
 * array of AnyValue slots owned by this instance. A per-instance name-to-index Hashtable and a
 * total field count track both kinds. Every typed getter and setter splits on the index: below the
 * parent count it calls the base, at or above the total it throws, otherwise it uses slot index
 * minus parent count. Each instance works on its own cloned TypeInfo, so adding a field grows only
 * that copy. Cloning copies the map and each slot, and serialization handles parent fields first,
 * then extension fields by name.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Core
{
    #region CLASS NVCookieValueEx 
    [Serializable]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieValueEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx")]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [ExtendedNamedValues]
    public sealed class NVCookieValueEx : NVCookieValue, IDynamicNamedValues, ICloneable, ISerializable
    {
        #region STATIC
        /// <summary>
        /// TypeInfo of this class; the parameterless constructor clones it rather than using it
        /// directly, so adding fields to an instance never grows this shared copy.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieValueEx));
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieValue));
        /// <summary>
        /// Number of fields handled by the base class; indexes below it go to the base, and
        /// extension slot k holds the field at absolute index mParentSize + k.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
        #endregion

        #region FIELDS CLASS NVCookieValueEx 
        /// <summary>
        /// Maps each field name to its absolute index, parent fields included;
        /// CreateExtensionFields fills it and AddField extends it.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();


        /// <summary>
        /// One slot per field past the parent count, in TypeInfo field order.
        /// </summary>
        NVNamedValues.AnyValue[] mExtensionFields;
        /// <summary>
        /// Total field count, parent plus extension; any index equal to or above it throws on the
        /// extension side.
        /// </summary>
        int mSize;

        #endregion

        #region RANGE PROTECTED FUNCTIONS CLASS NVCookieValueEx 
        //create NVCookieValueEx from different TypeInfo
        private NVCookieValueEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
        {

            // Starting at 0 indexes the parent field names as well, not only the extension ones.
            CreateExtensionFields(0);

            mSize = typeInfo.Fields.Count;
        }

        /// <summary>
        /// Reallocates the slot array at the current extension count, then walks fields from start,
        /// recording each name's index and giving each field at or past mParentSize a fresh value
        /// built from its description. Example: parent 5 fields, TypeInfo 7 gives an array of
        /// length 2, with fields 5 and 6 in slots 0 and 1.
        /// </summary>
        private void CreateExtensionFields(int start)
        {

            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

            for (int i = start; i < TypeInfo.Fields.Count; i++)
            {
                Indexes[TypeInfo.Fields[i].Name] = i;
                if (i >= mParentSize)
                {
                    mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
                }
            }
        }

        /// <summary>
        /// Appends one field and returns its absolute index. The duplicate check runs first, so a
        /// throw leaves TypeInfo, map and slots unchanged. Example: 5 parent and 2 extension fields
        /// give mSize 7, so the new index is 7, the array grows from 2 to 3, the new value goes in
        /// slot 2, and mSize becomes 8.
        /// </summary>
        private int AddField(FieldDescription description)
        {

            if (HasNamedField(description.Name))
            {
                throw NVNamedValues.NameExists(description.Name);
            }

            // The new field's index is the old total, since it is appended at the end of
            // TypeInfo.Fields.
            int indexOfNewField = mSize;

            TypeInfo.Fields.Add(description);

            Indexes[description.Name] = indexOfNewField;

            // A one-longer array with the old slots copied in keeps every existing value.
            NVNamedValues.AnyValue[] newExtensionFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];

            Array.Copy(mExtensionFields, newExtensionFields, mExtensionFields.Length);

            newExtensionFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);

            mExtensionFields = newExtensionFields;

            mSize = TypeInfo.Fields.Count;

            return indexOfNewField;
        }

        #endregion

        #region CONSTRUCTION CLASS NVCookieValueEx 

        /// <summary>
        /// Passing a clone means fields added later go only into this instance's TypeInfo.
        /// </summary>
        public NVCookieValueEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// The caller's TypeInfo is cloned, so later AddField calls on this instance do not change
        /// it.
        /// </summary>
        public NVCookieValueEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// The listed fields follow the fields of the class's own TypeInfo, so their indexes start
        /// after those; the result is cloned again by the TypeInfo constructor.
        /// </summary>
        public NVCookieValueEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        static private TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieValueEx));
            foreach (FieldDescription description in additionalFields)
                typeInfo.Fields.Add(description);

            return typeInfo;
        }

        #endregion

        #region RANGE PROTECTED PROPERTIES CLASS NVCookieValueEx 
        /// <summary>
        /// Gives the base class this instance's map instead of a shared one.
        /// </summary>
        protected override Hashtable Indexes
        {
            get { return mIndexes; }
        }
        #endregion


        #region RANGE PUBLIC FUNCTIONS CLASS NVCookieValueEx 
        /// <summary>
        /// Routing example with 5 parent fields and mSize 7: index 3 goes to the base, index 6
        /// reads slot 1, index 7 throws IndexOutOfBounds.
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
        /// Same routing as GetValueByIndex; the upper bound is checked only on the extension side,
        /// and the base handles parent indexes.
        /// </summary>
        public override void SetValueByIndex(int index, object value)
        {
            if (index < mParentSize)
            {
                base.SetValueByIndex(index, value);

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetValue(value);
            }
        }

        /// <summary>
        /// Each typed accessor below repeats this split, calling the slot's matching typed getter
        /// or setter.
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
        /// A Boolean written to an extension slot goes through that slot's SetBoolean, so the slot
        /// kind made from the field description decides what it accepts.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            if (index < mParentSize)
            {
                base.SetBooleanByIndex(index, value);

            }
            else
            {

                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetBoolean(value);
            }
        }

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

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetByte(value);
            }
        }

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

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetChar(value);
            }
        }

        /// <summary>
        /// Same split for 16-bit values; index 5 with 5 parent fields reads slot 0.
        /// </summary>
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

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetShort(value);
            }
        }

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

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetInt(value);
            }
        }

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

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetLong(value);
            }
        }

        /// <summary>
        /// Same split for single-precision values.
        /// </summary>
        public override float GetFloatByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetFloatByIndex(index);

            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);

            return mExtensionFields[index - mParentSize].GetFloat();
        }

        public override void SetFloatByIndex(int index, float value)
        {
            if (index < mParentSize)
            {
                base.SetFloatByIndex(index, value);

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetFloat(value);
            }
        }

        public override double GetDoubleByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetDoubleByIndex(index);

            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);

            return mExtensionFields[index - mParentSize].GetDouble();
        }

        public override void SetDoubleByIndex(int index, double value)
        {
            if (index < mParentSize)
            {
                base.SetDoubleByIndex(index, value);

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetDouble(value);
            }
        }

        /// <summary>
        /// Protected, unlike the other setters, but routed the same way.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            if (index < mParentSize)
            {
                base.SetApiEnumByIndex(index, value);

            }
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);

                mExtensionFields[index - mParentSize].SetApiEnum(value);
            }
        }

        /// <summary>
        /// Starts from the base clone, then replaces the parts that would otherwise be shared with
        /// this instance.
        /// </summary>
        public override Object Clone()
        {
            NVCookieValueEx result = (NVCookieValueEx)base.Clone();

            // The clone gets its own TypeInfo, so AddField on the clone does not change this
            // instance's field list.
            result.CloneTypeInfo();

            //clone the private field of NVCookieValueEx
            result.mIndexes = (Hashtable)result.mIndexes.Clone ();

            int extensionFieldSize = mExtensionFields.GetLength(0);

            result.mExtensionFields = new NVNamedValues.AnyValue[extensionFieldSize];

            // Each slot is cloned, so setting a value on the clone leaves this instance's values
            // unchanged.
            for (int i = 0; i < extensionFieldSize; i++)
            {
                result.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
            }

            return result;
        }


        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
             Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);

            for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
            {
                mExtensionFields[i - mParentSize].Serialize(info, context, 
                    TypeInfo.Fields[i].Name);
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
             Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {

            // Slots are rebuilt when missing or fewer than the extension fields listed in
            // TypeInfo; starting at mParentSize leaves existing parent entries in the map as they
            // are.
            if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
            {
                CreateExtensionFields(mParentSize);
            }

            // Set before the reads so the bounds checks match the field list just restored.
            mSize = TypeInfo.Fields.Count;

            base.DeserializeFields(info, context);

            for (int i = mParentSize; i < mSize; i++)
            {
                mExtensionFields[i - mParentSize].Deserialize(info, context, 
                    TypeInfo.Fields[i].Name);
            }
        }
        #endregion

        #region RANGE PUBLIC FUNCTIONS CLASS NVCookieValueEx 

        /// <summary>
        /// Nullability of the new field is taken from the given type.
        /// </summary>
        public void AddField(Identifier name, TypeInfo type, Object value)
        {
            AddField(new FieldDescription(name, type, type.IsNullable), value);
        }

        /// <summary>
        /// Adds the field, then stores the value through SetValueByIndex; a duplicate name throws
        /// before any value is written.
        /// </summary>
        public void AddField(FieldDescription description, Object value)
        {
            int index = AddField(description);
            SetValueByIndex(index, value);
        }

        /// <summary>
        /// Each typed overload adds a non-nullable field of that primitive type and stores the
        /// value with the matching typed setter.
        /// </summary>
        public void AddField(Identifier name, Boolean value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Boolean)),
                                                      false));

            SetBooleanByIndex(index, value);
        }
        public void AddField(Identifier name, Byte value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Byte)),
                                                      false));

            SetByteByIndex(index, value);
        }
        public void AddField(Identifier name, Char value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Char)),
                                                      false));

            SetCharByIndex(index, value);
        }
        public void AddField(Identifier name, Int16 value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Int16)),
                                                      false));

            SetShortByIndex(index, value);
        }
        /// <summary>
        /// Example: adding a 32-bit field to an instance with mSize 7 puts it at index 7 and writes
        /// through SetIntByIndex to slot 7 - mParentSize.
        /// </summary>
        public void AddField(Identifier name, Int32 value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Int32)),
                                                      false));

            SetIntByIndex(index, value);
        }
        public void AddField(Identifier name, Int64 value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Int64)),
                                                      false));

            SetLongByIndex(index, value);
        }
        public void AddField(Identifier name, Single value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Single)),
                                                      false));

            SetFloatByIndex(index, value);
        }
        public void AddField(Identifier name, Double value)
        {
            int index = AddField(new FieldDescription(name,
                                                      TypeInfoFactory.GetTypeInfo(typeof(Double)),
                                                      false));

            SetDoubleByIndex(index, value);
        }
        #endregion
    }

    #region RANGE ANYVALUE DEFINITIONS 
    /// <summary>
    /// Holds a char or null, so a nullable char field can carry no value.
    /// </summary>
    class AnyValueBoxedChar : NVNamedValues.AnyValue
    {
        Char? mValue = null;

        public AnyValueBoxedChar() { }
        public AnyValueBoxedChar(Char? value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            return mValue;
        }

        /// <summary>
        /// Null clears the value; any other value goes through SetPrimitive.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value == null)
            {
                mValue = null;
            }
            else
            {
                SetPrimitive(value);
            }
        }

        public override void SetChar(char value)
        {
            mValue = value;
        }

        /// <summary>
        /// Null hashes to 0; otherwise the char's own hash is used.
        /// </summary>
        public override int GetHashCode()
        {
            return ((int?)mValue == null) ? 0 : mValue.Value.GetHashCode();
        }

        /// <summary>
        /// Two null values are equal; any object that is not an AnyValueBoxedChar is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            AnyValueBoxedChar other = obj as AnyValueBoxedChar;

            if (other != null)
            {
                return (mValue == other.mValue) || (((int?)mValue != null) && mValue.Equals(other.mValue));
            }

            return false;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
          Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // Writes the nullable char under the field name; Deserialize reads it back as the same
            // nullable type.
            info.AddValue(name.ToString(), mValue);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
          Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = (Char?)info.GetValue(name.ToString(), typeof(Char?));
        }
    }
    #endregion
    #endregion
}
