/*
 * Defines a torus shape as a named-values record with four fields: a Center and an Axis vector,
 * plus InnerRadius and OuterRadius doubles. The fields can be read and written by name, by numeric
 * index, or through typed accessors. A static constructor builds one shared TypeInfo and a
 * name-to-index table. Each typed get/set override maps indices 0 to 3 onto the fields and passes
 * other indices to the base class. Clone copies the two vectors. Keyed runtime serialization and
 * positional primitive serialization both handle fields in the order base, Center, Axis,
 * InnerRadius, OuterRadius.
 */
namespace SelviZa.PointCloudEngine.PointClouds
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Reflection;
	using SelviZa.ApiFramework;
	using SelviZa.ApiFramework.Core;
	using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
	using SelviZa.ApiFramework.Tuples;
	using SelviZa.PointCloudEngine.PointClouds;
	
	[Serializable()]
    [System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
	[TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Torus"
	                  ,TypeCategory.NamedValues
	                  ,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx"
	                  )]
	public class NVTorus : NVPrimitiveNamedValues
	{
        /// <summary>
        /// Shared TypeInfo built once from this class's attributes; the parameterless constructor
        /// gives each instance its own clone of it.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
	    /// <summary>
	    /// Maps each field name to its position in _DefaultTypeInfo.Fields and is shared by all
	    /// instances through the Indexes property.
	    /// </summary>
	    private static readonly System.Collections.Hashtable _Indexes;

	    // static class constructor:
        static NVTorus() 
	    {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTorus));
	        _Indexes = new System.Collections.Hashtable();
	        for (int i=0; i < _DefaultTypeInfo.Fields.Count; i++)
	        {
	            _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
	        }
	    }

        protected override System.Collections.Hashtable Indexes { get { return _Indexes; } }

        /// <summary>
        /// Clones the shared TypeInfo so that changes made through one instance's type info do not
        /// reach the static default.
        /// </summary>
        public NVTorus() : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
        {
        }

        public NVTorus(TypeInfo typeInfo) : this(typeInfo, false)
        {
        }

        /// <summary>
        /// Center and Axis are created here so they are non-null from the start; the primitive
        /// Deserialize paths read into these existing objects rather than replacing them.
        /// </summary>
        protected NVTorus(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
        {
            _Center = new NVDouble3D();
            _Axis = new NVDouble3D();
        }

        // fields:

		private NVDouble3D _Center;
		
		/// <summary>
		/// The number given here (0 for Center through 3 for OuterRadius) is the index every switch
		/// in the overrides below uses for this field.
		/// </summary>
		[FieldAttribute("Center"
                        , 0
		                ,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D"
		                ,false
		                )]
		public NVDouble3D Center
		{
			get { return _Center; }
			set { _Center = (NVDouble3D) value; }	
		}
		private NVDouble3D _Axis;
		
		[FieldAttribute("Axis"
                        , 1
		                ,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D"
		                ,false
		                )]
		public NVDouble3D Axis
		{
			get { return _Axis; }
			set { _Axis = (NVDouble3D) value; }	
		}
		private double _InnerRadius;
		
		[FieldAttribute("InnerRadius"
                        , 2
		                ,":double"
		                ,false
		                )]
		public double InnerRadius
		{
			get { return _InnerRadius; }
			set { _InnerRadius = (double) value; }	
		}
		private double _OuterRadius;
		
		[FieldAttribute("OuterRadius"
                        , 3
		                ,":double"
		                ,false
		                )]
		public double OuterRadius
		{
			get { return _OuterRadius; }
			set { _OuterRadius = (double) value; }	
		}
				
#region overrides
        /// <summary>
        /// Returns the field for indices 0 to 3, boxing the radii as double; any other index,
        /// negatives included, is resolved by the base class.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				return Center;
			case 1:  // Axis
				return Axis;
			case 2:  // InnerRadius
				return InnerRadius;
			case 3:  // OuterRadius
				return OuterRadius;
            }
            return base.GetValueByIndex(index);
        }
        
        /// <summary>
        /// A vector index needs an NVDouble3D value, so another type makes the cast throw
        /// InvalidCastException; the radii go through SetPrimitiveByIndex, which leaves converting
        /// the object to the base class.
        /// </summary>
        public override void SetValueByIndex(int index, object value)
        {
            switch(index)
            {
			case 0:  // Center
				Center = (NVDouble3D) value;
				break;
			case 1:  // Axis
				Axis = (NVDouble3D) value;
				break;
			case 2:  // InnerRadius
				SetPrimitiveByIndex(index, value);
				break;
			case 3:  // OuterRadius
				SetPrimitiveByIndex(index, value);
				break;
			default:
				base.SetValueByIndex(index, value);
				break;
            }
            return;
        }

        /// <summary>
        /// None of the four fields has a boolean form, so each throws NoSuchValue; the char, byte,
        /// short, int, long and float getters below follow the same pattern.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				throw NoSuchValue();
				
			case 3:  // OuterRadius
				throw NoSuchValue();
            }
            return base.GetBooleanByIndex(index);
        }
        
        /// <summary>
        /// A boolean cannot be stored in any of the four fields, so these indices throw
        /// InvalidCast; only indices outside 0 to 3 reach the base setter.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				throw InvalidCast();
				
			case 3:  // OuterRadius
				throw InvalidCast();
				
			default:
				base.SetBooleanByIndex(index, value);
				break;
            }
        }

        public override char GetCharByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				throw NoSuchValue();
				
			case 3:  // OuterRadius
				throw NoSuchValue();
            }
            return base.GetCharByIndex(index);
        }
        
        public override void SetCharByIndex(int index, char value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				throw InvalidCast();
				
			case 3:  // OuterRadius
				throw InvalidCast();
				
			default:
				base.SetCharByIndex(index, value);
				break;
            }
        }

        public override byte GetByteByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				throw NoSuchValue();
				
			case 3:  // OuterRadius
				throw NoSuchValue();
            }
            return base.GetByteByIndex(index);
        }
        
        /// <summary>
        /// A byte widens implicitly to double for the radii, e.g. SetByteByIndex(3, 7) sets
        /// OuterRadius to 7.0, while the vector indices reject it.
        /// </summary>
        public override void SetByteByIndex(int index, byte value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				InnerRadius = value;
				break;
			case 3:  // OuterRadius
				OuterRadius = value;
				break;
			default:
				base.SetByteByIndex(index, value);
				break;
            }
        }

        public override short GetShortByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				throw NoSuchValue();
				
			case 3:  // OuterRadius
				throw NoSuchValue();
            }
            return base.GetShortByIndex(index);
        }
        
        /// <summary>
        /// Same widening as for byte: a short is stored into the radii as a double.
        /// </summary>
        public override void SetShortByIndex(int index, short value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				InnerRadius = value;
				break;
			case 3:  // OuterRadius
				OuterRadius = value;
				break;
			default:
				base.SetShortByIndex(index, value);
				break;
            }
        }

        public override int GetIntByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				throw NoSuchValue();
				
			case 3:  // OuterRadius
				throw NoSuchValue();
            }
            return base.GetIntByIndex(index);
        }
        
        /// <summary>
        /// An int also widens to double, so SetIntByIndex(2, 5) leaves InnerRadius at 5.0.
        /// </summary>
        public override void SetIntByIndex(int index, int value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				InnerRadius = value;
				break;
			case 3:  // OuterRadius
				OuterRadius = value;
				break;
			default:
				base.SetIntByIndex(index, value);
				break;
            }
        }

        public override long GetLongByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				throw NoSuchValue();
				
			case 3:  // OuterRadius
				throw NoSuchValue();
            }
            return base.GetLongByIndex(index);
        }
        
        /// <summary>
        /// Unlike int and float, a long is not accepted for the radii here: all four indices throw
        /// InvalidCast.
        /// </summary>
        public override void SetLongByIndex(int index, long value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				throw InvalidCast();
				
			case 3:  // OuterRadius
				throw InvalidCast();
				
			default:
				base.SetLongByIndex(index, value);
				break;
            }
        }

        /// <summary>
        /// Although a float can be stored into the radii, reading them back as float is not
        /// offered; GetDoubleByIndex and GetValueByIndex return them.
        /// </summary>
        public override float GetFloatByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				throw NoSuchValue();
				
			case 3:  // OuterRadius
				throw NoSuchValue();
            }
            return base.GetFloatByIndex(index);
        }
        
        /// <summary>
        /// A float converts to double on assignment, e.g. 1.5f becomes 1.5.
        /// </summary>
        public override void SetFloatByIndex(int index, float value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				InnerRadius = value;
				break;
			case 3:  // OuterRadius
				OuterRadius = value;
				break;
			default:
				base.SetFloatByIndex(index, value);
				break;
            }
        }

        /// <summary>
        /// The only typed getter that returns this class's radii; the two vector indices still
        /// throw NoSuchValue.
        /// </summary>
        public override double GetDoubleByIndex(int index)
        {
            switch(index)
            {
			case 0:  // Center
				throw NoSuchValue();
				
			case 1:  // Axis
				throw NoSuchValue();
				
			case 2:  // InnerRadius
				return InnerRadius;
				
			case 3:  // OuterRadius
				return OuterRadius;
				
            }
            return base.GetDoubleByIndex(index);
        }
        
        public override void SetDoubleByIndex(int index, double value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
				
			case 1:  // Axis
				throw InvalidCast();
				
			case 2:  // InnerRadius
				InnerRadius = value;
				break;
			case 3:  // OuterRadius
				OuterRadius = value;
				break;
			default:
				base.SetDoubleByIndex(index, value);
				break;
            }
        }

        /// <summary>
        /// No field here is an ApiEnum, so indices 0 to 3 throw InvalidCast and others go to the
        /// base class.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch(index)
            {
			case 0:  // Center
				throw InvalidCast();
			case 1:  // Axis
				throw InvalidCast();
			case 2:  // InnerRadius
				throw InvalidCast();
			case 3:  // OuterRadius
				throw InvalidCast();
			default:
				base.SetApiEnumByIndex(index, value);
				break;
            }
        }
        
