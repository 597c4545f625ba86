using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Core.Utilities
{
    #region ProgressStateEx

    /// <summary>
    /// Progress state that can be extended with additional fields.
    /// </summary>
    [Serializable]
    [ExtendedNamedValues]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Utilities.ProgressStateEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public sealed class NVProgressStateEx : NVProgressState
    {
        /// <summary>
        /// Fields up to mParentSize are stored by the base class. Indexes at or above it map into
        /// mExtensionFields at index minus mParentSize; for example, with 6 parent fields, index 8
        /// uses slot 2.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVProgressStateEx));
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVProgressState));
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        #region Extensible replacement for TypeInfo methods

        private NVNamedValues.AnyValue[] mExtensionFields;
        private int mSize;

        /// <summary>
        /// The array always covers every field past the parent's. start only limits which names are
        /// re-registered in the index table.
        /// </summary>
        private void CreateExtensionFields(int start)
        {
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; i++)
            {
                mIndexes[TypeInfo.Fields[i].Name] = i;
                if (i >= mParentSize)
                {
                    mExtensionFields[i - mParentSize] =
                        NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
                }
            }
        }

        /// <summary>
        /// Rejects duplicate names. The new field takes the next index, mSize; the type info and
        /// the extension array both grow by one so they stay aligned.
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
            // A new array is allocated on each add, so adding n fields one at a time costs O(n²)
            // copying.
            var newValues = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
            Array.Copy(mExtensionFields, newValues, mExtensionFields.Length);
            newValues[mExtensionFields.Length] =
                NVNamedValues.CreateAnyValue(description);
            mExtensionFields = newValues;
            mSize = TypeInfo.Fields.Count;
            return index;
        }

        #endregion

        /// <summary>
        /// Since our extensible object uses hash tables for fast indexing,
        /// we need to override these.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();

        #region Constructors

        /// <summary>
        /// The type info passed in is owned by this instance, and the public constructors clone it
        /// first, so added fields never leak into a shared type description.
        /// </summary>
        private NVProgressStateEx(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
            CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }

        /// <summary>
        /// Create an instance using the default TypeInfo,
        /// which is the same as this class.
        /// </summary>
        /// <remarks>
        /// <para>
        /// In a client-server architecture, both sides build an instance,
        /// so they must have the same type information.
        /// </para>
        /// <para>
        /// It might be better to force a subclass, even if empty, because the
        /// subclass can be discovered through reflection.	
        /// </para>
        /// </remarks>
        public NVProgressStateEx()
            : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// Create an instance based on the specified TypeInfo,
        /// which is neither verified nor interpreted.
        /// </summary>
        public NVProgressStateEx(TypeInfo typeInfo)
            : this((TypeInfo)typeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// Create an instance based on the specified field descriptions.
        /// </summary>
        public NVProgressStateEx(IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        #endregion Constructors

        #region NamedValues & TypedNamedValues Internals

        /// <summary>
        /// Starts from the default type info for this class and appends the extra fields. The
        /// public constructor then clones it again.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(
            IList<FieldDescription> additionalFields)
        {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVProgressStateEx));
            // add our additional fields
            foreach (var field in additionalFields)
            {
                typeInfo.Fields.Add(field);
            }
            return typeInfo;
        }

        #endregion

        #region Overridden members

        // see comment where mIndexes is declared.
        protected override Hashtable Indexes
        {
            get { return mIndexes; }
        }

        #endregion

        #region Modify NVPrimitiveNamedValues
        // as polymorphic functions

        #region GetValueByIndex and SetValueByIndex

        /// <summary>
        /// Gets the value associated with the specified index.
        /// </summary>
        /// <param name="index">The index of the value to get.</param>
        /// <returns>Object containing value associated with index.</returns>
        public override object GetValueByIndex(int index)
        {
            // The parent's fields are delegated to the base class. Indexes from mSize upward are
            // out of bounds, and a negative index also goes to the base.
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

        #endregion

        #region GetValueByIndex and SetValueByIndex for value types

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
        /// Sets the value of an API enumeration by index.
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

        #endregion

        #endregion Modify NVPrimitiveNamedValues

        #region Clonable
        /// <summary>
        /// exact <c>Object.MemberwiseClone</c>; implements <c>Clonable</c> pattern,
        /// and clones dependent fields.
        /// </summary>
        /// <remarks>
        /// Overridden to handle our replacement members.
        /// </remarks>
        /// <returns>
        /// <c>Object.MemberwiseClone</c>
        /// </returns>
        public override object Clone()
        {
            // MemberwiseClone will clone value types and references;
            // it must be invoked on "this" to know what to clone.
            NVProgressStateEx nvStateClone = (NVProgressStateEx)base.Clone();
            // Clone the only reference-type objects of our own
            nvStateClone.CloneTypeInfo();
            // The type info, index table and extension values are each copied so that a clone can
            // add fields or change values without affecting the original.
            nvStateClone.mIndexes = (Hashtable)nvStateClone.mIndexes.Clone();
            // we may not have different implementations yet,
            // but clone them anyway, to be safe.
            int length = mExtensionFields.GetLength(0);
            nvStateClone.mExtensionFields = new NVNamedValues.AnyValue[length];
            for (int i = 0; i < length; i++)
            {
                nvStateClone.mExtensionFields[i] =
                    (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
            }
            return nvStateClone;
        }
        #endregion

        #region ISerializable

        /// <summary>
        /// Populates a <c>SerializationInfo</c> with the data needed to serialize
        /// the target object.  Override to serialize any extended values,
        /// and call base class.
        /// </summary>
        /// <param name="info">The <c>SerializationInfo</c> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(
            SerializationInfo info, StreamingContext context)
        {
            // Extension values are written under their field names after the base fields, so a
            // reader with different field indexes still matches them by name.
            base.SerializeFields(info, context);
            // Fields are visited in order, by design
            for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
            {
                // Name is explicitly passed for serialization
                mExtensionFields[i - mParentSize].Serialize(
                    info, context, TypeInfo.Fields[i].Name);
            }
        }

        /// <summary>
        /// Override to deserialize extended values, and call base class.
        /// </summary>
        /// <param name="info">The <c>SerializationInfo</c> to populate with data.</param>
        /// <param name="context">The source for this deserialization.</param>
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(
            SerializationInfo info, StreamingContext context)
        {
            // If any fields were added to base info, the extension fields
            // are created anew.
            if (mExtensionFields == null
                || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
            {
                // Arrays that are missing or too small are rebuilt when the incoming type has more
                // fields. The sizes must be set before the base reads the fields.
                CreateExtensionFields(mParentSize);
            }

            mSize = TypeInfo.Fields.Count;
            base.DeserializeFields(info, context);

            for (int i = mParentSize; i < mSize; i++)
            {
                // Name is explicitly passed for serialization
                mExtensionFields[i - mParentSize].Deserialize(
                    info, context, TypeInfo.Fields[i].Name);
            }
        }
        #endregion

        #region AddField

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, TypeInfo type, object value)
        {
            // Nullability of the new field follows the given type. The typed overloads below
            // always create non-nullable fields.
            AddField(new FieldDescription(name, type, type.IsNullable), value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(FieldDescription description, object value)
        {
            // The value is set through the general path, so it must suit the field's type.
            var index = AddField(description);
            SetValueByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, bool value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Boolean)), false));
            SetBooleanByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, byte value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Byte)), false));
            SetByteByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, char value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Char)), false));
            SetCharByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, short value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Int16)), false));
            SetShortByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, int value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Int32)), false));
            SetIntByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, long value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Int64)), false));
            SetLongByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, float value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Single)), false));
            SetFloatByIndex(index, value);
        }

        /// <summary>
        /// The field will be added at the end, assuming fields are accessed
        /// by index when efficiency is needed.
        /// </summary>
        public void AddField(Identifier name, double value)
        {
            var index = AddField(new FieldDescription(name,
                TypeInfoFactory.GetTypeInfo(typeof(System.Double)), false));
            SetDoubleByIndex(index, value);
        }

        #endregion AddField
    } // NVProgressStateEx
    #endregion
} // SelviZa.ApiFramework.Core.Utilities
