/*
 * Represents a sphere as a named-values record with two fields, Center at index 0 and Radius at
 * index 1. The framework can reach these fields by name, by index or through a typed accessor. A
 * static table built once from the type's TypeInfo maps field names to positions. Every
 * index-based accessor switches on 0 and 1 and passes any other index to NVPrimitiveNamedValues.
 * Center is an NVDouble3D object that is cloned, serialized and read back in place, while Radius
 * is a plain double. Each serialization path writes the base fields first, then Center, then
 * Radius, and each reader consumes them in that same order.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds
{
	/// <summary>
	///  Symbolizes a 3D sphere.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Sphere", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public class NVSphere : NVPrimitiveNamedValues
	{
		#region class members for static fields

		/// <summary>
		/// Type description of NVSphere, looked up once per process; the parameterless constructor
		/// hands each new instance its own clone of it.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Field-name-to-position table built from _DefaultTypeInfo and shared by every instance
		/// through the Indexes property.
		/// </summary>
		private static readonly Hashtable _Indexes;

		static NVSphere()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVSphere));
			_Indexes = new Hashtable();
			// Maps each field name to its position in the TypeInfo field list, the number that the
			// index-based accessors below switch on.
			for(int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}
    
		#endregion class members for static fields
    
		#region other private fields

		/// <summary>
		/// Deserialize and DeserializeByIndex overwrite the contents of this object and keep the
		/// reference, whereas DeserializeFields and the Center setter replace the reference itself.
		/// </summary>
		private NVDouble3D _Center;
		/// <summary>
		/// Starts at 0; the byte, short, int and float setters below widen their argument into this
		/// double.
		/// </summary>
		private double _Radius;

		#endregion other private fields

		#region constructors

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.Indexes.
		/// </summary>
		protected override Hashtable Indexes { get { return _Indexes; } }
		/// <summary>
		///  Creates a new instance of this class.
		/// </summary>
		public NVSphere() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
		/// <summary>
		///  Creates a new instance of this class - need to have this one to inherit from this class.
		/// </summary>
		public NVSphere(TypeInfo typeInfo) : this(typeInfo, false) {}
		/// <summary>
		/// _Center starts as a new NVDouble3D until Center is set or DeserializeFields assigns it.
		/// Clone, Serialize and the binary read all dereference it.
		/// </summary>
		protected NVSphere(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			_Center = new NVDouble3D();
		}
    
		#endregion constructors

		#region public properties

		/// <summary>
		///  Center of sphere.
		/// </summary>
		[Field("Center", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
		public NVDouble3D Center
		{
			get { return _Center; }
			// Stores the reference as given, with no copy, so the caller and this sphere then
			// share one NVDouble3D; null is accepted here.
			set { _Center = value; }
		}

		/// <summary>
		///  Radius of sphere.
		/// </summary>
		[Field("Radius", 1, ":double", false)]
		public double Radius
		{
			get { return _Radius; }
			set { _Radius = value; }
		}

		#endregion public properties
    
		#region NVNamedValues members

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetValueByIndex.
		/// </summary>
		public override Object GetValueByIndex(int index)
		{
			// Index 1 returns Radius boxed as a double; index 0 returns the Center object itself,
			// not a copy.
			switch (index) 
			{
			case 0: return Center;
			case 1: return Radius;
			default: return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetValueByIndex.
		/// </summary>
		public override void SetValueByIndex(int index, Object value)
		{
			switch (index) 
			{
			// The cast throws InvalidCastException for a non-null value that is not an NVDouble3D.
			case 0: Center = (NVDouble3D)value; return;
			case 1: SetPrimitiveByIndex(index,value);return;
			default: base.SetValueByIndex(index, value); return;
			}
		}
    
		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetBooleanByIndex.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			// Neither field is readable as a boolean, because Center is an object and Radius is a
			// double. The char, byte, short, int, long and float getters below behave the same
			// way, and only GetDoubleByIndex returns Radius.
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			default: return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetBooleanByIndex.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			// Setting either field from a bool throws the InvalidCast exception instead of
			// converting.
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			default: base.SetBooleanByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetCharByIndex.
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			default: return base.GetCharByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetCharByIndex.
		/// </summary>
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			default: base.SetCharByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetByteByIndex.
		/// </summary>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			default: return base.GetByteByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetByteByIndex.
		/// </summary>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			// A byte always fits exactly in a double, so 200 stores Radius as 200.0.
			case 1: Radius = value; return;
			default: base.SetByteByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetShortByIndex.
		/// </summary>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			default: return base.GetShortByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetShortByIndex.
		/// </summary>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 1: Radius = value; return;
			default: base.SetShortByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetIntByIndex.
		/// </summary>
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			default: return base.GetIntByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetIntByIndex.
		/// </summary>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 1: Radius = value; return;
			default: base.SetIntByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetLongByIndex.
		/// </summary>
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			default: return base.GetLongByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetLongByIndex.
		/// </summary>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			// Unlike the byte, short, int and float setters, this setter does not accept a long
			// for Radius and throws InvalidCast.
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			default: base.SetLongByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetFloatByIndex.
		/// </summary>
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			default: return base.GetFloatByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetFloatByIndex.
		/// </summary>
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 1: Radius = value; return;
			default: base.SetFloatByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.GetDoubleByIndex.
		/// </summary>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			// The only typed getter that returns a field of this class.
			case 1: return Radius;
			default: return base.GetDoubleByIndex(index);
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetDoubleByIndex.
		/// </summary>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 1: Radius = value; return;
			default: base.SetDoubleByIndex(index, value); return;
			}
		}

		/// <summary>
		///  see SelviZa.ApiFramework.Core.NVNamedValues.SetApiEnumByIndex.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value)
		{
			switch (index)
			{
			// Neither field is an ApiEnum, so both indexes reject enum values.
			case 0: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 1: throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			default: base.SetApiEnumByIndex(index, value); return;
			}
		}
    
		#endregion NVNamedValues members

		#region ICloneable Members
    
		/// <summary>
		///  Creates a clone of this object.
		/// </summary>
		public override Object Clone()
		{
			NVSphere nvalues = (NVSphere) base.Clone();
			// Assigns the copy a Center cloned from this one's, so the two instances do not hold
			// the same NVDouble3D reference.
			nvalues._Center = (NVDouble3D) _Center.Clone();
			return nvalues;
		}

		#endregion ICloneable Members

		#region ISerializable Members;
    
		/// <summary>
		/// LinkDemand requires the immediate caller to hold the SerializationFormatter permission;
		/// the other serialization methods below carry the same demand.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are added first; the keys "Center" and "Radius" must match the ones read
			// in DeserializeFields.
			base.SerializeFields(info, context);
			info.AddValue("Center", _Center);
			info.AddValue("Radius", _Radius);
		}
    
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// SerializationInfo throws if a key is missing, so data written without these keys
			// cannot be read back here.
			_Center = (NVDouble3D) info.GetValue("Center", typeof(NVDouble3D));
			_Radius = info.GetDouble("Radius");
		}

		#endregion ISerializable Members;
    
		#region ISerializableEx Members
    
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// The binary stream carries no field names, so the sequence base, Center, Radius is
			// itself the format, and Deserialize must read exactly that sequence.
			base.Serialize(serializer);
			serializer.Write(_Center);
			serializer.Write(_Radius);
		}
    
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			// Reads into the existing _Center created by the constructor, so this needs an
			// instance whose Center was not set to null.
			deserializer.Read(_Center);
			_Radius = deserializer.ReadDouble();
		}

		#endregion ISerializableEx Members;

		#region inner Serialization/Deserialization

		/// <summary>
		///  See SelviZa.ApiFramework.Core.NVNamedValues.SerializeByIndex.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Negative indexes are passed to the base class. Index 0 writes Center and index 1
			// writes Radius, and any index above 1 throws IndexOutOfBounds.
			if (index<0) {
				base.SerializeByIndex(serializer, index);
				return;
			}
			switch (index) {
			case 0: serializer.Write(_Center); return;
			case 1: serializer.Write(_Radius); return;
			default: throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);  
			}
		}

		/// <summary>
		///  See SelviZa.ApiFramework.Core.NVNamedValues.DeserializeByIndex.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			// Mirrors SerializeByIndex: index 0 fills _Center in place and index 1 reads a double
			// into _Radius.
			if (index<0) {
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			switch (index) {
			case 0: deserializer.Read(_Center); return;
			case 1: _Radius = deserializer.ReadDouble(); return;
			default: throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index); 
			}
		}



		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVPrimitiveNamedValues.InnerSerializeByIndexRange.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			// Splits an inclusive range at index 0, sending the negative part from start to
			// min(end, -1) to the base. For example, start -2 and end 0 passes -2..-1 to the base,
			// sets start to 0, writes Center and stops because end is 0. Start -2 with end 1 also
			// writes Radius.
			if (start<0) {
				int e = (end<0) ? end : (0 - 1);
				base.InnerSerializeByIndexRange(serializer, start, e);
				start = 0;
			}
			// An end below start means no field of this class is in range; for example start -2
			// and end -1 leaves start 0 and end -1 after the base call.
			if(end>=start) {
				switch(start) {
				case 0: {
						serializer.Write(_Center);
						if (end == 0) return;
						serializer.Write(_Radius);
						break;
					}
				// A start of 1 reaches this branch and writes Radius alone.
				default: serializer.Write(_Radius); break;
				}
			} else return;
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVPrimitiveNamedValues.InnerDeserializeByIndexRange.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			// Same split as InnerSerializeByIndexRange and the same field order, so a range
			// written by that method is read back by this one.
			if (start<0) {
				int e = (end<0) ? end : (0 - 1);
				base.InnerDeserializeByIndexRange(deserializer, start, e);
				start = 0;
			}
			if(end>=start) {
				switch(start) {
				case 0: {
						deserializer.Read(_Center);
						if (end == 0) return;
						_Radius = deserializer.ReadDouble();
						break;
					}
				default: _Radius = deserializer.ReadDouble(); break;
				}
			} else return;
		}

		#endregion inner Serialization/Deserialization
	}
}