#endregion //overrides

#region ICloneable overrides

        /// <summary>
        /// After the base clone, replaces the copy's Center and Axis with clones of this instance's
        /// vectors, so later changes to one torus's vectors do not show up in the other.
        /// </summary>
        public override object Clone()
        {
            NVTorus nvs = (NVTorus)base.Clone();
            nvs._Center = (NVDouble3D) ((NVNamedValues)_Center).Clone();
            nvs._Axis = (NVDouble3D) ((NVNamedValues)_Axis).Clone();
            return nvs;
        }

#endregion  ICloneable overrides

#region serialization using runtime serialization        

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
		    // Stores each field under its own name after the base fields; the key strings must
		    // match those used in DeserializeFields.
		    base.SerializeFields(info, context);
			info.AddValue("Center", _Center);
			info.AddValue("Axis", _Axis);
			info.AddValue("InnerRadius", _InnerRadius);
			info.AddValue("OuterRadius", _OuterRadius);
        }
        
        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields(info, context);
			// Replaces the vectors with the deserialized objects instead of filling the ones made
			// by the constructor.
			_Center = (NVDouble3D) info.GetValue("Center", typeof(NVDouble3D));
			_Axis = (NVDouble3D) info.GetValue("Axis", typeof(NVDouble3D));
			_InnerRadius = info.GetDouble("InnerRadius");
			_OuterRadius = info.GetDouble("OuterRadius");
        }

