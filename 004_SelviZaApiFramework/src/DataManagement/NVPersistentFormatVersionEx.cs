/*
 * Extends the persistent-format-version named values with fields that can be added at run time.
 * Fields below the parent's field count are stored by the base class; fields past it live in an
 * array of AnyValue slots, one per extra field, and every index-based getter and setter routes on
 * that boundary. A per-instance name-to-index table and a size counter are kept in step with the
 * instance's TypeInfo when fields are added, when the object is cloned and when it is
 * deserialized. The AddField overloads append a field description and then write its first value
 * through the matching setter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.DataManagement
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    [ExtendedNamedValues]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.PersistentFormatVersionEx",
        TypeCategory.NamedValues,
        "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    public sealed class NVPersistentFormatVersionEx : NVPersistentFormatVersion, IDynamicNamedValues
    {
        /// <summary>
        /// Shared by all instances; the default constructor passes a clone of it, so AddField on
        /// one instance does not extend this copy.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPersistentFormatVersionEx));
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPersistentFormatVersion));
        /// <summary>
        /// Number of fields the parent class stores itself; indices below it go to the base class,
        /// indices from it upward go to mExtensionFields.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        /// <summary>
        /// Field initializers run before the base constructor, so the Indexes override already
        /// returns this table while base construction runs; it maps every field name, parent ones
        /// included, to its index.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();

        /// <summary>
        /// Slot i holds the value of field mParentSize + i, so its length stays mSize -
        /// mParentSize.
        /// </summary>
        private AnyValue[] mExtensionFields;
        /// <summary>
        /// Total field count, kept equal to TypeInfo.Fields.Count; any index at or above it throws.
        /// </summary>
        private int mSize;

        /// <summary>
        /// Default constructor
        /// </summary>
        public NVPersistentFormatVersionEx()
            : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// Constructor with given typeInfo.
        /// </summary>
        /// <param name="typeInfo"></param>
        public NVPersistentFormatVersionEx(TypeInfo typeInfo)
            : this((TypeInfo)typeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// Additional fields are appended to the default TypeInfo.
        /// </summary>
        /// <param name="additionalFields"></param>
        public NVPersistentFormatVersionEx(IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        /// <summary>
        /// Every public constructor ends here with a cloned TypeInfo; the array and index table are
        /// built from all its fields, so a parent of 5 fields and a TypeInfo of 7 give 2 slots and
        /// 7 names.
        /// </summary>
        private NVPersistentFormatVersionEx(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
            CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }

        /// <summary>
        /// Always allocates a fresh array covering every extension field, so existing extension
        /// values are discarded; start only limits which names are written into the index table.
        /// </summary>
        private void CreateExtensionFields(int start)
        {
            mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; i++)
            {
                mIndexes[TypeInfo.Fields[i].Name] = i;
                if (i >= mParentSize)
                {
                    mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
                }
            }
        }

        /// <summary>
        /// Appends one field and returns its index, which is the old mSize; a name already present
        /// throws before anything changes. Example: with 7 fields the new field gets index 7, the
        /// array grows from 2 to 3 slots by copying, and mSize becomes 8.
        /// </summary>
        private int AddField(FieldDescription description)
        {
            if (HasNamedField(description.Name))
            {
                throw NVNamedValues.NameExists(description.Name);
            }
            int index = mSize;
            TypeInfo.Fields.Add(description);
            Indexes[description.Name] = index;
            //
            // enlage the array of extensions
            //
            AnyValue[] newExtensions = new AnyValue[mExtensionFields.Length + 1];
            Array.Copy(mExtensionFields, newExtensions, mExtensionFields.Length);
            newExtensions[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
            mExtensionFields = newExtensions;
            //
            // update back to the native class
            //
            mSize = TypeInfo.Fields.Count;
            return index;
        }

        /// <summary>
        /// The fields are appended to the TypeInfo returned by the factory, and the public TypeInfo
        /// constructor then clones the result.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPersistentFormatVersionEx));

            foreach (FieldDescription additionalField in additionalFields)
            {
                typeInfo.Fields.Add(additionalField);
            }
            return typeInfo;
        }

        /// <summary>
        /// Returns this instance's own table, which CreateExtensionFields and AddField keep up to
        /// date.
        /// </summary>
        protected override Hashtable Indexes { get { return mIndexes; } }

        public override object GetValueByIndex(int index)
        {
            // Routing example with 5 parent fields and mSize 7: index 3 goes to the base class,
            // index 6 reads mExtensionFields[1], index 7 throws; negative indices are passed to
            // the base class as well.
            if (index < mParentSize) return base.GetValueByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetValue();
        }

        public override void SetValueByIndex(int index, object value)
        {
            // Same split as GetValueByIndex; the bound check is needed only past the parent range,
            // because mParentSize never exceeds mSize.
            if (index < mParentSize)
            {
                base.SetValueByIndex(index, value);
            }
            else
            {
                if (index >= mSize)
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetValue(value);
            }
        }

        public override bool GetBooleanByIndex(int index)
        {
            // The typed getters and setters below repeat this routing, leaving the typed read or
            // write of an extension slot to its AnyValue.
            if (index < mParentSize) return base.GetBooleanByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetBoolean();
        }

        public override void SetBooleanByIndex(int index, bool value)
        {
            if (index < mParentSize)
            {
                base.SetBooleanByIndex(index, value);
            }
            else
            {
                if (index >= mSize)
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetBoolean(value);
            }
        }

        public override byte GetByteByIndex(int index)
        {
            if (index < mParentSize) return base.GetByteByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetByte(value);
            }
        }

        public override char GetCharByIndex(int index)
        {
            if (index < mParentSize) return base.GetCharByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetChar(value);
            }
        }

        public override short GetShortByIndex(int index)
        {
            if (index < mParentSize) return base.GetShortByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetShort(value);
            }
        }

        public override int GetIntByIndex(int index)
        {
            if (index < mParentSize) return base.GetIntByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetInt(value);
            }
        }

        public override long GetLongByIndex(int index)
        {
            if (index < mParentSize) return base.GetLongByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetLong(value);
            }
        }

        public override float GetFloatByIndex(int index)
        {
            if (index < mParentSize) return base.GetFloatByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetFloat(value);
            }
        }

        public override double GetDoubleByIndex(int index)
        {
            if (index < mParentSize) return base.GetDoubleByIndex(index);
            if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetDouble(value);
            }
        }

        /// <summary>
        /// Same routing as the public setters, used for enum values.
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
                {
                    throw NVNamedValues.IndexOutOfBounds(index);
                }
                mExtensionFields[index - mParentSize].SetApiEnum(value);
            }
        }

        public override object Clone()
        {
            // The index table is copied with Hashtable.Clone, which is enough because its values
            // are ints, and each extension slot gets the AnyValue from its own Clone(), so the
            // clone's table and array are separate from this instance's.
            NVPersistentFormatVersionEx result = (NVPersistentFormatVersionEx)base.Clone();
            result.CloneTypeInfo();
            result.mIndexes = (Hashtable)result.mIndexes.Clone();
            int numberOfExtensions = mExtensionFields.GetLength(0);

            result.mExtensionFields = new AnyValue[numberOfExtensions];
            for (int i = 0; i < numberOfExtensions; i++)
            {
                result.mExtensionFields[i] = (AnyValue)mExtensionFields[i].Clone();
            }

            return result;
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);

            // Extension values follow the base fields, each stored under its field name, which is
            // how DeserializeFields reads them back.
            for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
            {
                mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // The array is rebuilt when it is missing or has fewer slots than the current TypeInfo
            // needs, indexing only extension names. Example: 9 fields, 5 in the parent and a
            // 2-slot array give 2 < 4, so a new 4-slot array is made.
            if ((mExtensionFields == null) || (mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize))
                CreateExtensionFields(mParentSize);
            // mSize is set before the base call and the loop, so bound checks and the loop cover
            // every field of the current TypeInfo.
            mSize = TypeInfo.Fields.Count;

            base.DeserializeFields(info, context);

            for (int i = mParentSize; i < mSize; i++)
            {
                mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        public void AddField(Identifier name, TypeInfo type, object value)
        {
            // Nullability of the new field is taken from its type.
            AddField(new FieldDescription(name, type, type.IsNullable), value);
        }

        public void AddField(FieldDescription description, object value)
        {
            // If the setter throws, the field stays added and keeps the value CreateAnyValue gave
            // it.
            int index = AddField(description);
            SetValueByIndex(index, value);
        }

        public void AddField(Identifier name, bool value)
        {
            // Each typed overload adds a non-nullable field of the matching primitive type and
            // writes the value through that type's setter.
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
    }
}
