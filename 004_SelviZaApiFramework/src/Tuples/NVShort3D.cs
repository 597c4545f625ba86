namespace SelviZa.ApiFramework.Tuples{
	using System;
	using System.Collections;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters;
	using System.Security.Permissions;

	using SelviZa.ApiFramework.Core;
	using SelviZa.Exceptions;
	using SelviZa.ApiFramework.Tuples;

	/// <summary>
	///	undocumented
	/// </summary>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Short3D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[System.Reflection.Obfuscation(ApplyToMembers=true, Exclude=true)]
	public class NVShort3D : NVPrimitiveNamedValues {
	///	
	/// <summary>
/// undocumented
		/// </summary>
		[Field("X", 0, ":short", false)]
		public  short X {
			get {return _X;} 
			set {_X = value;}
		}

		///	
		/// <summary>
/// undocumented
		/// </summary>
		[Field("Y", 1, ":short", false)]
		public  short Y {
			get {return _Y;} 
			set {_Y = value;}
		}

		///	
		/// <summary>
/// undocumented
		/// </summary>
		[Field("Z", 2, ":short", false)]
		public  short Z {
			get {return _Z;} 
			set {_Z = value;}
		}

		// default TypeInfo instance
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVShort3D));

		// hashtable with indexes
		private static readonly Hashtable _Indexes = new Hashtable();
		/// <summary>
		/// This maps each field name to its position in the default field list, once for all
		/// instances. Indexes hands this table to the base class for name lookups. An instance
		/// built with a different TypeInfo still gets this same shared table.
		/// </summary>
		static NVShort3D() {
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}

		///	
		/// <summary>
///	creates a new NVShort3D object
		/// </summary>
		public NVShort3D() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}

		///	
		/// <summary>
///	creates a new NVShort3D object
		/// </summary>
		public NVShort3D(TypeInfo typeInfo) : this(typeInfo, false) {}

		// used by NVShort3DEx for inheritance
		protected NVShort3D(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
		}

		// accessor for indexes
		protected override Hashtable Indexes { 
			get {
				// This is the shared static table. NVShort3DEx returns its own per-instance table
				// instead, because its field list can differ from one instance to the next.
				return _Indexes;
			}
		}

		/// <summary>
		/// These are the backing values for the coordinates. Their positions 0, 1 and 2 match the
		/// Field attributes above and every index switch in this class.
		/// </summary>
		private Int16 _X;
		private Int16 _Y;
		private Int16 _Z;
		#region Generic type access
		///	
		/// <summary>
///	gets the value of the field specified by index
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override object GetValueByIndex(int index) {
			// Indexes 0 to 2 return the coordinate boxed as a short. Any other index, negative
			// ones included, goes to the base class.
			switch (index) {
				case 0: 
					return X;
				case 1: 
					return Y;
				case 2: 
					return Z;
				default: 
					return base.GetValueByIndex(index);
			}
		}

		///	
		/// <summary>