#endregion // serialization using runtime serialization
        
#region serialization using primitive serialization        

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // Values are written without names, so Deserialize must read them back in exactly this
            // order: base fields, Center, Axis, InnerRadius, OuterRadius; reordering either method
            // breaks existing streams.
            base.Serialize(serializer);
            serializer.Write(_Center);
            serializer.Write(_Axis);
            serializer.Write(_InnerRadius);
            serializer.Write(_OuterRadius);
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize(deserializer);
            // Read fills the existing vector in place, which relies on the constructor having
            // created _Center and _Axis.
            deserializer.Read(_Center);
            deserializer.Read(_Axis);
            _InnerRadius = deserializer.ReadDouble();
            _OuterRadius = deserializer.ReadDouble();
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
        {
            // Negative indices belong to the base class, 0 to 3 write one of this class's fields,
            // and anything above 3 throws IndexOutOfBounds.
            if (index < 0)
            {
                base.SerializeByIndex(serializer, index);
            }
            else
            {
                switch(index)
                {
				case 0: // Center
					serializer.Write(_Center);
				break;
				case 1: // Axis
					serializer.Write(_Axis);
				break;
				case 2: // InnerRadius
					serializer.Write(_InnerRadius);
				break;
				case 3: // OuterRadius
					serializer.Write(_OuterRadius);
				break;
                default:
                    throw IndexOutOfBounds(index);
                }
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
        {
            // Mirrors SerializeByIndex so that a field written at one index is read back from the
            // same index.
            if (index < 0)
            {
                base.DeserializeByIndex(deserializer, index);
            }
            else
            {
                switch(index)
                {
				case 0: // Center
					deserializer.Read(_Center);
				break;
				case 1: // Axis
					deserializer.Read(_Axis);
				break;
				case 2: // InnerRadius
					_InnerRadius = deserializer.ReadDouble();
				break;
				case 3: // OuterRadius
					_OuterRadius = deserializer.ReadDouble();
				break;
                default:
                    throw IndexOutOfBounds(index);
                }
            }
        }

        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
            // Writes fields start through end inclusive. For start = -2 and end = 1, the base
            // writes -2 to -1, then Center and Axis are written and the method returns at end ==
            // 1.
            if (start < 0)
            {
                // Capping end at -1 keeps the base call out of this class's indices 0 and up; the
                // range then continues at 0 here.
                base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
                start = 0;
            }
            // If end is still below start after the adjustment, e.g. start = -3 and end = -1, none
            // of this class's fields is written.
            if (end >= start)
            {
                // Each case writes one field and then jumps to the next with goto case until it
                // reaches end, so start = 1 and end = 2 writes Axis then InnerRadius.
                switch(start)
                {
					case 0: // Center
						serializer.Write(_Center);
						if (end == 0) return;
					goto case 1;   
					case 1: // Axis
						serializer.Write(_Axis);
						if (end == 1) return;
					goto case 2;   
					case 2: // InnerRadius
						serializer.Write(_InnerRadius);
						if (end == 2) return;
					goto case 3;   
					case 3: // OuterRadius
					// OuterRadius is the last field, so the chain stops here whatever end is.
					default:
						serializer.Write(_OuterRadius);
					break;
                } // switch
            } // if (end >= start)
        } // InnerSerializeByIndexRange

        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
            // Reads the same range in the same order as InnerSerializeByIndexRange writes it, so
            // both must be given the same start and end for the stream to line up.
            if (start < 0)
            {
                base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
                start = 0;
            }
            if (end >= start)
            {
                switch(start)
                {
					case 0: // Center
						deserializer.Read(_Center);
						if (end == 0) return;
					goto case 1;   
					case 1: // Axis
						deserializer.Read(_Axis);
						if (end == 1) return;
					goto case 2;   
					case 2: // InnerRadius
						_InnerRadius = deserializer.ReadDouble();
						if (end == 2) return;
					goto case 3;   
					case 3: // OuterRadius
					default:
						_OuterRadius = deserializer.ReadDouble();
					break;
                } // switch
            } // if (end >= start)
        } // InnerDeserializeByIndexRange
        
#endregion // serialization using primitive serialization        
	} // NVTorus
}
