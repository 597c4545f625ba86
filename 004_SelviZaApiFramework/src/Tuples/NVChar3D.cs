/*
 * Stores three char values named X, Y and Z at field indices 0, 1 and 2 on top of
 * NVPrimitiveNamedValues, and exposes them through index-based typed accessors, keyed
 * SerializationInfo entries and a sequential binary format. Each typed accessor answers indices 0
 * to 2 itself and hands every other index to the base class; for those three indices only the char
 * and object forms work, while every other type throws. The whole-object and range write paths put
 * base data before X, Y, Z, and the matching read paths must consume them in that same order.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Char3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Serializable]
	public class NVChar3D : NVPrimitiveNamedValues
	{

		#region Class implementation

		/// <summary>
		/// Field metadata shared across the type: the static constructor reads field names from
		/// this original, and the parameterless constructor gives each instance its own clone of
		/// it.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVChar3D));
		/// <summary>
		/// Maps each field name to its position in _DefaultTypeInfo.Fields; it is filled once and
		/// shared by all instances, so it reflects only the default field list.
		/// </summary>
		private static readonly System.Collections.Hashtable _Indexes = new System.Collections.Hashtable();

		/// <summary>
		/// Runs after both static fields are set, because static initializers execute in textual
		/// order before the static constructor body; a duplicate field name keeps the later index,
		/// since the Hashtable indexer overwrites.
		/// </summary>
		static NVChar3D()
		{
			for (int i=0; i<_DefaultTypeInfo.Fields.Count; i++)
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}

		/// <summary>
		/// Hands the shared static map to the base class; a subclass with its own field list
		/// overrides this again.
		/// </summary>
		protected override System.Collections.Hashtable Indexes
		{
			get {return _Indexes;}
		}

		/// <summary>
		/// Clones the default metadata so each instance owns its TypeInfo object rather than
		/// sharing the static one.
		/// </summary>
		public NVChar3D()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		}

		public NVChar3D(TypeInfo typeInfo)
			: this(typeInfo, false)
		{
		}

		/// <summary>
		/// The fromSubclass flag is not forwarded; the base constructor always receives true here.
		/// </summary>
		protected NVChar3D(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
		}

		#endregion

		#region Properties, it's easier

		/// <summary>
		/// The backing fields are read and written directly by the serialization methods below,
		/// bypassing the properties.
		/// </summary>
		private char _X;
		[Field("X", 0, ":char", false)]
		public char X
		{get {return this._X;} set {this._X = value;}}

		private char _Y;
		[Field("Y", 1, ":char", false)]
		public char Y
		{get {return this._Y;} set {this._Y = value;}}

		private char _Z;
		[Field("Z", 2, ":char", false)]
		public char Z
		{get {return this._Z;} set {this._Z = value;}}

		#endregion

		#region Interface NVNamedValues

		/// <summary>
		/// Indices 0 to 2 return the char boxed as an object; any other index, negative or above 2,
		/// goes to the base implementation.
		/// </summary>
		public override System.Object GetValueByIndex(int index)
		{
			switch (index)
			{
				case 0: return X;
				case 1: return Y;
				case 2: return Z;

				default:
					return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		/// Instead of assigning directly, the three own indices pass the untouched object value to
		/// SetPrimitiveByIndex, leaving any conversion to that base helper.
		/// </summary>
		public override void SetValueByIndex(int index, System.Object value)
		{
			switch (index)
			{
				case 0 : SetPrimitiveByIndex(index, value); break;
				case 1 : SetPrimitiveByIndex(index, value); break;
				case 2 : SetPrimitiveByIndex(index, value); break;

				default:
					base.SetValueByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Getters for types other than char throw NoSuchValue for indices 0 to 2, because these
		/// fields hold only char; the byte, short, int, long, float and double getters repeat this
		/// pattern.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();

				default:
					return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// Setters for types other than char throw InvalidCast for indices 0 to 2 instead of
		/// converting; the byte, short, int, long, float, double and ApiEnum setters follow the
		/// same rule.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();

				default:
					base.SetBooleanByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// Together with SetCharByIndex, this is the only typed pair that reads or writes X, Y and
		/// Z.
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0: return X;
				case 1: return Y;
				case 2: return Z;

				default:
					return base.GetCharByIndex(index);
			}
		}

		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0: X = value; break;
				case 1: Y = value; break;
				case 2: Z = value; break;

				default:
					base.SetCharByIndex(index, value);
					break;
			}
		}

		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();

				default:
					return base.GetByteByIndex(index);
			}
		}

		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();

				default:
					base.SetByteByIndex(index, value);
					break;
			}
		}

		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();

				default:
					return base.GetShortByIndex(index);
			}
		}

		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();

				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}

		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();

				default:
					return base.GetIntByIndex(index);
			}
		}

		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();

				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}

		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();

				default:
					return base.GetLongByIndex(index);
			}
		}

		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();

				default:
					base.SetLongByIndex(index, value);
					break;
			}
		}

		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();

				default:
					return base.GetFloatByIndex(index);
			}
		}

		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();

				default:
					base.SetFloatByIndex(index, value);
					break;
			}
		}

		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();

				default:
					return base.GetDoubleByIndex(index);
			}
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();

				default:
					base.SetDoubleByIndex(index, value);
					break;
			}
		}

		#region Result and info type

		/// <summary>
		/// A char field cannot take an ApiEnum, so indices 0 to 2 throw, while other indices fall
		/// through to the base.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();


				default:
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}
		#endregion

		#endregion

		#region Interface ICloneable

		/// <summary>
		/// Adds no copying of its own: X, Y and Z reach the clone only as far as base.Clone copies
		/// them, and the cast requires base.Clone to return an NVChar3D.
		/// </summary>
		public override System.Object Clone()
		{
			NVChar3D clone = (NVChar3D)base.Clone();

			return clone;
		}

		#endregion

		#region Interface ISerializable

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base entries are written first; the keys X, Y and Z must match the ones
			// DeserializeFields reads.
			base.SerializeFields(info, context);

			info.AddValue("X", this._X);
			info.AddValue("Y", this._Y);
			info.AddValue("Z", this._Z);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);

			// SerializationInfo.GetChar throws if a key is missing, so data stored without these
			// entries cannot be read back here.
			this._X = info.GetChar("X");
			this._Y = info.GetChar("Y");
			this._Z = info.GetChar("Z");
		}
		#endregion

		#region Interface IExternalizable

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// The serializer is cast to BinaryWriter for each write, so it must derive from
			// BinaryWriter or an InvalidCastException follows; each char is written in the
			// writer's text encoding.
			base.Serialize(serializer);

			((BinaryWriter)serializer).Write(this._X);
			((BinaryWriter)serializer).Write(this._Y);
			((BinaryWriter)serializer).Write(this._Z);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			// Reads base data, then X, Y and Z in the exact order Serialize wrote them; any other
			// order would assign the values to the wrong fields.
			base.Deserialize(deserializer);

			this._X = deserializer.ReadChar();
			this._Y = deserializer.ReadChar();
			this._Z = deserializer.ReadChar();
		}

		#endregion

		#region Interface NVPrimitiveNamedValues

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Negative indices belong to the base class; unlike the typed accessors, indices above
			// 2 are rejected here rather than forwarded.
			if (index < 0)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}

			switch (index)
			{
				case 0: ((BinaryWriter)serializer).Write(this._X); break;
				case 1: ((BinaryWriter)serializer).Write(this._Y); break;
				case 2: ((BinaryWriter)serializer).Write(this._Z); break;

				default:
					throw IndexOutOfBounds(index);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			// Mirrors SerializeByIndex: negative indices go to the base, 0 to 2 read one char
			// each, and anything higher throws.
			if (index < 0)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}

			switch (index)
			{
				case 0: this._X = deserializer.ReadChar(); break;
				case 1: this._Y = deserializer.ReadChar(); break;
				case 2: this._Z = deserializer.ReadChar(); break;

				default:
					throw IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// Writes the inclusive index range start to end. A negative start sends the negative part
		/// to the base, clipped at -1, and then continues from 0; for start -2 and end 1 the base
		/// writes -2 to -1 and this method writes X and Y.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < 0)
			{
				// If end is also negative, the whole range belongs to the base, and the check
				// below returns right after the base call.
				int baseEnd = end < 0 ? end : -1;
				base.InnerSerializeByIndexRange(serializer, start, baseEnd);
				start = 0;
			}

			// Handles an empty range, such as start 0 with end -1 after clipping.
			if (end < start)
				return;

			// Falls through the fields from start, stopping once end is reached; an end above 2
			// writes through Z and stops, since no own field lies beyond it.
			switch (start)
			{
				case 0:
				{
					((BinaryWriter)serializer).Write(this._X);
					if (end == 0)
						return;

					((BinaryWriter)serializer).Write(this._Y);
					if (end == 1)
						return;

					((BinaryWriter)serializer).Write(this._Z);
					return;
				}

				case 1:
				{
					((BinaryWriter)serializer).Write(this._Y);
					if (end == 1)
						return;

					((BinaryWriter)serializer).Write(this._Z);
					return;
				}

				// A start of 2 writes Z alone.
				default:
				{
					((BinaryWriter)serializer).Write(this._Z);
					return;
				}
			}
		}

		/// <summary>
		/// Reads the same inclusive range in the same order as InnerSerializeByIndexRange, so a
		/// range written there must be read back with identical start and end.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < 0)
			{
				int baseEnd = end < 0 ? end : -1;
				base.InnerDeserializeByIndexRange(deserializer, start, baseEnd);
				start = 0;
			}

			if (end < start)
				return;

			switch (start)
			{
				case 0:
				{
					this._X = deserializer.ReadChar();
					if (end == 0)
						return;

					this._Y = deserializer.ReadChar();
					if (end == 1)
						return;

					this._Z = deserializer.ReadChar();
					return;
				}

				case 1:
				{
					this._Y = deserializer.ReadChar();
					if (end == 1)
						return;

					this._Z = deserializer.ReadChar();
					return;
				}

				default:
				{
					this._Z = deserializer.ReadChar();
					return;
				}
			}
		}

		#endregion
	}
}
