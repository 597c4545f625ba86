using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
	/// <summary>
	/// A class to implement Two Dimensional Floats
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Float2D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Serializable, Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVFloat2D : NVPrimitiveNamedValues {
		/// <summary>
		/// Initialized before the static constructor body, which reads its field list.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVFloat2D));
		private static readonly Hashtable _Indexes = new Hashtable();

		static NVFloat2D() {
			// Name-to-position map for the fields, filled once per type. If a name repeats, the
			// last position wins.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++) _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}

		/// <summary>
		/// A map, which maps the definition index of attributes and field to their
		/// index defined by the definition order.
		/// </summary>
		protected override Hashtable Indexes {
			get { return _Indexes; }
		}

		/// <summary>
		/// Each instance gets its own clone of the default definition instead of the shared static
		/// one.
		/// </summary>
		public NVFloat2D()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}

		/// <summary>
		/// Reinitializes the object with the specified type definition.
		/// </summary>
		/// <param name="typeInfo">A definition container of type NamedValuesInfo.</param>
		public NVFloat2D(TypeInfo typeInfo)
			: this(typeInfo, false) {}

		/// <summary>
		/// Reinitializes the object with the specified type definition.
		/// </summary>
		/// <param name="typeInfo">A definition container of type NamedValuesInfo.</param>
		protected NVFloat2D(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true) {}

		/// <summary>
		/// Indices 0 and 1 fix both the accessor cases and the stream order, X then Y.
		/// </summary>
		[Field("X", 0, ":float", false)]
		public float X { get { return _X; } set { _X = value; } }
		private float _X;

		[Field("Y", 1, ":float", false)]
		public float Y { get { return _Y; } set { _Y = value; } }
		private float _Y;

		/// <summary>
		/// Gets the value of a field at the specified index as object value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override object GetValueByIndex(int index) {
			// Only 0 and 1 are the components. Negative and larger indices go to the base class.
			switch (index) {
				case 0: return X;
				case 1: return Y;
				default: return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetValueByIndex(int index, object value) {
			switch (index) {
				// Conversion of the boxed value is left to SetPrimitiveByIndex, with the index
				// unchanged.
				case 0: SetPrimitiveByIndex(index,value); break;
				case 1: SetPrimitiveByIndex(index,value); break;
				default: base.SetValueByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Boolean value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override bool GetBooleanByIndex(int index) {
			switch (index) {
				// Components are read only as float, double or object. Bool, char, byte, short,
				// int and long reads throw NoSuchValue.
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				default: return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetBooleanByIndex(int index, bool value) {
			switch (index) {
				// Components accept writes only from byte, short and float. Bool, char, int, long,
				// double and ApiEnum writes throw InvalidCast.
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				default: base.SetBooleanByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Char value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override char GetCharByIndex(int index) {
			switch (index) {
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				default: return base.GetCharByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetCharByIndex(int index, char value) {
			switch (index) {
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				default: base.SetCharByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Byte value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override byte GetByteByIndex(int index) {
			switch (index) {
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				default: return base.GetByteByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetByteByIndex(int index, byte value) {
			switch (index) {
				// Every byte and short value is exact in a float: 255 stores 255.0f, and -32768
				// stores -32768.0f.
				case 0: X = value; break;
				case 1: Y = value; break;
				default: base.SetByteByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Int16 value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override short GetShortByIndex(int index) {
			switch (index) {
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				default: return base.GetShortByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetShortByIndex(int index, short value) {
			switch (index) {
				case 0: X = value; break;
				case 1: Y = value; break;
				default: base.SetShortByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Int32 value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override int GetIntByIndex(int index) {
			switch (index) {
				// No truncation is offered: a component of 2.5f cannot be read as int.
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				default: return base.GetIntByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetIntByIndex(int index, int value) {
			switch (index) {
				// Refused for every int, small ones such as 3 included.
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				default: base.SetIntByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Int64 value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override long GetLongByIndex(int index) {
			switch (index) {
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				default: return base.GetLongByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetLongByIndex(int index, long value) {
			switch (index) {
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				default: base.SetLongByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Single value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override float GetFloatByIndex(int index) {
			switch (index) {
				case 0: return X;
				case 1: return Y;
				default: return base.GetFloatByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetFloatByIndex(int index, float value) {
			switch (index) {
				case 0: X = value; break;
				case 1: Y = value; break;
				default: base.SetFloatByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Gets the value of a field at the specified index as Double value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override double GetDoubleByIndex(int index) {
			switch (index) {
				// Widening is exact but exposes the float's binary value: 0.1f reads back as about
				// 0.100000001490116.
				case 0: return X;
				case 1: return Y;
				default: return base.GetDoubleByIndex(index);
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		public override void SetDoubleByIndex(int index, double value) {
			switch (index) {
				// A double is never narrowed, even one such as 0.5 that a float holds exactly.
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				default: base.SetDoubleByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Sets the value of an attribute or field at the specified zero index.
		/// </summary>
		/// <param name="index">Index of the desired attribute or field.</param>
		/// <param name="value">Value to set.</param>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			switch (index) {
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				default: base.SetApiEnumByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Clones the current object.
		/// </summary>
		public override object Clone() {
			// The cast throws InvalidCastException if base.Clone yields another type.
			NVFloat2D nv = (NVFloat2D)base.Clone();
			return nv;
		}

		/// <summary>
		/// Serializes all fields, attributes and values of this instance and all derived classes.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">Serialization context.</param>
		/// <remarks>Fields are included in the serialized data stream in the same order as serialized.</remarks>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {
			// Base data goes first. The keys "X" and "Y" must match those read by
			// DeserializeFields.
			base.SerializeFields(info,context);
			info.AddValue("X",_X);
			info.AddValue("Y",_Y);
		}

		/// <summary>
		/// Deserializes all fields, attributes and values of this instance and all derived classes.
		/// </summary>
		/// <param name="info">Deserialization data.</param>
		/// <param name="context">Deserialization context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			base.DeserializeFields(info, context);
			// GetSingle throws SerializationException when a key is missing.
			_X = info.GetSingle("X");
			_Y = info.GetSingle("Y");
		}

		/// <summary>
		/// Serializes all fields, attributes and constant values into the specified Serializer instance.
		/// </summary>
		/// <param name="serializer">A formatter to serialize into a stream.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
			// The layout is base data, then X and Y as 32-bit floats, with no names. Deserialize
			// must read in this same order.
			base.Serialize(serializer);
			serializer.Write(_X);
			serializer.Write(_Y);
		}

		/// <summary>
		/// Deserializes all fields, attributes and constant values from the deserializer.
		/// </summary>
		/// <param name="deserializer">A deserializer from a stream.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			base.Deserialize(deserializer);
			// ReadSingle mirrors the Write(float) overload. Changing the field type would change
			// both.
			_X = deserializer.ReadSingle();
			_Y = deserializer.ReadSingle();
		}

		/// <summary>
		/// Serializes the field at the specified index into the serializer stream.
		/// </summary>
		/// <param name="serializer">A global serializer.</param>
		/// <param name="index">A non-negative zero based value index to serialize.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			// Negative indices belong to the base class. 0 and 1 are X and Y.
			if (index < 0) {
				base.SerializeByIndex(serializer,index);
				return;
			}
			switch (index) {
				case 0: serializer.Write(_X); break;
				case 1: serializer.Write(_Y); break;
				// Any index above 1 is rejected here rather than forwarded.
				default: throw NVNamedValues.IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// Deserializes the field at the specified zero index from the deserializer stream.
		/// </summary>
		/// <param name="deserializer">A global deserializer.</param>
		/// <param name="index">A non-negative zero based value index to deserialize.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
			if (index < 0) {
				base.DeserializeByIndex(deserializer,index);
				return;
			}
			switch (index) {
				case 0: _X = deserializer.ReadSingle(); break;
				case 1: _Y = deserializer.ReadSingle(); break;
				default: throw NVNamedValues.IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// Serializes all fields, attributes and constant values from the start to the end into the serializer stream.
		/// </summary>
		/// <param name="serializer">A formatter to serialize into a stream.</param>
		/// <param name="start">A zero based start value index to serialize. May be negative.</param>
		/// <param name="end">A zero based end value index to serialize.</param>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			// A negative start is split. The base handles the range clamped to end at -1, then
			// this class continues from 0. For example, start -1, end 1 sends (-1, -1) to the base
			// and then writes X and Y.
			if (start < 0) {
				base.InnerSerializeByIndexRange(serializer,start,end < 0 ? end : -1);
				start = 0;
			}
			// An all-negative range ends here after the base call.
			if (end < start) {
				return;
			}
			// After the adjustment start is never negative, so this test means the range begins at
			// X. Start 0, end 0 writes X only.
			if (start == 0) {
				serializer.Write(_X);
				if (end == 0) return;
			}
			// Reached only when end is at least 1. Start 1, end 1 writes Y alone.
			serializer.Write(_Y);
		}

		/// <summary>
		/// Deserializes all fields, attributes and constant values from the start to the end index from the serializer stream.
		/// </summary>
		/// <param name="deserializer">A formatter to deserialize from a stream.</param>
		/// <param name="start">A zero based start value index to deserialize. May be negative.</param>
		/// <param name="end">A zero based end value index to deserialize.</param>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			// This must mirror InnerSerializeByIndexRange exactly so each value lands in its own
			// field.
			if (start < 0) {
				base.InnerDeserializeByIndexRange(deserializer,start,end < 0 ? end : -1);
				start = 0;
			}
			if (end < start) {
				return;
			}
			// Start 1, end 1 reads only Y and leaves X unchanged.
			if (start == 0) {
				_X = deserializer.ReadSingle();
				if (end == 0) return;
			}
			_Y = deserializer.ReadSingle();
		}
	}
}
