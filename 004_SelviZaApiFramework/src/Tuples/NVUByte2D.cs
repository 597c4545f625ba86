using System;
using SelviZa.ApiFramework.Core;
using System.Collections;

namespace SelviZa.ApiFramework.Tuples 
{ 
	/// <summary>
	/// Named-values type with two unsigned byte fields: X at position 0 and Y at position 1. Both
	/// can be read as byte or any wider numeric type, but written only as byte or object.
	/// </summary>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.UByte2D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVUByte2D : NVPrimitiveNamedValues
	{
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;

		/// <summary>
		/// Builds the name-to-position table once per type. Every instance shares it through
		/// Indexes. Positions follow the order of TypeInfo.Fields.
		/// </summary>
		static NVUByte2D()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(Tuples.NVUByte2D));
			_Indexes = new Hashtable();
			for(int i=0;i<_DefaultTypeInfo.Fields.Count;i++)  
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}

		protected override Hashtable Indexes
		{
			get { return _Indexes;}
		}

		/// <summary>
		/// The default type info is cloned, so the instance is given the clone rather than the
		/// static object.
		/// </summary>
		public NVUByte2D() : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
		{}

		public NVUByte2D( TypeInfo typeInfo ) : this(typeInfo, false)
		{}
		
		/// <summary>
		/// Ctor is only used by subclass
		/// </summary>
		/// <param name="isParent">inidcates if ctor is called from subclass</param>
		protected NVUByte2D( TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)				
		{}


	    /// <summary>
	    /// Position 0 here must stay in step with case 0 in every by-index switch below, and
	    /// likewise Y with position 1.
	    /// </summary>
	    [Field("X", 0, ":ubyte", false)]
		public byte X
		{
			get { return _X; }
			set { _X = value;}
		}
		private byte _X;

		[Field("Y", 1, ":ubyte", false)]
		public byte Y
		{
			get { return _Y; }
			set { _Y = value;}
		}
		private byte _Y;

		
		//manueller Code
		/// <summary>
		/// Liest einen Wert für das gegebene Feld. Es ist egal, in welcher Reihenfolge der Parameter angegeben wird.
		/// </summary>
		/// <param name="index">Index der Daten, welche zurückgeliefert werden sollen</param>
		/// <returns>den Wert des Parameters</returns>
		public override object GetValueByIndex( int index )
		{
			// Index 0 is X and index 1 is Y. All other indexes, negative ones included, are left
			// to the base.
			switch(index)
			{
				case 0: 
					return X;
				case 1: 
					return Y;
				default:
					return base.GetValueByIndex( index );
			}
		}

		/// <summary>
		/// Speichert einen Wert für das gegebene Feld. Es ist egal, in welcher Reihenfolge der Parameter angegeben wird.
		/// </summary>
		/// <param name="index">Index des Wertes. </param>
		/// <param name="value">Wert, welcher gespeichert werden soll</param>
		public override void SetValueByIndex( int index, Object value)
		{
			switch(index)
			{
				case 0:
					// The boxed value goes through SetPrimitiveByIndex rather than straight into X
					// or Y.
					SetPrimitiveByIndex(index, value); return;
				case 1:
					SetPrimitiveByIndex(index, value); return;
				default:
					base.SetValueByIndex( index, value ); return;
			}
		}


		/// <summary>
		/// Gets the value of the specified field given by index as 
		/// bool. If the actual type not supports this type, the exception
		/// NVInvalidCastException is thrown. If the field specified by the index
		/// is not defined, the exception NVNoSuchValueException is thrown.<br/>
		/// </summary>
		/// <param name="i">index of the field</param>
		/// <returns>value of the field as bool</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />	
		public override bool GetBooleanByIndex(int index)
		{
			// Reading X or Y as bool or char throws NoSuchValue, while the matching setters throw
			// InvalidCast.
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.NoSuchValue();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetBooleanByIndex( index );
			}
		}


		/// <summary>
		/// Sets the value of the field given by the index. If the actual type
		/// not supports this type, the exception NVInvalidCastException is thrown.
		/// If the field declared by the index not exist and the actual type does 
		/// not support any other fields, NVNoSuchValueException exception is thrown.  
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <param name="value">boolean value to be set</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />				
		public override void SetBooleanByIndex(int index, bool value)
		{
			// Every setter except SetByteByIndex and SetValueByIndex rejects X and Y, even for
			// values that would fit. For example, SetIntByIndex(0, 5) throws InvalidCast.
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetBooleanByIndex( index, value ); return;
			}
		}


		/// <summary>
		/// Gets the value of the specified field given by index as 
		/// <code>char<code>. If the actual type not supports this type, the exception
		/// NVInvalidCastException is thrown. If the field specified by the index
		/// is not defined, the exception NVNoSuchValueException is thrown.
		/// </summary>
		/// <param name="index">index of the field to be retrieved</param>
		/// <returns>value of the field as char</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override char GetCharByIndex(int index)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.NoSuchValue();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetCharByIndex( index );
			}
		}

		/// <summary>
		/// Sets the value of the specified field. The field is given by its index.
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <param name="value">value</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetCharByIndex(int index, char value)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetCharByIndex( index, value ); return;
			}
		}

		/// <summary>
		/// Gets the value of the specified field given by its index as 
		/// <code>byte<code>. If the actual type not supports this type, the exception
		/// NVInvalidCastException is thrown. If the field specified by the index
		/// is not defined, the exception NVNoSuchValueException is thrown.
		/// </summary>
		/// <param name="index">index of the field to be retrieved</param>
		/// <returns>value of the field</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override byte GetByteByIndex(int index)
		{
			switch(index)
			{
				case 0:	// depends by ubyte
					return X;
				case 1:	// depends by ubyte
					return Y;
				default:
					return base.GetByteByIndex( index );
			}
		}

		/// <summary>
		/// Sets the value of the field given by the index. If the actual type
		/// not supports this type, the exception NVInvalidCastException is thrown.
		/// If the field declared by the index not exist and the actual type does 
		/// not support any other fields, NVNoSuchValueException exception is thrown.  
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <param name="value">byte value to be set</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />		
		public override void SetByteByIndex(int index, byte value)
		{
			switch(index)
			{
				// Only a byte is stored directly, and the whole range 0 to 255 is accepted.
				case 0:	// depends by ubyte
					X = value; return;
				case 1:	// depends by ubyte
					Y = value; return;
				default:
					base.SetByteByIndex( index, value ); return;
			}
		}

		/// <summary>
		/// Gets the value of the field given by the index as short. If the actual type
		/// not supports this type, the exception NVInvalidCastException is thrown.
		/// If the field declared by the index not exist and the actual type does 
		/// not support any other fields, NVNoSuchValueException exception is thrown.  
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <returns>value of the field as short</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override short GetShortByIndex(int index)
		{
			// Widening from byte never loses data. X = 200 reads as 200 in short, int, long, float
			// and double alike.
			switch(index)
			{
				case 0:	// ubyte depends by Property:X
					return X;
				case 1:	// ubyte depends by Property:Y
					return Y;
				default:
					return base.GetShortByIndex( index );
			}
		}

		/// <summary>
		/// Sets the value of the specified field from the given short. 
		/// </summary>
		/// <param name="index">index of the field</param>
		/// <param name="value">short value</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetShortByIndex(int index, short value)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetShortByIndex( index, value ); return;
			}
		}


		/// <summary>
		/// Gets the value of the funtion denoted by the index as integer.
		/// </summary>
		/// <param name="index">index of the function</param>
		/// <returns>integer value of the function</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override Int32 GetIntByIndex(int index)
		{
			switch(index)
			{
				case 0:	// ubyte depends by Property:X
					return X;
				case 1:	// ubyte depends by Property:Y
					return Y;
				default:
					return base.GetIntByIndex( index );
			}
		}

		/// <summary>
		/// Sets the value of the specified field from the given int. 
		/// </summary>
		/// <param name="index">index of the field</param>
		/// <param name="value">int value</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetIntByIndex(int index, Int32 value)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetIntByIndex( index, value ); return;
			}
		}

		/// <summary>
		/// Gets the value of the function denoted by the index as long.  
		/// </summary>
		/// <param name="index">index of the function value</param>
		/// <returns>function value as long</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override Int64 GetLongByIndex(int index)
		{
			switch(index)
			{
				case 0:	// ubyte depends by Property:X
					return X;
				case 1:	// ubyte depends by Property:Y
					return Y;
				default:
					return base.GetLongByIndex( index );
			}
		}

		/// <summary>
		/// Sets the value of the function as long
		/// </summary>
		/// <param name="index">index of the function given by the index as long</param>
		/// <param name="value">value of the field</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetLongByIndex(int index, Int64 value)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetLongByIndex( index, value ); return;
			}
		}

		/// <summary>
		/// Gets the value of a function as float.  
		/// </summary>
		/// <param name="index">float value of the function</param>
		/// <returns>function value as float</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override float GetFloatByIndex(int index)
		{
			switch(index)
			{
				case 0:	// ubyte depends by Property:X
					return X;
				case 1:	// ubyte depends by Property:Y
					return Y;
				default:
					return base.GetFloatByIndex( index );
			}
		}

		/// <summary>
		/// Sets the value of a function as float. 
		/// </summary>
		/// <param name="index">index of the function</param>
		/// <param name="value">float value of the function</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetFloatByIndex(int index, float value)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetFloatByIndex( index, value ); return;
			}
		}

		/// <summary>
		/// Gets the value of a function as double.  
		/// </summary>
		/// <param name="index">index of the function value</param>
		/// <returns>function value as double</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override double GetDoubleByIndex(int index)
		{
			switch(index)
			{
				case 0:	// ubyte depends by Property:X
					return X;
				case 1:	// ubyte depends by Property:Y
					return Y;
				default:
					return base.GetDoubleByIndex( index );
			}
		}

		/// <summary>
		/// Sets the double value of the property. The property is 
		/// selected by denoting the index of it. Please note, that the
		/// this functionality depends on the actual type if this object.
		/// If the property denoted by index is not existent, this function
		/// does nothing and simply returns.
		/// </summary>
		/// <param name="index">index of the function</param>
		/// <param name="value">doubles value of the function</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetDoubleByIndex(int index, double value)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetDoubleByIndex( index, value ); return;
			}
		}

		/// <summary>
		/// ApiEnum values are rejected for X and Y like the other non-byte setters.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch(index)
			{
				case 0:	// ubyte deps by X
					throw NVNamedValues.InvalidCast();
				case 1:	// ubyte deps by Y
					throw NVNamedValues.InvalidCast();
				default:
					base.SetApiEnumByIndex( index, value ); return;
			}
		}

		/// <summary>
		/// returns a deep copy (Clone) of itself
		/// </summary>
		/// <returns></returns>
		public override Object Clone()
		{
			NVUByte2D ret = (NVUByte2D)base.Clone();

			return ret;
		}

		/// <summary>
		/// Serializes all field values of the actual object to the given
		/// deserializer. This functionality is used to send all field values
		/// to some other points, which are eventually on different machines
		/// or platforms.
		/// </summary>
		/// <param name="deserializer">
		/// used to serializer fields
		/// </param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The keys "X" and "Y" must match the names read in DeserializeFields. Renaming either
			// key stops earlier data from being read.
			base.SerializeFields(info, context);
			info.AddValue("X", _X);
			info.AddValue("Y", _Y);
		}

		/// <summary>
		/// Deserializes all Fileds of this object by using the given 
		/// serializer object.
		/// This functionality is used to send all field values
		/// to some other points, which are eventually on different machines
		/// or platforms.
		/// </summary>
		/// <param name="serializer">is used to deserialize fields from serializer</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// SerializationInfo throws if a key is absent, so data written without X or Y cannot
			// be read back here.
			_X = info.GetByte("X");
			_Y = info.GetByte("Y");
		}

		/// <summary>
		/// Serializes the object by using the given serializer.
		/// </summary>
		/// <param name="serializer">used to serialize the fields</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// The base part is written first, then X before Y, one byte each. Deserialize reads in
			// this order, so the two must change together.
			base.Serialize(serializer);
			((System.IO.BinaryWriter)serializer).Write(_X);
			((System.IO.BinaryWriter)serializer).Write(_Y);
		}

		/// <summary>
		/// Deserializes the object by using the given deserializer.
		/// This method is used in remoting, where the value is
		/// </summary>
		/// <param name="deserializer">used to deserialize</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			// The order must match Serialize: base part, then X, then Y.
			base.Deserialize(deserializer);
			_X = deserializer.ReadByte();
			_Y = deserializer.ReadByte();
		}

		/// <summary>
		/// Writes one field. Negative indexes go to the base. Indexes 0 and 1 write one byte each.
		/// Anything above 1 throws here instead of being passed on to the base, unlike the typed
		/// getters and setters.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			if(index < 0)
			{
				base.SerializeByIndex(serializer,index);
				return;
			}
			switch(index)
			{
				case 0:	// ubyte depends by X
					((System.IO.BinaryWriter)serializer).Write(_X);
					return;
				case 1:	// ubyte depends by Y
					((System.IO.BinaryWriter)serializer).Write(_Y);
					return;
				default:
					throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Reads one byte for index 0 or 1. The reader must be positioned where SerializeByIndex
		/// with the same index wrote.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if(index < 0)
			{
				base.DeserializeByIndex(deserializer,index);
				return;
			}

			switch(index)
			{
				case 0:	// ubyte depends by X
					_X = deserializer.ReadByte(); return;
				case 1:	// ubyte depends by Y
					_Y = deserializer.ReadByte(); return;
				default:
					throw NVNamedValues.IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// Writes fields start..end inclusive. Negative indexes belong to the base class, so a
		/// range that crosses zero is split. For start -2 and end 1, the base writes -2..-1 and
		/// this method then writes X and Y. The base's end is clamped to -1 so it never writes
		/// position 0 or 1 itself.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if(start < 0)
			{
				base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
				// From here on, the range only covers this class's own positions.
				start = 0;
			}
			// This is false when the whole range was negative (for example -3..-1), so nothing
			// more is written.
			if(end >= start)
			{
				switch(start)
				{
					case 0:	// ubyte depends by X
						((System.IO.BinaryWriter)serializer).Write(_X); 
						// A range of 0..0 writes only X. Any larger end writes both bytes, X
						// first.
						if(end == 0) return;
						((System.IO.BinaryWriter)serializer).Write(_Y); 
						return;
					// Start 1 lands here and writes only Y, whatever end is.
					default: // case 1:	// ubyte depends by Y
						((System.IO.BinaryWriter)serializer).Write(_Y); 
						return;
				}
				// case else is intentionally blank because all fields are of mutable type
			}
		}

		/// <summary>
		/// Must consume exactly the bytes that InnerSerializeByIndexRange wrote for the same start
		/// and end, split the same way between the base and this class.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if(start < 0)
			{
				base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
				start = 0;
			}
			if(end >= start)
			{
				switch(start)
				{
					case 0:	// ubyte depends by X
						_X = deserializer.ReadByte(); 
						// Mirrors the end == 0 check of the writer and leaves Y untouched.
						if(end == 0) return;
						_Y = deserializer.ReadByte(); 
						return;
					default: // case 1:	// ubyte depends by Y
						_Y = deserializer.ReadByte(); 
						return;
				}
				// case else is intentionally blank because all fields are of mutable type
			}
		}
	} 
}
