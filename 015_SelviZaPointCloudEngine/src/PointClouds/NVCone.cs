/*
 * NVCone stores a cone as a named-value record with five fields at fixed indexes: Axis (0), Origin
 * (1), RadiusOrigin (2), RadiusEnd (3) and Height (4). Typed get/set methods dispatch on the
 * index, handle these five positions and pass any other index to NVPrimitiveNamedValues. The class
 * is serialized in two ways: as named entries in a SerializationInfo, or as a positional stream
 * through PrimitiveNamedValuesSerializer. The stream form can write all fields, one index or an
 * inclusive index range. In every stream path the base fields come first, then the cone fields in
 * index order, and the reader must consume them in that same order.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds
{
    #region Structure Cone

    [Serializable]
    [TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Cone", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class NVCone : NVPrimitiveNamedValues
    {

        #region Fields

        /// <summary>
        /// Built once from this type's attributes. The default constructor hands each instance a
        /// clone of it rather than this shared object.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        /// <summary>
        /// Maps each field name to its position in _DefaultTypeInfo.Fields. The switch statements
        /// below hard-code Axis as 0 through Height as 4, matching the numbers in the Field
        /// attributes.
        /// </summary>
        private static readonly Hashtable _Indexes;
        private NVDouble3D _Axis;
        private NVDouble3D _Origin;
        private double _RadiusOrigin;
        private double _RadiusEnd;
        private double _Height;

        /// <summary>
        /// Runs before any instance or static member is used, so Indexes is always filled. If the
        /// factory lists the fields in attribute order, _Indexes["RadiusEnd"] is 3.
        /// </summary>
        static NVCone()
        {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCone));
            _Indexes = new Hashtable();
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }

        #endregion

        /// <summary>
        /// Every instance returns the same static table, so name-to-index lookup is shared and
        /// never rebuilt per object.
        /// </summary>
        protected override Hashtable Indexes
        {
            get
            {
                return _Indexes;
            }
        }

        public NVCone()
            : this((TypeInfo)_DefaultTypeInfo.Clone(), false)
        {
        }

        public NVCone(TypeInfo typeInfo)
            : this(typeInfo, false)
        {
        }

        /// <summary>
        /// Axis and Origin start as new vectors rather than null because Deserialize,
        /// DeserializeByIndex and the range reader pass the existing objects to deserializer.Read
        /// instead of assigning new ones. The three doubles start at 0.
        /// </summary>
        protected NVCone(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
            _Axis = new NVDouble3D();
            _Origin = new NVDouble3D();
        }

        #region Properties Axis, Origin, RadiusOrigin, RadiusEnd, Height
        /// <summary>
        /// The setter stores the given reference as is, so two cones assigned the same vector share
        /// it. Only Clone gives a copy its own vectors.
        /// </summary>
        [Field("Axis", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
        public NVDouble3D Axis
        {
            get
            {
                return _Axis;
            }
            set
            {
                _Axis = value;
            }
        }
        [Field("Origin", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
        public NVDouble3D Origin
        {
            get
            {
                return _Origin;
            }
            set
            {
                _Origin = value;
            }
        }
        [Field("RadiusOrigin", 2, ":double", false)]
        public double RadiusOrigin
        {
            get
            {
                return _RadiusOrigin;
            }
            set
            {
                _RadiusOrigin = value;
            }
        }
        [Field("RadiusEnd", 3, ":double", false)]
        public double RadiusEnd
        {
            get
            {
                return _RadiusEnd;
            }
            set
            {
                _RadiusEnd = value;
            }
        }
        [Field("Height", 4, ":double", false)]
        public double Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }
        #endregion

        #region Access
        /// <summary>
        /// Returns the two vectors by reference and the three doubles boxed. Any index outside 0–4
        /// is resolved by the base class.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            switch (index)
            {
                case 0: return Axis;
                case 1: return Origin;
                case 2: return RadiusOrigin;
                case 3: return RadiusEnd;
                case 4: return Height;
            }
            return base.GetValueByIndex(index);
        }

        /// <summary>
        /// For indexes 0 and 1 the object is cast directly, so anything that is not an NVDouble3D
        /// raises InvalidCastException. Indexes 2–4 are converted by the base class's
        /// SetPrimitiveByIndex.
        /// </summary>
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {
                case 0: Axis = (NVDouble3D)value; break;
                case 1: Origin = (NVDouble3D)value; break;
                case 2: SetPrimitiveByIndex(index, value); break;
                case 3: SetPrimitiveByIndex(index, value); break;
                case 4: SetPrimitiveByIndex(index, value); break;
                default: base.SetValueByIndex(index, value); break;
            }
        }

        /// <summary>
        /// None of the five fields is boolean, so every cone index throws NoSuchValue. The char,
        /// byte, short, int, long and float getters below follow the same pattern, and only
        /// GetDoubleByIndex returns cone values.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
            }
            return base.GetBooleanByIndex(index);
        }

        /// <summary>
        /// Boolean input is refused for all five fields, including the doubles.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                default: base.SetBooleanByIndex(index, value); break;
            }
        }

        public override char GetCharByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
            }
            return base.GetCharByIndex(index);
        }

        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                default: base.SetCharByIndex(index, value); break;
            }
        }

        public override byte GetByteByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
            }
            return base.GetByteByIndex(index);
        }

        /// <summary>
        /// The vectors refuse byte input, while the three doubles accept it by widening. For
        /// example, SetByteByIndex(4, 7) sets Height to 7.0.
        /// </summary>
        public override void SetByteByIndex(int index, byte value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: RadiusOrigin = (double)value; break;
                case 3: RadiusEnd = (double)value; break;
                case 4: Height = (double)value; break;
                default: base.SetByteByIndex(index, value); break;
            }
        }

        public override short GetShortByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
            }
            return base.GetShortByIndex(index);
        }

        /// <summary>
        /// Short values widen exactly to double, as with byte.
        /// </summary>
        public override void SetShortByIndex(int index, short value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: RadiusOrigin = (double)value; break;
                case 3: RadiusEnd = (double)value; break;
                case 4: Height = (double)value; break;
                default: base.SetShortByIndex(index, value); break;
            }
        }

        public override int GetIntByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
            }
            return base.GetIntByIndex(index);
        }

        /// <summary>
        /// Every int fits exactly in a double, so the assigned radius or height equals the integer
        /// given.
        /// </summary>
        public override void SetIntByIndex(int index, int value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: RadiusOrigin = (double)value; break;
                case 3: RadiusEnd = (double)value; break;
                case 4: Height = (double)value; break;
                default: base.SetIntByIndex(index, value); break;
            }
        }

        public override long GetLongByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
            }
            return base.GetLongByIndex(index);
        }

        /// <summary>
        /// Long values are refused for all five fields, including the three doubles. A caller
        /// holding a long must convert it and call SetDoubleByIndex.
        /// </summary>
        public override void SetLongByIndex(int index, long value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                default: base.SetLongByIndex(index, value); break;
            }
        }

        public override float GetFloatByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
            }
            return base.GetFloatByIndex(index);
        }

        /// <summary>
        /// Float widening keeps the float's binary value. For example, 0.1f stored as RadiusEnd
        /// reads back as about 0.10000000149, not 0.1.
        /// </summary>
        public override void SetFloatByIndex(int index, float value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: RadiusOrigin = (double)value; break;
                case 3: RadiusEnd = (double)value; break;
                case 4: Height = (double)value; break;
                default: base.SetFloatByIndex(index, value); break;
            }
        }

        /// <summary>
        /// The only typed getter that yields the scalar fields. Indexes 0 and 1 still throw because
        /// vectors have no double form.
        /// </summary>
        public override double GetDoubleByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: return RadiusOrigin;
                case 3: return RadiusEnd;
                case 4: return Height;
            }
            return base.GetDoubleByIndex(index);
        }

        /// <summary>
        /// The vectors cannot be set from a double. For indexes 2–4 the value is stored unchanged.
        /// </summary>
        public override void SetDoubleByIndex(int index, double value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: RadiusOrigin = (double)value; break;
                case 3: RadiusEnd = (double)value; break;
                case 4: Height = (double)value; break;
                default: base.SetDoubleByIndex(index, value); break;
            }
        }

        /// <summary>
        /// Enum values are refused for every cone field.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                default: base.SetApiEnumByIndex(index, value); break;
            }
        }
        #endregion

        /// <summary>
        /// Replacing Axis and Origin with their own clones gives the copy independent vectors.
        /// Changing the components of c.Axis then leaves this instance's Axis unchanged.
        /// </summary>
        public override object Clone()
        {
            NVCone c = (NVCone)base.Clone();
            c._Axis = (NVDouble3D)_Axis.Clone();
            c._Origin = (NVDouble3D)_Origin.Clone();
            return c;
        }

        /// <summary>
        /// Writes the base entries, then one named entry per cone field. The five names must match
        /// the keys read in DeserializeFields.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);
            info.AddValue("Axis", _Axis);
            info.AddValue("Origin", _Origin);
            info.AddValue("RadiusOrigin", _RadiusOrigin);
            info.AddValue("RadiusEnd", _RadiusEnd);
            info.AddValue("Height", _Height);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // Entries are looked up by name, so their order in info does not matter.
            // SerializationInfo throws SerializationException if any of the five keys is absent.
            base.DeserializeFields(info, context);
            _Axis = (NVDouble3D)info.GetValue("Axis", typeof(NVDouble3D));
            _Origin = (NVDouble3D)info.GetValue("Origin", typeof(NVDouble3D));
            _RadiusOrigin = info.GetDouble("RadiusOrigin");
            _RadiusEnd = info.GetDouble("RadiusEnd");
            _Height = info.GetDouble("Height");
        }

        /// <summary>
        /// Positional form with no names: base data, then Axis, Origin, RadiusOrigin, RadiusEnd and
        /// Height. Deserialize must read in exactly this order, or every later value is taken from
        /// the wrong place in the stream.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            base.Serialize(serializer);
            serializer.Write(_Axis);
            serializer.Write(_Origin);
            serializer.Write(_RadiusOrigin);
            serializer.Write(_RadiusEnd);
            serializer.Write(_Height);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            // The vectors are passed to Read rather than replaced, so _Axis and _Origin must be
            // non-null, as the constructor and Clone ensure.
            base.Deserialize(deserializer);
            deserializer.Read(_Axis);
            deserializer.Read(_Origin);
            _RadiusOrigin = deserializer.ReadDouble();
            _RadiusEnd = deserializer.ReadDouble();
            _Height = deserializer.ReadDouble();
        }

        /// <summary>
        /// Negative indexes belong to the base class. Indexes 0–4 write a single cone field, and
        /// any larger index throws the exception built by IndexOutOfBounds.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
        {
            if (index < 0)
            {
                base.SerializeByIndex(serializer, index);
            }
            else
            {
                switch (index)
                {
                    case 0: serializer.Write(_Axis); break;
                    case 1: serializer.Write(_Origin); break;
                    case 2: serializer.Write(_RadiusOrigin); break;
                    case 3: serializer.Write(_RadiusEnd); break;
                    case 4: serializer.Write(_Height); break;
                    default: throw IndexOutOfBounds(index);
                }
            }
        }

        /// <summary>
        /// Mirror of SerializeByIndex. The index used to read must be the one used to write,
        /// because the stream carries no field tags.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
        {
            if (index < 0)
            {
                base.DeserializeByIndex(deserializer, index);
            }
            else
            {
                switch (index)
                {
                    case 0: deserializer.Read(_Axis); break;
                    case 1: deserializer.Read(_Origin); break;
                    case 2: _RadiusOrigin = deserializer.ReadDouble(); break;
                    case 3: _RadiusEnd = deserializer.ReadDouble(); break;
                    case 4: _Height = deserializer.ReadDouble(); break;
                    default: throw IndexOutOfBounds(index);
                }
            }
        }

        /// <summary>
        /// Both start and end are inclusive. For a negative start, the base writes the part below
        /// zero, with end capped at -1 or kept if already negative, and then the cone fields begin
        /// at 0. For example, start -2 and end 2 sends (-2, -1) to the base, then writes Axis,
        /// Origin and RadiusOrigin.
        /// </summary>
        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
            if (start < 0)
            {
                int tempEnd = end < 0 ? end : -1;
                base.InnerSerializeByIndexRange(serializer, start, tempEnd);
                start = 0;
            }
            // Skips the cone fields when the whole range lies below zero. For example, start -3
            // and end -1 resets start to 0, and -1 >= 0 is false.
            if (end >= start)
            {
                // Each case writes from its start field onward and stops once the field at end is
                // written. An end of 4 or more runs through Height. For example, start 1 and end 3
                // writes Origin, RadiusOrigin and RadiusEnd. A start of 4 or more lands in default
                // and writes only Height.
                switch (start)
                {
                    case 0:
                        serializer.Write(_Axis);
                        if (end == 0) { break; }
                        serializer.Write(_Origin);
                        if (end == 1) { break; }
                        serializer.Write(_RadiusOrigin);
                        if (end == 2) { break; }
                        serializer.Write(_RadiusEnd);
                        if (end == 3) { break; }
                        serializer.Write(_Height);
                        break;
                    case 1:
                        serializer.Write(_Origin);
                        if (end == 1) { break; }
                        serializer.Write(_RadiusOrigin);
                        if (end == 2) { break; }
                        serializer.Write(_RadiusEnd);
                        if (end == 3) { break; }
                        serializer.Write(_Height);
                        break;
                    case 2:
                        serializer.Write(_RadiusOrigin);
                        if (end == 2) { break; }
                        serializer.Write(_RadiusEnd);
                        if (end == 3) { break; }
                        serializer.Write(_Height);
                        break;
                    case 3:
                        serializer.Write(_RadiusEnd);
                        if (end == 3) { break; }
                        serializer.Write(_Height);
                        break;
                    default:
                        serializer.Write(_Height);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the same inclusive range in the same order as InnerSerializeByIndexRange, with
        /// negative starts split off to the base the same way. The start and end must equal those
        /// used when writing.
        /// </summary>
        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
            if (start < 0)
            {
                int tempEnd = end < 0 ? end : -1;
                base.InnerDeserializeByIndexRange(deserializer, start, tempEnd);
                start = 0;
            }
            if (end >= start)
            {
                switch (start)
                {
                    // The vectors are filled through Read on the existing objects, while the
                    // doubles are assigned from ReadDouble. Each case stops once the field at end
                    // has been read.
                    case 0:
                        deserializer.Read(_Axis);
                        if (end == 0) { break; }
                        deserializer.Read(_Origin);
                        if (end == 1) { break; }
                        _RadiusOrigin = deserializer.ReadDouble();
                        if (end == 2) { break; }
                        _RadiusEnd = deserializer.ReadDouble();
                        if (end == 3) { break; }
                        _Height = deserializer.ReadDouble();
                        break;
                    case 1:
                        deserializer.Read(_Origin);
                        if (end == 1) { break; }
                        _RadiusOrigin = deserializer.ReadDouble();
                        if (end == 2) { break; }
                        _RadiusEnd = deserializer.ReadDouble();
                        if (end == 3) { break; }
                        _Height = deserializer.ReadDouble();
                        break;
                    case 2:
                        _RadiusOrigin = deserializer.ReadDouble();
                        if (end == 2) { break; }
                        _RadiusEnd = deserializer.ReadDouble();
                        if (end == 3) { break; }
                        _Height = deserializer.ReadDouble();
                        break;
                    case 3:
                        _RadiusEnd = deserializer.ReadDouble();
                        if (end == 3) { break; }
                        _Height = deserializer.ReadDouble();
                        break;
                    // A start of 4 or more reads only Height, matching the writer's default case.
                    default:
                        _Height = deserializer.ReadDouble();
                        break;
                }
            }
        }
    }
    #endregion
}
