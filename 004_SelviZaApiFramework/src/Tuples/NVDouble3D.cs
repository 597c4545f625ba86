/*
 * Stores a three-component double tuple (X, Y, Z) as a named-values record whose fields sit at
 * indexes 0, 1 and 2. Each typed accessor switches on the index: it handles the three local
 * indexes and passes every other index to the base class. The components can be read only as
 * double or object. Writes accept byte, short, int, float and double, which widen to double, and
 * reject bool, char, long and enum values. Three serialization paths (named fields, a sequential
 * stream, and per-index or index-range streams) all write and read the values in the order X, Y,
 * Z.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;

using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;
using SelviZa.Licensing;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
    /// <summary>
    /// Extends NVPrimitiveNamedValues with three double fields. The Indexes override and the
    /// per-index overrides together let base code find X, Y and Z by name or position.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
    public class NVDouble3D : NVPrimitiveNamedValues
    {
        /// <summary>
        /// Type description obtained once for the class. Static field initializers run before the
        /// static constructor body, so this is already set when _Indexes is filled.
        /// </summary>
        static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D));
        /// <summary>
        /// Maps each field name to its position in the type info and is shared by all instances;
        /// the static constructor fills it once.
        /// </summary>
        static readonly Hashtable _Indexes;

        /// <summary>
        /// Backing storage for the three components. The serialization methods read and write these
        /// directly rather than through the properties.
        /// </summary>
        double _X;
        double _Y;
        double _Z;

        /// <summary>
        /// For field i of the default type info, stores the entry name -&gt; i, so a name resolves
        /// to its position in the field list; for example, the field listed first maps to 0.
        /// </summary>
        static NVDouble3D()
        {
            _Indexes = new Hashtable();
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }

        /// <summary>
        /// Indexes are saved in a static hashtable, which is read in NVPrimitive class.
        ///  We have to override this member, because static hashtable is specific depended on the sub class context.
        /// </summary>
        protected override Hashtable Indexes
        {
            get { return _Indexes; }
        }

        /// <summary>
        /// Passes a clone of the shared default type info, so the instance gets its own copy rather
        /// than the static one.
        /// </summary>
        public NVDouble3D() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }

        /// <summary>
        /// Uses the caller-supplied type info as is, without cloning.
        /// </summary>
        public NVDouble3D(TypeInfo typeInfo) : this(typeInfo, false) { }

        /// <summary>
        /// Both public constructors end here; the base constructor always receives true, whatever
        /// fromSubclass is.
        /// </summary>
        protected NVDouble3D(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
        {
        }

        // X [double]
        [Field("X", 0, ":double", false)]
        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        // Y [double]
        [Field("Y", 1, ":double", false)]
        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        // Z [double]
        [Field("Z", 2, ":double", false)]
        public double Z
        {
            get { return _Z; }
            set { _Z = value; }
        }

        /// <summary>
        /// Boxes the double for indexes 0 to 2; any other index, negative or above 2, is resolved
        /// by the base class.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    return X;
                case 1:   // "Y"
                    return Y;
                case 2:   // "Z"
                    return Z;
                default:
                    return base.GetValueByIndex(index);
            }
        }

        /// <summary>
        /// Hands the three local indexes, with the untyped value, to the base helper
        /// SetPrimitiveByIndex; other indexes go straight to the base implementation.
        /// </summary>
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {
                case 0:   // "X"
                    SetPrimitiveByIndex(index, value);
                    break;
                case 1:   // "Y"
                    SetPrimitiveByIndex(index, value);
                    break;
                case 2:   // "Z"
                    SetPrimitiveByIndex(index, value);
                    break;
                default:
                    base.SetValueByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// A double is never narrowed on read: asking for X, Y or Z as bool throws the NoSuchValue
        /// exception. The char, byte, short, int, long and float getters below follow the same
        /// pattern.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw NoSuchValue();
                case 1:   // "Y"
                    throw NoSuchValue();
                case 2:   // "Z"
                    throw NoSuchValue();
                default:
                    return base.GetBooleanByIndex(index);
            }
        }

        /// <summary>
        /// A bool cannot be stored in a double component, so the three local indexes throw
        /// InvalidCast. The char, long and enum setters below follow the same rule.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw InvalidCast();
                case 1:   // "Y"
                    throw InvalidCast();
                case 2:   // "Z"
                    throw InvalidCast();
                default:
                    base.SetBooleanByIndex(index, value);
                    break;
            }
        }

        public override char GetCharByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw NoSuchValue();
                case 1:   // "Y"
                    throw NoSuchValue();
                case 2:   // "Z"
                    throw NoSuchValue();
                default:
                    return base.GetCharByIndex(index);
            }
        }

        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw InvalidCast();
                case 1:   // "Y"
                    throw InvalidCast();
                case 2:   // "Z"
                    throw InvalidCast();
                default:
                    base.SetCharByIndex(index, value);
                    break;
            }
        }

        public override byte GetByteByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw NoSuchValue();
                case 1:   // "Y"
                    throw NoSuchValue();
                case 2:   // "Z"
                    throw NoSuchValue();
                default:
                    return base.GetByteByIndex(index);
            }
        }

        /// <summary>
        /// Byte values widen to double without loss; for example, SetByteByIndex(1, 200) leaves Y
        /// at 200.0. The short, int and float setters below do the same implicit widening.
        /// </summary>
        public override void SetByteByIndex(int index, byte value)
        {
            switch (index)
            {
                case 0:   // "X"
                    X = value;
                    break;
                case 1:   // "Y"
                    Y = value;
                    break;
                case 2:   // "Z"
                    Z = value;
                    break;
                default:
                    base.SetByteByIndex(index, value);
                    break;
            }
        }

        public override short GetShortByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw NoSuchValue();
                case 1:   // "Y"
                    throw NoSuchValue();
                case 2:   // "Z"
                    throw NoSuchValue();
                default:
                    return base.GetShortByIndex(index);
            }
        }

        public override void SetShortByIndex(int index, short value)
        {
            switch (index)
            {
                case 0:   // "X"
                    X = value;
                    break;
                case 1:   // "Y"
                    Y = value;
                    break;
                case 2:   // "Z"
                    Z = value;
                    break;
                default:
                    base.SetShortByIndex(index, value);
                    break;
            }
        }

        public override int GetIntByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw NoSuchValue();
                case 1:   // "Y"
                    throw NoSuchValue();
                case 2:   // "Z"
                    throw NoSuchValue();
                default:
                    return base.GetIntByIndex(index);
            }
        }

        public override void SetIntByIndex(int index, int value)
        {
            switch (index)
            {
                case 0:   // "X"
                    X = value;
                    break;
                case 1:   // "Y"
                    Y = value;
                    break;
                case 2:   // "Z"
                    Z = value;
                    break;
                default:
                    base.SetIntByIndex(index, value);
                    break;
            }
        }

        public override long GetLongByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw NoSuchValue();
                case 1:   // "Y"
                    throw NoSuchValue();
                case 2:   // "Z"
                    throw NoSuchValue();
                default:
                    return base.GetLongByIndex(index);
            }
        }

        public override void SetLongByIndex(int index, long value)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw InvalidCast();
                case 1:   // "Y"
                    throw InvalidCast();
                case 2:   // "Z"
                    throw InvalidCast();
                default:
                    base.SetLongByIndex(index, value);
                    break;
            }
        }

        public override float GetFloatByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw NoSuchValue();
                case 1:   // "Y"
                    throw NoSuchValue();
                case 2:   // "Z"
                    throw NoSuchValue();
                default:
                    return base.GetFloatByIndex(index);
            }
        }

        public override void SetFloatByIndex(int index, float value)
        {
            switch (index)
            {
                case 0:   // "X"
                    X = value;
                    break;
                case 1:   // "Y"
                    Y = value;
                    break;
                case 2:   // "Z"
                    Z = value;
                    break;
                default:
                    base.SetFloatByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Together with GetValueByIndex, the only getter that returns the stored components.
        /// </summary>
        public override double GetDoubleByIndex(int index)
        {
            switch (index)
            {
                case 0:   // "X"
                    return X;
                case 1:   // "Y"
                    return Y;
                case 2:   // "Z"
                    return Z;
                default:
                    return base.GetDoubleByIndex(index);
            }
        }

        public override void SetDoubleByIndex(int index, double value)
        {
            switch (index)
            {
                case 0:   // "X"
                    X = value;
                    break;
                case 1:   // "Y"
                    Y = value;
                    break;
                case 2:   // "Z"
                    Z = value;
                    break;
                default:
                    base.SetDoubleByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Enum values are refused for the double components. Being protected, this is reachable
        /// only from within the class hierarchy.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch (index)
            {
                case 0:   // "X"
                    throw InvalidCast();
                case 1:   // "Y"
                    throw InvalidCast();
                case 2:   // "Z"
                    throw InvalidCast();
                default:
                    base.SetApiEnumByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Relies on the base class for the copy; the cast throws InvalidCastException if the base
        /// returns an object of another type.
        /// </summary>
        public override object Clone()
        {
            NVDouble3D clone = (NVDouble3D)base.Clone();
            return clone;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // Writes the base fields first, then the three components under the names X, Y and Z;
            // DeserializeFields reads the same names back.
            base.SerializeFields(info, context);
            info.AddValue("X", _X);
            info.AddValue("Y", _Y);
            info.AddValue("Z", _Z);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields(info, context);
            // Reads by name, so ordering against SerializeFields does not matter here, but each
            // name must be present or GetDouble throws.
            _X = info.GetDouble("X");
            _Y = info.GetDouble("Y");
            _Z = info.GetDouble("Z");
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // The stream holds the base data followed by X, Y and Z as three bare doubles with no
            // names, so Deserialize must read them in exactly this order.
            base.Serialize(serializer);
            serializer.Write(_X);
            serializer.Write(_Y);
            serializer.Write(_Z);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            // Mirrors Serialize: base data first, then three doubles into X, Y and Z in that
            // order.
            base.Deserialize(deserializer);
            _X = deserializer.ReadDouble();
            _Y = deserializer.ReadDouble();
            _Z = deserializer.ReadDouble();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
        {
            // Negative indexes belong to the base class. Indexes 0 to 2 are handled here, and
            // anything above 2 raises IndexOutOfBounds instead of going to the base.
            if (index < 0)
            {
                base.SerializeByIndex(serializer, index);
                return;
            }

            switch (index)
            {
                case 0:  // X
                    serializer.Write(_X);
                    break;
                case 1:  // Y
                    serializer.Write(_Y);
                    break;
                case 2:  // Z
                    serializer.Write(_Z);
                    break;
                default:
                    throw IndexOutOfBounds(index);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
        {
            // Uses the same index split as SerializeByIndex, reading one double into the chosen
            // component.
            if (index < 0)
            {
                base.DeserializeByIndex(deserializer, index);
                return;
            }

            switch (index)
            {
                case 0:  // X
                    _X = deserializer.ReadDouble();
                    break;
                case 1:  // Y
                    _Y = deserializer.ReadDouble();
                    break;
                case 2:  // Z
                    _Z = deserializer.ReadDouble();
                    break;
                default:
                    throw IndexOutOfBounds(index);
            }
        }

        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
            // Passes the part of the range below 0 to the base, with its end capped at -1, then
            // continues the range from 0. For example, start -2 and end 1 sends (-2, -1) to the
            // base and writes X and Y here.
            if (start < 0)
            {
                int tmpEnd = ((end < 0) ? end : -1);
                base.InnerSerializeByIndexRange(serializer, start, tmpEnd);
                start = 0;
            }

            // Covers ranges that ended below 0 and empty ranges where end is below start.
            if (end < start)
            {
                return;
            }

            // A fall-through chain: writing begins at start and stops after the component whose
            // index equals end. An end of 2 or more writes up to Z, so start 0 and end 5 writes X,
            // Y and Z.
            switch (start)
            {
                case 0:
                    serializer.Write(_X);
                    if (end == 0) break;
                    serializer.Write(_Y);
                    if (end == 1) break;
                    serializer.Write(_Z);
                    break;
                case 1:
                    serializer.Write(_Y);
                    if (end == 1) break;
                    serializer.Write(_Z);
                    break;
                // Reaching default means start is 2 or more; only Z is written.
                default:
                    serializer.Write(_Z);
                    break;
            }
        }

        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
            // Uses the same range split as InnerSerializeByIndexRange, so a range read back with
            // the same start and end consumes exactly the doubles that were written.
            if (start < 0)
            {
                int tmpEnd = ((end < 0) ? end : -1);
                base.InnerDeserializeByIndexRange(deserializer, start, tmpEnd);
                start = 0;
            }

            if (end < start)
            {
                return;
            }

            switch (start)
            {
                case 0:
                    _X = deserializer.ReadDouble();
                    if (end == 0) break;
                    _Y = deserializer.ReadDouble();
                    if (end == 1) break;
                    _Z = deserializer.ReadDouble();
                    break;
                case 1:
                    _Y = deserializer.ReadDouble();
                    if (end == 1) break;
                    _Z = deserializer.ReadDouble();
                    break;
                default:
                    _Z = deserializer.ReadDouble();
                    break;
            }
        }
       
    }
}
