/*
 * Extends the X, Y, Z double tuple with extra fields taken from the instance's type info. Indexes
 * below the parent's field count still go to the parent class. Indexes from there up to the total
 * field count map to an array of AnyValue holders, one per extra field, so index i uses slot i
 * minus the parent count. Each per-index accessor follows this split and throws IndexOutOfBounds
 * at or above mSize. The constructor sets up the holder array, the name map and mSize, and
 * field-based deserialization rebuilds them when the array is missing or too short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;

using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;
using SelviZa.Licensing;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    [ExtendedNamedValues()]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
    public sealed class NVDouble3DEx : NVDouble3D
    {
        /// <summary>
        /// Type info for this class; the default constructor starts from a clone of it.
        /// </summary>
        static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVDouble3DEx));
        static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D));
        /// <summary>
        /// Number of fields the parent handles. The first extension field has this index, and
        /// extension slot k stands for index mParentSize + k.
        /// </summary>
        static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        /// <summary>
        /// Holds one holder per field beyond the parent's, in type info order. It is sized from the
        /// instance's own type info, so different instances can carry different numbers of
        /// extension fields.
        /// </summary>
        NVNamedValues.AnyValue[] mExtensionFields;
        /// <summary>
        /// Total field count, used as the exclusive upper bound for per-index access.
        /// </summary>
        int mSize;

        /// <summary>
        /// Allocates a fresh array, discarding any previous holders, and registers field names in
        /// mIndexes from start upward. With start 0 every name, including the parent's, is added;
        /// with start mParentSize only extension names are added. Each extension slot gets a holder
        /// built from its field description: with a parent count of 3 and 5 fields, slots 0 and 1
        /// are built for indexes 3 and 4.
        /// </summary>
        private void CreateExtensionFields(int start)
        {
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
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
        /// A per-instance name map, unlike the parent's static one, because each instance's type
        /// info can list different extra fields. Instance field initializers run before the base
        /// constructor, so the map exists when CreateExtensionFields runs.
        /// </summary>
        Hashtable mIndexes = new Hashtable();

        /// <summary>
        /// Builds the extension slots and the name map, then records the field count of typeInfo as
        /// mSize.
        /// </summary>
        private NVDouble3DEx(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
            CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }
        public NVDouble3DEx()
            : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }
        /// <summary>
        /// Uses the given type info as is; its field count decides how many extension slots are
        /// created.
        /// </summary>
        public NVDouble3DEx(TypeInfo typeInfo)
            : this(typeInfo, false)
        {
        }
        /// <summary>
        /// Constructs a new instance based on the basic layout defined in <see cref="SelviZa.ApiFramework.Tuples.NVDouble3DEx"/>, 
        /// providing additional fields to be added.
        /// </summary>
        /// <param name="additionalFields">List of additional fields to be added</param>
        public NVDouble3DEx(IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {
        }
        /// <summary>
        /// Appends each given field after those already in the factory's type info, so the added
        /// fields take the highest indexes, in list order.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVDouble3DEx));
            foreach (FieldDescription fieldDescription in additionalFields)
            {
                typeInfo.Fields.Add(fieldDescription);
            }
            return typeInfo;
        }

        /// <summary>
        /// Returns this instance's own map, so name lookups also reach the extension fields.
        /// </summary>
        protected override Hashtable Indexes
        {
            get { return mIndexes; }
        }
        /// <summary>
        /// With a parent count of 3 and mSize 5: index 1 goes to the parent, index 4 reads slot 1,
        /// and index 5 throws IndexOutOfBounds. Negative indexes also fall to the parent. The typed
        /// getters and setters below use the same three-way split.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            if (index < mParentSize)
            {
                return base.GetValueByIndex(index);
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetValue();
        }
        public override void SetValueByIndex(int index, object value)
        {
            if (index < mParentSize)
            {
                base.SetValueByIndex(index, value);
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetValue(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetBoolean(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetByte(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetChar(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetShort(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetInt(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetLong(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetFloat(value);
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
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetDouble(value);
        }
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            if (index < mParentSize)
            {
                base.SetApiEnumByIndex(index, value);
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetApiEnum(value);
        }
        /// <summary>
        /// Gives the clone a new array holding a clone of each holder, so writing an extension
        /// value on one instance leaves the other unchanged.
        /// </summary>
        public override object Clone()
        {
            NVDouble3DEx clone = (NVDouble3DEx)base.Clone();
            int extra = mExtensionFields.GetLength(0);
            clone.mExtensionFields = new NVNamedValues.AnyValue[extra];
            for (int i = 0; i < extra; ++i)
            {
                clone.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
            }
            return clone;
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // Stores the extension values under their field names, after the parent's X, Y and Z.
            base.SerializeFields(info, context);
            for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
            {
                mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
            }
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds the holders when the array is absent or shorter than the type info now
            // requires, registering only extension names. mSize is reset before the loop so that
            // its bound matches the type info.
            if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
            {   // for the case of partly not deserializable fields
                CreateExtensionFields(mParentSize);
            }
            mSize = TypeInfo.Fields.Count;
            // Restores the parent fields before the extension slots; each slot reads its value
            // under its field name.
            base.DeserializeFields(info, context);
            for (int i = mParentSize; i < mSize; ++i)
            {
                mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
            }
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // The stream layout is parent data, then each extension holder in slot order. The
            // count comes from the array length, not from the type info.
            base.Serialize(serializer);
            int count = mExtensionFields.GetLength(0);
            for (int i = 0; i < count; ++i)
            {
                mExtensionFields[i].Serialize(serializer);
            }
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            // Reads in the order Serialize wrote, so the receiving instance must have the same
            // extension layout as the sender.
            base.Deserialize(deserializer);
            int count = mExtensionFields.GetLength(0);
            for (int i = 0; i < count; ++i)
            {
                mExtensionFields[i].Deserialize(deserializer);
            }
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
        {
            // The parent handles indexes below mParentSize, including negative ones. At or above
            // mSize this throws; otherwise one slot writes itself.
            if (index < mParentSize)
            {
                base.SerializeByIndex(serializer, index);
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].Serialize(serializer);
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
        {
            // Mirrors SerializeByIndex, reading into the parent or a single slot.
            if (index < mParentSize)
            {
                base.DeserializeByIndex(deserializer, index);
                return;
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].Deserialize(deserializer);
        }
        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
            // Passes the part of the range below mParentSize to the parent, with its end capped at
            // mParentSize - 1, then continues at mParentSize. With a parent count of 3, start 1
            // and end 4 sends (1, 2) to the parent and then writes slots 0 and 1.
            if (start < mParentSize)
            {
                int tmpEnd = ((end < mParentSize) ? end : mParentSize - 1);
                base.InnerSerializeByIndexRange(serializer, start, tmpEnd);
                start = mParentSize;
            }

            // Returns here when the whole range lay in the parent's fields or was empty.
            if (end < start)
            {
                return;
            }

            // Shifts both bounds into slot numbers; end stays inclusive.
            start -= mParentSize;
            end -= mParentSize;
            for (int i = start; i <= end; ++i)
            {
                mExtensionFields[i].Serialize(serializer);
            }
        }

        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
            // Uses the same split and shift as InnerSerializeByIndexRange, so the same start and
            // end values read back exactly what was written.
            if (start < mParentSize)
            {
                int tmpEnd = ((end < mParentSize) ? end : mParentSize - 1);
                base.InnerDeserializeByIndexRange(deserializer, start, tmpEnd);
                start = mParentSize;
            }

            if (end < start)
            {
                return;
            }

            start -= mParentSize;
            end -= mParentSize;
            for (int i = start; i <= end; ++i)
            {
                mExtensionFields[i].Deserialize(deserializer);
            }
        }
    }
}
