/*
 * Stores a cylinder as four named values, two vectors for axis and origin and two doubles for
 * radius and height, and exposes them to the named-values framework by numeric field index. A
 * static constructor builds one shared name-to-index table, and every typed get and set override
 * switches on indexes 0 to 3, passing any other index to the base class. GetDoubleByIndex is the
 * only typed getter that returns a field here, while several typed setters widen their argument
 * into Radius or Height. Cloning and all serialization paths keep the order Axis, Origin, Radius,
 * Height, so written and read data line up.
 */
using System;

using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using System.Collections;




namespace SelviZa.PointCloudEngine.PointClouds
{
    #region NVCylinder

    /// <summary>
    /// Represents a three dimensional solid set with a ring base and the axis running perpendicular to the base.
    /// </summary>
    [SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Cylinder", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
    [Serializable()]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class NVCylinder : NVPrimitiveNamedValues
    {
        #region Constructor

        /// <summary>
        /// Runs once, before the type is first used, and fills the shared _Indexes table so each
        /// field name in the default type info maps to its position in that type info's Fields
        /// list. The switches below assume those positions are 0 Axis, 1 Origin, 2 Radius and 3
        /// Height, matching the numbers in the Field attributes.
        /// </summary>
        static NVCylinder()
        {
            _DefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVCylinder));
            _Indexes = new Hashtable();
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }
        #endregion
        #region Class methods

