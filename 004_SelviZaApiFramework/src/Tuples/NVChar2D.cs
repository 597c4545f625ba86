/*
 * Holds a pair of char values, X at field index 0 and Y at index 1, and exposes them through the
 * named-values interface of NVPrimitiveNamedValues. Every typed accessor and serialization method
 * dispatches on the index: 0 and 1 are handled here, and other indexes fall through to the base
 * class. Only char access succeeds for X and Y; getters of other primitive types throw
 * NoSuchValue() and their setters throw InvalidCast(). Serialization writes the base data first,
 * then X before Y, so readers must consume values in that same order.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Tuples
{
	[Serializable]
	[System.Reflection.Obfuscation (Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.ApiFramework:"+"com.SelviZa.ApiFramework.Tuples.Char2D", TypeCategory.NamedValues, "SelviZa.ApiFramework:" + "com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public class NVChar2D : NVPrimitiveNamedValues 
	{
		/// <summary>
		/// Shared type description; each default-constructed instance works on a clone of it rather
		/// than on this object.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Maps each field name in _DefaultTypeInfo to its position. It is filled once by the
		/// static constructor and shared by all instances through Indexes.
		/// </summary>
		private static readonly Hashtable _Indexes;
		
		private char _X;
		private char _Y;

		/// <summary>
		/// A field's position in _DefaultTypeInfo.Fields becomes its index. Name lookups therefore
		/// resolve to the numbers used by the switches below only while that order matches the
		/// indexes in the Field attributes.
		/// </summary>
		static NVChar2D()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVChar2D));
			_Indexes = new Hashtable();
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i ++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		protected override Hashtable Indexes 
		{	
			get	{	return _Indexes;	}		
		}
		
		/// <summary>
		/// Index 0 here must stay in step with case 0 in every switch of this class, and index 1 on
		/// Y with case 1.
		/// </summary>
		[Field("X", 0, ":char", false)]
		public char X
		{
			get	{	return _X;	}
			
			set	{	_X = value;	}
		}
		
		[Field("Y", 1, ":char", false)]
		public char Y
		{
			get	{	return _Y;	}
			
			set	{	_Y = value;	}
		}
		
		/// <summary>
		/// Clones the shared TypeInfo so the instance does not hold the static _DefaultTypeInfo
		/// object itself.
		/// </summary>
		public NVChar2D() : this((TypeInfo)_DefaultTypeInfo.Clone())
		{
		}
		
		public NVChar2D(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		/// <summary>
		/// The base always receives true, whatever fromSubclass says. NVChar2DEx calls this
		/// overload to pass in a TypeInfo extended with its own fields.
		/// </summary>
		protected NVChar2D(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
		}

		/// <summary>
		/// Boxes the char, so callers get a System.Char object for indexes 0 and 1.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return this.X;
				case 1:
					return this.Y;
				default:    
					return base.GetValueByIndex (index);	
			}
		}

		/// <summary>
		/// Both X and Y go through SetPrimitiveByIndex, which takes the untyped value. Indexes
		/// other than 0 and 1 are left to the base class.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				case 0:
					SetPrimitiveByIndex(index, value);
					break;
				case 1:
					SetPrimitiveByIndex(index, value);
					break;
				default:
					base.SetValueByIndex (index, value);
					break;
			}
		}

		/// <summary>
		/// X and Y hold chars only, so reading them as bool fails. The same pattern repeats in the
		/// byte, short, int, long, float and double getters below.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// Writing a non-char value to X or Y is rejected with InvalidCast(). Every other non-char
		/// setter in this class does the same.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetBooleanByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// The only typed getter that returns X or Y directly.
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0:
					return this.X;
				case 1:
					return this.Y;
				default:
					return base.GetCharByIndex(index);
			}
		}

		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0:
					this.X = value;
					break;
				case 1:
					this.Y = value;
					break;
				default:
					base.SetCharByIndex(index, value);
					break;
			}
		}

		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetByteByIndex(index);
			}
		}

		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetByteByIndex(index, value);
					break;
			}
		}

		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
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
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}

		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetIntByIndex(index);
			}
		}

		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}

		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetLongByIndex(index);
			}
		}

		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetLongByIndex(index, value);
					break;
			}
		}

		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetFloatByIndex(index);
			}
		}

		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetFloatByIndex(index, value);
					break;
			}
		}

		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetDoubleByIndex(index);
			}
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetDoubleByIndex(index, value);
					break;
			}
		}

		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// The cast succeeds only if base.Clone creates an object of this runtime type or a
		/// subclass.
		/// </summary>
		public override object Clone()
		{
			NVChar2D copy = (NVChar2D)base.Clone();
			return copy;
		}
		
		/// <summary>
		/// Stores the base fields first, then X and Y under the names that DeserializeFields reads
		/// back.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields (info, context);
			info.AddValue("X", _X);
			info.AddValue("Y", _Y);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields (info, context);
			_X = info.GetChar("X");
			_Y = info.GetChar("Y");
		}

		/// <summary>
		/// Positional format: base data, then X, then Y. Deserialize reads in exactly this
		/// sequence, so reordering either side would shift every later value.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			base.Serialize (serializer);
			serializer.Write(_X);
			serializer.Write(_Y);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize (deserializer);
			_X = deserializer.ReadChar();
			_Y = deserializer.ReadChar();
		}

		/// <summary>
		/// Negative indexes go to the base class, 0 and 1 each write one char, and any larger index
		/// throws IndexOutOfBounds.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			if (index < 0)
			{
				base.SerializeByIndex (serializer, index);
				return;
			}
			switch (index)
			{
				case 0:
					serializer.Write(_X);
					break;
				case 1:
					serializer.Write(_Y);
					break;
				default:
					throw IndexOutOfBounds(index);
			}
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < 0)
			{
				base.DeserializeByIndex (deserializer, index);
				return;
			}
			switch (index)
			{
				case 0:
					_X = deserializer.ReadChar();
					break;
				case 1:
					_Y = deserializer.ReadChar();
					break;
				default:
					throw IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// Writes every value from start to end inclusive. A negative start lets the base write its
		/// part, capped at -1, and the method then continues at 0. Example: start -2, end 1 gives
		/// base(-2, -1), then X, then Y. Start 1, end 1 writes only Y, and start 0, end 0 writes
		/// only X. If end is below start after the adjustment, nothing more is written.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < 0)
			{
				base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
				start = 0;
			}
			if (end >= start)
			{
				// X is written only when the range begins at 0. The early return stops before Y
				// when the range also ends at 0.
				if (start == 0)
				{
					serializer.Write(_X);
					if (end == 0) return;
				}
				serializer.Write(_Y);
			}
		}

		/// <summary>
		/// Reads back with the same order and range rules as InnerSerializeByIndexRange, so the two
		/// methods must be changed together.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < 0)
			{
				base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
				start = 0;
			}
			if (end >= start)
			{
				if (start == 0)
				{
					_X = deserializer.ReadChar();
					if (end == 0) return;
				}
				_Y = deserializer.ReadChar();
			}
		}
	}
}
