using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.Images
{
    /// <summary>
    /// Represents red, green and blue (RGB) components of one pixel (tristimulus rgb color model).
    /// </summary>
    /// <remarks>
    /// Each component is stored as one byte. The subclass <see cref="NVRgba"/> adds an alpha component.
    /// </remarks>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.Rgb", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
    [Serializable]
    public class NVRgb : NVPrimitiveNamedValues
    {
        private static readonly TypeInfo _DefaultTypeInfo;

        private static readonly Hashtable _Indexes;

        static NVRgb()
        {
            // Read once for this type. NVRgba builds its own table from its own type info.
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRgb));

            _Indexes = new Hashtable();
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                // Maps each field name to its position in Fields. The by-index methods hard-code
                // Red as 0, Green as 1 and Blue as 2, so a lookup by name reaches the right member
                // only if these positions agree with those numbers. If a name repeats, the later
                // position wins, because the Hashtable indexer overwrites the earlier entry.
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }

        /// <summary>
        /// Overridden method, please read through the documentation of base class,
        /// <see cref="NVPrimitiveNamedValues.Indexes"/>.
        /// </summary>
        protected override Hashtable Indexes { get { return _Indexes; } }



        /// <summary>
        /// Initializes a new instance of the <see cref="NVRgb"/> class.
        /// </summary>
        public NVRgb() : this((TypeInfo)_DefaultTypeInfo.Clone()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NVRgb"/> class from data
        /// by accessing its interface type info.
        /// </summary>
        /// <param name="typeInfo">The interface type info which holds all neccessary data.</param>
        public NVRgb(TypeInfo typeInfo) : this(typeInfo, false) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NVRgb"/> class from data
        /// by accessing its interface type info.
        /// Protected so NVRgb may be subclassed.
        /// </summary>
        /// <param name="typeInfo">The interface type info which holds all neccessary data.</param>
        /// <param name="fromSubclass">True if called from this or any subclass.</param>
        protected NVRgb(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) { }

        /// <summary>
        /// Gets or sets the red component.
        /// </summary>
        /// <remarks>
        /// Storage class: data member<br />
        /// Index: 0
        /// </remarks>
        [Field("Red", 0, ":ubyte", false)]
        public Byte Red { get { return _Red; } set { _Red = value; } }
        private Byte _Red;

        /// <summary>
        /// Gets or sets the green component.
        /// </summary>
        /// <remarks>
        /// Storage class: data member<br />
        /// Index: 1
        /// </remarks>
        [Field("Green", 1, ":ubyte", false)]
        public Byte Green { get { return _Green; } set { _Green = value; } }
        private Byte _Green;

        /// <summary>
        /// Gets or sets the blue component.
        /// </summary>
        /// <remarks>
        /// Storage class: data member<br />
        /// Index: 2
        /// </remarks>
        [Field("Blue", 2, ":ubyte", false)]
        public Byte Blue { get { return _Blue; } set { _Blue = value; } }
        private Byte _Blue;

        /// <summary>
        /// Overridden method, please read through the documentation of base class,
        /// <see cref="NVPrimitiveNamedValues.GetValueByIndex(int)"/>.
        /// </summary>
        public override Object GetValueByIndex(Int32 index)
        {
            // Returns the colour byte boxed as a Byte. Any other index, negative ones included, is
            // resolved by the base.
            switch (index)
            {
                case 0:
                    return Red;
                case 1:
                    return Green ;
                case 2:
                    return Blue ;
            }
            return base.GetValueByIndex(index);
        }

        /// <summary>
        /// Overridden method, please read through the documentation of base class,
        /// <see cref="NVPrimitiveNamedValues.SetValueByIndex"/>.
        /// </summary>
        public override void SetValueByIndex(Int32 index, Object value)
        {
            // All three colour indices go through SetPrimitiveByIndex, and the cases differ only
            // in the index they pass. Other indices are left to the base.
            switch (index)
            {
                case 0:
                    SetPrimitiveByIndex(index, value);
                    break;
                case 1:
                    SetPrimitiveByIndex(index, value);
                    break;
                case 2:
                    SetPrimitiveByIndex(index, value);
                    break;
                default:
                    base.SetValueByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Boolean GetBooleanByIndex(Int32 index)
        {
            // The colour fields have no Boolean form, so reading one as a Boolean fails with
            // NoSuchValue. Other indices go to the base.
            switch (index)
            {
                case 0:
                    throw NoSuchValue();
                case 1:
                    throw NoSuchValue();
                case 2:
                    throw NoSuchValue();
            }
            return base.GetBooleanByIndex(index);

        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetBooleanByIndex(Int32 index, Boolean value)
        {
            // A Boolean is never stored in a colour byte.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetBooleanByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Char GetCharByIndex(Int32 index)
        {
            // The colour fields have no Char form, so reading one as a Char fails with
            // NoSuchValue.
            switch (index)
            {
                case 0:
                    throw NoSuchValue();
                case 1:
                    throw NoSuchValue();
                case 2:
                    throw NoSuchValue();
            }
            return base.GetCharByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetCharByIndex(Int32 index, Char value)
        {
            // A Char is never stored in a colour byte.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetCharByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Byte GetByteByIndex(Int32 index)
        {
            // Returns the stored byte as it is. Indices outside 0 to 2 go to the base.
            switch (index)
            {
                case 0:
                    return Red;
                case 1:
                    return Green ;
                case 2:
                    return Blue ;
            }
            return base.GetByteByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetByteByIndex(Int32 index, Byte value)
        {
            // This is the only typed setter that writes a colour field. Every other typed setter
            // rejects indices 0 to 2.
            switch (index)
            {
                case 0:
                    Red = value;
                    break;
                case 1:
                    Green = value;
                    break;
                case 2:
                    Blue = value;
                    break;
                default:
                    base.SetByteByIndex(index, value);
                    break;
            }
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Int16 GetShortByIndex(Int32 index)
        {
            // A byte widens to Int16 without loss, so 255 reads as 255. The Int32, Int64, Single
            // and Double getters below widen in the same way.
            switch (index)
            {
                case 0:
                    return Red;
                case 1:
                    return Green ;
                case 2:
                    return Blue ;
            }
            return base.GetShortByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetShortByIndex(Int32 index, Int16 value)
        {
            // No narrowing is attempted: a value such as 300 or -1 cannot become a colour byte.
            // Even values that would fit are rejected with InvalidCast.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetShortByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Int32 GetIntByIndex(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return Red;
                case 1:
                    return Green ;
                case 2:
                    return Blue ;
            }
            return base.GetIntByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetIntByIndex(Int32 index, Int32 value)
        {
            // Rejected like SetShortByIndex: an Int32 is never narrowed into a colour byte.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetIntByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Int64 GetLongByIndex(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return Red;
                case 1:
                    return Green ;
                case 2:
                    return Blue ;
            }
            return base.GetLongByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetLongByIndex(Int32 index, Int64 value)
        {
            // Rejected like SetShortByIndex: an Int64 is never narrowed into a colour byte.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetLongByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Single GetFloatByIndex(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return Red;
                case 1:
                    return Green ;
                case 2:
                    return Blue ;
            }
            return base.GetFloatByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetFloatByIndex(Int32 index, Single value)
        {
            // Rejected like SetShortByIndex: a Single is never converted into a colour byte, so no
            // fractional value gets rounded or truncated.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetFloatByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Double GetDoubleByIndex(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return Red;
                case 1:
                    return Green ;
                case 2:
                    return Blue ;
            }
            return base.GetDoubleByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetDoubleByIndex(Int32 index, Double value)
        {
            // Rejected like SetShortByIndex: a Double is never converted into a colour byte.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetDoubleByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        protected override void SetApiEnumByIndex(Int32 index, ApiEnum value)
        {
            // An ApiEnum value cannot be stored in a colour byte.
            switch (index)
            {
                case 0:
                    throw InvalidCast();
                case 1:
                    throw InvalidCast();
                case 2:
                    throw InvalidCast();
            }
            base.SetApiEnumByIndex(index, value);
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        public override Object Clone()
        {
            // The colour bytes are not copied here, so they reach the clone only through
            // base.Clone. The cast throws InvalidCastException if base.Clone returns something
            // that is not an NVRgb.
            NVRgb node = (NVRgb)base.Clone();
            return node;
        }


        /// <summary>
        /// Adds the field values to the serialization info.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);
            // DeserializeFields looks up these same keys, "Red", "Green" and "Blue". Renaming a
            // key on one side makes GetByte throw a SerializationException for the missing name.
            info.AddValue("Red", _Red);
            info.AddValue("Green", _Green);
            info.AddValue("Blue", _Blue);
        }

        /// <summary>
        /// Reads the field values from the serialization info.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields(info, context);
            // Each GetByte needs its key to be present in the info. Data written without it fails
            // with a SerializationException.
            _Red = info.GetByte("Red");
            _Green = info.GetByte("Green");
            _Blue = info.GetByte("Blue");
        }

        /// <summary>
        /// Serializes the named values using a serializer.
        /// </summary>
        /// <remarks>
        /// <seealso cref="NVPrimitiveNamedValues.Deserialize(PrimitiveNamedValuesDeserializer)"/>
        /// </remarks>
        /// <param name="serializer">The serializer.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // The base data comes first, and the three colour bytes follow in Red, Green, Blue
            // order. Deserialize reads in this same order. Since all three are bytes, reordering
            // one side swaps components without any error.
            base.Serialize(serializer);
            serializer.Write(_Red);
            serializer.Write(_Green);
            serializer.Write(_Blue);
        }

        /// <summary>
        /// Deserializes named values that were serialized before.
        /// </summary>
        /// <param name="deserializer">The deserializer.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            // Reads in the order Serialize wrote: base data first, then Red, Green and Blue, one
            // byte each.
            base.Deserialize(deserializer);
            _Red = deserializer.ReadByte();
            _Green = deserializer.ReadByte();
            _Blue = deserializer.ReadByte();
        }

        /// <summary>
        /// Serializes the value of the given index.
        /// </summary>
        /// <remarks>
        /// Please note that you'll need to deserialize with
        /// <see cref="DeserializeByIndex(PrimitiveNamedValuesDeserializer, Int32)"/> on the same object
        /// that executed this serialization in order to deserialize this value!
        /// </remarks>
        /// <param name="serializer">The serializer.</param>
        /// <param name="index">The index is the ordinal number in the constructor info.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, Int32 index)
        {
            // Negative indices belong to the base class and are passed on unchanged.
            if (index < 0)
            {
                base.SerializeByIndex(serializer, index);
                return;
            }

            switch (index)
            {
                case 0:
                    serializer.Write(_Red);
                    break;
                case 1:
                    serializer.Write(_Green);
                    break;
                case 2:
                    serializer.Write(_Blue);
                    break;
                default:
                    // Any index above 2 is rejected here. A subclass that adds fields must
                    // therefore handle its own indices before it calls this method, as NVRgba does
                    // for index 3.
                    throw IndexOutOfBounds(index);
            }
        }

        /// <summary>
        /// Deserializes the value of the given index from the data that was serialized by
        /// <see cref="SerializeByIndex(PrimitiveNamedValuesSerializer, Int32)"/>.
        /// </summary>
        /// <remarks>
        /// The deserializer has to be the same object that executed the serialization. You'll need to
        /// deserialize the same values as the ones you serialized.
        /// </remarks>
        /// <param name="deserializer">The deserializer.</param>
        /// <param name="index">The index is the ordinal number in the constructor info.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, Int32 index)
        {
            // Must be called with the same index as the SerializeByIndex call that wrote the data,
            // since each case reads exactly one byte into its own field.
            if (index < 0)
            {
                base.DeserializeByIndex(deserializer, index);
                return;
            }

            switch (index)
            {
                case 0:
                    _Red = deserializer.ReadByte();
                    break;
                case 1:
                    _Green = deserializer.ReadByte();
                    break;
                case 2:
                    _Blue = deserializer.ReadByte();
                    break;
                default:
                    // Any index above 2 is rejected, in line with SerializeByIndex.
                    throw IndexOutOfBounds(index);
            }
        }

        /// <summary>
        /// Serializes the range of values.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="start">Start index of serialization.</param>
        /// <param name="end">End index of serialization.</param>
        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, Int32 start, Int32 end)
        {
            // Handles the inclusive range start..end. Negative indices belong to the base class,
            // and indices 0 to 2 are Red, Green and Blue, written here in that order with no gaps.
            Int32 e;
            if (start < 0)
            {
                // The base part ends at -1 unless the whole range is negative. For example, start
                // -2 and end 1 give the base -2..-1, and then Red and Green are written here.
                e = end < 0 ? end : -1;
                base.InnerSerializeByIndexRange(
                    serializer, start, e);
                // Moving start to 0 continues the range at Red. If end is still negative, the
                // check below fails and nothing more is written, so start -1 and end -1 hand only
                // index -1 to the base.
                start = 0;
            }

            // An empty range, where end is below start, writes nothing.
            if (end >= start)
            {
                // Each case writes from its start field onward and stops as soon as the field
                // equal to end has been written. An end above 2 stops after Blue, because Blue is
                // the last field here.
                switch (start)
                {
                    case 0:
                        serializer.Write(_Red);
                        if (end == 0)
                        {
                            return;
                        }
                        serializer.Write(_Green);
                        if (end == 1)
                        {
                            return;
                        }
                        serializer.Write(_Blue);
                        break;
                    case 1:
                        serializer.Write(_Green);
                        if (end == 1)
                        {
                            return;
                        }
                        serializer.Write(_Blue);
                        break;
                    // A start of 2 lands here and writes Blue alone.
                    default:
                        serializer.Write(_Blue);
                        break;
                }
            }
        }

        /// <summary>
        /// Deserializes the range of values.
        /// </summary>
        /// <param name="deserializer">The deserializer.</param>
        /// <param name="start">Start index of deserialization.</param>
        /// <param name="end">End index of deserialization.</param>
        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, Int32 start, Int32 end)
        {
            // Mirrors InnerSerializeByIndexRange step for step. It must get the same start and end
            // as the matching write, or each ReadByte lands on the byte written for a different
            // field.
            Int32 e;
            if (start < 0)
            {
                // Same split as when writing: the base reads the negative part, clamped at -1.
                e = end < 0 ? end : -1;
                base.InnerDeserializeByIndexRange(
                    deserializer, start, e);
                start = 0;
            }

            // An empty range consumes nothing from the deserializer.
            if (end >= start)
            {
                switch (start)
                {
                    case 0:
                        _Red = deserializer.ReadByte();
                        if (end == 0)
                        {
                            return;
                        }
                        _Green = deserializer.ReadByte();
                        if (end == 1)
                        {
                            return;
                        }
                        _Blue = deserializer.ReadByte();
                        break;
                    case 1:
                        _Green = deserializer.ReadByte();
                        if (end == 1)
                        {
                            return;
                        }
                        _Blue = deserializer.ReadByte();
                        break;
                    default:
                        _Blue = deserializer.ReadByte();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Represents RGBA components of one pixel (tristimulus rgb color model)
    /// </summary>
    /// <remarks>
    /// Adds a one-byte alpha component to <see cref="NVRgb"/>.
    /// </remarks>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    [TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.Rgba", TypeCategory.NamedValues, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.RgbEx")]
    [Serializable]
    public class NVRgba : NVRgb
    {
        private static readonly TypeInfo _DefaultTypeInfo;

        private static readonly Hashtable _Indexes;

        static NVRgba()
        {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRgba));

            // This table is separate from NVRgb's. The Indexes override below returns this table
            // for NVRgba instances.
            _Indexes = new Hashtable();
            for (Int32 i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }

        /// <summary>
        /// Overridden method, please read through the documentation of base class,
        /// <see cref="NVPrimitiveNamedValues.Indexes"/>.
        /// </summary>
        protected override Hashtable Indexes { get { return _Indexes; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="NVRgba"/> class.
        /// </summary>
        public NVRgba() : this((TypeInfo)_DefaultTypeInfo.Clone()) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NVRgba"/> class from data
        /// by accessing its interface type info.
        /// </summary>
        /// <param name="typeInfo">The interface type info which holds all neccessary data.</param>
        public NVRgba(TypeInfo typeInfo) : this(typeInfo, false) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NVRgba"/> class from data
        /// by accessing its interface type info.
        /// Protected so NVRgba may be subclassed.
        /// </summary>
        /// <param name="typeInfo">The interface type info which holds all neccessary data.</param>
        /// <param name="fromSubclass">True if called from this or any subclass.</param>
        protected NVRgba(TypeInfo typeInfo, Boolean fromSubclass) : base(typeInfo, true) { }



        /// <summary>
        /// Gets or sets the alpha component.
        /// </summary>
        /// <remarks>
        /// Storage class: data member<br />
        /// Index: 3
        /// </remarks>
        [SelviZa.ApiFramework.Core.Field("Alpha", 3, ":ubyte", false)]
        public Byte Alpha { get { return _Alpha; } set { _Alpha = value; } }
        private Byte _Alpha;

        /// <summary>
        /// Overridden method, please read through the documentation of base class,
        /// <see cref="NVRgb.GetValueByIndex(Int32)"/>.
        /// </summary>
        public override Object GetValueByIndex(Int32 index)
        {
            // ReSharper disable once ConvertIfStatementToSwitchStatement
            if (index == 3)
            {
                return Alpha;
            }
            // Every index except 3 goes to NVRgb, which handles 0 to 2 and passes the rest on to
            // its base.
            return base.GetValueByIndex(index);
        }

        /// <summary>
        /// Overridden method, please read through the documentation of base class,
        /// <see cref="NVRgb.SetValueByIndex"/>.
        /// </summary>
        public override void SetValueByIndex(Int32 index, Object value)
        {
            // ReSharper disable once ConvertIfStatementToSwitchStatement
            if (index == 3)
            {
                // Alpha is set through SetPrimitiveByIndex, the same way as the colour fields.
                SetPrimitiveByIndex(index, value);
                return;
            }
            base.SetValueByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override Boolean GetBooleanByIndex(Int32 index)
        {
            if (index == 3)
            {
                // Alpha, like the colour fields, has no Boolean form.
                throw NoSuchValue();
            }
            return base.GetBooleanByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain type of value.
        /// </summary>
        public override void SetBooleanByIndex(Int32 index, Boolean value)
        {
            if (index == 3)
            {
                throw InvalidCast();
            }
            base.SetBooleanByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override Char GetCharByIndex(Int32 index)
        {
            if (index == 3)
            {
                // Alpha has no Char form.
                throw NoSuchValue();
            }
            return base.GetCharByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override void SetCharByIndex(Int32 index, Char value)
        {
            if (index == 3)
            {
                throw InvalidCast();
            }
            base.SetCharByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override Byte GetByteByIndex(Int32 index)
        {
            if (index == 3)
            {
                return Alpha;
            }
            return base.GetByteByIndex(index);
        }


        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override void SetByteByIndex(Int32 index, Byte value)
        {
            if (index == 3)
            {
                // This is the only typed setter that writes Alpha. Indices other than 3 continue
                // to NVRgb's checks.
                Alpha = value;
                return;
            }
            base.SetByteByIndex(index, value);
        }

      

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override Int16 GetShortByIndex(Int32 index)
        {
            if (index == 3)
            {
                // Widening works as in NVRgb, so an Alpha of 200 reads as 200 from every numeric
                // getter.
                return Alpha;
            }
            return base.GetShortByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override void SetShortByIndex(Int32 index, Int16 value)
        {
            if (index == 3)
            {
                // Wider values are never narrowed into Alpha, so they are rejected with
                // InvalidCast.
                throw InvalidCast();
            }
            base.SetShortByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override Int32 GetIntByIndex(Int32 index)
        {
            if (index == 3)
            {
                return Alpha;
            }
            return base.GetIntByIndex(index);
        }


        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override void SetIntByIndex(Int32 index, Int32 value)
        {
            if (index == 3)
            {
                throw InvalidCast();
            }
            base.SetIntByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override Int64 GetLongByIndex(Int32 index)
        {
            if (index == 3)
            {
                return Alpha;
            }
            return base.GetLongByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override void SetLongByIndex(Int32 index, Int64 value)
        {
            if (index == 3)
            {
                throw InvalidCast();
            }
            base.SetLongByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override Single GetFloatByIndex(Int32 index)
        {
            if (index == 3)
            {
                return Alpha;
            }
            return base.GetFloatByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override void SetFloatByIndex(Int32 index, Single value)
        {
            if (index == 3)
            {
                throw InvalidCast();
            }
            base.SetFloatByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override Double GetDoubleByIndex(Int32 index)
        {
            if (index == 3)
            {
                return Alpha;
            }
            return base.GetDoubleByIndex(index);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        public override void SetDoubleByIndex(Int32 index, Double value)
        {
            if (index == 3)
            {
                throw InvalidCast();
            }
            base.SetDoubleByIndex(index, value);
        }

        /// <summary>
        /// Overrides base class method, please read through the documentation of base class,
        /// but for each value use accepts certain Type of value.
        /// </summary>
        protected override void SetApiEnumByIndex(Int32 index, ApiEnum value)
        {
            if (index == 3)
            {
                // An ApiEnum value cannot be stored in Alpha.
                throw InvalidCast();
            }
            base.SetApiEnumByIndex(index, value);
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        public override Object Clone()
        {
            // Alpha is not copied here either. The clone gets it only through base.Clone.
            NVRgba node = (NVRgba)base.Clone();
            return node;
        }

        /// <summary>
        /// Adds the field values to the serialization info.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);
            // The key "Alpha" has to match the one DeserializeFields reads.
            info.AddValue("Alpha",  _Alpha);
        }

        /// <summary>
        /// Reads the field values from the serialization info.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields(info, context);
            // Alpha is read after the NVRgb fields. Data that has no "Alpha" entry fails here.
            _Alpha = info.GetByte("Alpha");
        }

        /// <summary>
        /// Serializes the named values using a serializer.
        /// </summary>
        /// <remarks>
        /// <seealso cref="NVPrimitiveNamedValues.Deserialize(PrimitiveNamedValuesDeserializer)"/>
        /// </remarks>
        /// <param name="serializer">The serializer.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // Alpha goes after everything NVRgb writes, so an NVRgba stream is one byte longer
            // than an NVRgb stream with the same colour.
            base.Serialize(serializer);
            serializer.Write(_Alpha);
        }

        /// <summary>
        /// Deserializes named values that were serialized before.
        /// </summary>
        /// <param name="deserializer">The deserializer.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize(deserializer);
            // Alpha is read last, matching Serialize. A stream written by an NVRgb lacks this
            // byte.
            _Alpha = deserializer.ReadByte();
        }

        /// <summary>
        /// Serializes the value of the given index.
        /// </summary>
        /// <remarks>
        /// Please note that you'll need to deserialize with
        /// <see cref="DeserializeByIndex(PrimitiveNamedValuesDeserializer, Int32)"/> on the same object
        /// that executed this serialization in order to deserialize this value!
        /// </remarks>
        /// <param name="serializer">The serializer.</param>
        /// <param name="index">The index is the ordinal number in the constructor info.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, Int32 index)
        {
            // Indices 0 to 2, and all negative ones, go to NVRgb. Index 3 has to be caught in this
            // method, because NVRgb throws for any index above 2.
            if (index < 3)
            {
                base.SerializeByIndex(serializer, index);
                return;
            }

            if (index == 3)
            {
                serializer.Write(_Alpha);
            }
            else
            {
                // Only index 3 is handled here, so larger indices are out of range.
                throw IndexOutOfBounds(index);
            }
        }

        /// <summary>
        /// Deserializes the value of the given index from the data that was serialized by
        /// <see cref="SerializeByIndex(PrimitiveNamedValuesSerializer, Int32)"/>.
        /// </summary>
        /// <remarks>
        /// The deserializer has to be the same object that executed the serialization. You'll need to
        /// deserialize the same values as the ones you serialized.
        /// </remarks>
        /// <param name="deserializer">The deserializer.</param>
        /// <param name="index">The index is the ordinal number in the constructor info.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, Int32 index)
        {
            // Same routing as SerializeByIndex: only index 3 is read here, and lower indices go to
            // NVRgb.
            if (index < 3)
            {
                base.DeserializeByIndex(deserializer, index);
                return;
            }

            if (index == 3)
            {
                _Alpha = deserializer.ReadByte();
            }
            else
            {
                throw IndexOutOfBounds(index);
            }
        }

        /// <summary>
        /// Serializes the range of values.
        /// </summary>
        /// <param name="serializer">The serializer.</param>
        /// <param name="start">Start index of serialization.</param>
        /// <param name="end">End index of serialization.</param>
        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, Int32 start, Int32 end)
        {
            // Indices below 3 are passed on to NVRgb, which in turn hands negative indices to its
            // own base. Alpha is index 3.
            Int32 e;
            if (start < 3)
            {
                // The NVRgb part is clipped at 2. For example, start 1 and end 3 give NVRgb 1..2
                // (Green and Blue), and then Alpha is written here. Start 0 and end 1 write Red
                // and Green and no Alpha.
                e = end < 3 ? end : 2;
                base.InnerSerializeByIndexRange(
                    serializer, start, e);
                // Only Alpha remains after the NVRgb part, so start moves to 3.
                start = 3;
            }

            // After the shift, an end of 3 or more puts Alpha in range. Alpha is written at most
            // once, whatever the size of end.
            if (end >= start)
            {
                serializer.Write(_Alpha);
            }
        }

        /// <summary>
        /// Deserializes the range of values.
        /// </summary>
        /// <param name="deserializer">The deserializer.</param>
        /// <param name="start">Start index of deserialization.</param>
        /// <param name="end">End index of deserialization.</param>
        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, Int32 start, Int32 end)
        {
            // Must get the same start and end as the matching InnerSerializeByIndexRange call, or
            // the reads shift onto the wrong fields.
            Int32 e;
            if (start < 3)
            {
                // Same clipping as when writing: NVRgb reads up to index 2 at most.
                e = end < 3 ? end : 2;
                base.InnerDeserializeByIndexRange(
                    deserializer, start, e);
                start = 3;
            }

            if (end >= start)
            {
                _Alpha = deserializer.ReadByte();
            }
        }
    }
}
