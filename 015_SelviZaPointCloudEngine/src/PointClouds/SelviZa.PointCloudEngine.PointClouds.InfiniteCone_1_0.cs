/*
 * Holds an infinite cone as four indexed values: two 3D double tuples, Axis and Origin, and two
 * doubles, RadiusOrigin and RadiusUnitHeight. A static table maps each field name to its position,
 * and every typed getter and setter switches on that position, handling 0 to 3 here and passing
 * any other index to the base class. Clone deep-copies the two tuples. The field-by-field
 * serializer paths, whole, single-index and range, write or read the fields in the fixed order 0
 * to 3. The whole-object paths handle the base class's data before these fields, so reader and
 * writer must keep the same order.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Tuples;
using System.Collections;

namespace SelviZa.PointCloudEngine.PointClouds
{
	[Serializable] [Obfuscation(Exclude=true,ApplyToMembers=true)]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.InfiniteCone", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public class NVInfiniteCone:NVPrimitiveNamedValues
	{
		/// <summary>
		/// Built once per type and shared by all instances. The default constructor hands each new
		/// instance a clone of it instead of the shared object itself.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Maps field name to field index, shared by every instance through the Indexes property.
		/// </summary>
		private static readonly Hashtable _Indexes;

		private NVDouble3D _Axis;
		private NVDouble3D _Origin;
		private double _RadiusOrigin;
		private double _RadiusUnitHeight;

		static NVInfiniteCone()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInfiniteCone));

			_Indexes = new Hashtable();
			// Each index is the field's position in the descriptor's field list. The switch cases
			// below expect that order to be Axis 0, Origin 1, RadiusOrigin 2 and RadiusUnitHeight
			// 3, as the Field attributes declare.
			for(int i=0;i<_DefaultTypeInfo.Fields.Count;i++)
			  _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}

		protected override Hashtable Indexes
		{
			get { return _Indexes; }
		}

		public NVInfiniteCone():this((TypeInfo) _DefaultTypeInfo.Clone(),false) {}
		public NVInfiniteCone(TypeInfo typeInfo):this(typeInfo,false) {}
		/// <summary>
		/// Creates empty tuples so Axis and Origin are not null right after construction, which the
		/// in-place reads in Deserialize depend on. The radii start at 0.
		/// </summary>
		protected NVInfiniteCone(TypeInfo typeInfo, bool fromSubclass):base(typeInfo,true)
		{
			_Axis = new NVDouble3D();
			_Origin = new NVDouble3D();
		}

		/// <summary>
		/// The second argument is the field index that every switch in this class uses for Axis.
		/// </summary>
		[Field("Axis", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
		public NVDouble3D Axis
		{
			get { return _Axis; }
			// Stores the given reference as is, so the caller and this object share the tuple
			// until Clone makes a separate copy.
			set { _Axis = value; }
		}

		[Field("Origin", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
		public NVDouble3D Origin
		{
			get { return _Origin; }
			set { _Origin = value; }
		}

		[Field("RadiusOrigin", 2, ":double", false)]
		public double RadiusOrigin
		{
			get { return _RadiusOrigin; }
			set { _RadiusOrigin = value; }
		}

		[Field("RadiusUnitHeight", 3, ":double", false)]
		public double RadiusUnitHeight
		{
			get { return _RadiusUnitHeight; }
			set { _RadiusUnitHeight = value; }
		}

		/// <summary>
		/// The radii come back boxed as double. Indices outside 0 to 3, including negative ones,
		/// are resolved by the base class.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch(index)
			{
				case 0: return Axis;
				case 1: return Origin;
				case 2: return RadiusOrigin; 
				case 3: return RadiusUnitHeight; 
				default: return base.GetValueByIndex(index);

			}
		}

		public override void SetValueByIndex(int index, object value)
		{
			switch(index)
			{
				// A value that is not an NVDouble3D makes the cast throw, while null is stored as
				// null.
				case 0: Axis = (NVDouble3D) value; break;
				case 1: Origin = (NVDouble3D) value; break;
				case 2: SetPrimitiveByIndex(index,value); break;
				case 3: SetPrimitiveByIndex(index,value); break;
				default: base.SetValueByIndex(index,value); break;

			}
		}

		/// <summary>
		/// None of the four fields is a boolean, so each of them reports that no such value exists.
		/// Other indices go to the base class.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: throw NoSuchValue(); 
				case 3: throw NoSuchValue(); 
				default: return base.GetBooleanByIndex(index);

			}
		}
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: throw InvalidCast(); 
				case 3: throw InvalidCast(); 
				default: base.SetBooleanByIndex(index,value); break;

			}
		}

		public override char GetCharByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: throw NoSuchValue(); 
				case 3: throw NoSuchValue(); 
				default: return base.GetCharByIndex(index);

			}
		}
		public override void SetCharByIndex(int index, char value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: throw InvalidCast(); 
				case 3: throw InvalidCast(); 
				default: base.SetCharByIndex(index,value); break;

			}
		}

		public override byte GetByteByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: throw NoSuchValue(); 
				case 3: throw NoSuchValue(); 
				default: return base.GetByteByIndex(index);

			}
		}
		/// <summary>
		/// A byte is widened to double before it is stored in a radius, so byte 7 stores 7.0. The
		/// two tuple fields reject it.
		/// </summary>
		public override void SetByteByIndex(int index, byte value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: RadiusOrigin = value; break;
				case 3: RadiusUnitHeight = value; break;
				default: base.SetByteByIndex(index,value); break;

			}
		}

		public override short GetShortByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: throw NoSuchValue(); 
				case 3: throw NoSuchValue(); 
				default: return base.GetShortByIndex(index);

			}
		}
		public override void SetShortByIndex(int index, short value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: RadiusOrigin = value; break;
				case 3: RadiusUnitHeight = value; break;
				default: base.SetShortByIndex(index,value); break;

			}
		}

		public override int GetIntByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: throw NoSuchValue(); 
				case 3: throw NoSuchValue(); 
				default: return base.GetIntByIndex(index);

			}
		}
		public override void SetIntByIndex(int index, int value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: RadiusOrigin = value; break;
				case 3: RadiusUnitHeight = value; break;
				default: base.SetIntByIndex(index,value); break;

			}
		}

		public override long GetLongByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: throw NoSuchValue(); 
				case 3: throw NoSuchValue(); 
				default: return base.GetLongByIndex(index);

			}
		}
		public override void SetLongByIndex(int index, long value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: throw InvalidCast(); 
				case 3: throw InvalidCast(); 
				default: base.SetLongByIndex(index,value); break;

			}
		}

		public override float GetFloatByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: throw NoSuchValue(); 
				case 3: throw NoSuchValue(); 
				default: return base.GetFloatByIndex(index);

			}
		}
		public override void SetFloatByIndex(int index, float value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: RadiusOrigin = value; break;
				case 3: RadiusUnitHeight = value; break;
				default: base.SetFloatByIndex(index,value); break;

			}
		}

		/// <summary>
		/// The only typed getter that returns the radii. It fails for the two tuple fields.
		/// </summary>
		public override double GetDoubleByIndex(int index)
		{
			switch(index)
			{
				case 0: throw NoSuchValue(); 
				case 1: throw NoSuchValue(); 
				case 2: return RadiusOrigin;
				case 3: return RadiusUnitHeight;
				default: return base.GetDoubleByIndex(index);

			}
		}
		public override void SetDoubleByIndex(int index, double value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: RadiusOrigin = value; break;
				case 3: RadiusUnitHeight = value; break;
				default: base.SetDoubleByIndex(index,value); break;

			}
		}

		/// <summary>
		/// No field here holds an enum, so any of the four indices is an invalid cast.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch(index)
			{
				case 0: throw InvalidCast(); 
				case 1: throw InvalidCast(); 
				case 2: throw InvalidCast(); 
				case 3: throw InvalidCast(); 
				default: base.SetApiEnumByIndex(index,value); break;

			}
		}

		/// <summary>
		/// After the base copy, the tuple references are replaced with their own clones, so editing
		/// the clone's Axis or Origin leaves the original untouched. The radii are plain doubles
		/// and need no extra step.
		/// </summary>
		public override object Clone()
		{
			NVInfiniteCone clone = (NVInfiniteCone) base.Clone();

			clone._Axis = (NVDouble3D) _Axis.Clone();
			clone._Origin = (NVDouble3D) _Origin.Clone();

			return clone;
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Entries are stored by name, so the names written here must match the names read in
			// DeserializeFields.
			base.SerializeFields(info,context);
			info.AddValue("Axis",_Axis);
			info.AddValue("Origin",_Origin);
			info.AddValue("RadiusOrigin",_RadiusOrigin);
			info.AddValue("RadiusUnitHeight",_RadiusUnitHeight);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info,context);
			// Replaces the tuple objects with newly deserialized ones instead of filling the
			// existing ones.
			_Axis = (NVDouble3D) info.GetValue("Axis",typeof(NVDouble3D));
			_Origin = (NVDouble3D) info.GetValue("Origin",typeof(NVDouble3D));
			_RadiusOrigin = info.GetDouble("RadiusOrigin");
			_RadiusUnitHeight = info.GetDouble("RadiusUnitHeight");
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// The stream is positional: the base data comes first, then the four fields in index
			// order. Deserialize must read them in exactly this sequence.
			base.Serialize(serializer);
			serializer.Write(_Axis);
			serializer.Write(_Origin);
			serializer.Write(_RadiusOrigin);
			serializer.Write(_RadiusUnitHeight);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			// Hands the existing tuple objects to Read instead of assigning new ones.
			deserializer.Read(_Axis);
			deserializer.Read(_Origin);
			_RadiusOrigin = deserializer.ReadDouble();
			_RadiusUnitHeight = deserializer.ReadDouble();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Negative indices belong to the base class and are handled there.
			if(index<0)
			{
				base.SerializeByIndex(serializer,index);
				return;
			}

			switch(index)
			{
				case 0: serializer.Write(_Axis); break;
				case 1: serializer.Write(_Origin); break;
				case 2: serializer.Write(_RadiusOrigin); break;
				case 3: serializer.Write(_RadiusUnitHeight); break;
				// Any index above 3 is out of range for this type.
				default: throw IndexOutOfBounds(index);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if(index<0)
			{
				base.DeserializeByIndex(deserializer,index);
				return;
			}

			switch(index)
			{
				case 0: deserializer.Read(_Axis); break;
				case 1: deserializer.Read(_Origin); break;
				case 2: _RadiusOrigin = deserializer.ReadDouble(); break;
				case 3: _RadiusUnitHeight = deserializer.ReadDouble(); break;
				default: throw IndexOutOfBounds(index);
			}
		}

		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer,
						  int start, int end)
		{
		  // A range that starts in the base class's negative indices is split. The base class gets
		  // the part up to at most -1, and this class continues from 0. For example, start -2 and
		  // end 1 passes -2..-1 to the base class, then writes Axis and Origin here.
		  if(start<0)
		  {
			base.InnerSerializeByIndexRange(serializer,start,end>=0 ? -1 : end);
			start = 0;
		  }
		  // An empty range, or one that lay entirely in the base class, writes nothing more.
		  if(end<start)
			return;

		  // Each case writes from start onward and stops once end is reached, without loops. For
		  // example, start 1 and end 2 writes Origin, then RadiusOrigin, then returns.
		  switch(start)
		  {
			case 0:
			  serializer.Write(_Axis);
			  if(end==0)
				return;
			  serializer.Write(_Origin);
			  if(end==1)
				return;
			  serializer.Write(_RadiusOrigin);
			  if(end==2)
				return;
			  serializer.Write(_RadiusUnitHeight);
			  return;
			case 1:
			  serializer.Write(_Origin);
			  if(end==1)
				return;
			  serializer.Write(_RadiusOrigin);
			  if(end==2)
				return;
			  serializer.Write(_RadiusUnitHeight);
			  return;
			case 2:
			  serializer.Write(_RadiusOrigin);
			  if(end==2)
				return;
			  serializer.Write(_RadiusUnitHeight);
			  return;
			// Reached when start is 3, so only the last field is written.
			default:
			  serializer.Write(_RadiusUnitHeight);
			  return;
		  }
		}

		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer,
							int start, int end)
		{
		  // Splits the range between the base class and this class exactly as the serializing
		  // version does, so both sides consume the same positions.
		  if(start<0)
		  {
			base.InnerDeserializeByIndexRange(deserializer,start,end>=0 ? -1 : end);
			start = 0;
		  }
		  if(end<start)
			return;

		  // Reads in the same cascading order as InnerSerializeByIndexRange writes. Any change to
		  // one must be made in the other, or the stream will shift.
		  switch(start)
		  {
			case 0:
			  deserializer.Read(_Axis);
			  if(end==0)
				return;
			  deserializer.Read(_Origin);
			  if(end==1)
				return;
			  _RadiusOrigin = deserializer.ReadDouble();
			  if(end==2)
				return;
			  _RadiusUnitHeight = deserializer.ReadDouble();
			  return;
			case 1:
			  deserializer.Read(_Origin);
			  if(end==1)
				return;
			  _RadiusOrigin = deserializer.ReadDouble();
			  if(end==2)
				return;
			  _RadiusUnitHeight = deserializer.ReadDouble();
			  return;
			case 2:
			  _RadiusOrigin = deserializer.ReadDouble();
			  if(end==2)
				return;
			  _RadiusUnitHeight = deserializer.ReadDouble();
			  return;
			default:
			  _RadiusUnitHeight = deserializer.ReadDouble();
			  return;
		  }
		}
	} // NVInfiniteCone
} // SelviZa.PointCloudEngine.PointClouds
