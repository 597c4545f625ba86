namespace SelviZa.TruViewPublish {
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Reflection;
    using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
    using System.Security.Permissions;
    using SelviZa.ApiFramework.Core;

    /// <summary>
    /// A publisher info record that holds the fixed fields declared by NVPublisherInfo plus any
    /// number of extra named fields. Indexes below mParentSize are served by the base class, and
    /// indexes from mParentSize up to mSize are served by mExtensionFields.
    /// </summary>
    [TypeInfo ("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublisherInfoEx", (TypeCategory)1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [ExtendedNamedValues]
    [System.Serializable()]
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    public sealed class NVPublisherInfoEx : NVPublisherInfo {
        private static readonly TypeInfo mDefaultTypeInfo = (TypeInfo) TypeInfoFactory.GetTypeInfo (typeof (NVPublisherInfoEx));
        private static readonly TypeInfo mParentTypeInfo = (TypeInfo) TypeInfoFactory.GetTypeInfo (typeof (NVPublisherInfo));
        /// <summary>
        /// This is the count of fields the base class stores itself. Extension field i is kept at
        /// mExtensionFields[i - mParentSize], so with 5 parent fields, index 7 maps to slot 2.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
        /// <summary>
        /// This maps every field name, fixed or extra, to its index. It replaces the base Indexes
        /// so that added fields can be found by name.
        /// </summary>
        private Hashtable mIndexes = new Hashtable ();
        private NVNamedValues.AnyValue[] mExtensionFields = null;
        /// <summary>
        /// This is the total field count, fixed plus extra, and it is the exclusive upper bound for
        /// index access. It must be kept equal to TypeInfo.Fields.Count after every add or
        /// deserialize.
        /// </summary>
        private int mSize;

        /// <summary>
        /// The fromSubclass flag is not read. The base class gets true, and this class builds its
        /// own extension storage and index map from the TypeInfo it is given.
        /// </summary>
        private NVPublisherInfoEx (TypeInfo typeInfo, 
                bool fromSubclass) : base (typeInfo, true) {
            // Starting at 0 registers every field name, including the parent ones, in this
            // instance's own Indexes table.
            CreateExtensionFields (0);
            this.mSize = typeInfo.Fields.Count;
        }

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public NVPublisherInfoEx () : this (
                (TypeInfo) NVPublisherInfoEx.mDefaultTypeInfo.Clone (), 
                false) {}

        /// <summary>
        /// Standard Constructor, you should not add additional
        /// fields to the copied TypeInfo.
        /// </summary>
        /// <param name="typeInfo"> the type info to copy </param>
        public NVPublisherInfoEx (TypeInfo typeInfo) : this (
                (TypeInfo) typeInfo.Clone (), false) {}

        /// <summary>
        /// Standard Constructor, you may NOT declare a subset of
        /// these fields, it declares the whole type with fixed and
        /// dynamic fields. It is illegal to call this methods with
        /// a subset of these fields.
        /// </summary>
        /// <param name="additionalFields"> a list of fields to
        /// dynamically add to the NamedValues collection </param>
        public NVPublisherInfoEx (IList<FieldDescription> additionalFields) 
                : this (CreateTypeInfoFromFields (additionalFields)) {}

        /// <summary>
        /// This takes the TypeInfo from the factory and appends the extra fields after the fixed
        /// ones, so that every extra field gets an index of mParentSize or higher. The result is
        /// cloned again by the constructor it is passed to.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields (
                IList<FieldDescription> additionalFields) {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo (
                typeof (NVPublisherInfoEx));
            foreach (FieldDescription fieldDesc in additionalFields) {
                typeInfo.Fields.Add (fieldDesc);
            }
            return typeInfo;
        }

        /// <summary>
        /// Create all extension fields.
        /// </summary>
        /// <param name="start"> the index in the type info of the
        /// first field to add to the Indexes map </param>
        private void CreateExtensionFields (int start) {
            // create all fields which weren't specified by
            // the base class (we may add some here)
            this.mExtensionFields = new NVNamedValues.AnyValue [
                TypeInfo.Fields.Count - NVPublisherInfoEx.mParentSize];

            // Fields below start are assumed to be registered already. The extension array is
            // still rebuilt in full, so any slot below start that belongs to an extension field
            // stays null.
            for (int i = start; i < TypeInfo.Fields.Count; i++) {
                Indexes [TypeInfo.Fields [i].Name] = i;

                // Only fields beyond the parent's count need storage here. The parent fields keep
                // their values in the base class.
                if (i >= NVPublisherInfoEx.mParentSize) {
                    this.mExtensionFields [i - NVPublisherInfoEx.mParentSize] = 
                        NVNamedValues.CreateAnyValue (TypeInfo.Fields [i]);
                }
            }
        }

        /// <summary>
        /// Adds a field to our TypeInfo, the extension
        /// fields and the indexes map.
        /// </summary>
        /// <param name="description"> a FieldDescription instance
        /// declaring name and type of the field to add. Please
        /// note that you have to add a value afterwards via
        /// SetValueByIndex or one of the typed setters </param>
        /// <returns> the index of the new field </returns>
        private int AddField (FieldDescription description) {
            // A name that already exists is rejected before anything changes, so a failed add
            // leaves TypeInfo, Indexes and the array untouched.
            if (HasNamedField (description.Name)) {
                throw NVNamedValues.NameExists (description.Name);
            }

            // calculate index
            int index = this.mSize;

            // add the field description to our TypeInfo
            TypeInfo.Fields.Add (description);

            // register the index for lookup by name
            Indexes [description.Name] = index;

            // clone extension field array
            NVNamedValues.AnyValue[] newExtensionFields =
                new NVNamedValues.AnyValue[
                mExtensionFields.Length + 1];

            // The array grows by copying into a new one. This costs O(n) per add, and existing
            // values keep their slots because their indexes never shift.
            System.Array.Copy (
                mExtensionFields,
                newExtensionFields,
                mExtensionFields.Length);

            // add the new value
            newExtensionFields [mExtensionFields.Length] =
                NVNamedValues.CreateAnyValue (description);

            // replace extension field array
            mExtensionFields = newExtensionFields;

            // update size
            this.mSize = TypeInfo.Fields.Count;

            // return index of new field
            return index;
        }

        /// <summary>
        /// The base class resolves names through this property, so added fields become reachable by
        /// name as soon as AddField registers them.
        /// </summary>
        protected override Hashtable Indexes {
            get {
                return this.mIndexes;
            }
        }

        /// <summary>
        /// The same three-way split is used by every typed getter and setter below. Indexes under
        /// mParentSize go to the base class, indexes at or above mSize throw, and the rest go to
        /// the extension slot. A negative index counts as below mParentSize and is passed to the
        /// base class.
        /// </summary>
        public override object GetValueByIndex (int index) {
            if (index < mParentSize) {
                return base.GetValueByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetValue ();
        }

        /// <summary>
        /// Values are stored in the AnyValue slot made for that field's description, so any type
        /// conversion or checking is done by AnyValue.
        /// </summary>
        public override void SetValueByIndex (int index, object value) {
            if (index < mParentSize) {
                base.SetValueByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetValue (value);
        }

        // Primitive types

        public override bool GetBooleanByIndex (
                    int index) {
            // This is a typed read of an extension slot. Its range rules are the same as
            // GetValueByIndex.
            if (index < mParentSize) {
                return base.GetBooleanByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetBoolean ();
        }

        public override void SetBooleanByIndex (
                    int index, 
                    bool value) {
            if (index < mParentSize) {
                base.SetBooleanByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetBoolean (value);
        }

        public override byte GetByteByIndex (int index) {
            if (index < mParentSize) {
                return base.GetByteByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetByte ();
        }

        public override void SetByteByIndex (int index, byte value) {
            if (index < mParentSize) {
                base.SetByteByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetByte (value);
        }

        public override char GetCharByIndex (int index) {
            if (index < mParentSize) {
                return base.GetCharByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetChar ();
        }

        public override void SetCharByIndex (int index, char value) {
            if (index < mParentSize) {
                base.SetCharByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetChar (value);
        }

        public override short GetShortByIndex (int index) {
            if (index < mParentSize) {
                return base.GetShortByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetShort ();
        }

        public override void SetShortByIndex (
                int index, 
                short value) {
            if (index < mParentSize) {
                base.SetShortByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetShort (value);
        }

        public override int GetIntByIndex (int index) {
            if (index < mParentSize) {
                return base.GetIntByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetInt ();
        }

        public override void SetIntByIndex (int index, int value) {
            if (index < mParentSize) {
                base.SetIntByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetInt (value);
        }

        public override long GetLongByIndex (int index) {
            if (index < mParentSize) {
                return base.GetLongByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetLong ();
        }

        public override void SetLongByIndex (int index, long value) {
            if (index < mParentSize) {
                base.SetLongByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetLong (value);
        }

        public override float GetFloatByIndex (int index) {
            if (index < mParentSize) {
                return base.GetFloatByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [index - NVPublisherInfoEx.mParentSize].GetFloat ();
        }

        public override void SetFloatByIndex (int index, float value) {
            if (index < mParentSize) {
                base.SetFloatByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetFloat (value);
        }

        public override double GetDoubleByIndex (int index) {
            if (index < mParentSize) {
                return base.GetDoubleByIndex (index);
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            return mExtensionFields [
                index - NVPublisherInfoEx.mParentSize
            ].GetDouble ();
        }

        public override void SetDoubleByIndex (int index, double value) {
            if (index < mParentSize) {
                base.SetDoubleByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetDouble (value);
        }

        /// <summary>
        /// Enum values for extension fields are stored through AnyValue.SetApiEnum. This setter is
        /// protected, so callers outside this type set enums through SetValueByIndex.
        /// </summary>
        protected override void SetApiEnumByIndex (
                int index, ApiEnum value) {
            if (index < mParentSize) {
                base.SetApiEnumByIndex (index, value);
                return;
            }

            if (index >= mSize) {
                throw NVNamedValues.IndexOutOfBounds (index);
            }

            this.mExtensionFields [index - NVPublisherInfoEx.mParentSize].SetApiEnum (value);
        }

        // -- cloning

        public override object Clone () {
            // The base clone copies references only. The type info, the index map and each
            // AnyValue are then copied one by one, so that adding a field or setting a value on
            // one instance does not change the other.
            NVPublisherInfoEx clone = 
                (NVPublisherInfoEx) base.Clone ();

            // clone type info
            clone.CloneTypeInfo ();

            // clone indexes
            clone.mIndexes = (Hashtable) clone.mIndexes.Clone ();

            // clone extension fields
            int length = mExtensionFields.GetLength (0);
            // Each slot is cloned on its own, so the two instances do not share the AnyValue
            // objects.
            clone.mExtensionFields = new NVNamedValues.AnyValue[length];

            for (int i = 0; i < length; ++i) {
                clone.mExtensionFields [i] =
                    (NVNamedValues.AnyValue) mExtensionFields [i].Clone ();
            }

            return clone;
        }

        // -- serializable

        [SecurityPermission (SecurityAction.LinkDemand, 
                Flags=SecurityPermissionFlag.SerializationFormatter)]
        // tell compiler not to give us a security warning telling
        // us that SecurityPermissionAttribute will only be checked
        // for immediate implementers of ISerializable, information
        // which in this case we don't need because we're
        // implementing GetObjectData and we're sealed
#pragma warning disable 618, 672
        public override void SerializeFields (
                    SerializationInfo info, 
                    StreamingContext context) {
            // The base fields are written first. The extension fields are then written under their
            // field names, in TypeInfo order.
            base.SerializeFields (info, context);

            // The upper bound is TypeInfo.Fields.Count and not mSize. The two match as long as
            // every add goes through AddField.
            for (int i = NVPublisherInfoEx.mParentSize; i < TypeInfo.Fields.Count; ++i) {
                this.mExtensionFields [
                    i - NVPublisherInfoEx.mParentSize
                ].Serialize (info, context, 
                        TypeInfo.Fields [i].Name);
            }
        }
#pragma warning restore 618, 672

        [SecurityPermission (SecurityAction.LinkDemand, 
                Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields (
                    SerializationInfo info, 
                    StreamingContext context) {
            // After deserialization the array may be missing or too short for the TypeInfo. In
            // that case the extension storage is rebuilt and only the extension names are
            // registered again.
            if (null == this.mExtensionFields || 
                mExtensionFields.GetLength (0) < 
                TypeInfo.Fields.Count - NVPublisherInfoEx.mParentSize) {
                CreateExtensionFields (NVPublisherInfoEx.mParentSize);
            }

            // mSize must be reset before the range checks are used, because it is not rebuilt by
            // the constructor on this path.
            this.mSize = TypeInfo.Fields.Count;

            // The base fields must be restored before the extension loop runs. Extension values
            // are then read by name into slots made from the current TypeInfo.
            base.DeserializeFields (info, context);

            for (int i = NVPublisherInfoEx.mParentSize; i < this.mSize; ++i) {
                // create type per TypeInfo
                this.mExtensionFields [
                    i - NVPublisherInfoEx.mParentSize
                ].Deserialize (info, context, 
                        TypeInfo.Fields [i].Name);
            }
        }

        // -- additional accessors

        /// <summary>
        /// this variant adds a struct or class type defined
        /// via UserTypeInfo
        /// 
        /// IMPORTANT: only call with the original NVNamedValues
        /// instance, clones will not carry the additional fields. </summary>
        /// <param name="name"> the name of the new field </param>
        /// <param name="type"> the type of the new field,
        /// if nullable declare so via type.IsNullable </param>
        /// <param name="value"> the initial value (or null if nullable) </param>
        public void AddField (Identifier name, 
                TypeInfo type, object value) {
            // The field is nullable exactly when the given type says so. The value is then set
            // through SetValueByIndex.
            AddField (new FieldDescription (name, type, type.IsNullable), value);
        }

        /// <summary>
        /// this variant adds additional fields as described
        /// with an instance of FieldDescription.
        ///
        /// IMPORTANT: only call with the original NVNamedValues
        /// instance, clones will not carry the additional fields.</summary>
        /// <param name="description">a description of the new field
        /// as an instance of FieldDescription</param>
        /// <param name="value"> the initial value (or null if nullable)
        /// </param>
        public void AddField (FieldDescription description,
                object value) {
            // The field must exist before the setter runs, because the setter checks the index
            // against mSize, which AddField has just raised.
            int index = AddField (description);

            SetValueByIndex (index, value);
        }

        /// <summary>         
        /// Adds a boolean field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary>         
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field
        /// </param> 
        public void AddField (
                    Identifier name, 
                    bool value) {
            // The typed AddField overloads always declare a non-nullable field of the matching
            // primitive type. A duplicate name throws before any value is set.
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (bool)),
                        false));
            SetBooleanByIndex (index, value);
        }

        /// <summary>         
        /// Adds a byte field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary> 
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field 
        /// </param> 
        public void AddField (
                    Identifier name, 
                    byte value) {
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (byte)),
                        false));
            SetByteByIndex (index, value);
        }

        /// <summary>         
        /// Adds a char field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary>         
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field 
        /// </param> 
        public void AddField (
                    Identifier name, 
                    char value) {
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (char)),
                        false));
            SetCharByIndex (index, value);
        }

        /// <summary>         
        /// Adds a short field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary>         
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field 
        /// </param> 
        public void AddField (
                    Identifier name, 
                    short value) {
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (short)),
                        false));
            SetShortByIndex (index, value);
        }

        /// <summary>         
        /// Adds an int field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary>         
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field 
        /// </param> 
        public void AddField (
                    Identifier name, 
                    int value) {
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (int)),
                        false));
            SetIntByIndex (index, value);
        }

        /// <summary>         
        /// Adds a long field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary>         
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field 
        /// </param> 
        public void AddField (
                    Identifier name, 
                    long value) {
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (long)),
                        false));
            SetLongByIndex (index, value);
        }

        /// <summary>         
        /// Adds a float field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary>         
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field 
        /// </param> 
        public void AddField (
                    Identifier name, 
                    float value) {
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (float)),
                        false));
            SetFloatByIndex (index, value);
        }

        /// <summary>         
        /// Adds a double field with its initial value, 
        /// only call with the original NVNamedValues 
        /// instance, clones will not carry the additional fields 
        /// </summary>         
        /// <param name="name"> 
        /// the name of the field to add
        /// </param>         
        /// <param name="value"> 
        /// the initial value of this field 
        /// </param> 
        public void AddField (
                    Identifier name, 
                    double value) {
            int index = AddField (new FieldDescription (name,
                        TypeInfoFactory.GetTypeInfo (typeof (double)),
                        false));
            SetDoubleByIndex (index, value);
        }
    }
}