///	sets the value of the field specified by index
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetValueByIndex(int index, object value) {
			// Coordinates are set through SetPrimitiveByIndex with the same index. Other indexes
			// go to the base class.
			switch (index) {
				case 0:
					SetPrimitiveByIndex(index, value);
					break;
				case 1:
					SetPrimitiveByIndex(index, value);
					break;
				case 2:
					SetPrimitiveByIndex(index, value);
					break;
				default: 
					base.SetValueByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Boolean
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override bool GetBooleanByIndex(int index) {
			// A short coordinate is never read as Boolean. Indexes 0 to 2 report no such value
			// instead of converting.
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					throw NoSuchValue();
				default: 
					return base.GetBooleanByIndex(index);
			}
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Boolean
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetBooleanByIndex(int index, bool value) {
			// A Boolean can never be stored into a coordinate.
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default: 
					base.SetBooleanByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Char
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override char GetCharByIndex(int index) {
			// Reading as Char is refused for the coordinates, in the same way as Boolean.
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					throw NoSuchValue();
				default: 
					return base.GetCharByIndex(index);
			}
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Char
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetCharByIndex(int index, char value) {
			// Writing a Char is refused, even though a char is also 16 bits wide.
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default: 
					base.SetCharByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Byte
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override byte GetByteByIndex(int index) {
			// Reading as Byte is refused because a short ranges from -32768 to 32767, while a byte
			// holds only 0 to 255. The setter below still accepts bytes, because every byte fits
			// in a short.
			switch (index) {
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				case 2:
					throw NoSuchValue();
				default: 
					return base.GetByteByIndex(index);
			}
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Byte
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetByteByIndex(int index, byte value) {
			// Every byte widens into a short without loss. For example, 200 is stored as 200.
			switch (index) {
				case 0:
					X = value;
					break;
				case 1:
					Y = value;
					break;
				case 2:
					Z = value;
					break;
				default: 
					base.SetByteByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Short
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override short GetShortByIndex(int index) {
			// This is the native width, so values come back unchanged.
			switch (index) {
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

		///	
		/// <summary>
///	sets the value of the field specified by index as Short
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetShortByIndex(int index, short value) {
			switch (index) {
				case 0:
					X = value;
					break;
				case 1:
					Y = value;
					break;
				case 2:
					Z = value;
					break;
				default: 
					base.SetShortByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Int
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override int GetIntByIndex(int index) {
			// Int, long, float and double each hold every short exactly. For example, -32768 reads
			// back as -32768 from this getter and from the Long, Float and Double getters below.
			switch (index) {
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

		///	
		/// <summary>
///	sets the value of the field specified by index as Int
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetIntByIndex(int index, int value) {
			// Only byte and short values can be stored. An int is rejected for every value, even
			// one inside the short range such as 5, and is not range-checked.
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default: 
					base.SetIntByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Long
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override long GetLongByIndex(int index) {
			switch (index) {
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

		///	
		/// <summary>
///	sets the value of the field specified by index as Long
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetLongByIndex(int index, long value) {
			// A long is rejected for all values, like int.
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default: 
					base.SetLongByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Float
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override float GetFloatByIndex(int index) {
			switch (index) {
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

		///	
		/// <summary>
///	sets the value of the field specified by index as Float
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetFloatByIndex(int index, float value) {
			// A float is rejected for all values, including whole numbers such as 3.0.
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default: 
					base.SetFloatByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	gets the value of the field specified by index as Double
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override double GetDoubleByIndex(int index) {
			switch (index) {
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

		///	
		/// <summary>
///	sets the value of the field specified by index as Double
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetDoubleByIndex(int index, double value) {
			// A double is rejected for all values, like float.
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default: 
					base.SetDoubleByIndex(index, value);
					break;
			}
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as ApiEnum
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			// An ApiEnum is never stored into a coordinate.
			switch (index) {
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				case 2:
					throw InvalidCast();
				default: 
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}
		#endregion
		///	
		/// <summary>
///	creates a shallow clone
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		public override object Clone() {
			// This class adds only value-type fields, so nothing further is copied after
			// base.Clone.
			NVShort3D result = (NVShort3D)base.Clone();
			return result;
		}

		///	
		/// <summary>
///	Serializes this NVShort3D object
		/// </summary>
		///	
		/// <param name="info">data to be serialized</param>
		///	
		/// <param name="context">information about source and destination of the serialization</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {
			// The names "X", "Y" and "Z" are the keys DeserializeFields looks up. Renaming one
			// here and not there loses that value on read.
			base.SerializeFields(info, context);
			info.AddValue("X", _X);
			info.AddValue("Y", _Y);
			info.AddValue("Z", _Z);
		}

		///	
		/// <summary>
///	Deserializes the fields of this NVShort3D object
		/// </summary>
		///	
		/// <param name="info">serialized data</param>
		///	
		/// <param name="context">information about source and destination of the deserialization</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			base.DeserializeFields(info, context);
			// GetInt16 matches the short values added by SerializeFields under the same keys. Base
			// fields are read first, mirroring the write order.
			_X = info.GetInt16("X");
			_Y = info.GetInt16("Y");
			_Z = info.GetInt16("Z");
		}

		/// <summary>
		///	Serialize entire NamedValues structure.
		/// </summary>
		/// <param name="serializer">instance of PrimitiveNamedValuesSerializer to store primitive values in</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
			// Base values come first, followed by X, Y and Z as two bytes each in that order, six
			// bytes for this class. Deserialize reads in exactly this order, and a subclass
			// appends its own values after these.
			base.Serialize(serializer);
			((BinaryWriter)serializer).Write(_X);
			((BinaryWriter)serializer).Write(_Y);
			((BinaryWriter)serializer).Write(_Z);
		}

		/// <summary>
		///	Deserialize entire NamedValues structure.
		/// </summary>
		/// <param name="deserializer">instance of PrimitiveNamedValuesDeserializer to retrieve primitive values from</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			// This must consume what Serialize produced, in the same order: base values, then X, Y
			// and Z as Int16.
			base.Deserialize(deserializer);
			_X = deserializer.ReadInt16();
			_Y = deserializer.ReadInt16();
			_Z = deserializer.ReadInt16();
		}

		/// <summary>
		///	Serialize the value specified by index.
		///	This method will be used by client software to provide faster access to a potentially remote object,
		///	as single values are serialized by default to optimize general performance. Of course it is up to the 
		///	implementation of NamedValues to take advantage of this method.
		/// </summary>
		/// <param name="serializer">instance of PrimitiveNamedValuesSerializer to store primitive values in</param>
		/// <param name="index">index of value to serialize</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			// Negative indexes are passed to the base class, and 0 to 2 are X, Y and Z. Any higher
			// index is rejected here instead of being handed on. A subclass with more fields must
			// therefore route its own indexes before calling this method.
			if (index < 0) {
				base.SerializeByIndex(serializer, index);
				return;
			}
			switch (index) {
				case 0:
					((BinaryWriter)serializer).Write(_X);
					break;
				case 1:
					((BinaryWriter)serializer).Write(_Y);
					break;
				case 2:
					((BinaryWriter)serializer).Write(_Z);
					break;
				default: 
					throw IndexOutOfBounds(index);
			}
		}

		/// <summary>
		///	Deserialize the value specified by index.
		///	This method will be used by client software to provide faster access to a potentially remote object,
		///	as single values are serialized by default to optimize general performance. Of course it is up to the 
		///	implementation of NamedValues to take advantage of this method.
		/// </summary>
		/// <param name="deserializer">instance of PrimitiveNamedValuesDeserializer to retrieve primitive values from</param>
		/// <param name="index">index of value to deserialize</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
			// Index routing is the same as in SerializeByIndex. The stream holds a bare Int16 with
			// no field tag, so the value must have been written by SerializeByIndex for the same
			// index.
			if (index < 0) {
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			switch (index) {
				case 0:
					_X = deserializer.ReadInt16();
					break;
				case 1:
					_Y = deserializer.ReadInt16();
					break;
				case 2:
					_Z = deserializer.ReadInt16();
					break;
				default: 
					throw IndexOutOfBounds(index);
			}
		}

		/// <summary>
		///	Serialize a range of values specified by index.
		///	The values can then be deserialized by use of the method <seealso cref="DeserializeByIndex(PrimitiveNamedValuesDeserializer, int, int)"/>
		/// </summary>
		/// <param name="serializer">instance of PrimitiveNamedValuesSerializer to retrieve primitive values from</param>
		/// <param name="start">start index of values to serialize</param>
		/// <param name="end">end index of values to serialize (inclusive)</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			// Indexes below zero belong to the base class, so a range that starts there is split
			// in two. The base writes start through min(end, -1), and this class carries on from
			// 0. For example, start -2 and end 1 gives the base (-2, -1), and X and Y are written
			// here. Start -3 and end -1 gives the base the whole range, and the check below then
			// returns.
			if (start < 0) {
				int newEnd = (end < 0) ? end : -1;
				base.InnerSerializeByIndexRange(serializer, start, newEnd);
				start = 0;
			}
			// End is below start here only when the whole range lay in the base part or the range
			// was empty from the outset. In that case nothing of X, Y or Z is written.
			if (end < start)
				return;
			// The cases run forward in field order and stop after the field whose index equals
			// end. So start 0 with end 1 writes X then Y, and start 1 with end 2 or more writes Y
			// then Z. Each value is two bytes, in the order InnerDeserializeByIndexRange reads
			// them back.
			switch(start) {
				case 0:
					((BinaryWriter)serializer).Write(_X);
					if (end == 0)
						return;
					((BinaryWriter)serializer).Write(_Y);
					if (end == 1)
						return;
					((BinaryWriter)serializer).Write(_Z);
					break;
				case 1:
					((BinaryWriter)serializer).Write(_Y);
					if (end == 1)
						return;
					((BinaryWriter)serializer).Write(_Z);
					break;
				default:
					((BinaryWriter)serializer).Write(_Z);
					break;
			}
		}

		/// <summary>
		///	Deserialize a range of values specified by index that was serialized by use of 
		///	the method <seealso cref="SerializeByIndex(PrimitiveNamedValuesSerializer, int, int)"/>
		/// </summary>
		/// <param name="deserializer">instance of PrimitiveNamedValuesDeserializer to retrieve primitive values from</param>
		/// <param name="start">start index of values to deserialize</param>
		/// <param name="end">end index of values to deserialize (inclusive)</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			// This mirrors InnerSerializeByIndexRange, with the same split at zero and the same
			// field order. A range must be read with the start and end it was written with.
			// Otherwise the two-byte values land in the wrong coordinates and everything after
			// them is shifted.
			if (start < 0) {
				int newEnd = (end < 0) ? end : -1;
				base.InnerDeserializeByIndexRange(deserializer, start, newEnd);
				start = 0;
			}
			// As on the write side, this skips the coordinates entirely when the range lay wholly
			// below zero.
			if (end < start)
				return;
			// Each case reads on in field order until the field at end, matching the writes in
			// InnerSerializeByIndexRange case for case.
			switch(start) {
				case 0:
					_X = deserializer.ReadInt16();
					if (end == 0)
						return;
					_Y = deserializer.ReadInt16();
					if (end == 1)
						return;
					_Z = deserializer.ReadInt16();
					break;
				case 1:
					_Y = deserializer.ReadInt16();
					if (end == 1)
						return;
					_Z = deserializer.ReadInt16();
					break;
				default:
					_Z = deserializer.ReadInt16();
					break;
			}
		}
	}
}
