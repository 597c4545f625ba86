using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.DataManagement
{
    /// <summary>This data type is used to define the relationship
    /// between two reference points in a reference frame remapping, otherwise
    /// known as site calibration.  Additionally, it may be used to identify optional
    /// additional stations in remappings of this type.
    ///<p>An optional additional horizontal shift, vertical shift and a fine scale factor
    ///are available.  The horizontal rotation and vertical shift are swich on/off'able.
    ///</p></summary>
    [ExtendedNamedValues]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationRemapEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public sealed class NVLocationRemapEx : NVLocationRemap
    {
        /// <summary>
        /// The field type information for this class is cloned in the public constructors before
        /// use, so fields added to one instance never reach this shared default or other instances.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = (TypeInfoFactory.GetTypeInfo(
                typeof(NVLocationRemapEx)));
        private static readonly TypeInfo mParentTypeInfo = (TypeInfoFactory.GetTypeInfo(typeof(NVLocationRemap)));
        /// <summary>
        /// Static initializers run in textual order, so this line must stay below mParentTypeInfo,
        /// which it reads. The parent's field count splits every index: below it the field belongs
        /// to the base class, and from it upward to mExtensionFields.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
        /// <summary>
        /// Holds only the fields past the parent's. Slot i stores the field at index mParentSize +
        /// i. For example, with 10 parent fields and 2 added, indexes 10 and 11 map to slots 0 and
        /// 1.
        /// </summary>
        private AnyValue[] mExtensionFields;
        /// <summary>
        /// Maps field name to field index for this instance only. Clone copies it so the copies can
        /// gain different fields.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();
        /// <summary>
        /// One past the highest valid field index. It equals TypeInfo.Fields.Count once
        /// construction, AddField or DeserializeFields completes.
        /// </summary>
        private int mSize;

        /// <summary>
        /// Rebuilds mExtensionFields with fresh default values for every field past the parent's,
        /// discarding any values held before. Names are indexed only from start on. The constructor
        /// passes 0 to index the parent's names as well. Deserialization passes mParentSize,
        /// because the parent names are already indexed by then.
        /// </summary>
        private void CreateExtensionFields(int start)
        {
            // Sized from the current field list, so the type information must already contain
            // every added field when this runs. With no added fields the array is empty, not null.
            mExtensionFields = new AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; ++i)
            {
                mIndexes[TypeInfo.Fields[i].Name] = i;
                if (i >= mParentSize)
                {
                    mExtensionFields[i - mParentSize]
                            = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
                }
            }
        }

        /// <summary>
        /// Appends one field at the next free index and returns that index. The caller must then
        /// set its value through the index.
        /// </summary>
        private int AddField(FieldDescription description)
        {
            // A duplicate name throws before anything changes, so a failed add leaves the type
            // information, the indexes and the values as they were.
            if (HasNamedField(description.Name))
            {
                throw NVNamedValues.NameExists(description.Name);
            }
            // Taken before the field list grows, so the new field's index is the old count. For
            // example, with 12 fields the new one gets index 12 and mSize becomes 13.
            int index = mSize;
            TypeInfo.Fields.Add(description);
            Indexes[description.Name] = index;
            var oldExtension = mExtensionFields;
            // The array grows by exactly one slot per added field, and each add copies every
            // existing slot into the new array.
            mExtensionFields = new AnyValue[oldExtension.Length + 1];
            Array.Copy(oldExtension, mExtensionFields, oldExtension.Length);
            mExtensionFields[oldExtension.Length] = NVNamedValues.CreateAnyValue(description);
            // Updated last, so the new index passes the range checks only once its value slot
            // exists.
            mSize = TypeInfo.Fields.Count;

            return index;
        }

        protected override Hashtable Indexes => mIndexes;

        /// <summary>
        /// All public constructors end here with type information that is already cloned or freshly
        /// built. The fromSubclass argument is not read here.
        /// </summary>
        private NVLocationRemapEx(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
            CreateExtensionFields(0);
            // Set after the extension array is built, so the size covers the parent fields plus
            // any fields the type information already carried.
            mSize = typeInfo.Fields.Count;
        }

        /// <summary>Creates a <see cref="NVLocationRemapEx"/>.</summary>
        /// <remarks>The newly created type may be used over the IDynamicNamedValues
        /// API.</remarks>
        public NVLocationRemapEx()
            : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        {
        }

        /// <summary>Creates a <see cref="NVLocationRemapEx"/> from
        /// custom type information.</summary>
        /// <remarks>The newly created type may be used over the IDynamicNamedValues
        /// API.</remarks>
        public NVLocationRemapEx(TypeInfo typeInfo)
            : this((TypeInfo)typeInfo.Clone(), false)
        {
        }

        /// <summary>Creates a <see cref="NVLocationRemapEx"/> from
        /// a list of additional fields.</summary>
        /// <remarks>The newly created type may be used over the IDynamicNamedValues
        /// API.</remarks>
        public NVLocationRemapEx(IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        /// <summary>
        /// The result is cloned again by the constructor this feeds. An empty list yields only the
        /// default fields. A name that repeats an existing field is not checked here.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            var ret = TypeInfoFactory.GetTypeInfo(typeof(NVLocationRemapEx));
            foreach (var adf in additionalFields)
            {
                ret.Fields.Add(adf);
            }
            return ret;
        }

        /// <summary>Returns the value of a field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <seealso cref="GetValueByName"/>
        public override object GetValueByIndex(int index)
        {
            // Any index below the parent's size, negative values included, goes to the base class,
            // which decides how to handle it. Only indexes at or above mSize are rejected here.
            // The same split appears in every typed getter and setter below.
            if (index < mParentSize)
            {
                return base.GetValueByIndex(index);
            }
            if (index >= mSize)
            {
                throw NVNamedValues.IndexOutOfBounds(index);
            }
            // The offset turns the field index into a slot in the extension array.
            return mExtensionFields[index - mParentSize].GetValue();
        }

        /// <summary>Sets the value of a field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The type of the value
        /// does not match the field type.</exception>
        /// <seealso cref="SetValueByName"/>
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

        /// <summary>Gets the value of a boolean field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not boolean.</exception>
        /// <seealso cref="GetBooleanByName"/>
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

        /// <summary>Sets the value of a boolean field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not boolean.</exception>
        /// <seealso cref="SetBooleanByName"/>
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

        /// <summary>Gets the value of a byte field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not byte.</exception>
        /// <seealso cref="GetByteByName"/>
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

        /// <summary>Sets the value of a byte field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not byte.</exception>
        /// <seealso cref="SetByteByName"/>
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

        /// <summary>Gets the value of a character field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not character.</exception>
        /// <seealso cref="GetCharByName"/>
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

        /// <summary>Sets the value of a character field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not character.</exception>
        /// <seealso cref="SetCharByName"/>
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

        /// <summary>Gets the value of a short integer field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not short integer.</exception>
        /// <seealso cref="GetShortByName"/>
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

        /// <summary>Sets the value of a short integer field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not short integer.</exception>
        /// <seealso cref="SetShortByName"/>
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

        /// <summary>Gets the value of an integer field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not integer.</exception>
        /// <seealso cref="GetIntByName"/>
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

        /// <summary>Sets the value of an integer field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not integer.</exception>
        /// <seealso cref="SetIntByName"/>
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

        /// <summary>Gets the value of a long integer field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not long integer.</exception>
        /// <seealso cref="GetLongByName"/>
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

        /// <summary>Sets the value of a long integer field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not long integer.</exception>
        /// <seealso cref="SetLongByName"/>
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

        /// <summary>Gets the value of a float field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not float.</exception>
        /// <seealso cref="GetFloatByName"/>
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

        /// <summary>Sets the value of a float field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not float.</exception>
        /// <seealso cref="SetFloatByName"/>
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

        /// <summary>Gets the value of a double field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <returns>The field value.</returns>
        /// <exception cref="Exception">The field type
        /// is not double.</exception>
        /// <seealso cref="GetDoubleByName"/>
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

        /// <summary>Sets the value of a double field by index.</summary>
        /// <param name="index">The index of the field.</param>
        /// <param name="value">The new value.</param>
        /// <exception cref="Exception">The field type
        /// is not double.</exception>
        /// <seealso cref="SetDoubleByName"/>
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
        /// Same index split as the public setters. Enum values for added fields are stored through
        /// their own AnyValue.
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

        /// <summary>This member copies all fields.</summary>
        /// <seealso cref="INamedValues.Clone"/>
        public override Object Clone()
        {
            // After the base copy, the type information, the indexes and every extension value are
            // replaced with copies. Adding a field to the clone or changing its values then leaves
            // this instance untouched, and the reverse holds as well.
            var ret = (NVLocationRemapEx)base.Clone();
            ret.CloneTypeInfo();
            ret.mIndexes = (Hashtable)ret.mIndexes.Clone();
            // The loop covers the whole extension array, so it also covers fields added after
            // construction.
            int size = mExtensionFields.GetLength(0);
            ret.mExtensionFields = new AnyValue[size];
            for (int i = 0; i < size; ++i)
            {
                ret.mExtensionFields[i]
                    = (AnyValue)mExtensionFields[i].Clone();
            }
            return ret;
        }

        /// <exclude />
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(
                SerializationInfo info,
                StreamingContext context)
        {
            // Parent fields are written first. Each added field is then stored under its own field
            // name, so reading it back depends on the type information holding the same names.
            base.SerializeFields(info, context);
            // Iterates over the field list, which AddField keeps one-to-one with the extension
            // slots.
            for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
            {
                mExtensionFields[i - mParentSize]
                        .Serialize(
                                info,
                                context,
                                TypeInfo.Fields[i].Name);
            }
        }

        /// <exclude />
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(
                SerializationInfo info,
                StreamingContext context)
        {
            // The extension array is rebuilt only when it is missing or too short for the current
            // field list. Rebuilding resets every added field to its default before the stored
            // values are read in.
            if (mExtensionFields == null
                    || (mExtensionFields.GetLength(0)
                            < TypeInfo.Fields.Count - mParentSize))
            {
                CreateExtensionFields(mParentSize);
            }
            // Set before the reads below so the range checks and the loop bound match the restored
            // field list.
            mSize = TypeInfo.Fields.Count;
            // Parent fields are restored before the added ones, mirroring the order used in
            // SerializeFields.
            base.DeserializeFields(info, context);
            // Each added field is read back by its name from the field list.
            for (int i = mParentSize; i < mSize; ++i)
            {
                mExtensionFields[i - mParentSize]
                        .Deserialize(
                                info,
                                context,
                                TypeInfo.Fields[i].Name);
            }
        }

        /// <summary>
        /// Add additional field.
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="type">The data type of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, TypeInfo type, object value)
        {
            // Whether the new field accepts null comes from the given type's own nullability.
            AddField(new FieldDescription(name, type, type.IsNullable), value);
        }

        /// <summary>
        /// Add additional field.
        /// </summary>
        /// <param name="description">The description of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(FieldDescription description, object value)
        {
            // If setting the value throws, for example on a type mismatch, the field stays added
            // and keeps its default value.
            int index = AddField(description);
            SetValueByIndex(index, value);
        }

        /// <summary>
        /// Add additional field.
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, bool value)
        {
            // Typed overloads always create non-nullable fields and set the value through the
            // matching typed setter, so that setter's type check applies to the new field.
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(bool)),
                            false));
            // The index returned above always lies past the parent fields, so the setter writes to
            // the extension slot.
            SetBooleanByIndex(index, value);
        }

        /// <summary>
        /// Add additional field
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, byte value)
        {
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(byte)),
                            false));
            SetByteByIndex(index, value);
        }

        /// <summary>
        /// Add additional field
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, char value)
        {
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(char)),
                            false));
            SetCharByIndex(index, value);
        }

        /// <summary>
        /// Add additional field
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, short value)
        {
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(short)),
                            false));
            SetShortByIndex(index, value);
        }

        /// <summary>
        /// Add additional field
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, int value)
        {
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(int)),
                            false));
            SetIntByIndex(index, value);
        }

        /// <summary>
        /// Add additional field
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, long value)
        {
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(long)),
                            false));
            SetLongByIndex(index, value);
        }

        /// <summary>
        /// Add additional field
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, float value)
        {
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(float)),
                            false));
            SetFloatByIndex(index, value);
        }

        /// <summary>
        /// Add additional field
        /// </summary>
        /// <param name="name">The name of the new field.</param>
        /// <param name="value">The value of the new field.</param>
        public void AddField(Identifier name, double value)
        {
            int index = AddField(
                    new FieldDescription(
                            name,
                            TypeInfoFactory.GetTypeInfo(typeof(double)),
                            false));
            SetDoubleByIndex(index, value);
        }
    }
}
