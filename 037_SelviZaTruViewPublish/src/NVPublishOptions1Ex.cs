/*
 * Extends the NVPublishOptions1 named-value structure with fields that can be added at run time.
 * Each instance carries its own TypeInfo, name-to-index table and array of extension values. Field
 * indexes below mParentSize, the parent's declared field count, are served by the base class.
 * Indexes from mParentSize up to mSize belong to mExtensionFields at offset index minus
 * mParentSize. AddField appends a description to the instance's TypeInfo, registers its name and
 * grows the value array by one, after which a typed setter stores the initial value. Clone,
 * SerializeFields and DeserializeFields handle the extension part after the base class has handled
 * its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.Cyclone;
#region Namespace: SelviZa.TruViewPublish:com.SelviZa.TruViewPublish

namespace SelviZa.TruViewPublish
{
    #region Structure: PublishOptions1Ex
    /// <summary>
    /// Type: SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishOptions1Ex
    /// </summary>
    [System.Serializable, System.Reflection.Obfuscation(Exclude=true,ApplyToMembers=true), ExtendedNamedValues, TypeInfoAttribute(@"SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishOptions1Ex",TypeCategory.NamedValues,@"SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublishOptionsEx")]
    public sealed class NVPublishOptions1Ex : NVPublishOptions1, IDynamicNamedValues
    {
        // Fields
        #region Extension Fields data members for Structure: PublishOptions1Ex

        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPublishOptions1Ex));
        /// <summary>
        /// mParentSize is computed from mParentTypeInfo, so these static initializers must keep
        /// this textual order. mParentSize is the boundary between base-class indexes and extension
        /// indexes.
        /// </summary>
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPublishOptions1));
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
        /// <summary>
        /// Holds only the extension values; slot 0 corresponds to field index mParentSize.
        /// </summary>
        private NVNamedValues.AnyValue[] mExtensionFields;
        /// <summary>
        /// Total field count including parent fields, used as the exclusive upper bound in every
        /// index check. It is kept equal to mParentSize plus mExtensionFields.Length.
        /// </summary>
        private int mSize;


        /// <summary>
        /// Allocates a fresh value array sized to the extension fields TypeInfo currently lists,
        /// discarding any earlier values, and registers field names from start onward in Indexes.
        /// With start 0 the parent's names are registered too, but only indexes at or past
        /// mParentSize get an AnyValue created from their description. Example: with 12 fields,
        /// mParentSize 10 and start 0, names 0 to 11 are registered and an array of length 2 is
        /// filled for fields 10 and 11.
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

        private int AddField(FieldDescription description)
        {
            // The duplicate check comes before any change, so a rejected name leaves TypeInfo,
            // Indexes and the array untouched.
            if (HasNamedField(description.Name))
                throw NVNamedValues.NameExists(description.Name);
            // The new field takes the next index after all existing ones. With 10 parent fields
            // and one extension, mSize is 11, so the field gets index 11 and array slot 1.
            int index = mSize;
            TypeInfo.Fields.Add(description);
            Indexes[description.Name] = index;
            // The array grows by exactly one per call, copying existing values so earlier
            // extension fields keep what they held.
            NVNamedValues.AnyValue[] expanded = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
            Array.Copy(mExtensionFields, expanded, mExtensionFields.Length);
            expanded[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
            mExtensionFields = expanded;
            // mSize is updated last, which lets the new index pass the bounds checks in the setter
            // that the public AddField overloads call next.
            mSize = TypeInfo.Fields.Count;
            return index;
        }
        #endregion
        
        // Methods:
        #region Methods Extension Fields for Structure: PublishOptions1Ex
        
        
        private Hashtable mIndexes = new Hashtable();

        
        /// <summary>
        /// Shared by the public constructors, each of which passes a cloned TypeInfo. The mIndexes
        /// initializer runs before the base constructor in C#, so Indexes is already non-null while
        /// the base is built. CreateExtensionFields(0) then registers every field name and creates
        /// the extension values. mSize is taken from the same TypeInfo, so bounds checks cover all
        /// fields it lists.
        /// </summary>
        private NVPublishOptions1Ex(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
            CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }
        /// <summary>
        /// Starts from a clone of the static default TypeInfo rather than the static object itself.
        /// </summary>
        public NVPublishOptions1Ex()
            :
            this((TypeInfo) mDefaultTypeInfo.Clone(), false)
        {
        }

        /// <summary>
        /// Clones the given TypeInfo before use; any fields it lists past mParentSize become
        /// extension fields with fresh values.
        /// </summary>
        public NVPublishOptions1Ex(TypeInfo typeInfo)
            : this((TypeInfo)typeInfo.Clone(), false)
        {
        }
        /// <summary>
        /// Indexes for the added descriptions follow the fields already in the factory's TypeInfo,
        /// in list order.
        /// </summary>
        public NVPublishOptions1Ex(IList<FieldDescription> additionalFields)
            :
            this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        /// <summary>
        /// Appends each description after the fields the factory reports for this type; an empty
        /// list yields that TypeInfo with nothing added.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            TypeInfo info = TypeInfoFactory.GetTypeInfo(typeof (NVPublishOptions1Ex));
            foreach (FieldDescription description in additionalFields)
            {
                info.Fields.Add(description);
            }
            return info;
        }

        /// <summary>
        /// Returns the per-instance table rather than a shared one, so names added by AddField are
        /// registered only in this object.
        /// </summary>
        protected override Hashtable Indexes
        {
            get { return mIndexes; }
        }

        /// <summary>
        /// Routing rule shared by all the typed accessors below: an index below mParentSize goes to
        /// the base class, and an index from mParentSize to mSize minus one maps to
        /// mExtensionFields[index - mParentSize]. Anything at or above mSize throws
        /// IndexOutOfBounds. Example with 10 parent fields and 2 extensions: 3 goes to the base, 11
        /// reads slot 1 and 12 throws. Negative indexes fall into the base branch.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            if (index < mParentSize) return base.GetValueByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetValue();
        }
        /// <summary>
        /// Same routing as GetValueByIndex; the bounds check is only made on the extension branch.
        /// </summary>
        public override void SetValueByIndex(int index, object value)
        {
            if (index < mParentSize)
                base.SetValueByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetValue(value);
            }
        }
        /// <summary>
        /// Typed getters repeat the routing and read an extension slot through the AnyValue method
        /// of the same type.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            if (index < mParentSize) return base.GetBooleanByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetBoolean();
        }
        /// <summary>
        /// Typed setters route like SetValueByIndex and are what the matching AddField overloads
        /// call to store the initial value.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            if (index < mParentSize)
                base.SetBooleanByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetBoolean(value);
            }
        }
        public override byte GetByteByIndex(int index)
        {
            if (index < mParentSize) return base.GetByteByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetByte();
        }
        public override void SetByteByIndex(int index, byte value)
        {
            if (index < mParentSize)
                base.SetByteByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetByte(value);
            }
        }
        public override char GetCharByIndex(int index)
        {
            if (index < mParentSize) return base.GetCharByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetChar();
        }
        public override void SetCharByIndex(int index, char value)
        {
            if (index < mParentSize)
                base.SetCharByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetChar(value);
            }
        }
        public override short GetShortByIndex(int index)
        {
            if (index < mParentSize) return base.GetShortByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetShort();
        }
        public override void SetShortByIndex(int index, short value)
        {
            if (index < mParentSize)
                base.SetShortByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetShort(value);
            }
        }
        public override int GetIntByIndex(int index)
        {
            if (index < mParentSize) return base.GetIntByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetInt();
        }
        public override void SetIntByIndex(int index, int value)
        {
            if (index < mParentSize)
                base.SetIntByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetInt(value);
            }
        }
        public override long GetLongByIndex(int index)
        {
            if (index < mParentSize) return base.GetLongByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetLong();
        }
        public override void SetLongByIndex(int index, long value)
        {
            if (index < mParentSize)
                base.SetLongByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetLong(value);
            }
        }
        public override float GetFloatByIndex(int index)
        {
            if (index < mParentSize) return base.GetFloatByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetFloat();
        }
        public override void SetFloatByIndex(int index, float value)
        {
            if (index < mParentSize)
                base.SetFloatByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetFloat(value);
            }
        }
        public override double GetDoubleByIndex(int index)
        {
            if (index < mParentSize) return base.GetDoubleByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            return mExtensionFields[index - mParentSize].GetDouble();
        }
        public override void SetDoubleByIndex(int index, double value)
        {
            if (index < mParentSize)
                base.SetDoubleByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetDouble(value);
            }
        }
        /// <summary>
        /// Protected, unlike the other setters; it routes ApiEnum values the same way.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            if (index < mParentSize)
                base.SetApiEnumByIndex(index, value);
            else
            {
                if (index >= mSize)
                    throw NVNamedValues.IndexOutOfBounds(index);
                mExtensionFields[index - mParentSize].SetApiEnum(value);
            }
        }

        #endregion

        // Methods for Extension Mechanism
        public override object Clone()
        {
            // base.Clone produces the copy. The following lines give the copy its own TypeInfo,
            // name table and extension values, so it does not share these objects with the
            // original.
            NVPublishOptions1Ex obj = (NVPublishOptions1Ex)base.Clone();
            obj.CloneTypeInfo();
            // Hashtable.Clone is shallow, which is enough here because the table holds only field
            // names mapped to boxed indexes.
            obj.mIndexes = (System.Collections.Hashtable)(obj.mIndexes.Clone());
            // Each AnyValue is cloned individually; copying only the array would leave both
            // objects holding the same value objects.
            int length = this.mExtensionFields.GetLength(0);
            obj.mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[length];
            for (int i = 0; i < length; i++) {
                obj.mExtensionFields[i] = (SelviZa.ApiFramework.Core.NVNamedValues.AnyValue)(this.mExtensionFields[i].Clone());
            }
            return obj;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base fields are written first, then extension fields follow under their field names,
            // so a reader matches them by name.
            base.SerializeFields(info, context);
            for (int i = mParentSize; i < TypeInfo.Fields.Count; i++) {
                mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Rebuilds the value array when it is missing or shorter than TypeInfo's extension
            // count. Starting at mParentSize registers only extension names and leaves parent
            // indexes to the base class.
            if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize)) {
                CreateExtensionFields(mParentSize);
            }
            // mSize must match TypeInfo before the base call and the read loop, since both the
            // loop bound and the index checks use it.
            mSize = TypeInfo.Fields.Count;
            base.DeserializeFields(info, context);
            for (int i = mParentSize; i < mSize; i++) {
                // Each extension value is read under the same field name SerializeFields wrote it
                // with.
                mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        #region Extensions to Structure: PublishOptions1Ex definitions

        //_ExtensionIncludeBegin_PublishOptions1Ex
        public void AddField(Identifier name, TypeInfo type, object value) {
            // The nullable flag of the new field is taken from the type's IsNullable.
            AddField(new FieldDescription(name,type,type.IsNullable),value);
        }
        public void AddField(FieldDescription description, object value) {
            // A duplicate name throws inside AddField before anything changes. Otherwise the
            // returned index equals the old mSize, so SetValueByIndex stores into the new
            // extension slot.
            int index=AddField(description);
            SetValueByIndex(index,value);
        }

        public void AddField(Identifier name, bool value) {
            // Each primitive overload declares a non-nullable field whose TypeInfo comes from the
            // factory for the matching System type. It stores the value with the setter of the
            // same type; for example, an int goes through SetIntByIndex.
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Boolean)),false));
            SetBooleanByIndex(index,value);
        }
        public void AddField(Identifier name, byte value) {
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Byte)),false));
            SetByteByIndex(index,value);
        }
        public void AddField(Identifier name, char value) {
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Char)),false));
            SetCharByIndex(index,value);
        }
        public void AddField(Identifier name, short value) {
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Int16)),false));
            SetShortByIndex(index,value);
        }
        public void AddField(Identifier name, int value) {
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Int32)),false));
            SetIntByIndex(index,value);
        }
        public void AddField(Identifier name, long value) {
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Int64)),false));
            SetLongByIndex(index,value);
        }
        public void AddField(Identifier name, float value) {
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Single)),false));
            SetFloatByIndex(index,value);
        }
        public void AddField(Identifier name, double value) {
            int index=AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Double)),false));
            SetDoubleByIndex(index,value);
        }
        //_ExtensionIncludeEnd_PublishOptions1Ex

        #endregion
    }
    #endregion


}
#endregion
