/*
 * Holds three unsigned byte values X, Y and Z as a named-values record whose fields can be reached
 * by index 0 to 2, by name through a shared index table, or through typed getters and setters.
 * Every index-based method handles indices 0, 1 and 2 itself and passes any other index to the
 * base class. A byte field can be read as any wider numeric type, but only byte or object values
 * can be written to it; bool and char reads and all other typed writes throw. Values are saved in
 * two ways: as name-keyed SerializationInfo entries, or as a positional binary stream in which
 * base data comes first, then X, Y and Z.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;

using System.Reflection;

using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;


namespace SelviZa.ApiFramework.Tuples
{
	/// <summary>Represents the type UByte3D.</summary>
	[Serializable()]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.UByte3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[System.Reflection.ObfuscationAttribute(Exclude=true,ApplyToMembers=true)]
	public class NVUByte3D : NVPrimitiveNamedValues
	{
		/// <summary>
		/// Metadata read once for this type; the parameterless constructor passes a clone of it,
		/// never this shared object.
		/// </summary>
		static readonly private TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Shared by all instances; it maps each field name in the default metadata to that field's
		/// position in the metadata's field list.
		/// </summary>
		static readonly private Hashtable _Indexes;
		private byte _X;
		private byte _Y;
		private byte _Z;

		// static constructor
		static NVUByte3D()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVUByte3D));
			_Indexes = new Hashtable();
			// The stored index is the position in Fields, so name lookups match the switch cases
			// below only while the metadata lists X, Y and Z at positions 0, 1 and 2, as their
			// Field attributes declare.
			for ( int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		/// <summary>Returns the mapping from names to field indices.</summary>
		/// <returns>A Hashtable, which maps field names to their indices (0-based)</returns>
		protected override Hashtable Indexes
		{
			get {return _Indexes;}
		}


		/// <summary> Constructor which gets the TypeInfo from the metadata.</summary>
		public NVUByte3D() : this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		}

		/// <summary>
		/// Takes metadata supplied by the caller in place of the default, for example metadata with
		/// extra fields appended.
		/// </summary>
		public NVUByte3D(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		protected NVUByte3D(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
		}


		/// <summary>Represents the method which provides the value of  field X.</summary>
		[Field("X", 0, ":ubyte", false)]
		public byte X
		{
			get{ return _X;}
			set{ _X=value;}
		}


		/// <summary>Represents the method which provides the value of  field Y.</summary>
		[Field("Y", 1, ":ubyte", false)]
		public byte Y
		{
			get{ return _Y;}
			set{ _Y=value;}
		}


		/// <summary>Represents the method which provides the value of  field Z.</summary>
		[Field("Z", 2, ":ubyte", false)]
		public byte Z
		{
			get{ return _Z;}
			set{ _Z=value;}
		}

		/// <summary>Get the value of the given data member.</summary>
		/// <param name="index">
		/// //	argument (read-only): index: Type Int32 <br />
		/// The index of the field to retrieve.
		/// </param>
		/// <returns>A object, which contains the requested field value.</returns>
		public override Object GetValueByIndex(int index)
		{
			// Indices 0 to 2 return the byte boxed as an object; any other index is left to the
			// base class.
			switch(index)
			{
				case 0:
					return this.X;
				case 1:
					return this.Y;
				case 2:
					return this.Z;
				default:
					return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		/// All three own fields are written through SetPrimitiveByIndex with the untyped value, so
		/// how the value is converted is decided by the base class.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			switch(index)
			{
				case 0:
					SetPrimitiveByIndex(index, value);break;
				case 1:
					SetPrimitiveByIndex(index, value);break;
				case 2:
					SetPrimitiveByIndex(index, value);break;
				default:
					base.SetValueByIndex(index, value);break;
			}
		}

		/// <summary>
		/// A byte field has no boolean reading, so indices 0 to 2 throw NoSuchValue instead of
		/// converting.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				case 2:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetBooleanByIndex(index);
			}
		}


		/// <summary>
		/// A bool cannot be stored in a byte field, so indices 0 to 2 throw InvalidCast.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetBooleanByIndex(index, value);
					return;
			}
		}


		/// <summary>
		/// As with bool, there is no char reading of a byte field.
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				case 2:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetCharByIndex(index);
			}
		}


		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetCharByIndex(index, value);
					return;
			}
		}


		/// <summary>
		/// Returns the stored byte unchanged.
		/// </summary>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return X;
				case 1:
					return Y;
				case 2:
					return Z;
				default:
					return base.GetByteByIndex(index);
			}
		}


		/// <summary>
		/// This is the only typed setter that writes the own fields; each case returns so that the
		/// base class is not called as well.
		/// </summary>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0:
					X = value;
					return;
				case 1:
					Y = value;
					return;
				case 2:
					Z = value;
					return;
				default:
					base.SetByteByIndex(index, value);
					return;
			}
		}


		/// <summary>
		/// Reads widen without loss. A stored 200 comes back as 200 from the short, int, long,
		/// float and double getters, because every byte value from 0 to 255 fits each of these
		/// types exactly.
		/// </summary>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return X;
				case 1:
					return Y;
				case 2:
					return Z;
				default:
					return base.GetShortByIndex(index);
			}
		}


		/// <summary>
		/// Narrowing writes are rejected by type, not by value: even a short of 7 throws
		/// InvalidCast for indices 0 to 2. Use SetByteByIndex or SetValueByIndex to change these
		/// fields.
		/// </summary>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetShortByIndex(index, value);
					return;
			}
		}


		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return X;
				case 1:
					return Y;
				case 2:
					return Z;
				default:
					return base.GetIntByIndex(index);
			}
		}


		/// <summary>
		/// Same rule as SetShortByIndex: an int is never narrowed into a byte field.
		/// </summary>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetIntByIndex(index, value);
					return;
			}
		}


		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return X;
				case 1:
					return Y;
				case 2:
					return Z;
				default:
					return base.GetLongByIndex(index);
			}
		}


		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetLongByIndex(index, value);
					return;
			}
		}


		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return X;
				case 1:
					return Y;
				case 2:
					return Z;
				default:
					return base.GetFloatByIndex(index);
			}
		}


		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetFloatByIndex(index, value);
					return;
			}
		}


		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return X;
				case 1:
					return Y;
				case 2:
					return Z;
				default:
					return base.GetDoubleByIndex(index);
			}
		}


		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetDoubleByIndex(index, value);
					return;
			}
		}
		

		/// <summary>
		/// ApiEnum values are rejected for all three byte fields.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				case 2:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetApiEnumByIndex(index, value);
					return;
			}
		}


		/// <summary>Creates a copy of the current instance.</summary>
		/// <returns>A new object of the same type, but a different instance.</returns>
		public override object Clone()
		{
			NVUByte3D clone=(NVUByte3D)base.Clone();
			return clone;
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base entries are written first, then X, Y and Z under their own names.
			// DeserializeFields reads these same keys, so renaming a key here makes previously
			// stored data unreadable.
			base.SerializeFields(info, context);
			info.AddValue("X", _X);
			info.AddValue("Y", _Y);
			info.AddValue("Z", _Z);
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// SerializationInfo.GetByte throws when a name is missing, so all three keys must be
			// present.
			_X = info.GetByte("X");
			_Y = info.GetByte("Y");
			_Z = info.GetByte("Z");
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void  Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// Binary layout: base data, then one byte each for X, Y and Z. Deserialize must read
			// them in exactly this order.
			base.Serialize(serializer);
			((BinaryWriter)serializer).Write(_X);
			((BinaryWriter)serializer).Write(_Y);
			((BinaryWriter)serializer).Write(_Z);
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			_X = deserializer.ReadByte();
			_Y = deserializer.ReadByte();
			_Z = deserializer.ReadByte();
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Negative indices belong to the base class, because the own fields start at 0.
			if (index < 0)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}

			// Writes exactly one byte. Indices above 2 throw IndexOutOfBounds and are not passed
			// to the base class.
			switch(index)
			{
				case 0:
					((BinaryWriter)serializer).Write(_X);break;
				case 1:
					((BinaryWriter)serializer).Write(_Y);break;
				case 2:
					((BinaryWriter)serializer).Write(_Z);break;
				default:
					throw(NVNamedValues.IndexOutOfBounds(index));
			}
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			// Mirrors SerializeByIndex, so a single field can be written and read back on its own.
			if (index < 0)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}

			switch(index)
			{
				case 0:
					_X = deserializer.ReadByte();
					return;
				case 1:
					_Y = deserializer.ReadByte();
					return;
				case 2:
					_Z = deserializer.ReadByte();
					return;
				default:
					throw(NVNamedValues.IndexOutOfBounds(index));
			}
		}


		protected override void  InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			// The negative part of the inclusive range goes to the base class, with its end
			// clipped to -1, and the own part then starts at 0. Example: start -2, end 1 sends
			// (-2, -1) to the base class and then writes X and Y.
			if (start < 0)
			{
				base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
				start = 0;
			}

			// Covers ranges with no own field in them, such as start 0 with end -1, or a range
			// that lay entirely below 0.
			if (end < start)
			{
				return;
			}

			// Start picks the first field to write, and each end check stops early. Example: start
			// 1, end 5 writes Y and Z; start 0, end 0 writes only X.
			switch(start)
			{
				case 0:
				{
					((BinaryWriter)serializer).Write(_X); if (end == 0) break;
					((BinaryWriter)serializer).Write(_Y); if (end == 1) break;
					((BinaryWriter)serializer).Write(_Z); break;
				}
				case 1:
				{
					((BinaryWriter)serializer).Write(_Y); if (end == 1) break;
					((BinaryWriter)serializer).Write(_Z); break;
				}
				case 2:
				default:
				{
					((BinaryWriter)serializer).Write(_Z); break;
				}
			}
		}


		protected override void  InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			// Splits the range exactly as InnerSerializeByIndexRange does, so reads consume the
			// same bytes that were written.
			if (start < 0)
			{
				base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
				start = 0;
			}

			if (end < start)
			{
				return;
			}

			switch(start)
			{
				case 0:
				{
					// Example: start 0, end 1 reads X and Y and then stops, leaving Z as it was.
					_X = deserializer.ReadByte(); if (end == 0) break;
					_Y = deserializer.ReadByte(); if (end == 1) break;
					_Z = deserializer.ReadByte(); break;
				}
				case 1:
				{
					_Y = deserializer.ReadByte(); if (end == 1) break;
					_Z = deserializer.ReadByte(); break;
				}
				case 2:
				default:
				{
					_Z = deserializer.ReadByte(); break;
				}
			}
		}
	}


}
