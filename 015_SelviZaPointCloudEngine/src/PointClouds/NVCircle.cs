/*
 * Holds a circle as a named-values record with two fields, Center as an NVDouble2D and Radius as a
 * double, and exposes them by name, by index and through typed accessors. Index 0 is Center and
 * index 1 is Radius. Other indices go to NVPrimitiveNamedValues, including the negative ones used
 * by the serialization methods. A static table, built once from the class's TypeInfo, maps field
 * names to positions and is shared by every instance. Serialization has two forms: keyed entries
 * in a SerializationInfo, and positional writes to a PrimitiveNamedValuesSerializer where the
 * base's values come first, then Center, then Radius, and reads must follow that same order.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds
{
	/// <summary>
    /// Implements NVCircle.
    /// </summary>
	[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Circle", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Serializable]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVCircle : NVPrimitiveNamedValues
	{
		/// <summary>
        /// The default type info.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;

        /// <summary>
        /// Maps member names to indices.
        /// </summary>
        private static readonly Hashtable _Indexes;

        /// <summary>
        /// Initializes static members of the <see cref="NVCircle"/> class.
        /// </summary>
        static NVCircle()
		{
            // Runs once for the type before first use, so the TypeInfo lookup and the name table
            // are built a single time and every instance reads the same ones.
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCircle));
            _Indexes = new Hashtable();
            // Maps each field name to its position in the default TypeInfo's field list.
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++) {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
		}


		/// <summary>
		/// Returns the shared static table even for an instance built with a TypeInfo other than
		/// the default, so names are always resolved against the default field list.
		/// </summary>
		protected override Hashtable Indexes
		{
			get {
				return _Indexes;
			}
		}


		/// <summary>
		/// Clones the static default TypeInfo so the instance gets its own TypeInfo object rather
		/// than the shared one.
		/// </summary>
		public NVCircle() : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
		{
		}

        /// <summary>
        /// Initializes a new instance of the NVCircle class.
        /// </summary>
        /// <param name="typeInfo"> The <see cref="TypeInfo"/> of the NVCircle itself. </param>
        public NVCircle(TypeInfo typeInfo) : this(typeInfo, false)
        {
        }
        


		/// <summary>
		/// Every constructor ends here. Center starts as a fresh NVDouble2D, so it is non-null
		/// after construction, and Radius keeps its default of 0.0.
		/// </summary>
		protected NVCircle(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			_Center = new SelviZa.ApiFramework.Tuples.NVDouble2D();
		}





		private SelviZa.ApiFramework.Tuples.NVDouble2D _Center;
		[SelviZa.ApiFramework.Core.FieldAttribute("Center", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double2D", false)]
		public SelviZa.ApiFramework.Tuples.NVDouble2D Center
		{
			get {
				return _Center;
			}
			// Stores the given reference as is, so a null value or an NVDouble2D also held
			// elsewhere is kept without copying.
			set {
				
				_Center = value;
			}
		}


		private double _Radius;
		/// <summary>
		/// Radius is field 1, matching case 1 in every index switch below; by-index setters that
		/// accept a numeric type widen it to double before storing.
		/// </summary>
		[SelviZa.ApiFramework.Core.FieldAttribute("Radius", 1, ":double", false)]
		public double Radius
		{
			get {
				return _Radius;
			}
			set {
				
				_Radius = value;
			}
		}


		/// <summary>
		/// Returns Center as the same object reference this instance holds and Radius boxed as a
		/// double.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
            switch (index)
			{
				case 0: {
                    return Center;
				}
				case 1: {
                    return Radius;
				}
				default: {
                  return base.GetValueByIndex(index);
				}
            }
        }


		/// <summary>
		/// Index 0 needs an NVDouble2D: any other type makes the cast throw InvalidCastException,
		/// while null passes the cast and is stored. Radius goes through the base's
		/// SetPrimitiveByIndex rather than a cast here.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
            switch (index)
			{
				case 0: {
                    Center = (SelviZa.ApiFramework.Tuples.NVDouble2D) value;
                    return;
				}
				case 1: {
                    SetPrimitiveByIndex(index, value);
                    return;
				}
				default: {
                    base.SetValueByIndex(index, value);
                    return;
				}
            }
        }


		/// <summary>
		/// Neither field reads as a bool, so both indices throw NoSuchValue. The char, byte, short,
		/// int, long and float getters do the same; only GetDoubleByIndex returns a value, and only
		/// for Radius.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
				{
					return base.GetBooleanByIndex(index);
				}
			}
		}


		/// <summary>
		/// Typed setters throw InvalidCast for Center at index 0; a bool is also refused for
		/// Radius.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
				{
					base.SetBooleanByIndex(index, value);
					return ;
				}
			}
		}


		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
				{
					return base.GetCharByIndex(index);
				}
			}
		}


		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
				{
					base.SetCharByIndex(index, value);
					return ;
				}
			}
		}


		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
				{
					return base.GetByteByIndex(index);
				}
			}
		}


		/// <summary>
		/// A byte widens to double, so index 1 stores it in Radius; for example, 200 becomes 200.0.
		/// The short and int setters follow the same path.
		/// </summary>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					Radius = value;
                    return ;
				}
				default:
				{
					base.SetByteByIndex(index, value);
					return ;
				}
			}
		}


		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
				{
					return base.GetShortByIndex(index);
				}
			}
		}


		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					Radius = value;
                    return ;
				}
				default:
				{
					base.SetShortByIndex(index, value);
					return ;
				}
			}
		}


		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
				{
					return base.GetIntByIndex(index);
				}
			}
		}


		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					Radius = value;
                    return ;
				}
				default:
				{
					base.SetIntByIndex(index, value);
					return ;
				}
			}
		}


		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
				{
					return base.GetLongByIndex(index);
				}
			}
		}


		/// <summary>
		/// Unlike the byte, short, int, float and double setters, this one refuses a long for
		/// Radius and throws InvalidCast, as it does for Center.
		/// </summary>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
				{
					base.SetLongByIndex(index, value);
					return ;
				}
			}
		}


		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					throw NVNamedValues.NoSuchValue();
				}
				default:
				{
					return base.GetFloatByIndex(index);
				}
			}
		}


		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					// A float widens to double exactly as stored, so 0.1f becomes about
					// 0.10000000149 in Radius.
					Radius = value;
                    return ;
				}
				default:
				{
					base.SetFloatByIndex(index, value);
					return ;
				}
			}
		}


		/// <summary>
		/// Index 1 is the only typed read here that succeeds, and it returns the stored Radius
		/// unchanged.
		/// </summary>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.NoSuchValue();
				}
				case 1:
				{
					return Radius;
				}
				default:
				{
					return base.GetDoubleByIndex(index);
				}
			}
		}


		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					Radius = value;
                    return ;
				}
				default:
				{
					base.SetDoubleByIndex(index, value);
					return ;
				}
			}
		}


		/// <summary>
		/// An ApiEnum fits neither field, so both indices throw InvalidCast.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value)
		{
			switch (index)
			{
				case 0:
				{
					throw NVNamedValues.InvalidCast();
				}
				case 1:
				{
					throw NVNamedValues.InvalidCast();
				}
				default:
				{
					base.SetApiEnumByIndex(index, value);
					return ;
				}
			}
		}


		/// <summary>
		/// Gives the copy a clone of this instance's Center, so it does not hold the same
		/// NVDouble2D reference as the original. If Center was set to null, _Center.Clone() throws
		/// NullReferenceException.
		/// </summary>
		public override object Clone()
        {
			NVCircle p = (NVCircle) base.Clone();
			p._Center = (SelviZa.ApiFramework.Tuples.NVDouble2D) _Center.Clone();
			return p;
        }

		/// <summary>
        /// Writes all native values to the specified <see cref="SerializationInfo"/>.
        /// </summary>
        /// <param name="info"> The SerializationInfo. </param>
        /// <param name="context"> The StreamingContext. </param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
			// Base values go in first, then Center and Radius under their field names.
			// DeserializeFields looks them up by these same keys, so the two methods must keep the
			// names in step.
			base.SerializeFields(info, context);
            info.AddValue("Center", _Center);
            info.AddValue("Radius", _Radius);
        }

        /// <summary>
        /// Reads all native values from the specified <see cref="SerializationInfo"/>.
        /// </summary>
        /// <param name="info"> The SerializationInfo. </param>
        /// <param name="context"> The StreamingContext. </param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
			base.DeserializeFields(info, context);
			// Replaces Center with the object read from the entry, whereas Deserialize fills the
			// existing Center object.
			_Center = (SelviZa.ApiFramework.Tuples.NVDouble2D) info.GetValue("Center", typeof(SelviZa.ApiFramework.Tuples.NVDouble2D));
			_Radius = info.GetDouble("Radius");
        }

        
        /// <summary>
        /// Writes all native values to the given <see cref="PrimitiveNamedValuesSerializer"/>, high performance like.
        /// </summary>
        /// <param name="serializer"> The <see cref="PrimitiveNamedValuesSerializer"/>. </param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // The stream carries no keys, only order: base values, then Center, then Radius.
            // Deserialize must read in exactly this order.
            base.Serialize(serializer);
            serializer.Write(_Center);
            serializer.Write(_Radius);
        }

        /// <summary>
        /// Reads all native values from the given <see cref="PrimitiveNamedValuesDeserializer"/>, high performance like.
        /// </summary>
        /// <param name="deserializer"> The <see cref="PrimitiveNamedValuesDeserializer"/>. </param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize(deserializer);
            // Fills the existing Center object in place instead of creating a new one, then reads
            // Radius as a double, matching the write order.
            deserializer.Read(_Center);
            _Radius = deserializer.ReadDouble();
        }


        /// <summary>
        /// Serializes the value at the given index-position to the given <see cref="PrimitiveNamedValuesSerializer"/>.
        /// </summary>
        /// <param name="serializer"> The <see cref="PrimitiveNamedValuesSerializer"/>. </param>
        /// <param name="index"> The zero-based index-position. </param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
        {
			// Negative indices belong to the base class, 0 and 1 are this class's fields, and any
			// index above 1 throws IndexOutOfBounds.
			if (index < 0) {
                            base.SerializeByIndex(serializer, index);
			} else {
				switch (index)
				{
					case 0:
						serializer.Write(_Center);
						break;
					case 1:
						serializer.Write(_Radius);
						break;
					default:
                    throw NVNamedValues.IndexOutOfBounds(index);
				}
			}
		}

        /// <summary>
        /// Serializes the value at the given index-position to the given <see cref="PrimitiveNamedValuesDeserializer"/>.
        /// </summary>
        /// <param name="deserializer"> The <see cref="PrimitiveNamedValuesDeserializer"/>. </param>
        /// <param name="index"> The zero-based index-position. </param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
        {
			// Mirrors SerializeByIndex, so a value must be read with the same index it was written
			// with.
			if (index < 0) {
                            base.DeserializeByIndex(deserializer, index);
			} else {
				switch (index)
				{
					case 0:
						deserializer.Read(_Center);
						break;
					case 1:
						_Radius = deserializer.ReadDouble();
						break;
					default:
                    throw NVNamedValues.IndexOutOfBounds(index);
				}
			}
        }

        /// <summary>
        /// Serializes the values at the given index-positions to the given <see cref="PrimitiveNamedValuesSerializer"/>.
        /// </summary>
        /// <param name="serializer"> The <see cref="PrimitiveNamedValuesSerializer"/>. </param>
        /// <param name="start"> The index-position where to start with. </param>
        /// <param name="end"> The index-position where to stop. </param>
        protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
			// Hands the part of the range below 0 to the base, clipped at -1, and restarts at 0.
			// For example, start -2 and end 1 gives the base -2 to -1 and then writes Center and
			// Radius here; start -3 and end -1 leaves end below 0, so nothing is written here.
			if (start < 0) {
                int innerEnd = end < 0? end: -1;
                base.InnerSerializeByIndexRange(serializer, start, innerEnd);
				start = 0;
			}
			if (end >= start) {
				// From start 0 it writes Center and goes on to Radius unless end is 0; any other
				// start writes only Radius, so (1, 1) writes Radius alone. An end above 1 writes
				// nothing beyond Radius.
				switch (start)
				{
					case 0:
						serializer.Write(_Center);

						if (end == 0) break;
						serializer.Write(_Radius);
						break;
					default:
						serializer.Write(_Radius);
						break;
				}
			}
        }

        /// <summary>
        /// Deserializes the values at the given index-positions from the given <see cref="PrimitiveNamedValuesDeserializer"/>.
        /// </summary>
        /// <param name="deserializer"> The <see cref="PrimitiveNamedValuesDeserializer"/>. </param>
        /// <param name="start"> The index-position where to start with. </param>
        /// <param name="end"> The index-position where to stop. </param>
        protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
			// Splits the range exactly as InnerSerializeByIndexRange does, so a range must be read
			// with the start and end it was written with.
			if (start < 0) {
                int innerEnd = end < 0? end: -1;
                base.InnerDeserializeByIndexRange(deserializer, start, innerEnd);
				start = 0;
			}
			if (end >= start) {
				switch (start)
				{
					case 0:
						deserializer.Read(_Center);

						if (end == 0) break;
						_Radius = deserializer.ReadDouble();
						break;
					default:
						_Radius = deserializer.ReadDouble();
						break;
				}
			}
        }
	}
}
