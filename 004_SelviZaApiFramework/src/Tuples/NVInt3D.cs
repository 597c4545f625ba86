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
	/// A class to implement Three Dimensional Intigers
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Serializable, Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVInt3D : NVPrimitiveNamedValues {
		/// <summary>
		/// Initialized before the static constructor body runs, so it is already set when the loop
		/// below reads its field list.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVInt3D));
		private static readonly Hashtable _Indexes = new Hashtable();

		static NVInt3D() {
			// Maps each field name to its position in the definition. If a name repeats, the last
			// position wins.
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
		/// Each instance starts from its own clone of the default definition, not the shared static
		/// object.
		/// </summary>
		public NVInt3D()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}

		/// <summary>
		/// Reinitializes the object with the specified type definition.
		/// </summary>
		/// <param name="typeInfo">A definition container of type NamedValuesInfo.</param>
		public NVInt3D(TypeInfo typeInfo)
			: this(typeInfo, false) {}

		/// <summary>
		/// Reinitializes the object with the specified type definition.
		/// </summary>
		/// <param name="typeInfo">A definition container of type NamedValuesInfo.</param>
		protected NVInt3D(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true) {}

		/// <summary>
		/// This index must match the case numbers in the accessors and the order the components go
		/// to streams. Changing it changes the stream layout.
		/// </summary>
		[Field("X", 0, ":int", false)]
		public int X { get { return _X; } set { _X = value; } }
		private int _X;

		[Field("Y", 1, ":int", false)]
		public int Y { get { return _Y; } set { _Y = value; } }
		private int _Y;

		[Field("Z", 2, ":int", false)]
		public int Z { get { return _Z; } set { _Z = value; } }
		private int _Z;

		/// <summary>
		/// Gets the value of a field at the specified index as object value.
		/// </summary>
		/// <param name="index">Zero based index of a attribute or field.</param>
		/// <returns>Value of the desired attribute or field.</returns>
		public override object GetValueByIndex(int index) {
			// Only 0 to 2 are the components. Every other index, negative or beyond 2, is left to
			// the base class.
			switch (index) {
				case 0: return X;
				case 1: return Y;
				case 2: return Z;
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
				// The boxed value is passed on unconverted with the same index.
				// SetPrimitiveByIndex decides how it is stored.
				case 0: SetPrimitiveByIndex(index,value); break;
				case 1: SetPrimitiveByIndex(index,value); break;
				case 2: SetPrimitiveByIndex(index,value); break;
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
				// Components are read only as int, long, double or object. Bool, char, byte, short
				// and float reads throw NoSuchValue.
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				case 2: throw NVNamedValues.NoSuchValue();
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
				// Components accept writes only from byte, short and int. Bool, char, long, float,
				// double and ApiEnum writes throw InvalidCast.
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				case 2: throw NVNamedValues.InvalidCast();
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
				case 2: throw NVNamedValues.NoSuchValue();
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
				case 2: throw NVNamedValues.InvalidCast();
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
				case 2: throw NVNamedValues.NoSuchValue();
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
				// Implicit widening keeps the value: a byte of 200 stores 200.
				case 0: X = value; break;
				case 1: Y = value; break;
				case 2: Z = value; break;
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
				case 2: throw NVNamedValues.NoSuchValue();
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
				case 2: Z = value; break;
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
				case 0: return X;
				case 1: return Y;
				case 2: return Z;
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
				case 0: X = value; break;
				case 1: Y = value; break;
				case 2: Z = value; break;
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
				case 0: return X;
				case 1: return Y;
				case 2: return Z;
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
				// Refused even when the value would fit. For example, 5L throws, and callers must
				// narrow it and use SetIntByIndex.
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				case 2: throw NVNamedValues.InvalidCast();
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
				case 0: throw NVNamedValues.NoSuchValue();
				case 1: throw NVNamedValues.NoSuchValue();
				case 2: throw NVNamedValues.NoSuchValue();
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
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				case 2: throw NVNamedValues.InvalidCast();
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
				// Exact for every int: int.MaxValue reads back as 2147483647.0.
				case 0: return X;
				case 1: return Y;
				case 2: return Z;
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
				case 0: throw NVNamedValues.InvalidCast();
				case 1: throw NVNamedValues.InvalidCast();
				case 2: throw NVNamedValues.InvalidCast();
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
				case 2: throw NVNamedValues.InvalidCast();
				default: base.SetApiEnumByIndex(index,value); break;
			}
		}

		/// <summary>
		/// Clones the current object.
		/// </summary>
		public override object Clone() {
			// The cast throws InvalidCastException if base.Clone yields another type.
			NVInt3D nv = (NVInt3D)base.Clone();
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
			// Base data goes first. The keys "X", "Y" and "Z" must match those read in
			// DeserializeFields.
			base.SerializeFields(info,context);
			info.AddValue("X",_X);
			info.AddValue("Y",_Y);
			info.AddValue("Z",_Z);
		}

		/// <summary>
		/// Deserializes all fields, attributes and values of this instance and all derived classes.
		/// </summary>
		/// <param name="info">Deserialization data.</param>
		/// <param name="context">Deserialization context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			base.DeserializeFields(info, context);
			// GetInt32 throws SerializationException when a key is absent.
			_X = info.GetInt32("X");
			_Y = info.GetInt32("Y");
			_Z = info.GetInt32("Z");
		}

		/// <summary>
		/// Serializes all fields, attributes and constant values into the specified Serializer instance.
		/// </summary>
		/// <param name="serializer">A formatter to serialize into a stream.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
			// The stream carries no names, so order is the format: base data, then X, Y and Z as
			// 32-bit ints. Deserialize reads in exactly this order.
			base.Serialize(serializer);
			serializer.Write(_X);
			serializer.Write(_Y);
			serializer.Write(_Z);
		}

		/// <summary>
		/// Deserializes all fields, attributes and constant values from the deserializer.
		/// </summary>
		/// <param name="deserializer">A deserializer from a stream.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			base.Deserialize(deserializer);
			// Each read mirrors the Write(int) overload chosen above. Changing a field's type
			// changes both the overload and the layout.
			_X = deserializer.ReadInt32();
			_Y = deserializer.ReadInt32();
			_Z = deserializer.ReadInt32();
		}

		/// <summary>
		/// Serializes the field at the specified index into the serializer stream.
		/// </summary>
		/// <param name="serializer">A global serializer.</param>
		/// <param name="index">A non-negative zero based value index to serialize.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			// Negative indices belong to the base class. Indices 0 to 2 are this type's
			// components.
			if (index < 0) {
				base.SerializeByIndex(serializer,index);
				return;
			}
			switch (index) {
				case 0: serializer.Write(_X); break;
				case 1: serializer.Write(_Y); break;
				case 2: serializer.Write(_Z); break;
				// Unlike the value accessors, an index above 2 is rejected here rather than
				// forwarded.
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
				case 0: _X = deserializer.ReadInt32(); break;
				case 1: _Y = deserializer.ReadInt32(); break;
				case 2: _Z = deserializer.ReadInt32(); break;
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
			// A range starting below zero is split. The base handles the negative part, clamped to
			// end at -1, and this class continues from 0. For example, start -2, end 1 sends (-2,
			// -1) to the base and then writes X and Y.
			if (start < 0) {
				base.InnerSerializeByIndexRange(serializer,start,end < 0 ? end : -1);
				start = 0;
			}
			// An all-negative range stops here. Start -3, end -1 is finished by the base, and once
			// start is reset to 0, end is below it.
			if (end < start) {
				return;
			}
			// This is a fall-through chain. A component is written when the range began at or
			// before it, and writing stops after the component equal to end. Start 1, end 2 writes
			// Y then Z.
			if (start <= 0) {
				serializer.Write(_X);
				if (end == 0) return;
			}
			if (start <= 1) {
				serializer.Write(_Y);
				if (end == 1) return;
			}
			// Reached only when end is 2 or more.
			serializer.Write(_Z);
		}

		/// <summary>
		/// Deserializes all fields, attributes and constant values from the start to the end index from the serializer stream.
		/// </summary>
		/// <param name="deserializer">A formatter to deserialize from a stream.</param>
		/// <param name="start">A zero based start value index to deserialize. May be negative.</param>
		/// <param name="end">A zero based end value index to deserialize.</param>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			// This must follow the same split and order as InnerSerializeByIndexRange, or values
			// land in the wrong fields.
			if (start < 0) {
				base.InnerDeserializeByIndexRange(deserializer,start,end < 0 ? end : -1);
				start = 0;
			}
			if (end < start) {
				return;
			}
			// Same chain as the writer: start 0, end 1 reads X and Y and leaves Z unchanged.
			if (start <= 0) {
				_X = deserializer.ReadInt32();
				if (end == 0) return;
			}
			if (start <= 1) {
				_Y = deserializer.ReadInt32();
				if (end == 1) return;
			}
			_Z = deserializer.ReadInt32();
		}
	}
}
