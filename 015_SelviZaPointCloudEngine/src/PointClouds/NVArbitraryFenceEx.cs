using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using Int16 = System.Int16;

namespace SelviZa.PointCloudEngine.PointClouds
{
    /// <summary>The extended structure representing the vertices of an open, thickened, polygonal fence</summary>
    [ExtendedNamedValues, TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.ArbitraryFenceEx", TypeCategory.NamedValues, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Extruded2DShapeEx")]
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public sealed class NVArbitraryFenceEx : NVArbitraryFence, IDynamicNamedValues
    {
        /// <summary>
        /// Holds values only for fields past the parent's, so slot k stores field mParentSize + k.
        /// </summary>
        NVNamedValues.AnyValue[] mExtensionFields;
        /// <summary>
        /// Count of fields this instance answers for; indexes at or above it are rejected by every
        /// accessor.
        /// </summary>
        int mSize;

        /// <summary>
        /// The flag is not read here; every public constructor clones its TypeInfo first so fields
        /// added later do not leak into a shared or caller-owned TypeInfo.
        /// </summary>
        NVArbitraryFenceEx(TypeInfo typeInfo, bool fromSubclass)
          : base(typeInfo, true)
        {
            // Starting at 0 fills Indexes for the parent's fields as well as the extra ones,
            // because this class keeps its own Indexes table.
            CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }

        #region class ctors
        /// <summary>Initializes a new instance of the NVArbitraryFenceEx class.</summary>
        public NVArbitraryFenceEx()
          : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }

        /// <summary>Initializes a new instance of the NVArbitraryFenceEx class.</summary>
        /// <param name="typeInfo">The TypeInfo of the NVArbitraryFenceEx</param>
        public NVArbitraryFenceEx(TypeInfo typeInfo)
          : this((TypeInfo)typeInfo.Clone(), false)
        {
        }

        /// <summary>Initializes a new instance of the NVArbitraryFenceEx class.</summary>
        /// <param name="additionalFields">The custom fields.</param>
        public NVArbitraryFenceEx(IList<FieldDescription> additionalFields)
          : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        /// <summary>
        /// Adds the custom fields after the ones the factory supplies, so they land at indexes from
        /// mParentSize upward; the public constructor clones the result afterwards.
        /// </summary>
        static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVArbitraryFenceEx));
            foreach (FieldDescription field in additionalFields)
                typeInfo.Fields.Add(field);
            return typeInfo;
        }
        #endregion

        void CreateExtensionFields(int start)
        {
            // The array is sized by the extra field count; with no extra fields it is empty, not
            // null.
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; i++)
            {
                // A field name that appears twice keeps the index of its later position.
                Indexes[TypeInfo.Fields[i].Name] = i;
                if (i >= mParentSize)
                {
                    mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
                }
            }
        }

        /// <summary>
        /// Appends a field at index mSize, grows the extension array by one and returns the new
        /// index; a duplicate name throws before anything changes.
        /// </summary>
        int AddField(FieldDescription description)
        {
            if (HasNamedField(description.Name))
                throw NVNamedValues.NameExists(description.Name);

            int index = mSize;
            TypeInfo.Fields.Add(description);
            Indexes[description.Name] = index;
            // The array is rebuilt on each call, so adding n fields copies about n squared over 2
            // slots in all.
            NVNamedValues.AnyValue[] extensionFields = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
            Array.Copy(mExtensionFields, extensionFields, mExtensionFields.Length);
            extensionFields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
            mExtensionFields = extensionFields;
            mSize = TypeInfo.Fields.Count; //field added, now we have one field more
            return index;
        }

        /// <summary>
        /// Factory results are kept as shared statics, so instances must clone them before adding
        /// fields.
        /// </summary>
        static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVArbitraryFenceEx));
        static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVArbitraryFence));
        /// <summary>
        /// Split point for every accessor: below it the base stores the value, from it on
        /// mExtensionFields does.
        /// </summary>
        static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        /// <summary>
        /// Per-instance table, so names added to one fence are not seen by another; Clone gives the
        /// copy its own table.
        /// </summary>
        Hashtable mIndexes = new Hashtable();

        /// <summary>
        /// Get the Hashtable that maps field names to indexes
        /// </summary>
        protected override Hashtable Indexes { get { return mIndexes; } }

        /// <summary>Returns the value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The value of the field.</returns>
        public override object GetValueByIndex(int index)
        {
            // Index checks run in this order, so negative indexes reach the base class, which
            // decides what happens to them.
            if (index < mParentSize)
                return base.GetValueByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // Example: with 5 parent fields, index 7 reads slot 2.
            return mExtensionFields[index - mParentSize].GetValue();
        }

        /// <summary>Sets the value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The value of the field.</param>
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

        /// <summary>Returns the Boolean associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The Boolean value of the field.</returns>
        public override bool GetBooleanByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetBooleanByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetBoolean();
        }

        /// <summary>Sets the Boolean value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The Boolean value of the field.</param>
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

        /// <summary>Returns the Byte associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The Byte value of the field.</returns>
        public override byte GetByteByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetByteByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetByte();
        }

        /// <summary>Sets the Byte value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The Byte value of the field.</param>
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

        /// <summary>Returns the Char associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The char value of the field.</returns>
        public override char GetCharByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetCharByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetChar();
        }

        /// <summary>Sets the Char value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The char value of the field.</param>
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

        /// <summary>Returns the Short associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The Short value of the field.</returns>
        public override Int16 GetShortByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetShortByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetShort();
        }

        /// <summary>Sets the Short value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The Short value of the field.</param>
        public override void SetShortByIndex(int index, Int16 value)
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

        /// <summary>Returns the Int value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The Int value of the field.</returns>
        public override int GetIntByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetIntByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetInt();
        }

        /// <summary>Sets the Int value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The Int value of the field.</param>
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

        /// <summary>Returns the Long value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The Long value of the field.</returns>
        public override long GetLongByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetLongByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetLong();
        }

        /// <summary>Sets the Long value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The Long value of the field.</param>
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

        /// <summary>Returns the Float value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The Float value of the field.</returns>
        public override float GetFloatByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetFloatByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetFloat();
        }

        /// <summary>Sets the Float value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The Float value of the field.</param>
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

        /// <summary>Returns the Double value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The Double value of the field.</returns>
        public override double GetDoubleByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetDoubleByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetDouble();
        }

        /// <summary>Sets the Double value associated with the specified field index.</summary>
        /// <param name="index">The field index.</param>
        /// <param name="value">The Double value of the field.</param>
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
        /// Give derived NV structure the chance to check incoming enumeration
        /// values. If the value is anticipated and can be handled, the 
        /// handling code should be placed here.
        /// </summary>
        /// <remarks>
        /// This method should throw an EnumConstNotKnownException if the
        /// incoming enumeration value is not known.
        /// </remarks>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            if (index < mParentSize)
                base.SetApiEnumByIndex(index, value);
            else if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            else
                mExtensionFields[index - mParentSize].SetApiEnum(value);
        }

        /// <summary>Serialize field values of derived structures</summary>
        /// <param name="info">The SerializationInfo</param>
        /// <param name="context">The StreamingContext</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // Base fields go out first, then the extra fields under their own names, following
            // TypeInfo order.
            base.SerializeFields(info, context);
            for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
            {
                mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        /// <summary>Deserialize the field values of derived structures</summary>
        /// <param name="info">The SerializationInfo</param>
        /// <param name="context">The StreamingContext</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // During deserialization the instance may not come through the constructors, so the
            // array can be missing or too short for the deserialized TypeInfo and is rebuilt here.
            if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
                CreateExtensionFields(mParentSize);
            // Must be set before the loop and accessors below, which bound their indexes by mSize.
            mSize = TypeInfo.Fields.Count;

            base.DeserializeFields(info, context);
            for (int i = mParentSize; i < mSize; i++)
            {
                mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        /// <summary>
        /// Make a copy of the source structure.  This copy has its own TypeInfo, that may be freely
        /// modified without altering the TypeInfo of the source, as well as its own name:value index map.
        /// The index map is a shallow copy.  Each field may be one of the primitive types, primitive data structure, or
        /// a cloneable API object, so the field value portion undergoes a deep copy.
        /// </summary>
        /// <returns>The deep copy of this NVNamedContainer</returns>
        public override object Clone()
        {
            NVArbitraryFenceEx copy = (NVArbitraryFenceEx)base.Clone();
            // Gives the copy its own TypeInfo so adding a field to one of the two does not change
            // the other.
            copy.CloneTypeInfo();
            copy.mIndexes = (Hashtable)copy.Indexes.Clone();
            // Each value is cloned one by one so that setting a value on the copy does not write
            // into this instance's slots.
            int n = mExtensionFields.GetLength(0);
            copy.mExtensionFields = new NVNamedValues.AnyValue[n];
            for (int i = 0; i < n; ++i)
            {
                copy.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
            }

            return copy;
        }

        /// <summary>
        /// Helper method to add new fields to a NVArbitraryFenceEx structure.  The structure needs to be
        /// cloned so other internal objects won't be affected
        /// </summary>
        /// <param name="name">The identifier of the new field</param>
        /// <param name="type">The TypeInfo of the new field</param>
        /// <param name="value">The value to be written to the field</param>
        public void AddField(Identifier name, TypeInfo type, object value)
        {
            // The field's nullability follows the type's IsNullable.
            AddField(new FieldDescription(name, type, type.IsNullable), value);
        }

        /// <summary>
        /// Helper method to add new fields to a NVArbitraryFenceEx structure.  The structure needs to be
        /// cloned so other internal objects won't be affected
        /// </summary>
        /// <param name="description">The Description of the new field</param>
        /// <param name="value">The value to be written to the field</param>
        public void AddField(FieldDescription description, object value)
        {
            // The field is appended before its value is set, because the setters reject indexes at
            // or above mSize.
            int index = AddField(description);
            SetValueByIndex(index, value);
        }

        /// <summary>Adds a boolean field</summary>
        /// <param name="name">The identifier of the new field.</param>
        /// <param name="value">The value to be placed in this field.</param>
        public void AddField(Identifier name, bool value)
        {
            // The typed overloads mark their fields as not nullable.
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), /*isNullable*/false));
            SetBooleanByIndex(index, value);
        }

        /// <summary>Adds a byte field</summary>
        /// <param name="name">The identifier of the new field.</param>
        /// <param name="value">The value to be placed in this field.</param>
        public void AddField(Identifier name, byte value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), /*isNullable*/false));
            SetByteByIndex(index, value);
        }

        /// <summary>Adds a char field</summary>
        /// <param name="name">The identifier of the new field.</param>
        /// <param name="value">The value to be placed in this field.</param>
        public void AddField(Identifier name, char value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), /*isNullable*/false));
            SetCharByIndex(index, value);
        }

        /// <summary>Adds a Int16 field</summary>
        /// <param name="name">The identifier of the new field.</param>
        /// <param name="value">The value to be placed in this field.</param>
        public void AddField(Identifier name, Int16 value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Int16)), /*isNullable*/false));
            SetShortByIndex(index, value);
        }

        /// <summary>Adds a Int32 field</summary>
        /// <param name="name">The identifier of the new field.</param>
        /// <param name="value">The value to be placed in this field.</param>
        public void AddField(Identifier name, Int32 value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Int32)), /*isNullable*/false));
            SetIntByIndex(index, value);
        }

        /// <summary>Adds an Int64 field to the structure</summary>
        /// <param name="name">The identifier of the new field</param>
        /// <param name="value">The value to be placed in this field</param>
        public void AddField(Identifier name, Int64 value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Int64)), /*isNullable*/false));
            SetLongByIndex(index, value);
        }

        /// <summary>Adds a Float field</summary>
        /// <param name="name">The identifier of the new field.</param>
        /// <param name="value">The value to be placed in this field.</param>
        public void AddField(Identifier name, float value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), /*isNullable*/false));
            SetFloatByIndex(index, value);
        }

        /// <summary>Adds a double field</summary>
        /// <param name="name">The identifier of the new field.</param>
        /// <param name="value">The value to be placed in this field.</param>
        public void AddField(Identifier name, double value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), /*isNullable*/false));
            SetDoubleByIndex(index, value);
        }
    }
}
