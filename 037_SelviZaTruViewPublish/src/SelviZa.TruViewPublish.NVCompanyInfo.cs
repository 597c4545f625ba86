/*
 * A record of three company values (a name string, an Identifier for the URL and a contact string)
 * that the framework can reach either through the properties or through integer field positions.
 * The static constructor builds a name-to-position table from this class's TypeInfo, and every
 * instance shares that table. The position-based accessors map 0, 1 and 2 to the three fields and
 * pass any other position to the base class. Every typed primitive accessor refuses all three
 * positions, since none of the fields holds a primitive. Serialization handles the base class's
 * state first and then stores or restores the three fields under their names.
 */
namespace SelviZa.TruViewPublish {
    using System;
    using System.Collections;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Class NVCompanyInfo.
    /// </summary>
    [global::SelviZa.ApiFramework.Core.TypeInfo("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.CompanyInfo", global::SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    [global::System.Serializable()]
    public class NVCompanyInfo : global::SelviZa.ApiFramework.Core.NVElementaryNamedValues {
        
        // Field indicating the static TypeInfo.
        private static global::SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
        
        // Field for indices.
        private static global::System.Collections.Hashtable _Indexes;
        
        // Field for CompanyName.
        private string _CompanyName;
        
        // Field for CompanyUrl.
        private global::SelviZa.ApiFramework.Core.Identifier _CompanyUrl;
        
        // Field for CompanyContact.
        private string _CompanyContact;

        /// <summary>
        /// Runs once, before the class is first used. It asks the factory for the TypeInfo
        /// describing this class, then records each field name against its position in the Fields
        /// list. For example, if Fields lists CompanyName, CompanyUrl, CompanyContact, the table
        /// maps "CompanyName" to 0, "CompanyUrl" to 1 and "CompanyContact" to 2. An empty Fields
        /// list leaves the table empty.
        /// </summary>
        static NVCompanyInfo() {
            _DefaultTypeInfo = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(global::SelviZa.TruViewPublish.NVCompanyInfo));
            _Indexes = new System.Collections.Hashtable();
            int i;
            for (i = 0; (i < _DefaultTypeInfo.Fields.Count); i = (i + 1)) {
                // Assigning through the Hashtable indexer replaces any existing entry, so if two
                // fields shared a name, the later position would win. The position is stored boxed
                // as an Int32.
                _Indexes[_DefaultTypeInfo.Fields[(int)(i)].Name] = ((System.Int32)(i));
            }
        }
        
        /// <summary>
        /// Returns the static table built once in the static constructor. All instances get the
        /// same Hashtable object, so changing it through one instance would affect every other
        /// instance.
        /// </summary>
        protected override System.Collections.Hashtable Indexes {
            get {
                return _Indexes;
            }
        }
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NVCompanyInfo() : 
                this(((global::SelviZa.ApiFramework.Core.TypeInfo)(_DefaultTypeInfo.Clone())), false) {
        }
        
        /// <summary>
        /// Constructor with TypeInfo parameter.
        /// </summary>
        public NVCompanyInfo(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo) : 
                this(typeInfo, false) {
        }

        /// <summary>
        /// Both public constructors end here and pass the TypeInfo on to the base with true. The
        /// default constructor supplies a clone of the static TypeInfo, so the shared static object
        /// itself is never handed to an instance.
        /// </summary>
        protected NVCompanyInfo(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : 
                base(typeInfo, true) {
        }
        
        /// <summary>
        /// Gets or sets the  value of CompanyName.
        /// </summary>
        [global::SelviZa.ApiFramework.Core.Field("CompanyName", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true)]
        public string CompanyName {
            // Plain field read with no side effects; the value is null until it is set or
            // deserialized.
            get {
                return this._CompanyName;
            }
            // No check is made on the value, so null or an empty string is stored as given and
            // later serialized as is.
            set {
                this._CompanyName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the  value of CompanyUrl.
        /// </summary>
        [global::SelviZa.ApiFramework.Core.Field("CompanyUrl", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", true)]
        public global::SelviZa.ApiFramework.Core.Identifier CompanyUrl {
            get {
                return this._CompanyUrl;
            }
            set {
                // The Identifier is stored as given, with no validation or conversion.
                this._CompanyUrl = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the  value of CompanyContact.
        /// </summary>
        [global::SelviZa.ApiFramework.Core.Field("CompanyContact", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true)]
        public string CompanyContact {
            get {
                return this._CompanyContact;
            }
            set {
                // Same unchecked store as the other two setters; position 2 in the index accessors
                // reaches this property.
                this._CompanyContact = value;
            }
        }
        
        /// <summary>
        /// Gets value by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override object GetValueByIndex(int index) {
            // The case numbers repeat the position numbers 0, 1 and 2 from the Field attributes.
            // Keep them in step, or a position lookup will return a different field than the one
            // the attribute names.
            switch (index) {
                case 0:
                    return this.CompanyName;
                case 1:
                    return this.CompanyUrl;
                case 2:
                    return this.CompanyContact;
            }
            // Positions outside 0 to 2 are left to the base class. For example, GetValueByIndex(3)
            // is answered by the base implementation, not by this class.
            return base.GetValueByIndex(index);
        }
        
        /// <summary>
        /// Sets value by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetValueByIndex(int index, object value) {
            // Each case casts the object before storing it. A non-string passed for position 0 or
            // 2 throws InvalidCastException at the cast, and the field keeps its old value. A null
            // string passes the cast and is stored.
            switch (index) {
                case 0:
                    this.CompanyName = ((string)(value));
                    // Returning here keeps a handled position from also reaching the base setter
                    // below.
                    return;
                case 1:
                    this.CompanyUrl = ((global::SelviZa.ApiFramework.Core.Identifier)(value));
                    return;
                case 2:
                    this.CompanyContact = ((string)(value));
                    return;
            }
            base.SetValueByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a bool by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Boolean GetBooleanByIndex(int index) {
            // None of the three fields is a bool, so each of their positions throws the exception
            // built by NoSuchValue() instead of converting. For example, GetBooleanByIndex(0)
            // throws even if CompanyName holds "true".
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            // Only positions this class does not handle reach the base class's bool getter.
            return base.GetBooleanByIndex(index);
        }
        
        /// <summary>
        /// Sets a bool by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetBooleanByIndex(int index, System.Boolean value) {
            // Setters for these positions throw the exception from InvalidCast(), while the
            // matching getters use NoSuchValue(). A typed set therefore fails on the type, not on
            // the position.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetBooleanByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a char by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Char GetCharByIndex(int index) {
            // GetCharByIndex(2) throws rather than returning the first character of
            // CompanyContact.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            return base.GetCharByIndex(index);
        }
        
        /// <summary>
        /// Sets a char by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetCharByIndex(int index, System.Char value) {
            // Setting a char never writes into either string field, because all three positions
            // throw before anything is stored.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetCharByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a byte by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Byte GetByteByIndex(int index) {
            // The Identifier at position 1 is never turned into a byte. Byte reads fail for every
            // position of this class.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            return base.GetByteByIndex(index);
        }
        
        /// <summary>
        /// Sets a byte by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetByteByIndex(int index, byte value) {
            // Same refusal as the other typed setters, so the byte value is discarded and the
            // field is left unchanged.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetByteByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a short by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Int16 GetShortByIndex(int index) {
            // A short read throws for positions 0 to 2. Any other position is answered by the base
            // class.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            return base.GetShortByIndex(index);
        }
        
        /// <summary>
        /// Sets a short by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetShortByIndex(int index, System.Int16 value) {
            // None of the fields takes a short, so every position handled here throws
            // InvalidCast().
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetShortByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a int by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Int32 GetIntByIndex(int index) {
            // GetIntByIndex(1) throws and does not parse the Identifier. GetIntByIndex(4) goes to
            // the base class.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            return base.GetIntByIndex(index);
        }
        
        /// <summary>
        /// Sets a int by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetIntByIndex(int index, int value) {
            // No numeric text is written into the string fields. An int set on positions 0 to 2
            // throws.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetIntByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a long by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Int64 GetLongByIndex(int index) {
            // Long reads fail for all three fields in the same way as the other numeric getters.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            return base.GetLongByIndex(index);
        }
        
        /// <summary>
        /// Sets a long by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetLongByIndex(int index, long value) {
            // Setting a long on position 0, 1 or 2 throws before any field changes.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetLongByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a float by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Single GetFloatByIndex(int index) {
            // Float reads are refused for every field of this class. Only unhandled positions
            // reach the base.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            return base.GetFloatByIndex(index);
        }
        
        /// <summary>
        /// Sets a float by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetFloatByIndex(int index, float value) {
            // A float set on positions 0 to 2 throws InvalidCast(), leaving the current values in
            // place.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetFloatByIndex(index, value);
        }
        
        /// <summary>
        /// Gets a double by index.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="index">field index.</param>
        public override System.Double GetDoubleByIndex(int index) {
            // Double reads throw NoSuchValue() for the three positions declared here.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
            }
            return base.GetDoubleByIndex(index);
        }
        
        /// <summary>
        /// Sets a double by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        public override void SetDoubleByIndex(int index, double value) {
            // Setting a double on positions 0 to 2 throws, and other positions go to the base
            // setter.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetDoubleByIndex(index, value);
        }
        