        /// <summary>
        /// Returns the single static table built in the static constructor, so every instance
        /// shares one name lookup and none builds its own.
        /// </summary>
        protected override Hashtable Indexes
        {
            get
            {
                return _Indexes;
            }

        }
        /// <summary>
        /// Passes a clone of the static default type info, so each default-constructed instance
        /// gets its own object instead of the shared _DefaultTypeInfo itself.
        /// </summary>
        public NVCylinder() : this((SelviZa.ApiFramework.Core.TypeInfo)_DefaultTypeInfo.Clone(), false)
        {
        }
        /// <summary>
        /// Uses the caller's type info as given, without cloning it.
        /// </summary>
        public NVCylinder(SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(typeInfo, false)
        {
        }

        /// <summary>
        /// Both vectors are created here so they exist from construction on; the Deserialize,
        /// DeserializeByIndex and range-read paths pass these existing objects to Read instead of
        /// assigning new ones. Radius and Height keep their default of 0.0.
        /// </summary>
        protected NVCylinder(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
        {
            _Axis = new SelviZa.ApiFramework.Tuples.NVDouble3D();
            _Origin = new SelviZa.ApiFramework.Tuples.NVDouble3D();
        }

        #endregion
        #region Public properties

        /// <summary>Gets or sets the Axis.</summary>
        [SelviZa.ApiFramework.Core.Field("Axis", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
        public SelviZa.ApiFramework.Tuples.NVDouble3D Axis
        {
            get
            {
                return _Axis;
            }
            // Stores the reference as given without copying, so the caller and this cylinder share
            // the same vector object afterwards.
            set
            {
                _Axis = value;
            }
        }

        /// <summary>Gets or sets the Origin.</summary>
        [SelviZa.ApiFramework.Core.Field("Origin", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
        public SelviZa.ApiFramework.Tuples.NVDouble3D Origin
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

        /// <summary>Gets or sets the Radius.</summary>
        [SelviZa.ApiFramework.Core.Field("Radius", 2, ":double", false)]
        public double Radius
        {
            get
            {
                return _Radius;
            }
            // Any double is accepted, including negative, zero or NaN; no range check is made here
            // or in the indexed setters.
            set
            {
                _Radius = value;
            }
        }

        /// <summary>Gets or sets the Height.</summary>
        [SelviZa.ApiFramework.Core.Field("Height", 3, ":double", false)]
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

        #region PrimitiveNamedValues overrides

        /// <inheritdoc/>
        public override object GetValueByIndex(int index)
        {
            // For indexes 0 and 1 the stored vector object itself is returned, so changes to it
            // show up in this cylinder; for 2 and 3 the double comes back boxed.
            switch (index)
            {

				case 0:					// Field "Axis"
					return Axis;
				case 1:					// Field "Origin"
					return Origin;
				case 2:					// Field "Radius"
					return Radius;
				case 3:					// Field "Height"
					return Height;

				default:
                return base.GetValueByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {

				// The cast throws InvalidCastException when the object is not a NVDouble3D.
				case 0:				// Field "Axis"
					Axis = (SelviZa.ApiFramework.Tuples.NVDouble3D) value;
					break;
				case 1:				// Field "Origin"
					Origin = (SelviZa.ApiFramework.Tuples.NVDouble3D) value;
					break;
				case 2:				// Field "Radius"
					// Unlike the vector cases, the boxed value is not cast here; it goes to the
					// base class's SetPrimitiveByIndex with the index unchanged.
					base.SetPrimitiveByIndex(index, value);
					break;
				case 3:				// Field "Height"
					base.SetPrimitiveByIndex(index, value);
					break;

				default:
    	            base.SetValueByIndex(index, value);
        	        break;
            }
        }

        /// <inheritdoc/>
        public override bool GetBooleanByIndex(int index)
        {
            // None of the four fields can be read as a bool; each throws the exception built by
            // NoSuchValue, and only indexes outside 0 to 3 reach the base class.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                default:
	                return base.GetBooleanByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetBooleanByIndex(int index, bool value)
        {
            // Each field rejects a bool with the exception built by InvalidCast.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                default:
	                base.SetBooleanByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override char GetCharByIndex(int index)
        {
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                default:
	                return base.GetCharByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                default:
	                base.SetCharByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override byte GetByteByIndex(int index)
        {
            // Radius and Height also throw here: a double is not narrowed to a byte, and the same
            // holds for the char, short, int, long and float getters.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                default:
	                return base.GetByteByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetByteByIndex(int index, byte value)
        {
            // A byte widens to double implicitly, so SetByteByIndex(2, 5) stores 5.0 in Radius.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					Radius = value;
	                break;
				case 3:				// Field "Height"
					Height = value;
	                break;
                default:
	                base.SetByteByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override short GetShortByIndex(int index)
        {
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                default:
	                return base.GetShortByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetShortByIndex(int index, short value)
        {
            // Short values widen exactly, so SetShortByIndex(3, -3) stores -3.0 in Height without
            // any sign check.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					Radius = value;
	                break;
				case 3:				// Field "Height"
					Height = value;
	                break;
                default:
	                base.SetShortByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override int GetIntByIndex(int index)
        {
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                default:
	                return base.GetIntByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetIntByIndex(int index, int value)
        {
            // Every int value fits exactly in a double, so no precision is lost for Radius or
            // Height.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					Radius = value;
	                break;
				case 3:				// Field "Height"
					Height = value;
	                break;
                default:
	                base.SetIntByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override long GetLongByIndex(int index)
        {
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                default:
	                return base.GetLongByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetLongByIndex(int index, long value)
        {
            // Unlike the byte, short, int, float and double setters, this one rejects a long for
            // all four fields, Radius and Height included.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                default:
	                base.SetLongByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override float GetFloatByIndex(int index)
        {
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
                default:
	                return base.GetFloatByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetFloatByIndex(int index, float value)
        {
            // A float widens to the exact double of that float, so SetFloatByIndex(2, 0.1f) stores
            // 0.100000001490116..., not the double nearest to 0.1.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					Radius = value;
	                break;
				case 3:				// Field "Height"
					Height = value;
	                break;
                default:
	                base.SetFloatByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override double GetDoubleByIndex(int index)
        {
            // Only Radius and Height have a double value; the two vectors throw because they are
            // not single numbers.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
				case 2:				// Field "Radius"
					return Radius;
				case 3:				// Field "Height"
					return Height;
                default:
	                return base.GetDoubleByIndex(index);
            }
        }

        /// <inheritdoc/>
        public override void SetDoubleByIndex(int index, double value)
        {
            // The value is stored directly, which is the same assignment the byte, short, int and
            // float setters reach after widening.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					Radius = value;
	                break;
				case 3:				// Field "Height"
					Height = value;
	                break;
                default:
	                base.SetDoubleByIndex(index, value);
                    break;
            }
        }
        /// <inheritdoc/>
        protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value)
        {
            // No field of this class is an enum, so every index from 0 to 3 throws.
            switch (index)
            {
				case 0:				// Field "Axis"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:				// Field "Origin"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 2:				// Field "Radius"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 3:				// Field "Height"
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
                default:
	                base.SetApiEnumByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override object Clone()
        {
            // After the base copy, both vectors are replaced with their own clones so the copy and
            // the original no longer share Axis or Origin objects; the two doubles are value
            // fields and are not touched here.
            NVCylinder clone = (NVCylinder) base.Clone();
            clone._Axis = (SelviZa.ApiFramework.Tuples.NVDouble3D) ((NVNamedValues)_Axis).Clone();
            clone._Origin = (SelviZa.ApiFramework.Tuples.NVDouble3D) ((NVNamedValues)_Origin).Clone();
            return clone;
        }

        /// <inheritdoc/>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // The base class's fields are written first, then each field under its own name;
            // DeserializeFields looks them up by exactly these names, so renaming a key on one
            // side only breaks reading.
            base.SerializeFields(info, context);
            info.AddValue("Axis", _Axis);
            info.AddValue("Origin", _Origin);
            info.AddValue("Radius", _Radius);
            info.AddValue("Height", _Height);
        }

        /// <inheritdoc/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields(info, context);
            // SerializationInfo throws SerializationException when a name is missing, so data
            // stored without one of these four keys cannot be read back through this method.
            _Axis = (SelviZa.ApiFramework.Tuples.NVDouble3D) info.GetValue("Axis", typeof(SelviZa.ApiFramework.Tuples.NVDouble3D));
            _Origin = (SelviZa.ApiFramework.Tuples.NVDouble3D) info.GetValue("Origin", typeof(SelviZa.ApiFramework.Tuples.NVDouble3D));
			_Radius = info.GetDouble("Radius");
			_Height = info.GetDouble("Height");
		}

        /// <inheritdoc/>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer)
        {
            // This stream is positional with no names: the base class's data, then Axis, Origin,
            // Radius and Height in that order, and Deserialize reads in the same order, so adding
            // or moving a write here without the matching read shifts every later value.
            base.Serialize(serializer);
			serializer.Write(_Axis);
			serializer.Write(_Origin);
			serializer.Write(_Radius);
			serializer.Write(_Height);
        }

        /// <inheritdoc/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize(deserializer);
			// The existing vector objects created by the constructor are passed to Read rather
			// than new ones being assigned; the doubles are read and assigned.
			deserializer.Read(_Axis);
			deserializer.Read(_Origin);
			_Radius = deserializer.ReadDouble();
			_Height = deserializer.ReadDouble();
		}

        /// <inheritdoc/>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int index)
        {
            // Negative indexes belong to the base class; 0 to 3 write exactly one field, for
            // example index 2 writes only _Radius, and any index above 3 throws the exception
            // built by IndexOutOfBounds.
            if (index < 0)
            {
                base.SerializeByIndex(serializer, index);
                return;
            }
            switch (index)
            {
				case 0:					// Field "Axis"
					serializer.Write(_Axis);
					break;
				case 1:					// Field "Origin"
					serializer.Write(_Origin);
					break;
				case 2:					// Field "Radius"
					serializer.Write(_Radius);
					break;
				case 3:					// Field "Height"
					serializer.Write(_Height);
					break;

				default:
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
            }
        }

        /// <inheritdoc/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int index)
        {
            // Mirrors SerializeByIndex: data written with index i is meant to be read back with
            // the same i, since only that one field is on the stream.
            if (index < 0)
            {
                base.DeserializeByIndex(deserializer, index);
                return;
            }
            switch (index)
            {
				case 0:						// Field "Axis"
					deserializer.Read(_Axis);
					break;
				case 1:						// Field "Origin"
					deserializer.Read(_Origin);
					break;
				case 2:							// Field "Radius"
					_Radius = deserializer.ReadDouble();
					break;
				case 3:							// Field "Height"
					_Height = deserializer.ReadDouble();
					break;

				default:
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
            }
			}
        /// <inheritdoc/>
        protected override void InnerSerializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
            // Both ends of the range are inclusive. Negative indexes belong to the base class, so
            // the negative part of the range is written there first and this class then continues
            // from its own index 0.
            if (start < 0)
            {
                // If end is itself negative the whole range belongs to the base class; otherwise
                // the base class's part stops at -1. For start -2 and end 1 the base class gets -2
                // to -1, and then Axis and Origin are written here.
                int innerEnd = end < 0 ? end : -1;
                base.InnerSerializeByIndexRange(serializer, start, innerEnd);
                start = 0;
            }
            // Stops when nothing of this class's range remains, for example start -3 and end -1,
            // where start becomes 0 after the base call and is then greater than end.
            if (end < start) return;
            // Each case writes from the field at start onward and returns right after writing the
            // field at end; an end of 3 or more writes through Height. For start 1 and end 2 this
            // writes Origin and then Radius.
            switch (start)
            {
                case 0:
					serializer.Write(_Axis);
                    if (end == 0) return;
					serializer.Write(_Origin);
                    if (end == 1) return;
					serializer.Write(_Radius);
                    if (end == 2) return;
					serializer.Write(_Height);
                    return;
                case 1:
					serializer.Write(_Origin);
                    if (end == 1) return;
					serializer.Write(_Radius);
                    if (end == 2) return;
					serializer.Write(_Height);
                    return;
                case 2:
					serializer.Write(_Radius);
                    if (end == 2) return;
					serializer.Write(_Height);
                    return;
                case 3:
                default:
					serializer.Write(_Height);
                    return;
            }
        }

        /// <inheritdoc/>
        protected override void InnerDeserializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
            // Mirrors InnerSerializeByIndexRange and must be called with the same start and end,
            // so it reads the same fields in the same order that were written.
            if (start < 0)
            {
                int innerEnd = end < 0 ? end : -1;
                base.InnerDeserializeByIndexRange(deserializer, start, innerEnd);
                start = 0;
            }
            // As on the write side, an empty range such as start 3 with end 2 reads nothing from
            // the stream.
            if (end < start) return;
            // The vectors are read into their existing objects and the doubles are assigned,
            // stopping after the field at end, exactly as the write side does.
            switch (start)
            {
                case 0:
					deserializer.Read(_Axis);
                    if (end == 0) return;
					deserializer.Read(_Origin);
                    if (end == 1) return;
					_Radius = deserializer.ReadDouble();
                    if (end == 2) return;
					_Height = deserializer.ReadDouble();
                    return;
                case 1:
					deserializer.Read(_Origin);
                    if (end == 1) return;
					_Radius = deserializer.ReadDouble();
                    if (end == 2) return;
					_Height = deserializer.ReadDouble();
                    return;
                case 2:
					_Radius = deserializer.ReadDouble();
                    if (end == 2) return;
					_Height = deserializer.ReadDouble();
                    return;
                case 3:
                default:
					_Height = deserializer.ReadDouble();
                    return;
            }
        }
        #endregion
        #region Private fields

        /// <summary>
        /// Built once in the static constructor; the parameterless constructor hands each new
        /// instance a clone of it.
        /// </summary>
        private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
        /// <summary>
        /// Maps field names to positions; filled only in the static constructor and shared by all
        /// instances through the Indexes property.
        /// </summary>
        private static readonly Hashtable _Indexes;

        /// <summary>
        /// Created in the constructor, replaced by the setters, cloned separately in Clone, and
        /// passed to Read for in-place reads during deserialization.
        /// </summary>
        private SelviZa.ApiFramework.Tuples.NVDouble3D _Axis;
        private SelviZa.ApiFramework.Tuples.NVDouble3D _Origin;
        /// <summary>
        /// Plain doubles that start at 0.0 and are written only by the setters, the indexed setters
        /// and the deserialization paths.
        /// </summary>
        private double _Radius;
        private double _Height;
        #endregion
    }
    #endregion
} // namespace PointClouds
