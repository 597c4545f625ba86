#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;

using SelviZa.Exceptions;

#endregion

namespace SelviZa.ApiFramework.Core
{
    /// <summary>Cookie supporting mutable field list, used when a NVMessage subclass is defined with flexible fields.</summary>
    /// <remarks>
    /// Direct access to this class is to be avoided unless it is for the <see cref="NVNamedValues.IsFlexible"/> purpose.
    /// </remarks>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [ExtendedNamedValues]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    public sealed class NVCookieEx : NVCookie, IDynamicNamedValues
    {
        /// <summary>
        /// Shared template; every public constructor clones it or a passed type info before use, so
        /// adding fields to one cookie never changes another's layout.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieEx));
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookie));
        /// <summary>
        /// Count of fields owned by NVCookie. Indexes below this go to the base class and indexes
        /// from it up go to mExtensionFields, so extension slot i holds field mParentSize + i.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        /// <summary>
        /// Holds only the fields past the parent's, in TypeInfo order. Its length is
        /// TypeInfo.Fields.Count - mParentSize.
        /// </summary>
        private NVNamedValues.AnyValue[]    mExtensionFields;
        /// <summary>
        /// Maps field name to absolute index for this instance only. It is returned through the
        /// Indexes override so that name lookups in the base class see added fields.
        /// </summary>
        private Hashtable                   mIndexes            = new Hashtable();
        /// <summary>
        /// One past the highest valid index. Index checks below compare against it, so it must
        /// match TypeInfo.Fields.Count after every change to the field list.
        /// </summary>
        private int                         mSize;

        #region Constructor and field management
        /// <summary> Creates an Cookie with mutable fields.</summary>
        /// <remarks>
        /// This add-on to the API should normally be used through the self-created method ProtocolXX.SelfCreateCookieEx()
        /// </remarks>
        private NVCookieEx(TypeInfo typeInfo, bool fromSubclass) 
            : base(typeInfo, true)
        {
            // Starting at 0 records every field name, parent fields included, in mIndexes. Slots
            // are created only for fields at or past mParentSize.
            CreateExtensionFields(0);
            // With a plain NVCookieEx type info this equals mParentSize, so no extension index is
            // valid until AddField is called.
            mSize = typeInfo.Fields.Count;
        }

        /// <summary> Creates an empty Cookie with mutable fields. </summary>
        /// <remarks>
        /// This add-on to the API should normally be used through the self-created method ProtocolXX.SelfCreateCookieEx()
        /// </remarks>
        public NVCookieEx()
            : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
        { }

        /// <summary> Creates an Cookie with mutable fields, copy of the type info structure.</summary>
        /// <remarks> If only NFMessage class is required, additional mutable fields can be created 
        /// based on the original typeInfo.  This add-on to the API should normally be used through the 
        /// self-created method ProtocolXX.SelfCreateCookieEx()
        /// </remarks>
        public NVCookieEx(TypeInfo typeInfo)
            : this((TypeInfo)typeInfo.Clone(), false)
        { }

        /// <summary> Creates an Cookie with mutable fields, from a list of fields.</summary>
        /// <remarks> The list is copied.
        /// </remarks>
        public NVCookieEx(IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {}

        private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
        {
            // This result is cloned again by the public constructor it feeds, so the caller's list
            // and the shared template stay untouched. The fields are appended after the parent's,
            // so they get indexes from mParentSize upward.
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieEx));

            foreach (FieldDescription field in additionalFields)
                typeInfo.Fields.Add(field);

            return typeInfo;
        }

        private void CreateExtensionFields(int start)
        {
            // The array is always reallocated at full extension length, even for a nonzero start.
            // Slots below start are filled again only when start is at most mParentSize.
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int i = start; i < TypeInfo.Fields.Count; ++i) {
                // A repeated name in TypeInfo.Fields overwrites the earlier entry, so the last
                // index wins here. AddField is the path that rejects duplicates.
                mIndexes[TypeInfo.Fields[i].Name] = i;

                if(i >= mParentSize)
                    mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
            }
        }

        private int AddField(FieldDescription description)
        {
            // Throws before anything is changed, so a rejected name leaves the type info, the
            // indexes and the slots as they were.
            if (HasNamedField(description.Name))
                throw NVNamedValues.NameExists(description.Name);

            // The new field goes at the end. For example, with 5 parent fields and 2 added ones,
            // mSize is 7 and the new field gets index 7 and extension slot 2.
            int     index               = mSize;

            // Order matters here: the description is appended before the slot array grows, and
            // mSize is updated last.
            TypeInfo.Fields.Add(description);

            Indexes[description.Name] = index;

            // Expand extension fields
            NVNamedValues.AnyValue[]    newExtensionFields  = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];

            // Existing slot objects are moved, not copied, so values set earlier stay in place.
            Array.Copy(mExtensionFields, newExtensionFields, mExtensionFields.Length);

            newExtensionFields[mExtensionFields.Length]     = NVNamedValues.CreateAnyValue(description);
            mExtensionFields                                = newExtensionFields;
            // Only now do index checks accept the new index. Until this line, SetValueByIndex on
            // it would throw IndexOutOfBounds.
            mSize                                           = TypeInfo.Fields.Count;

            return index;
        }

        /// <summary>
        /// The base class resolves names through this table, so it must hold parent and extension
        /// names alike.
        /// </summary>
        protected override Hashtable Indexes
        {
            get { return mIndexes; }
        }
        #endregion

        #region Indexed Getter and Setter operations

        public override object GetValueByIndex(int index)
        {
            // Parent fields keep their storage and checks in NVCookie. From here to the end of the
            // region, every accessor splits at mParentSize the same way.
            if (index < mParentSize)
                return base.GetValueByIndex(index);
            // Negative indexes go to the base class, which does its own checking there.
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
            // The slot's own typed accessor decides whether the stored kind matches the request.
            return mExtensionFields[index - mParentSize].GetValue();
        }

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

        public override bool GetBooleanByIndex(int index)
        {
            if (index < mParentSize)
                return base.GetBooleanByIndex(index);
            if (index >= mSize)
                throw NVNamedValues.IndexOutOfBounds(index);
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
        /// This is protected, like its base member, because enum values reach it only through the
        /// base class's typed setters.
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

        #endregion

        #region Clone, Serialization

        //  Creates a deep copy of this cookie
        //  
        public override object Clone()
        {
            // The base clone can share references with this cookie. The type info, the index table
            // and the slots are each replaced below, so later AddField calls on either copy don't
            // affect the other.
            NVCookieEx  e   = (NVCookieEx)base.Clone();

            e.CloneTypeInfo();

            // The table holds only strings and boxed ints, so a shallow clone is enough to
            // separate the copies.
            e.mIndexes      = (Hashtable)e.mIndexes.Clone();

            int         n   = mExtensionFields.GetLength(0);

            e.mExtensionFields = new NVNamedValues.AnyValue[n];
            for(int i=0; i<n; ++i)
                e.mExtensionFields[i] = (NVNamedValues.AnyValue) mExtensionFields[i].Clone();

            return e;
         }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);
            // Extension fields are written under their own field names, after the parent's. The
            // reader must therefore hold the same added fields in the same order.
            for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
                mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // After deserialization the slot array can be missing or shorter than the type info.
            // It is then rebuilt from the current type info; otherwise the existing slots are
            // reused.
            if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
                CreateExtensionFields(mParentSize);
            // This must be set before reading values so that index checks cover every field in the
            // received type info.
            mSize = TypeInfo.Fields.Count;
            base.DeserializeFields(info, context);
            for (int i = mParentSize; i < mSize; ++i)
                mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
        }
        #endregion

        #region Additional fields API

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="type">TypeInfo for the field.</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,object)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, TypeInfo type, object value)
        {
            // Nullability is taken from the field's type info. The typed overloads below always
            // register their fields as not nullable.
            AddField(new FieldDescription(name, type, type.IsNullable), value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="description">Description as FieldDescription.</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,object)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(FieldDescription description, object value)
        {
            // The field is registered first and its value set second. If setting the value throws,
            // the field stays added with its default value.
            int     index   = AddField(description);

            SetValueByIndex(index, value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,bool)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, bool value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
            SetBooleanByIndex(index, value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,byte)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, byte value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(Byte)), false));
            SetByteByIndex(index, value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,char)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, char value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
            SetCharByIndex(index, value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,short)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, short value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
            SetShortByIndex(index, value);
        }
        
        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,int)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, int value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
            SetIntByIndex(index, value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,long)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, long value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
            SetLongByIndex(index, value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,float)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, float value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
            SetFloatByIndex(index, value);
        }

        /// <summary> Dynamically adds all additional field to the fields of the Cookie. </summary>
        /// <param name="name">A valid API Identifier (e.g. no spaces).</param>
        /// <param name="value">Field value.</param>
        /// <remarks> Adds more fields than <see cref="AddFlexibleField(Identifier,double)"/>
        /// Additional fields are not standard data API fields and require that the recipient of the message share 
        /// any interpretation given. The intended use of additional fields is in prototyping and temporary testing.
        /// </remarks>
        public void AddField(Identifier name, double value)
        {
            int     index   = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
            SetDoubleByIndex(index, value);
        }
#endregion
    }
}
