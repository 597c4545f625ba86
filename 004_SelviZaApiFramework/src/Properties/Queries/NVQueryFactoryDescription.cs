/*
 * Holds one extra named value, a collection of NVImplementationType entries at field index 4, on
 * top of the four fields that NVRemotableServiceDescription keeps at indexes 0 to 3. The value can
 * be reached through a typed property or through the index-based accessors of the named-values
 * base. Each ...ByIndex override handles index 4 itself and passes every other index to the
 * parent, which handles 0 to 3 and sends the rest further up. Because the collection is an object
 * value, the primitive getters reject index 4 with NoSuchValue and the primitive setters reject it
 * with InvalidCast, so only GetValueByIndex and SetValueByIndex reach it. Clone and the
 * serialization pair run the parent's step first and then deal with the collection.
 */
using SelviZa.ApiFramework.Core;
using System.Collections;

using System.Collections.Generic;

namespace SelviZa.ApiFramework.Properties.Queries
{
    using System;
    using System.Reflection;
    using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
    #region API imports
    using SelviZa.ApiFramework.Services;
    #endregion
    /// <name>QueryFactoryDescription</name>
    /// <summary>
    /// Describes a factory for queries.
    /// </summary>
    [Serializable()]
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.QueryFactoryDescription", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceDescriptionEx")]
    public class NVQueryFactoryDescription: Services.NVRemotableServiceDescription
    {
        /// <summary>
        /// Type metadata for this class, built once by the static constructor; the parameterless
        /// constructor gives each instance a clone of it rather than this shared object.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        /// <summary>
        /// Field name to position map, shared by all instances and handed out through Indexes.
        /// </summary>
        private static readonly Hashtable _Indexes;
        
        /// <summary>
        /// Backing store of SupportedContainers; it starts null, Clone keeps a null as null, and
        /// SerializeFields writes a null as is.
        /// </summary>
        private System.Collections.Generic.ICollection<NVImplementationType> _SupportedContainers;
        
        static NVQueryFactoryDescription()
        {
            // Runs once before the type is first used, so _Indexes is complete before any instance
            // can read it.
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQueryFactoryDescription));
            _Indexes = new Hashtable();
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                // Each field name maps to its position in Fields, so a list with names A then B
                // gives A→0 and B→1; a repeated name keeps the later position because the indexer
                // assignment overwrites the earlier one.
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }
        /// <summary>
        /// Returns this class's map in place of the one the parent builds for its own type.
        /// </summary>
        protected override Hashtable Indexes
        {
            get
            {
                return _Indexes;
            }
        }
        /// <summary>
        /// The instance receives the object returned by Clone, not the static TypeInfo itself.
        /// </summary>
        public NVQueryFactoryDescription(): this((TypeInfo)_DefaultTypeInfo.Clone(), false)
        {
        }
        /// <summary>
        /// Uses the caller's TypeInfo as given, without cloning it.
        /// </summary>
        public NVQueryFactoryDescription(TypeInfo typeInfo): this(typeInfo, false)
        {
        }
        /// <summary>
        /// Both public constructors end here with false, and the parent is always called with true.
        /// </summary>
        protected NVQueryFactoryDescription(TypeInfo typeInfo, bool fromSubclass): base(typeInfo, true)
        {
        }
        /// <summary>
        /// Index 4 follows the parent's 0 to 3; the accessors do no checks, so null or any
        /// collection instance is stored as given.
        /// </summary>
        [Field("SupportedContainers", 4, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.ImplementationType >", false)]
        public System.Collections.Generic.ICollection<NVImplementationType> SupportedContainers
        {
            get
            {
                return _SupportedContainers;
            }
            set
            {
                this._SupportedContainers = value;
            }
        }
        /// <summary>
        /// Index 4 returns the collection; any other index goes to NVRemotableServiceDescription,
        /// so index 2 yields Description, and 0, 1 and 3 yield its other fields.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    return SupportedContainers;
            }
            return base.GetValueByIndex(index);
        }
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {
                case 4:
                    // A value that is not an ICollection<NVImplementationType> fails this cast
                    // with InvalidCastException before anything is stored; null passes the cast
                    // and clears the field.
                    SupportedContainers = (System.Collections.Generic.ICollection<NVImplementationType>)value;
                    return;
                default:
                    base.SetValueByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Index 4 holds a collection, not a bool, so a typed read reports NoSuchValue; each typed
        /// getter below uses the same rule.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetBooleanByIndex(index);
        }
        public override void SetBooleanByIndex(int index, bool value)
        {
            switch (index)
            {
                case 4:
                    // Each typed setter below throws InvalidCast for index 4, so the collection
                    // can only be replaced through SetValueByIndex or the property.
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetBooleanByIndex(index, value);
                    return;
            }
        }
        public override char GetCharByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetCharByIndex(index);
        }
        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetCharByIndex(index, value);
                    return;
            }
        }
        public override byte GetByteByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetByteByIndex(index);
        }
        public override void SetByteByIndex(int index, byte value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetByteByIndex(index, value);
                    return;
            }
        }
        public override short GetShortByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetShortByIndex(index);
        }
        public override void SetShortByIndex(int index, short value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetShortByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Example: GetIntByIndex(4) throws here, while GetIntByIndex(0) reaches the parent, which
        /// also throws NoSuchValue for its Identifier field.
        /// </summary>
        public override int GetIntByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetIntByIndex(index);
        }
        public override void SetIntByIndex(int index, int value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetIntByIndex(index, value);
                    return;
            }
        }
        public override long GetLongByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetLongByIndex(index);
        }
        public override void SetLongByIndex(int index, long value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetLongByIndex(index, value);
                    return;
            }
        }
        public override float GetFloatByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetFloatByIndex(index);
        }
        public override void SetFloatByIndex(int index, float value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetFloatByIndex(index, value);
                    return;
            }
        }
        public override double GetDoubleByIndex(int index)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.NoSuchValue();
            }
            return base.GetDoubleByIndex(index);
        }
        public override void SetDoubleByIndex(int index, double value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetDoubleByIndex(index, value);
                    return;
            }
        }
        /// <summary>
        /// Enum writes get the same rejection for index 4, though this override is protected rather
        /// than public.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch (index)
            {
                case 4:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetApiEnumByIndex(index, value);
                    return;
            }
        }
        public override object Clone()
        {
            // Starting from base.Clone means the parent's fields, including its separately cloned
            // Implementation, are already set on the result.
            NVQueryFactoryDescription result = (NVQueryFactoryDescription)base.Clone();
            // The collection goes through ObjectUtilities.Clone and is cast back; a null
            // collection stays null and never reaches that call.
            result._SupportedContainers = (System.Collections.Generic.ICollection<NVImplementationType>)(_SupportedContainers != null ? ObjectUtilities.Clone(_SupportedContainers) : null);
            return result;
        }
        #region Serialization
        /// <summary>
        /// The LinkDemand requires the immediate caller to hold the serialization formatter
        /// permission.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Parent fields are written first; keys must differ across the hierarchy because
            // SerializationInfo.AddValue throws on a repeated name.
            base.SerializeFields(info, context);
            // This key must match the one DeserializeFields reads.
            info.AddValue("SupportedContainers", _SupportedContainers);
        }
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Parent fields are read back first, in the same order SerializeFields writes them.
            base.DeserializeFields(info, context);
            // GetValue throws SerializationException if the key is absent, so data written without
            // SupportedContainers cannot be read back here.
            _SupportedContainers = (System.Collections.Generic.ICollection<NVImplementationType>)info.GetValue("SupportedContainers", typeof(System.Collections.Generic.ICollection<NVImplementationType>));
        }
        #endregion
    }
}
