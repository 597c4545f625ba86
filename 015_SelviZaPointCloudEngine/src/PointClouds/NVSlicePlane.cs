/*
 * Holds a record with two fields, a double thickness at index 0 and a plane at index 1, and
 * exposes them through the index-based accessor, clone and serialization hooks of its base class.
 * A static constructor builds one name-to-index table from the type's field metadata, and the base
 * reaches it through the Indexes property. Each typed getter or setter handles indices 0 and 1
 * itself and passes any other index to the base, so base fields are reached through the same
 * calls. Every writer puts base fields first, then thickness, then plane, and the matching reader
 * takes them in that order.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.PointCloudEngine.PointClouds
{
    
    [Serializable()]
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
    [TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.SlicePlane", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
    public class NVSlicePlane : NVPrimitiveNamedValues {
        
        /// <summary>
        /// Metadata is read once for this type. The parameterless constructor gives each instance a
        /// clone of it, not this shared object.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        
        /// <summary>
        /// Maps each field name in the metadata to its position in the Fields list, and all
        /// instances share it. For example, if Fields lists Thickness then Plane, the table holds
        /// Thickness to 0 and Plane to 1.
        /// </summary>
        private static readonly Hashtable _Indexes;
        
        /// <summary>
        /// Backing value for index 0. It is a plain double with no range check, so negative or NaN
        /// values are stored as given.
        /// </summary>
        private double _Thickness;
        
        /// <summary>
        /// Backing value for index 1. The constructor sets it to a new NVPlane, but the property
        /// setter, SetValueByIndex and DeserializeFields can replace it with any value, including
        /// null.
        /// </summary>
        private NVPlane _Plane;
        
        static NVSlicePlane() {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVSlicePlane));
            _Indexes = new Hashtable();
            // Position i in the metadata's field list becomes the value stored under that field's
            // name. If a name appeared twice, only its last position would remain.
            for (int i = 0; (i < _DefaultTypeInfo.Fields.Count); i = (i + 1)) {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }
        
        /// <summary>
        /// Returns the static table, so every instance resolves names through the same lookup.
        /// </summary>
        protected override Hashtable Indexes {
            get {
                return _Indexes;
            }
        }
        
        /// <summary>
        /// Passes a clone of the shared metadata, so each instance gets its own TypeInfo object
        /// rather than the static one.
        /// </summary>
        public NVSlicePlane() : 
                this(((TypeInfo)(_DefaultTypeInfo.Clone())), false) {
        }
        
        /// <summary>
        /// The given typeInfo is passed on as is, without cloning.
        /// </summary>
        public NVSlicePlane(TypeInfo typeInfo) : 
                this(typeInfo, false) {
        }
        
        /// <summary>
        /// The fromSubclass flag is not read here, and the base always receives true. Plane starts
        /// as a new NVPlane, which is the object the stream readers later hand to
        /// deserializer.Read.
        /// </summary>
        protected NVSlicePlane(TypeInfo typeInfo, bool fromSubclass) : 
                base(typeInfo, true) {
            _Plane = new NVPlane();
        }
        
        /// <summary>
        /// The attribute gives the name, index 0 and a double type. These indices must match the
        /// case labels in every switch below and the write order in the serializers.
        /// </summary>
        [FieldAttribute("Thickness", 0, ":double", false)]
        public double Thickness {
            get {
                return _Thickness;
            }
            set {
                _Thickness = value;
            }
        }
        
        [FieldAttribute("Plane", 1, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Plane", false)]
        public NVPlane Plane {
            get {
                return _Plane;
            }
            set {
                _Plane = value;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override object GetValueByIndex(int index) {
            switch (index) {
                case 0:
                    return Thickness;
                case 1:
                    return Plane;
                default:
                    return base.GetValueByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetValueByIndex(int index, object value) {
            switch (index) {
                case 0:
                    SetPrimitiveByIndex(index, value);
                    break;
                case 1:
                    Plane = ((NVPlane)(value));
                    break;
                default:
                    base.SetValueByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override bool GetBooleanByIndex(int index) {
            switch (index) {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetBooleanByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetBooleanByIndex(int index, bool value) {
            switch (index) {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetBooleanByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override char GetCharByIndex(int index) {
            switch (index) {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetCharByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetCharByIndex(int index, char value) {
            switch (index) {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetCharByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override byte GetByteByIndex(int index) {
            switch (index) {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetByteByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetByteByIndex(int index, byte value) {
            switch (index) {
                case 0:
                    Thickness = value;
                    break;
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetByteByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override short GetShortByIndex(int index) {
            switch (index) {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetShortByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetShortByIndex(int index, short value) {
            switch (index) {
                case 0:
                    Thickness = value;
                    break;
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetShortByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override int GetIntByIndex(int index) {
            switch (index) {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetIntByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetIntByIndex(int index, int value) {
            switch (index) {
                case 0:
                    Thickness = value;
                    break;
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetIntByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override long GetLongByIndex(int index) {
            switch (index) {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetLongByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetLongByIndex(int index, long value) {
            switch (index) {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetLongByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override float GetFloatByIndex(int index) {
            switch (index) {
                case 0:
                    throw NVNamedValues.NoSuchValue();
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetFloatByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetFloatByIndex(int index, float value) {
            switch (index) {
                case 0:
                    Thickness = value;
                    break;
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetFloatByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override double GetDoubleByIndex(int index) {
            switch (index) {
                case 0:
                    return Thickness;
                case 1:
                    throw NVNamedValues.NoSuchValue();
                default:
                    return base.GetDoubleByIndex(index);
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        public override void SetDoubleByIndex(int index, double value) {
            switch (index) {
                case 0:
                    Thickness = value;
                    break;
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetDoubleByIndex(index, value);
                    break;
            }
        }
        
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="generator incomplete - produces too complex code")]
        protected override void SetApiEnumByIndex(int index, ApiEnum value) {
            switch (index) {
                case 0:
                    throw NVNamedValues.InvalidCast();
                case 1:
                    throw NVNamedValues.InvalidCast();
                default:
                    base.SetApiEnumByIndex(index, value);
                    break;
            }
        }
        
        /// <summary>
        /// Plane is cloned on its own, so the copy gets a separate NVPlane from the clone call. A
        /// null Plane stays null in the copy.
        /// </summary>
        public override object Clone()
        {
        	// The base result is cast back to NVSlicePlane, which relies on the base clone
        	// returning an object of this runtime type.
        	NVSlicePlane res = (NVSlicePlane)base.Clone();
        	res._Plane = (_Plane == null) ? null : (NVPlane)_Plane.Clone();
        	return res;
        }
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context) {
            base.SerializeFields(info, context);
            // The keys written here must match the ones read in DeserializeFields. Plane is stored
            // as an object reference, so a null plane is stored as null.
            info.AddValue("Thickness", _Thickness);
            info.AddValue("Plane", _Plane);
        }
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
            base.DeserializeFields(info, context);
            _Thickness = info.GetDouble("Thickness");
            // A stored null becomes a null Plane and replaces the one the constructor created.
            _Plane = ((NVPlane)(info.GetValue("Plane", typeof(NVPlane))));
        }
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
            // The order is base fields, then Thickness, then Plane. Deserialize reads them back in
            // exactly this order.
            base.Serialize(serializer);
            serializer.Write(_Thickness);
            serializer.Write(_Plane);
        }
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
            base.Deserialize(deserializer);
            _Thickness = deserializer.ReadDouble();
            // The current plane object is passed to the reader rather than assigned a new one, so
            // _Plane keeps the same reference after reading.
            deserializer.Read(_Plane);
        }
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
            // Negative indices belong to base fields and are passed up unchanged. Indices 0 and 1
            // are this class's own, and any higher index throws an out-of-bounds error.
            if ((index < 0)) {
                base.SerializeByIndex(serializer, index);
                return;
            }
            switch (index) {
                case 0:
                    serializer.Write(_Thickness);
                    break;
                case 1:
                    serializer.Write(_Plane);
                    break;
                default:
                    throw NVNamedValues.IndexOutOfBounds(index);
            }
        }
        
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
            // Same split as SerializeByIndex: negative indices go to the base, 0 reads Thickness,
            // 1 reads into the existing plane, and anything higher throws.
            if ((index < 0)) {
                base.DeserializeByIndex(deserializer, index);
                return;
            }
            switch (index) {
                case 0:
                    _Thickness = deserializer.ReadDouble();
                    break;
                case 1:
                    deserializer.Read(_Plane);
                    break;
                default:
                    throw NVNamedValues.IndexOutOfBounds(index);
            }
        }
        
        /// <summary>
        /// Writes the inclusive index range start to end. For example, start -2 and end 1 first
        /// calls the base with -2 to -1, then writes Thickness and Plane. Start -2 and end -1 calls
        /// the base the same way, then stops at the end-before-start check.
        /// </summary>
        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
            if ((start < 0)) {
                // The end passed to the base is capped at -1 so it never covers this class's
                // indices 0 and 1.
                int nextEnd = ((end < 0) 
                            ? end
                            : -1);
                base.InnerSerializeByIndexRange(serializer, start, nextEnd);
                // After the base part, the range continues from this class's first field.
                start = 0;
            }
            // This returns both for a range lying wholly below zero and for an empty range, such
            // as start 1 with end 0.
            if ((end < start)) {
                return;
            }
            // Start 1 skips Thickness and writes only Plane. End 0 stops after Thickness. Any end
            // of 1 or more writes Plane last.
            if ((start == 0)) {
                serializer.Write(_Thickness);
                if ((end == 0)) {
                    return;
                }
            }
            serializer.Write(_Plane);
        }
        
        /// <summary>
        /// Mirrors the range writer step for step, so data written for a given start and end is
        /// read back with the same start and end.
        /// </summary>
        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
            if ((start < 0)) {
                int nextEnd = ((end < 0) 
                            ? end
                            : -1);
                base.InnerDeserializeByIndexRange(deserializer, start, nextEnd);
                start = 0;
            }
            // Returns early for ranges wholly below zero or empty ranges, matching the writer's
            // check.
            if ((end < start)) {
                return;
            }
            if ((start == 0)) {
                _Thickness = deserializer.ReadDouble();
                if ((end == 0)) {
                    return;
                }
            }
            // Reached for any end of 1 or more. It reads into the existing plane object in place,
            // as in Deserialize.
            deserializer.Read(_Plane);
        }
    }
}
