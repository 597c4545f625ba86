/*
 * Holds a plane as a normal vector (NVDouble3D) plus a double offset and exposes both through the
 * named-values framework as fields 0 and 1. A static map from field name to position backs the
 * Indexes lookup. Typed get and set accessors switch on the index and hand any other index to the
 * base class. Clone gives the copy its own normal. Two serialization forms exist:
 * SerializationInfo keyed by field name, and a sequential serializer that writes the base fields,
 * then Normal, then Offset, which the matching read methods consume in that same order.
 */
using System;
using System.Collections;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Tuples;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.PointCloudEngine.PointClouds 
{
	[Serializable]
	[TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Plane", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers = true)]
	public class NVPlane : NVPrimitiveNamedValues
	{
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Field name to position, shared by every instance and returned by the Indexes property;
		/// built once from the default type info.
		/// </summary>
		private static readonly Hashtable _Indexes;
		
		static NVPlane()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPlane));
			_Indexes = new Hashtable();
			// Each field's name maps to its position in the list, so a list of Normal then Offset
			// stores Normal→0 and Offset→1, matching the case labels used throughout.
			for ( int i = 0; i < _DefaultTypeInfo.Fields.Count; i++ )
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		
		protected override Hashtable Indexes { get { return _Indexes; } }
		
		/// <summary>
		/// Passes a clone of the shared default type info to the constructor, not the shared object
		/// itself.
		/// </summary>
		public NVPlane() : this( (TypeInfo)_DefaultTypeInfo.Clone(), false ) { }

		public NVPlane(TypeInfo typeInfo) : this(typeInfo, false) { }
		
		/// <summary>
		/// The fromSubclass flag is not read here; the base always receives true. Creating _Normal
		/// here means Normal is non-null after construction, which Deserialize relies on because it
		/// reads into the existing object. Offset starts at 0.0.
		/// </summary>
		protected NVPlane(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			_Normal = new SelviZa.ApiFramework.Tuples.NVDouble3D();
		}
		
		[FieldAttribute("Normal", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
		public SelviZa.ApiFramework.Tuples.NVDouble3D Normal { get { return _Normal; } set { _Normal = value; } }
		
		[FieldAttribute("Offset", 1, ":double", false)]
		public double Offset { get { return _Offset; } set { _Offset = value; } }
		
		/// <summary>
		/// Normal comes back as the stored object reference; Offset comes back boxed as a double.
		/// </summary>
		public override object GetValueByIndex(int index) 	
		{
			switch (index) {
				case 0:
					return Normal;
				case 1:
					return Offset;
		
				default:
					return base.GetValueByIndex(index);
			}
		}
		
		/// <summary>
		/// For index 0 the C# cast throws InvalidCastException for any non-null value that is not
		/// an NVDouble3D; a null value is stored as is.
		/// </summary>
		public override void SetValueByIndex(int index, object value) 
		{
			switch (index) {
				case 0:
					Normal = (SelviZa.ApiFramework.Tuples.NVDouble3D) value;
					return;
				case 1:
					SetPrimitiveByIndex(index, value);
					return;

				default:
					base.SetValueByIndex(index, value);
					return;
			}
		}
		
		/// <summary>
		/// Neither field can be read as a boolean, so both indexes raise NoSuchValue; only indexes
		/// outside 0 and 1 reach the base.
		/// </summary>
		public override bool GetBooleanByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();

				default:
					return base.GetBooleanByIndex(index);
			}
		}
		
		public override void SetBooleanByIndex(int index, bool value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();

				default:
					base.SetBooleanByIndex(index, value);
					return;
			}		
		}
		
		public override char GetCharByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();

				default:
					return base.GetCharByIndex(index);
			}
		}
		
		public override void SetCharByIndex(int index, char value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();

				default:
					base.SetCharByIndex(index, value);
					return;
			}		
		}
		
		public override byte GetByteByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();

				default:
					return base.GetByteByIndex(index);
			}
		}
		
		/// <summary>
		/// A byte widens exactly into Offset, so 7 becomes 7.0; the normal cannot be set from a
		/// scalar.
		/// </summary>
		public override void SetByteByIndex(int index, byte value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					Offset = value;
					return;

				default:
					base.SetByteByIndex(index, value);
					return;
			}		
		}
		
		
		public override short GetShortByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();

				default:
					return base.GetShortByIndex(index);
			}
		}
		
		public override void SetShortByIndex(int index, short value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					Offset = value;
					return;

				default:
					base.SetShortByIndex(index, value);
					return;
			}		
		}

		public override int GetIntByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();

				default:
					return base.GetIntByIndex(index);
			}
		}
		
		/// <summary>
		/// Every int value widens to double without loss.
		/// </summary>
		public override void SetIntByIndex(int index, int value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					Offset = value;
					return;

				default:
					base.SetIntByIndex(index, value);
					return;
			}		
		}

		public override long GetLongByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();

				default:
					return base.GetLongByIndex(index);
			}
		}
		
		/// <summary>
		/// Unlike the byte, short, int, float and double setters, a long is rejected for Offset
		/// with InvalidCast.
		/// </summary>
		public override void SetLongByIndex(int index, long value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();

				default:
					base.SetLongByIndex(index, value);
					return;
			}		
		}

		public override float GetFloatByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();

				default:
					return base.GetFloatByIndex(index);
			}
		}
		
		/// <summary>
		/// The float widens to double as stored, so 0.1f becomes 0.10000000149011612, not 0.1.
		/// </summary>
		public override void SetFloatByIndex(int index, float value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					Offset = value;
					return;

				default:
					base.SetFloatByIndex(index, value);
					return;
			}		
		}

		/// <summary>
		/// The only typed getter that yields Offset; every other typed getter raises NoSuchValue
		/// for both fields.
		/// </summary>
		public override double GetDoubleByIndex(int index) 
		{
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					return Offset;
		
				default:
					return base.GetDoubleByIndex(index);
			}
		}
		
		public override void SetDoubleByIndex(int index, double value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					Offset = value;
					return;

				default:
					base.SetDoubleByIndex(index, value);
					return;
			}		
		}

		/// <summary>
		/// Neither a vector nor a double accepts an enum value.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) 
		{
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();

				default:
					base.SetApiEnumByIndex(index, value);
					return;
			}		
		}

		/// <summary>
		/// After the base copy, the result is given a separate clone of this instance's normal. The
		/// cast to NVNamedValues selects that type's Clone.
		/// </summary>
		public override object Clone() 
		{
			NVPlane result = (NVPlane) base.Clone();
			result._Normal = (SelviZa.ApiFramework.Tuples.NVDouble3D) ((SelviZa.ApiFramework.Core.NVNamedValues) _Normal).Clone();
			return result;
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// The keys "Normal" and "Offset" must stay identical to those read in
			// DeserializeFields.
			base.SerializeFields(info, context);
			info.AddValue("Normal", _Normal);
			info.AddValue("Offset", _Offset);
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			_Normal = (SelviZa.ApiFramework.Tuples.NVDouble3D) info.GetValue("Normal", typeof(SelviZa.ApiFramework.Tuples.NVDouble3D));
			_Offset = info.GetDouble("Offset");
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) 
		{
			// Stream order is base fields, Normal, Offset; Deserialize must read in exactly this
			// order.
			base.Serialize(serializer);
			serializer.Write(_Normal);
			serializer.Write(_Offset);
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			// Reads into the existing _Normal object rather than replacing it, so _Normal must not
			// be null here.
			deserializer.Read(_Normal);
			_Offset = deserializer.ReadDouble();
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int index) 
		{
			// Negative indexes belong to the base class. Indexes 0 and 1 are this class's own
			// fields, and any index from 2 up throws IndexOutOfBounds here.
			if (index < 0)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			switch (index) {
				case 0:
					serializer.Write(_Normal);
					break;
				case 1:
					serializer.Write(_Offset);
					break;

				default:
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < 0)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			switch (index) {
				case 0:
					deserializer.Read(_Normal);
					break;
				case 1:
					_Offset = deserializer.ReadDouble();
					break;

				default:
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// The range is inclusive. Its negative part goes to the base with end clamped to -1, then
		/// start moves to 0. For start=-2, end=1 the base writes -2..-1, then Normal and Offset
		/// follow. For start=0, end=0 only Normal is written. For start=1 only Offset is written.
		/// </summary>
		protected override void InnerSerializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < 0)
			{
				base.InnerSerializeByIndexRange(serializer, start, ((end < 0) ? (end) : (-1)));
				start = 0;
			}
			// When the whole range was negative, end stays below the new start of 0, so nothing of
			// this class is written.
			if (end >= start)
			{
				switch(start) 
				{
					case 0:
						serializer.Write(_Normal);
						if (end == 0) { break; }
						serializer.Write(_Offset);
						break;
					default:
						serializer.Write(_Offset);
						break;
				}
			}
		}
		
		/// <summary>
		/// Mirrors InnerSerializeByIndexRange step for step, so a range read consumes exactly what
		/// the same range wrote.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < 0)
			{
				base.InnerDeserializeByIndexRange(deserializer, start, ((end < 0) ? (end) : (-1)));
				start = 0;
			}
			if (end >= start)
			{
				switch(start) 
				{
					case 0:
						deserializer.Read(_Normal);
						if (end == 0) { break; }
						_Offset = deserializer.ReadDouble();
						break;
					default:
						_Offset = deserializer.ReadDouble();
						break;
				}
			}
		}
		
		/// <summary>
		/// Set in every constructor and swapped for a clone in Clone.
		/// </summary>
		private SelviZa.ApiFramework.Tuples.NVDouble3D _Normal;
		private double _Offset;
	}
}
