using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// This class extends from the predefined named value <c>NVRunningTranslation</c>. In addition to 
    /// the fixed set of fields from the predefined named value, this named value supports data fields
    /// specified at runtime through the <c>AddField</c> function.
    /// </summary>
    /// <remarks>
    /// <para>The created type is of a distinct type that any other data structure can declare itself to 
    /// have exactly this set of fields.</para>
    /// <para>The implementation is highly optimized for memory and speed and hence offers some runtime cost
    /// over predefined named value types.</para>
    /// </remarks>
    [SelviZa.ApiFramework.Core.ExtendedNamedValuesAttribute()]
    [Obfuscation(ApplyToMembers=true, Exclude=true)]
    [Serializable()]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.RunningTranslationEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
    public sealed class NVRunningTranslationEx : NVRunningTranslation, IDynamicNamedValues
    {
        /// <summary>
        /// Holds only the fields added beyond the parent type: field index n lives at n -
        /// mParentSize. With a parent of 5 fields, field 7 is element 2.
        /// </summary>
        private NVNamedValues.AnyValue[] mExtensionFields;
        /// <summary>
        /// Total field count including parent fields; indexes at or above it are rejected by every
        /// accessor.
        /// </summary>
        private int mSize;

        private void CreateExtensionFields(int start)
        {
            // The array is sized for the extension part only; with 8 type fields and a parent of 5
            // it gets 3 slots, and any previous contents are discarded.
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

            // Names are indexed from start, so the constructor (start 0) indexes every field,
            // while deserialisation starts at mParentSize and indexes only the extension names.
            for (int n = start; n < TypeInfo.Fields.Count; n++)
            {
                mIndexes[TypeInfo.Fields[n].Name] = n;
                // Parent fields are stored by the base class, so only indexes at or beyond
                // mParentSize get a slot here.
                if (n >= mParentSize)
                {
                    mExtensionFields[n - mParentSize] =
                        NVNamedValues.CreateAnyValue(TypeInfo.Fields[n]);
                }
            }
        }

        private int AddField(FieldDescription description)
        {
            // Duplicate names are rejected before the type is changed, so a failed add leaves the
            // fields, index table and storage untouched.
            if (HasNamedField(description.Name))
            {
                throw NVNamedValues.NameExists(description.Name);
            }

            // The new field goes at the current end, so its index equals the count before the add.
            int index = mSize;
            TypeInfo.Fields.Add(description);
            Indexes[description.Name] = index;

            // The array grows by exactly one per add, copying existing values across, so adding k
            // fields costs k copies; values already set are kept.
            NVNamedValues.AnyValue [] tmp = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
            Array.Copy(mExtensionFields, tmp, mExtensionFields.Length);
            tmp[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
            mExtensionFields = tmp;
            // mSize is refreshed last so the new index only becomes readable once its storage
            // exists.
            mSize = TypeInfo.Fields.Count;
            return index;
        }

        /// <summary>
        /// fromSubclass is not read; every public constructor passes an already cloned TypeInfo so
        /// fields added here never alter the shared type description.
        /// </summary>
        private NVRunningTranslationEx(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
            CreateExtensionFields(0);
            // Set after the storage is built so that no accessor accepts an index before its slot
            // exists.
            mSize = typeInfo.Fields.Count;
        }

        /// <summary>
        /// Base constructor for named value types
        /// </summary>
        public NVRunningTranslationEx() : this(mDefaultTypeInfo.Clone() as TypeInfo, false)
        {
        }

        /// <summary>
        /// Creating a dynamic named value type by cloning from a predefined named value type instance.
        /// </summary>
        /// <param name="typeInfo">Type information from a named value ype</param>
        public NVRunningTranslationEx(TypeInfo typeInfo) : this(typeInfo.Clone() as TypeInfo, false)
        {
        }

        /// <summary>
        /// Creating a dynamic named value type by cloning from a list of field descriptions
        /// </summary>
        /// <param name="additionalFields">A list of field descriptions</param>
        public NVRunningTranslationEx(System.Collections.Generic.IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
        {
            // Fields are appended to the type returned for this class, after the fields it already
            // has.
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRunningTranslationEx));
            foreach (FieldDescription fieldDesc in additionalFields)
            {
                typeInfo.Fields.Add(fieldDesc);
            }
            return typeInfo;
        }

        /// <summary>
        /// This method returns the table of field names and corresponding indexes
        /// </summary>
        override protected Hashtable Indexes { get { return mIndexes; } }


        /// <summary>
        /// Note - Overloaded version
        /// </summary>
        override public object GetValueByIndex(int index)
        {
            // Indexes below the parent count are served by the base class; the same three-way
            // split recurs in every typed accessor below.
            if (index < mParentSize)
            {
                return base.GetValueByIndex(index);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetValue();
            }
        }

        /// <summary>
        /// Note - Overloaded version.
        /// </summary>
        override public void SetValueByIndex(int index, object value)
        {
            if (index < mParentSize)
            {
                base.SetValueByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetValue(value);
            }
        }

        /// <summary>
        /// Raw accessor for boolean value
        /// </summary>
        override public bool GetBooleanByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetBooleanByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetBoolean();
            }
        }

        /// <summary>
        /// Raw accessor for boolean value
        /// </summary>
        override public void SetBooleanByIndex(int index, bool value)
        {
            if (index < mParentSize)
            {
                base.SetBooleanByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetBoolean(value);
            }
        }

        /// <summary>
        /// Raw accessor for byte value
        /// </summary>
        override public byte GetByteByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetByteByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetByte();
            }
        }

        /// <summary>
        /// Raw accessor for byte value
        /// </summary>
        override public void SetByteByIndex(int index, byte value)
        {
            if (index < mParentSize)
            {
                base.SetByteByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetByte(value);
            }
        }

        /// <summary>
        /// Raw accessor for character value
        /// </summary>
        override public char GetCharByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetCharByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetChar();
            }
        }

        /// <summary>
        /// Raw accessor for character value
        /// </summary>
        override public void SetCharByIndex(int index, char value)
        {
            if (index < mParentSize)
            {
                base.SetCharByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetChar(value);
            }
        }

        /// <summary>
        /// Raw accessor for short value
        /// </summary>
        override public short GetShortByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetShortByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetShort();
            }
        }

        /// <summary>
        /// Raw accessor for short value
        /// </summary>
        override public void SetShortByIndex(int index, short value)
        {
            if (index < mParentSize)
            {
                base.SetShortByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetShort(value);
            }
        }

        /// <summary>
        /// Raw accessor for int value
        /// </summary>
        override public int GetIntByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetIntByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetInt();
            }
        }

        /// <summary>
        /// Raw accessor for int value
        /// </summary>
        override public void SetIntByIndex(int index, int value)
        {
            if (index < mParentSize)
            {
                base.SetIntByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetInt(value);
            }
        }

        /// <summary>
        /// Raw accessor for long value
        /// </summary>
        override public long GetLongByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetLongByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetLong();
            }
        }

        /// <summary>
        /// Raw accessor for long value
        /// </summary>
        override public void SetLongByIndex(int index, long value)
        {
            if (index < mParentSize)
            {
                base.SetLongByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetLong(value);
            }
        }

        /// <summary>
        /// Raw accessor for float value
        /// </summary>
        override public float GetFloatByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetFloatByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetFloat();
            }
        }

        /// <summary>
        /// Raw accessor for float value
        /// </summary>
        override public void SetFloatByIndex(int index, float value)
        {
            if (index < mParentSize)
            {
                base.SetFloatByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetFloat(value);
            }
        }

        /// <summary>
        /// Raw accessor for double value
        /// </summary>
        override public double GetDoubleByIndex(int index)
        {
            if (index < mParentSize)
            {
                return (base.GetDoubleByIndex(index));
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                return mExtensionFields[index - mParentSize].GetDouble();
            }
        }

        /// <summary>
        /// Raw accessor for double value
        /// </summary>
        override public void SetDoubleByIndex(int index, double value)
        {
            if (index < mParentSize)
            {
                base.SetDoubleByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetDouble(value);
            }
        }

        /// <summary>
        /// Raw accessor for Enumeration Value
        /// </summary>
        override protected void SetApiEnumByIndex(int index, ApiEnum value)
        {
            if (index < mParentSize)
            {
                base.SetApiEnumByIndex(index, value);
            }
            else if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            else
            {
                mExtensionFields[index - mParentSize].SetApiEnum(value);
            }
        }


        /// <summary>
        /// Clone a dynamic named value type to obtain a deep copy
        /// </summary>
        override public object Clone()
        {
            // base.Clone shares the type information, index table and extension array with this
            // instance, so each is replaced below; without it, adding a field to the copy would
            // change the original.
            NVRunningTranslationEx copy = (NVRunningTranslationEx)base.Clone();

            copy.CloneTypeInfo();
            copy.mIndexes = (Hashtable)copy.mIndexes.Clone();

            // Each value is cloned individually so the copy and the original can be set
            // independently.
            int size = mExtensionFields.GetLength(0);
            copy.mExtensionFields = new NVNamedValues.AnyValue[size];
            for (int n = 0; n < size; n++)
            {
                copy.mExtensionFields[n] =
                    (NVNamedValues.AnyValue)mExtensionFields[n].Clone();
            }
            return copy;
        }


        /// <summary>
        /// Serialize a named value in binary serialization format. This function is usually used in clone or marshaling operation.
        /// </summary>
        /// <param name="info">serialization info structure</param>
        /// <param name="context">serialization context</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        override public void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);

            // Extension values are written under their field names after the base fields, which is
            // the name set DeserializeFields reads back.
            for (int n = mParentSize; n < TypeInfo.Fields.Count; n ++)
            {
                mExtensionFields[n - mParentSize].Serialize(info, context, TypeInfo.Fields[n].Name);
            }
        }

        /// <summary>
        /// Deserialize a named value in binary serialization format. This function is usually used in clone or marshaling operation.
        /// </summary>
        /// <param name="info">serialization info structure</param>
        /// <param name="context">serialization context</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        override public void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // Storage is rebuilt only if absent or too small, as when a deserialised instance has
            // not run the constructors; existing storage is reused otherwise.
            if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
            {
                CreateExtensionFields(mParentSize);
            }

            // mSize must cover every field before the values are read back, or the extension loop
            // and later accessors would stop short.
            mSize = TypeInfo.Fields.Count;

            base.DeserializeFields(info, context);

            for (int n = mParentSize; n < mSize; n ++)
            {
                mExtensionFields[n - mParentSize].Deserialize(info, context, TypeInfo.Fields[n].Name);
            }
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="type">type The data type of the new data field</param>
        /// <param name="value">The initial value for the new data field</param>
        /// <remarks>
        /// This method enhances an existing, possibly predefined named value type dynamically at runtime by adding new data field.
        /// One can create an object of this type from any initial named value type, or create a similarly structured type simply from an empty 
        /// named value type instance. Then adding all fields with specified values. Alternatively, one can also create this type from a list
        /// of field descriptions. In any case, adding Field methods are optional if there are elementary data fields specified.
        /// </remarks>
        public void AddField(Identifier name, TypeInfo type, object value)
        {
            // Nullability of the new field follows the given type.
            AddField(new FieldDescription(name, type, type.IsNullable), value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="description">description The data type of the new data field</param>
        /// <param name="value">The initial value for the new data field</param>
        /// <remarks>
        /// This method enhances an existing, possibly predefined named value type dynamically at runtime by adding new data field.
        /// One can create an object of this type from any initial named value type, or create a similarly structured type simply from an empty 
        /// named value type instance. Then adding all fields with specified values. Alternatively, one can also create this type from a list
        /// of field descriptions. In any case, adding Field methods are optional if there are elementary data fields specified.
        /// </remarks>
        public void AddField(FieldDescription description, object value)
        {
            int index = AddField(description);
            // The value is set through the general accessor after the field exists, so a failed
            // name check sets nothing.
            SetValueByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">boolean The initial value for the new data field</param>
        public void AddField(Identifier name, bool value)
        {
            // Typed overloads declare the field non-nullable and set it through the matching raw
            // accessor.
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Boolean)), false));
            SetBooleanByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">byte The initial value for the new data field</param>
        public void AddField(Identifier name, byte value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Byte)), false));
            SetByteByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">char The initial value for the new data field</param>
        public void AddField(Identifier name, char value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Char)), false));
            SetCharByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">short The initial value for the new data field</param>
        public void AddField(Identifier name, short value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Int16)), false));
            SetShortByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">int The initial value for the new data field</param>
        public void AddField(Identifier name, int value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Int32)), false));
            SetIntByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">long The initial value for the new data field</param>
        public void AddField(Identifier name, long value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Int64)), false));
            SetLongByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">float The initial value for the new data field</param>
        public void AddField(Identifier name, float value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Single)), false));
            SetFloatByIndex(index, value);
        }

        /// <summary>
        /// Method for adding a new data field and its initialized value to the named value dynamic type.
        /// </summary>
        /// <param name="name">name Identifier of the new data field</param>
        /// <param name="value">double The initial value for the new data field</param>
        public void AddField(Identifier name, double value)
        {
            int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(System.Double)), false));
            SetDoubleByIndex(index, value);
        }

        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRunningTranslationEx));
        private static readonly TypeInfo mParentTypeInfo =TypeInfoFactory.GetTypeInfo(typeof(NVRunningTranslation));
        /// <summary>
        /// Computed from the parent's static type information, so it is the same for every instance
        /// and divides the base-class fields from the extension ones.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        /// <summary>
        /// Maps field names to indexes for this instance; Clone gives each copy its own table.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();
    }
}
