/*
 * Holds a record of two named values, an iterator over primitive named values and a progress
 * monitor, on top of NVNamedValues. A static constructor maps each field name from the default
 * type info to its position, and the base class reads that map through Indexes. Index-based access
 * sends 0 to Iterator, 1 to Monitor and any other index to the base. The typed primitive accessors
 * refuse both fields: getters throw NoSuchValue(), setters throw InvalidCast(). Serialization
 * writes the base fields and then both values by name, and deserialization reads them back with
 * the same keys.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;


namespace SelviZa.ApiFramework.Properties.Queries
{

    /// <summary>
    /// Standard named values struct type generated automatically based <see cref="TypeInfo"/> with compact name 'RunningQuery'
    /// </summary>
    [Serializable]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.RunningQuery", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
    [System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)] 
    public class NVRunningQuery : NVNamedValues
    {
        // default type info static fields
        static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRunningQuery));
        /// <summary>
        /// Shared by every instance: keys are field names and values are their boxed int positions
        /// in _DefaultTypeInfo.Fields.
        /// </summary>
        static readonly System.Collections.Hashtable _Indexes = new System.Collections.Hashtable();
        
        /// <summary>
        /// Runs once before first use of the type, after the static field initializers, so
        /// _DefaultTypeInfo is already set. If the type info lists Iterator then Monitor, the loop
        /// stores _Indexes["Iterator"] = 0 and _Indexes["Monitor"] = 1; a repeated name would keep
        /// the later position.
        /// </summary>
        static NVRunningQuery()
        {
            // An empty field list leaves the map empty, so no name resolves through Indexes.
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }
        
        // fields
        private IVUniformIterator<NVPrimitiveNamedValuesEx> _Iterator;
        /// <summary>
        /// Both fields start as null until a setter, SetValueByIndex or DeserializeFields assigns
        /// them.
        /// </summary>
        private IVProgressMonitor _Monitor;

        // properties
        protected override Hashtable Indexes
        {
            // Returns the static table itself, not a copy, so a change made through it would
            // affect every instance.
            get { return _Indexes; }
        }
        
        /// <summary>
        /// Standard construction
        /// </summary>
        public NVRunningQuery() : this ((TypeInfo)_DefaultTypeInfo.Clone(), false)
        {
        }
     
        /// <summary>
        /// Construction of inherited type
        /// </summary>
        public NVRunningQuery(TypeInfo typeInfo) : this (typeInfo, false)
        {
        }

        /// <summary>
        /// Construction of inherited type, used anonymously
        /// </summary>
        protected NVRunningQuery(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
        {
        }


        #region Properties
        /// <summary>
        /// generated property for 'Iterator'
        /// </summary>
        [Field("Iterator", 0, @"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformRemotableIterator< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx >", false)]
        public IVUniformIterator<NVPrimitiveNamedValuesEx> Iterator
        {
            // Plain storage with no checks; null is accepted and returned as is.
            get { return _Iterator; }
            set { _Iterator = value; }
        }


        /// <summary>
        /// generated property for 'Monitor'
        /// </summary>
        [Field("Monitor", 1, @"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ProgressMonitor", false)]
        public IVProgressMonitor Monitor
        {
            // Same plain storage as Iterator; the monitor reference is neither validated nor owned
            // here.
            get { return _Monitor; }
            set { _Monitor = value; }
        }

        #endregion

        /// <summary>
        /// Index 0 and 1 match the positions in the Field attributes on Iterator and Monitor; every
        /// other index goes to the base class, which decides what unknown indexes do.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return Iterator;
                case 1:
                    return Monitor;
                default:
                    return base.GetValueByIndex(index);
            }
        }

        /// <summary>
        /// The casts throw InvalidCastException when the value has the wrong type, while null
        /// passes the cast and clears the field.
        /// </summary>
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Iterator = (IVUniformIterator<NVPrimitiveNamedValuesEx>)value;
                    break;
                case 1:
                    // Only values implementing IVProgressMonitor pass this cast; anything else
                    // throws before the field changes.
                    Monitor = (IVProgressMonitor)value;
                    break;
                default:
                    base.SetValueByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Neither field has a primitive form, so the typed getters throw for both indexes and
        /// leave only GetValueByIndex to read them.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetBooleanByIndex(index);
            }
        }
      
        /// <summary>
        /// The typed setters reject both fields in the same way, so a value can be stored only
        /// through SetValueByIndex or the properties.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
     
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetBooleanByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Char reads of either field fail with the NoSuchValue() exception; other indexes fall
        /// through to the base class.
        /// </summary>
        public override char GetCharByIndex(int index)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetCharByIndex(index);
            }
        }
      
        public override void SetCharByIndex(int index, char value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetCharByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Same refusal for byte reads; the base still handles its own indexes.
        /// </summary>
        public override byte GetByteByIndex(int index)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetByteByIndex(index);
            }
        }

        /// <summary>
        /// Byte writes to either field fail with InvalidCast() before any state changes.
        /// </summary>
        public override void SetByteByIndex(int index, byte value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetByteByIndex(index, value);
                    break;
            }
        }
        /// <summary>
        /// Short reads of index 0 or 1 throw; numeric conversion is never tried on the iterator or
        /// the monitor.
        /// </summary>
        public override short GetShortByIndex(int index)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetShortByIndex(index);
            }
        }
      
        public override void SetShortByIndex(int index, short value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetShortByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Int reads are refused for both fields, so a caller must use GetValueByIndex to get them.
        /// </summary>
        public override int GetIntByIndex(int index)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetIntByIndex(index);
            }
        }

        public override void SetIntByIndex(int index, int value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetIntByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Long reads follow the same rule: 0 and 1 throw, anything else goes to the base.
        /// </summary>
        public override long GetLongByIndex(int index)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetLongByIndex(index);
            }
        }
      
        public override void SetLongByIndex(int index, long value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetLongByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Float reads of either field throw; only other indexes reach the base.
        /// </summary>
        public override float GetFloatByIndex(int index)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetFloatByIndex(index);
            }
        }
      
        public override void SetFloatByIndex(int index, float value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetFloatByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Double reads are refused for both fields in the same way as the other numeric getters.
        /// </summary>
        public override double GetDoubleByIndex(int index)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw NoSuchValue();
                case 1: //structs and enums
                throw NoSuchValue();
                default:
                    return base.GetDoubleByIndex(index);
            }
        }
      
        /// <summary>
        /// Double writes to index 0 or 1 throw InvalidCast() and leave the field unchanged.
        /// </summary>
        public override void SetDoubleByIndex(int index, double value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetDoubleByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Protected, so only the class hierarchy can set an ApiEnum; both fields refuse it like
        /// the primitive setters.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
         
            switch (index)
            {
                case 0: //structs and enums
                throw InvalidCast();
                case 1: //structs and enums
                throw InvalidCast();
                default:
                    base.SetApiEnumByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Adds no copying of its own for Iterator or Monitor, so the clone holds whatever
        /// base.Clone produced for them; the cast assumes base.Clone returns an NVRunningQuery.
        /// </summary>
        public override object Clone()
        {
            NVRunningQuery clone = (NVRunningQuery)base.Clone();
            return clone;
        }


        /// <summary>
        /// Serialization
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base fields are written first; the keys "Iterator" and "Monitor" must match the
            // names read in DeserializeFields, or the read fails.
            base.SerializeFields(info, context);
            info.AddValue("Iterator", _Iterator);
            // The monitor is stored as an object reference, so the formatter must be able to
            // serialize or marshal whatever instance it holds.
            info.AddValue("Monitor", _Monitor);
        }

        /// <summary>
        /// Deserialization
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Reads in the same order and with the same keys that SerializeFields wrote; GetValue
            // asks for the declared interface types, and the casts match them.
            base.DeserializeFields(info, context);
            _Iterator = (IVUniformIterator<NVPrimitiveNamedValuesEx>)info.GetValue("Iterator", typeof(IVUniformIterator<NVPrimitiveNamedValuesEx>));
            // A missing "Monitor" key makes GetValue throw, so both keys must be present in the
            // stream.
            _Monitor = (IVProgressMonitor)info.GetValue("Monitor", typeof(IVProgressMonitor));
        }
    }
}