        /// <summary>
        /// Sets a ApiEnum by index.
        /// </summary>
        /// <param name="index">field index.</param>
        /// <param name="value">The value to set.</param>
        protected override void SetApiEnumByIndex(int index, global::SelviZa.ApiFramework.Core.ApiEnum value) {
            // Protected, unlike the other typed setters. An ApiEnum value is refused for all three
            // fields, since none of them is an enum.
            switch (index) {
                case 0:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 1:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                case 2:
                    throw global::SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
            }
            base.SetApiEnumByIndex(index, value);
        }
        
        /// <summary>
        /// Creates a shallow copy of the current NVCompanyInfo.
        /// </summary>
        /// <returns>
        /// A shallow copy of the current NVCompanyInfo.
        /// </returns>
        public override object Clone() {
            global::SelviZa.TruViewPublish.NVCompanyInfo item;
            // The copy itself comes from base.Clone, and no field of this class is copied here.
            // The cast succeeds only if the base returns an object of this class. Whether the
            // three fields carry over depends on that base copy, and the Identifier reference is
            // not duplicated here.
            item = ((global::SelviZa.TruViewPublish.NVCompanyInfo)(base.Clone()));
            return item;
        }
        
        /// <summary>
        /// The LinkDemand requires the immediate caller to hold the SerializationFormatter
        /// permission before this method can be linked.
        /// </summary>
        [global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.LinkDemand, Flags=global::System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context) {
            // The base class's entries are added first, and DeserializeFields reads in the same
            // order. The three key names used here must match the names read back there exactly.
            base.SerializeFields(info, context);
            // A null CompanyName is stored as a null entry, so the key is always present for the
            // reader.
            info.AddValue("CompanyName", this._CompanyName);
            info.AddValue("CompanyUrl", this._CompanyUrl);
            info.AddValue("CompanyContact", this._CompanyContact);
        }
        
        [global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.LinkDemand, Flags=global::System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
            // The base class's state is restored before this class's fields, matching the write
            // order in SerializeFields.
            base.DeserializeFields(info, context);
            // GetString throws SerializationException if the stream has no "CompanyName" entry, so
            // data written without these keys cannot be read back by this method.
            this._CompanyName = info.GetString("CompanyName");
            // The value is requested as an Identifier and then cast to that type. A missing key
            // throws SerializationException before any cast happens.
            this._CompanyUrl = ((global::SelviZa.ApiFramework.Core.Identifier)(info.GetValue("CompanyUrl", typeof(global::SelviZa.ApiFramework.Core.Identifier))));
            this._CompanyContact = info.GetString("CompanyContact");
        }
    }
}
