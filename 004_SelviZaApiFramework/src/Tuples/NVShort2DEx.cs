/*
 * Extends NVShort2D with extra fields described at runtime by the instance's TypeInfo. The
 * parent's fields keep their original indices, and every later field is stored in an array of
 * AnyValue holders. Each by-index accessor routes by index: below mParentSize it delegates to the
 * base, from mParentSize up to mSize minus one it uses slot index minus mParentSize, and from
 * mSize on it throws IndexOutOfBounds. The constructor builds the holders and a per-instance
 * name-to-index table from TypeInfo. Clone, the name-keyed SerializeFields pair, the ordered
 * Serialize pair and the range methods all walk that same array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Tuples
{

    [Serializable]
    [TypeInfo(
        "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Short2DEx",
        TypeCategory.NamedValues,
        "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx"
        )]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [ExtendedNamedValues]
    public sealed class NVShort2DEx : NVShort2D
    {

        /// <summary>
        /// Default type info for this class; the parameterless constructor clones it so the static
        /// object itself is not handed to instances.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVShort2DEx));
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVShort2D));
        /// <summary>
        /// Number of fields the parent defines, computed once for all instances. It is the boundary
        /// between base-handled indices and extension slots.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        /// <summary>
        /// Kept per instance because each instance's TypeInfo may carry a different set of added
        /// fields.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();

        /// <summary>
        /// Slot k holds the value of field mParentSize + k; mSize below is the total field count
        /// and so the first index that is rejected.
        /// </summary>
        private AnyValue[] mExtensionFields;
        private int mSize;

        /// <summary>
        /// Always allocates a fresh array sized for the extension fields, then walks the TypeInfo
        /// fields from start, recording each name's index and creating a holder for each extension
        /// field. Called with 0 it indexes parent names too; called with mParentSize it indexes
        /// only extension names. Example: with a parent of 2 fields and 3 added ones the array has
        /// length 3, and field 4 lands in slot 2.
        /// </summary>
        private void CreateExtensionFields(int start)
        {
            mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; i++)
            {
                mIndexes[TypeInfo.Fields[i].Name] = i;
                if (i >= mParentSize)
                {
                    mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
                }
            }
        }

        /// <summary>
        /// Reads the inherited TypeInfo, not the typeInfo argument, after the base constructor has
        /// run. mSize is set from the argument afterwards, and the fromSubclass flag is not
        /// forwarded.
        /// </summary>
        private NVShort2DEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
        {
            CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }

        public NVShort2DEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }

        public NVShort2DEx(TypeInfo typeInfo) : this(typeInfo, false)
        {
        }

        /// <summary>
        /// Builds type info with the given fields appended and passes it through the public
        /// TypeInfo constructor.
        /// </summary>
        public NVShort2DEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        /// <summary>
        /// Appends each description in list order after the fields the factory reports for this
        /// class, so the first one takes the index just past those. Unlike the parameterless
        /// constructor, it adds to the factory's result directly without cloning it. A null list
        /// makes foreach throw NullReferenceException, and an empty list adds no fields.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVShort2DEx));
            foreach (FieldDescription field in additionalFields)
            {
                typeInfo.Fields.Add(field);
            }
            return typeInfo;
        }

        /// <summary>
        /// Returns this instance's table, so name lookups see the fields added to this instance's
        /// TypeInfo.
        /// </summary>
        protected override Hashtable Indexes
        {
            get
            {
                return mIndexes;
            }
        }

        /// <summary>
        /// Routing example with a parent of 2 fields and mSize 5: index 1 goes to the base, index 3
        /// reads slot 1, and index 5 throws IndexOutOfBounds. Negative indices are below
        /// mParentSize and so are handled by the base.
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

        /// <summary>
        /// Uses the same routing as GetValueByIndex; the extension write is handed to the slot's
        /// AnyValue holder.
        /// </summary>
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

        /// <summary>
        /// Every typed accessor from here on follows the same three-way routing. Any conversion or
        /// type check for extension fields is left to the AnyValue holder.
        /// </summary>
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

        /// <summary>
        /// Enum writes route the same way; no enum getter is overridden here.
        /// </summary>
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
        /// The copy gets its own array and its own cloned holder objects instead of sharing this
        /// instance's. The size comes from this instance's array, not from mSize.
        /// </summary>
        public override object Clone()
        {
            NVShort2DEx clone = (NVShort2DEx)base.Clone();
            int size = mExtensionFields.GetLength(0);
            clone.mExtensionFields = new AnyValue[size];
            for (int i = 0; i < size; i++)
            {
                clone.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
            }
            return clone;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // Writes base fields first, then each extension value under its field name, walking
            // TypeInfo from mParentSize. The loop assumes the array holds one slot per extension
            // field in TypeInfo.
            base.SerializeFields(info, context);
            for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
            {
                mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // Makes sure the array exists and has room for every extension field before reading.
            // When it is reallocated, fresh holders replace any existing ones and only extension
            // names are added to mIndexes.
            if ((mExtensionFields == null) || (mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize))
            {
                CreateExtensionFields(mParentSize);
            }
            // Refreshed from TypeInfo so the bounds checks match the fields being read.
            mSize = TypeInfo.Fields.Count;
            base.DeserializeFields(info, context);
            for (int i = mParentSize; i < mSize; i++)
            {
                mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // Positional format: base values first, then extension values in slot order with no
            // names. The reading side must have the same extension layout to read them back.
            base.Serialize(serializer);
            int length = mExtensionFields.GetLength(0);
            for (int i = 0; i < length; i++)
            {
                mExtensionFields[i].Serialize(serializer);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            // Reads in the same order Serialize wrote. The count comes from this instance's
            // existing array, so that array must already hold the matching extension fields.
            base.Deserialize(deserializer);
            int length = mExtensionFields.GetLength(0);
            for (int i = 0; i < length; i++)
            {
                mExtensionFields[i].Deserialize(deserializer);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
        {
            // Single-index serialization routes like the accessors: the base below mParentSize,
            // slot index minus mParentSize up to mSize, and IndexOutOfBounds beyond.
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

        /// <summary>
        /// Both bounds are inclusive. The part below mParentSize goes to the base, capped at
        /// mParentSize - 1, then start moves to mParentSize and the rest maps onto slots. Example
        /// with a parent of 2 fields: start 1 and end 3 send 1..1 to the base, then slots 0..1.
        /// With end 1, start becomes 2, the end &gt;= start test fails and no slot is touched. No
        /// check against mSize is made here.
        /// </summary>
        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
            if (start < mParentSize)
            {
                int bound = end < mParentSize ? end : mParentSize - 1;
                base.InnerSerializeByIndexRange(serializer, start, bound);
                start = mParentSize;
            }
            // Skipped when the whole range lay below mParentSize or when end precedes start.
            if (end >= start)
            {
                start -= mParentSize;
                end -= mParentSize;
                for (int i = start; i <= end; i++)
                {
                    mExtensionFields[i].Serialize(serializer);
                }
            }
        }

        /// <summary>
        /// Mirrors the serialize range split, so a range read back must match the range that was
        /// written.
        /// </summary>
        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
            if (start < mParentSize)
            {
                int bound = end < mParentSize ? end : mParentSize - 1;
                base.InnerDeserializeByIndexRange(deserializer, start, bound);
                start = mParentSize;
            }
            if (end >= start)
            {
                start -= mParentSize;
                end -= mParentSize;
                for (int i = start; i <= end; i++)
                {
                    mExtensionFields[i].Deserialize(deserializer);
                }
            }
        }
    }

}
