/*
 * Defines a named-values record that adds one integer field, Count, to NVCookie and exposes it
 * through the base class's index-based typed accessors. A static constructor builds a
 * name-to-index table from the type's field metadata, and the Indexes override hands that table to
 * the base. Each typed getter and setter handles index 1 itself and passes every other index to
 * the base. Count can be read as int, long, double or object, and written as byte, short, int or
 * object; the other typed accessors throw for index 1. Serialization writes Count after the base's
 * fields and reads it back in the same order.
 */
namespace SelviZa.ApiFramework.Core
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    
    [Serializable]
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieCount", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx")]
    public class NVCookieCount : NVCookie {
        /// <summary>
        /// Field metadata for this type, fetched once. The default constructor passes a clone of it
        /// rather than this shared object.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        /// <summary>
        /// Maps each field name to its position in _DefaultTypeInfo.Fields. All instances share it
        /// through the Indexes property.
        /// </summary>
        private static readonly Hashtable _Indexes;
        
        private int _Count;
        
        static NVCookieCount() {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieCount));
            _Indexes = new Hashtable();
            // Each field's position becomes its index. If two fields had the same name, the
            // Hashtable assignment would keep the later position.
            for (int i = 0; (i < _DefaultTypeInfo.Fields.Count); i++) {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }
        
        protected override Hashtable Indexes {
            get {
                return _Indexes;
            }
        }
        
        public NVCookieCount() : 
                this(((TypeInfo)(_DefaultTypeInfo.Clone())), false) {
        }
        
        public NVCookieCount(TypeInfo typeInfo) : 
                this(typeInfo, false) {
        }
        
        protected NVCookieCount(TypeInfo typeInfo, bool fromSubclass) : 
                base(typeInfo, true) {
        }
        
        /// <summary>
        /// Position 1 in this attribute is the index that every switch below tests, so the two must
        /// stay in step.
        /// </summary>
        [Field("Count", 1, ":int", false)]
        public int Count {
            get {
                return _Count;
            }
            set {
                _Count = value;
            }
        }
        
        /// <summary>
        /// Index 1 returns Count boxed as an int. Any other index falls through to the base.
        /// </summary>
        public override object GetValueByIndex(int index) {
            switch (index) {
                case 1:
                    return this.Count;
            }
            return base.GetValueByIndex(index);
        }
        
        public override void SetValueByIndex(int index, object value) {
            switch (index) {
                case 1:
                    // Object values for Count go through the base's SetPrimitiveByIndex instead of
                    // being assigned directly here.
                    SetPrimitiveByIndex(index, value);
                    break;
                default:
                    base.SetValueByIndex(index, value);
                    break;
            }
        }
        
        public override bool GetBooleanByIndex(int index) {
            switch (index) {
                case 1:
                    // Count is an int, so reading it as a bool reports no such value instead of
                    // converting it.
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetBooleanByIndex(index);
            }
        }
        
        public override void SetBooleanByIndex(int index, bool value) {
            switch (index) {
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetBooleanByIndex(index, value);
                    break;
            }
        }
        
        public override char GetCharByIndex(int index) {
            switch (index) {
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetCharByIndex(index);
            }
        }
        
        public override void SetCharByIndex(int index, char value) {
            switch (index) {
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetCharByIndex(index, value);
                    break;
            }
        }
        
        public override byte GetByteByIndex(int index) {
            switch (index) {
                case 1:
                    // Narrowing reads are not offered. Even a Count of 5, which would fit in a
                    // byte, throws here.
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetByteByIndex(index);
            }
        }
        
        public override void SetByteByIndex(int index, byte value) {
            switch (index) {
                case 1:
                    // A byte widens to int without loss, so any value from 0 to 255 is stored
                    // unchanged.
                    this.Count = value;
                    break;
                default:
                    base.SetByteByIndex(index, value);
                    break;
            }
        }
        
        public override short GetShortByIndex(int index) {
            switch (index) {
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetShortByIndex(index);
            }
        }
        
        public override void SetShortByIndex(int index, short value) {
            switch (index) {
                case 1:
                    // A short widens to int without loss, so values from -32768 to 32767 are
                    // stored unchanged.
                    this.Count = value;
                    break;
                default:
                    base.SetShortByIndex(index, value);
                    break;
            }
        }
        
        public override int GetIntByIndex(int index) {
            switch (index) {
                case 1:
                    return this.Count;
            }
            return base.GetIntByIndex(index);
        }
        
        public override void SetIntByIndex(int index, int value) {
            switch (index) {
                case 1:
                    this.Count = value;
                    break;
                default:
                    base.SetIntByIndex(index, value);
                    break;
            }
        }
        
        public override long GetLongByIndex(int index) {
            switch (index) {
                case 1:
                    // Every int widens exactly to long. For example, a Count of -7 comes back as
                    // -7L.
                    return this.Count;
            }
            return base.GetLongByIndex(index);
        }
        
        public override void SetLongByIndex(int index, long value) {
            switch (index) {
                case 1:
                    // A long can lie outside the int range, for example 3,000,000,000. Writing one
                    // is refused outright rather than narrowed.
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetLongByIndex(index, value);
                    break;
            }
        }
        
        public override float GetFloatByIndex(int index) {
            switch (index) {
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetFloatByIndex(index);
            }
        }
        
        public override void SetFloatByIndex(int index, float value) {
            switch (index) {
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetFloatByIndex(index, value);
                    break;
            }
        }
        
        public override double GetDoubleByIndex(int index) {
            switch (index) {
                case 1:
                    // Every int is exactly representable as a double, so this read never rounds.
                    return this.Count;
            }
            return base.GetDoubleByIndex(index);
        }
        
        public override void SetDoubleByIndex(int index, double value) {
            switch (index) {
                case 1:
                    // A double write is refused, so a value such as 2.5 is never rounded or
                    // truncated into Count.
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetDoubleByIndex(index, value);
                    break;
            }
        }
        
        protected override void SetApiEnumByIndex(int index, ApiEnum value) {
            switch (index) {
                case 1:
                    // An ApiEnum value cannot be stored in this int field.
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetApiEnumByIndex(index, value);
                    break;
            }
        }
        
        public override object Clone() {
            // Nothing beyond what base.Clone copies is handled here. The cast requires base.Clone
            // to return an NVCookieCount; otherwise it throws InvalidCastException.
            NVCookieCount result = ((NVCookieCount)(base.Clone()));
            return result;
        }
        
        /// <summary>
        /// The LinkDemand requires the immediate caller to hold the SerializationFormatter
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context) {
            base.SerializeFields(info, context);
            // The base fields are written first. The key "Count" must match the key that
            // DeserializeFields reads.
            info.AddValue("Count", this._Count);
        }
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
            base.DeserializeFields(info, context);
            // GetInt32 throws a SerializationException if the stream has no "Count" entry.
            this._Count = info.GetInt32("Count");
        }
    }
}
