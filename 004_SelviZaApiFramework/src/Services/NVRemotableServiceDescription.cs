/*
 * Holds the four named values that describe a remotable service: a unique identifier, an
 * implementation identifier, a description string and a location, at field indexes 0 to 3. They
 * can be reached through typed properties or through the index-based accessors of
 * NVElementaryNamedValues. Each override answers indexes 0 to 3 itself and sends any other index
 * to the base, so a subclass such as NVQueryFactoryDescription can add index 4 and delegate 0 to 3
 * here. All four fields are object or string values, so every primitive getter throws NoSuchValue
 * and every primitive setter throws InvalidCast for them. Field metadata comes from
 * TypeInfoFactory once per type and is shared through a static name-to-index table.
 */
using SelviZa.ApiFramework.Core;
using System.Collections;

namespace SelviZa.ApiFramework.Services
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml;
    using System.Xml.Serialization;
    
    #region API imports
    using SelviZa.ApiFramework.Core;
    using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
    #endregion
    
    /// <name>RemotableServiceDescription</name>
    /// <summary>
    /// Describes a remotable service that is only implemented by services provided by the same application as the remotable service itself.<br/>
    /// Applications that export such services can extend this type to add more descriptive information.
    /// </summary>
    [Serializable()]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceDescription", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    public class NVRemotableServiceDescription: NVElementaryNamedValues
    {
        /// <summary>
        /// Type metadata built once by the static constructor; the parameterless constructor hands
        /// each instance a clone of it.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        /// <summary>
        /// Name to position map shared by all instances of this exact class and returned through
        /// Indexes.
        /// </summary>
        private static readonly Hashtable _Indexes;
        
        /// <summary>
        /// Index 0; stored by reference with no validation.
        /// </summary>
        private Identifier _UniqueId;
        /// <summary>
        /// Index 1; the only field that Clone copies separately through its own Clone.
        /// </summary>
        private NVImplementationIdentifier _Implementation;
        /// <summary>
        /// Index 2; written with AddValue and read back with GetString.
        /// </summary>
        private string _Description;
        /// <summary>
        /// Index 3; the only field here whose Field attribute carries true as its last argument.
        /// </summary>
        private Identifier _Location;
        
        static NVRemotableServiceDescription()
        {
            // Runs once before the type is first used, so the table below is complete before any
            // instance reads it.
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRemotableServiceDescription));
            _Indexes = new Hashtable();
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                // Each field's Name maps to its position i in Fields; a repeated name keeps the
                // later position, and an empty Fields list leaves the table empty.
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }
        /// <summary>
        /// Subclasses override this again with their own table, as NVQueryFactoryDescription does.
        /// </summary>
        protected override Hashtable Indexes
        {
            get
            {
                return _Indexes;
            }
        }
        /// <summary>
        /// The instance receives the object returned by Clone rather than the shared static
        /// TypeInfo.
        /// </summary>
        public NVRemotableServiceDescription(): this((TypeInfo)_DefaultTypeInfo.Clone(), false)
        {
        }
        /// <summary>
        /// The caller's TypeInfo is used as given, with no clone.
        /// </summary>
        public NVRemotableServiceDescription(TypeInfo typeInfo): this(typeInfo, false)
        {
        }
        /// <summary>
        /// Both public constructors and the subclass constructor end here, and the base is always
        /// called with true.
        /// </summary>
        protected NVRemotableServiceDescription(TypeInfo typeInfo, bool fromSubclass): base(typeInfo, true)
        {
        }
        /// <summary>
        /// The number in the Field attribute is the index that every ...ByIndex switch below uses
        /// for this property.
        /// </summary>
        [Field("UniqueId", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
        public Identifier UniqueId
        {
            get
            {
                return _UniqueId;
            }
            set
            {
                this._UniqueId = value;
            }
        }
        /// <summary>
        /// Index 1 in every ...ByIndex switch below.
        /// </summary>
        [Field("Implementation", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ImplementationIdentifier", false)]
        public NVImplementationIdentifier Implementation
        {
            get
            {
                return _Implementation;
            }
            set
            {
                this._Implementation = value;
            }
        }
        /// <summary>
        /// Index 2; being a string, it is still treated as an object value, so no primitive
        /// accessor accepts it.
        /// </summary>
        [Field("Description", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", false)]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this._Description = value;
            }
        }
        /// <summary>
        /// Index 3, the last index this class answers; anything higher is left to the base or to a
        /// subclass.
        /// </summary>
        [Field("Location", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", true)]
        public Identifier Location
        {
            get
            {
                return _Location;
            }
            set
            {
                this._Location = value;
            }
        }
        /// <summary>
        /// Example: index 1 returns Implementation; index 4 on a plain instance goes to
        /// NVElementaryNamedValues, while NVQueryFactoryDescription answers 4 itself before calling
        /// this method.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return UniqueId;
                case 1:
                    return Implementation;
                case 2:
                    return Description;
                case 3:
                    return Location;
            }
            return base.GetValueByIndex(index);
        }
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A value of the wrong type fails the cast with InvalidCastException and
                    // nothing is stored; null passes and clears the field.
                    UniqueId = (Identifier)value;
                    return;
                case 1:
                    Implementation = (NVImplementationIdentifier)value;
                    return;
                case 2:
                    // A non-string throws InvalidCastException here; null is stored as null.
                    Description = (string)value;
                    return;
                case 3:
                    Location = (Identifier)value;
                    return;
                default:
                    // Indexes other than 0 to 3 are left for the base to store or reject.
                    base.SetValueByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// None of the four fields is a bool, so each index this class owns reports NoSuchValue
        /// instead of converting.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            // Indexes outside 0 to 3 are left for NVElementaryNamedValues to answer or reject.
            return base.GetBooleanByIndex(index);
        }
        /// <summary>
        /// Writing a bool into any owned field is reported as InvalidCast, leaving the stored value
        /// unchanged.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetBooleanByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Same rule for char: owned indexes report NoSuchValue, and others go up the chain.
        /// </summary>
        public override char GetCharByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetCharByIndex(index);
        }
        /// <summary>
        /// A char cannot replace any of the four fields, so each owned index throws InvalidCast.
        /// </summary>
        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetCharByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Byte reads of indexes 0 to 3 throw NoSuchValue; for example, GetByteByIndex(2) does not
        /// try to convert Description.
        /// </summary>
        public override byte GetByteByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetByteByIndex(index);
        }
        /// <summary>
        /// Byte writes to owned indexes throw InvalidCast before any field is touched.
        /// </summary>
        public override void SetByteByIndex(int index, byte value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetByteByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Short reads follow the same pattern: owned indexes report NoSuchValue.
        /// </summary>
        public override short GetShortByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetShortByIndex(index);
        }
        /// <summary>
        /// Short writes to indexes 0 to 3 throw InvalidCast.
        /// </summary>
        public override void SetShortByIndex(int index, short value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetShortByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Example: GetIntByIndex(3) throws NoSuchValue here, while GetIntByIndex(5) is answered by
        /// the base.
        /// </summary>
        public override int GetIntByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetIntByIndex(index);
        }
        /// <summary>
        /// Int writes to owned indexes throw InvalidCast; others go to the base.
        /// </summary>
        public override void SetIntByIndex(int index, int value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetIntByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Long reads of owned indexes throw NoSuchValue.
        /// </summary>
        public override long GetLongByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetLongByIndex(index);
        }
        /// <summary>
        /// Long writes to owned indexes throw InvalidCast.
        /// </summary>
        public override void SetLongByIndex(int index, long value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetLongByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Float reads of indexes 0 to 3 throw NoSuchValue.
        /// </summary>
        public override float GetFloatByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetFloatByIndex(index);
        }
        /// <summary>
        /// Float writes to indexes 0 to 3 throw InvalidCast.
        /// </summary>
        public override void SetFloatByIndex(int index, float value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetFloatByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Double reads of indexes 0 to 3 throw NoSuchValue.
        /// </summary>
        public override double GetDoubleByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                case 2:
                    throw NVNamedValues.NoSuchValue();
                case 3:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetDoubleByIndex(index);
        }
        /// <summary>
        /// Double writes to indexes 0 to 3 throw InvalidCast.
        /// </summary>
        public override void SetDoubleByIndex(int index, double value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetDoubleByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Enum writes are rejected for the owned indexes as well; this override is protected,
        /// unlike the public typed setters.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch (index)
            {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                case 2:
                    throw NVNamedValues.InvalidCast();
                case 3:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetApiEnumByIndex(index, value);
                    return;
            }
        }
        public override object Clone()
        {
            // base.Clone supplies the copy, which NVQueryFactoryDescription's Clone then casts to
            // its own type and extends.
            NVRemotableServiceDescription result = (NVRemotableServiceDescription)base.Clone();
            // Implementation gets a copy from its own Clone when it is set, and null stays null;
            // the other three fields keep whatever base.Clone gave them.
            result._Implementation = _Implementation != null ? (NVImplementationIdentifier)_Implementation.Clone() : null;
            return result;
        }
        #region Serialization
        /// <summary>
        /// The LinkDemand requires the immediate caller to hold the serialization formatter
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // Base fields are written first; every key in info must be unique across the hierarchy
            // because AddValue throws on a repeated name.
            base.SerializeFields(info, context);
            // These four keys must match the names DeserializeFields reads; null values are
            // written as they are.
            info.AddValue("UniqueId", _UniqueId);
            info.AddValue("Implementation", _Implementation);
            info.AddValue("Description", _Description);
            info.AddValue("Location", _Location);
        }
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // Base fields are read first, matching the order SerializeFields writes them.
            base.DeserializeFields(info, context);
            // GetValue throws SerializationException when a key is missing, so each of the four
            // keys must be present in the data.
            _UniqueId = (Identifier)info.GetValue("UniqueId", typeof(Identifier));
            _Implementation = (NVImplementationIdentifier)info.GetValue("Implementation", typeof(NVImplementationIdentifier));
            // GetString reads the value stored under "Description"; a null written by
            // SerializeFields comes back as null.
            _Description = info.GetString("Description");
            // Location is read last, and the whole sequence must stay in step with the keys
            // written by SerializeFields.
            _Location = (Identifier)info.GetValue("Location", typeof(Identifier));
        }
        #endregion
    }
}
