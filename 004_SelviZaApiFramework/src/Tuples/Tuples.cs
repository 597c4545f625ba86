#region Using Directives
using System;
using System.Collections;

using System.Runtime.Serialization;
#endregion
namespace SelviZa.ApiFramework.Tuples {
/// <summary>
///  Named values of type com.selviza.apiframework.tuples.long2d.
///</summary>
[System.Serializable]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Long2D", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")] public class NVLong2D : SelviZa.ApiFramework.Core.NVPrimitiveNamedValues {
///<summary>
///A temporary var that holds &lt;see cref="SelviZa.ApiFramework.Core.TypeInfo"/> created for this type from .xml file.
///</summary>
private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
///<summary>
///A temporary static Hashtable with key=name of field and value=index in _Fields hashtable.
///</summary>
private static readonly Hashtable _Indexes;
///<summary>
///Static initialization
///</summary>
static NVLong2D() {
	// The field table comes from this type's shared description, and _Indexes maps each field name
	// to its position there. That position must agree with the Field attribute indexes and the
	// case labels below. The default constructor gives each instance its own clone of the
	// description, so changing one instance's type information leaves the shared one alone.
	_DefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVLong2D));
	_Indexes = new System.Collections.Hashtable();
	for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++) {
		// Keys use Hashtable's default string equality, which is case-sensitive. If a name
		// repeated, the later index would replace the earlier one.
		_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
	}
}
///<summary>
///The value is returned from methods IndexOf and IndexOfIgnoreCase.
///</summary>
protected override System.Collections.Hashtable Indexes {
	// All instances share this table. It is filled once in the static constructor, and this class
	// does not change it afterwards.
	get { return _Indexes; }
}
///<summary>
///Initializes a new instance of the <see cref='NVLong2D'/> class.
///</summary>
public NVLong2D() : this((SelviZa.ApiFramework.Core.TypeInfo)_DefaultTypeInfo.Clone(), false) {
}
///<summary>
///Initializes a new instance of the <see cref="NVLong2D"/> class with a specified type information.
///</summary>
///<param name="typeInfo">The type information to initialize this instance.</param>
public NVLong2D(SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(typeInfo, false) {
}
///<summary>
///Initializes a new instance of the <see cref='NVLong2D'/> class (used by subclasses).
///</summary>
protected NVLong2D(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
}
///<summary>
/// Field accessor for X.
///</summary>
[SelviZa.ApiFramework.Core.Field("X", 0, ":long", false)] public long X {
	get { return _X; }
	set { _X = value; }
}
/// <summary>
/// The 0 given to X in its Field attribute must equal the case 0 branches throughout and X's place
/// in every serialize order.
/// </summary>
private long _X;
///<summary>
/// Field accessor for Y.
///</summary>
[SelviZa.ApiFramework.Core.Field("Y", 1, ":long", false)] public long Y {
	get { return _Y; }
	set { _Y = value; }
}
/// <summary>
/// Y holds index 1, and the same agreement applies to it.
/// </summary>
private long _Y;
///<summary>
///Gets the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The value as Object.</returns>
public override object GetValueByIndex(int index) {
	// Returns the long boxed as an object. Indexes other than 0 and 1 go to the base class.
	switch (index) {
		case 0: return X; // X
		case 1: return Y; // Y
		default: return base.GetValueByIndex(index);
	}
}
///<summary>
///Sets a value by the specified index to the specified value.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">Value to be set.</param>
public override void SetValueByIndex(int index, object value) {
	// For both fields, converting the object is left to SetPrimitiveByIndex.
	switch (index) {
		case 0:  // X
			SetPrimitiveByIndex(index, value); // X
			break;
		case 1:  // Y
			SetPrimitiveByIndex(index, value); // Y
			break;
		default:
			base.SetValueByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the boolean value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The boolean value.</returns>
public override bool GetBooleanByIndex(int index) {
	// A coordinate can be read only as long or as object. Every narrower or different typed getter
	// throws NoSuchValue even when the value would fit, so GetIntByIndex throws for an X of 5.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		default:
			return base.GetBooleanByIndex(index);
	}
}
///<summary>
///Sets the specified boolean value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The boolean value.</param>
public override void SetBooleanByIndex(int index, bool value) {
	// Only whole-number types that widen to long are accepted: byte, short, int and long. Bool,
	// char, float, double and enum values throw InvalidCast.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		default:
			base.SetBooleanByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the character value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The character value.</returns>
public override char GetCharByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		default:
			return base.GetCharByIndex(index);
	}
}
///<summary>
///Sets the specified character value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The character value.</param>
public override void SetCharByIndex(int index, char value) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		default:
			base.SetCharByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the byte value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The byte value.</returns>
public override byte GetByteByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		default:
			return base.GetByteByIndex(index);
	}
}
///<summary>
///Sets the specified byte value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The byte value.</param>
public override void SetByteByIndex(int index, byte value) {
	// The byte widens to long, so 200 is stored as 200. SetShortByIndex with -3 likewise stores
	// -3.
	switch (index) {
		case 0:  // X
			X = value; // X
			break;
		case 1:  // Y
			Y = value; // Y
			break;
		default:
			base.SetByteByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the short value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The short value.</returns>
public override short GetShortByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		default:
			return base.GetShortByIndex(index);
	}
}
///<summary>
///Sets the specified short value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The short value.</param>
public override void SetShortByIndex(int index, short value) {
	switch (index) {
		case 0:  // X
			X = value; // X
			break;
		case 1:  // Y
			Y = value; // Y
			break;
		default:
			base.SetShortByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the int value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The int value.</returns>
public override int GetIntByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		default:
			return base.GetIntByIndex(index);
	}
}
///<summary>
///Sets the specified int value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The int value.</param>
public override void SetIntByIndex(int index, int value) {
	switch (index) {
		case 0:  // X
			X = value; // X
			break;
		case 1:  // Y
			Y = value; // Y
			break;
		default:
			base.SetIntByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the long value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The long value.</returns>
public override long GetLongByIndex(int index) {
	// This is the only typed getter that returns the coordinate itself.
	switch (index) {
		case 0: return X; // X
		case 1: return Y; // Y
		default: return base.GetLongByIndex(index);
	}
}
///<summary>
///Sets the specified long value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The long value.</param>
public override void SetLongByIndex(int index, long value) {
	switch (index) {
		case 0:  // X
			X = value; // X
			break;
		case 1:  // Y
			Y = value; // Y
			break;
		default:
			base.SetLongByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the float value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The float value.</returns>
public override float GetFloatByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		default:
			return base.GetFloatByIndex(index);
	}
}
///<summary>
///Sets the specified float value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The float value.</param>
public override void SetFloatByIndex(int index, float value) {
	// Floating-point values are refused even when whole, so 3.0f throws rather than storing 3.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		default:
			base.SetFloatByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the double value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The double value.</returns>
public override double GetDoubleByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		default:
			return base.GetDoubleByIndex(index);
	}
}
///<summary>
///Sets the specified double value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The double value.</param>
public override void SetDoubleByIndex(int index, double value) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		default:
			base.SetDoubleByIndex(index, value);
			break;
	}
}
///<summary>
///Sets a value by the specified index to the specified <see cref="SelviZa.ApiFramework.Core.ApiEnum"/> instance.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">Value to be set.</param>
///<exception cref='SelviZa.ApiFramework.InvalidInstanceException'>Thrown when the the supplied value is a null reference.</exception>
protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value) {
	// Enum values never apply to a coordinate. Both cases throw InvalidCast whatever the value, a
	// null one included.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		default:
			base.SetApiEnumByIndex(index, value);
			break;
	}
}
///<summary>
///Creates a copy of the instance.
///</summary>
///<returns>A copy of the instance.</returns>
public override object Clone() {
	// No fields are copied here. X and Y reach the copy only through base.Clone, and the cast
	// throws InvalidCastException if that returns another type.
	NVLong2D clone = (NVLong2D) base.Clone();
	return clone;
}
///<summary>
///Override this function to serialize fields. When overriding, you must call the superclass.
///</summary>
///<param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
///<param name="context">The destination for this serialization. Must not be a null reference.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	// The keys "X" and "Y" must match the ones DeserializeFields reads. They are added after the
	// base class's own entries.
	base.SerializeFields(info, context);
	info.AddValue("X", _X);
	info.AddValue("Y", _Y);
}
///<summary>
///Override this function to deserialize field. When overriding, you must call the superclass.
///</summary>
///<param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
///<param name="context">The destination for this serialization. Must not be a null reference.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	base.DeserializeFields(info, context);
	// GetInt64 reads back the long values stored under the same keys.
	_X = info.GetInt64("X");
	_Y = info.GetInt64("Y");
}
///<summary>
///If data has to be serialized o stream, this function has to be overridden but super has to be called.
///Serializing / deserializing data must be in the same order.
///</summary>
///<param name="serializer">The writer to write serialized data to.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void Serialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer) {
	// The ancestor's data goes first, then X, then Y. Each goes through the BinaryWriter overload
	// for long, which writes eight little-endian bytes, so this class adds 16 bytes. Reordering
	// the writes or changing a field's type changes the stream layout that Deserialize expects.
	base.Serialize(serializer);
	((System.IO.BinaryWriter) serializer).Write(_X);
	((System.IO.BinaryWriter) serializer).Write(_Y);
}
///<summary>
///If data has to be deserialized from stream, this function has to be overridden but super has to be called.
///Serializing / deserializing data must be in the same order.
///</summary>
///<param name="deserializer">The reader to read serialized data from.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void Deserialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer) {
	// Reads must follow Serialize in order and width: the base part first, then X, then Y, eight
	// bytes each.
	base.Deserialize(deserializer);
	_X = deserializer.ReadInt64();
	_Y = deserializer.ReadInt64();
}
///<summary>
///Serializes value by the specified index.
///</summary>
///<param name="serializer">The writer to write serialized data to.</param>
///<param name="index">The index of a concrete value to serialize.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int index) {
	// Negative indexes name ancestor fields and are handled by the base class. Indexes past Y
	// throw instead of writing nothing.
	if (index < 0) {
		base.SerializeByIndex(serializer, index);
		return;
	}
	switch (index) {
		case 0:  // X
			((System.IO.BinaryWriter) serializer).Write(_X); // X
			break;
		case 1:  // Y
			((System.IO.BinaryWriter) serializer).Write(_Y); // Y
			break;
		default:
			throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
	}
}
///<summary>
///Deserializes value by the specified index.
///</summary>
///<param name="deserializer">The reader to read serialized data from.</param>
///<param name="index">The index of a concrete value to deserialize.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int index) {
	// This uses the same index split as SerializeByIndex. A single value is read in place, so the
	// stream has to be positioned at that field's bytes.
	if (index < 0) {
		base.DeserializeByIndex(deserializer, index);
		return;
	}
	switch (index) {
		case 0:  // X
			_X = deserializer.ReadInt64(); // X
			break;
		case 1:  // Y
			_Y = deserializer.ReadInt64(); // Y
			break;
		default:
			throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
	}
}
///<summary>
///Serializes a range of values in an internal order. Ancestors (if they exist) have to be serialized first.
///</summary>
///<param name="serializer">The writer to write serialized data to.</param>
///<param name="start">The start index of a range to serialize.</param>
///<param name="end">The end index of a range to serialize.</param>
protected override void InnerSerializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int start, int end) {
	// A negative start reaches into ancestor fields. The base call is capped at -1 so the ancestor
	// writes only its own part, then start moves to 0 so X follows directly. For example, start -2
	// and end 1 writes the ancestor's -2 and -1, then X and Y.
	if (start < 0) {
		base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
		start = 0;// start may be from the beginning to get other bytes if a super is null reference
	}
	// Reached when the whole range lies in the ancestor (end negative) or when the caller passes
	// an empty range. Nothing of this class is written then.
	if (end < start) {
		return;
	}
	// Each case runs on field by field until end is met. An end past the last index still stops
	// after Y. The default branch takes any start above 0 and writes Y alone, so start 1 and end 1
	// writes eight bytes.
	switch (start) {
		case 0:  // X
			((System.IO.BinaryWriter) serializer).Write(_X); // X
			if (end == 0) {
				return;
			}
			((System.IO.BinaryWriter) serializer).Write(_Y); // Y
			break;
		default:  // Y
			((System.IO.BinaryWriter) serializer).Write(_Y); // Y
			break;
	}
}
///<summary>
///Deserializes a range of values in an internal order. Ancestors (if they exist) have to be deserialized first.
///</summary>
///<param name="deserializer">The reader to read serialized data from.</param>
///<param name="start">The start index of a range to deserialize.</param>
///<param name="end">The end index of a range to deserialize.</param>
protected override void InnerDeserializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
	// This must mirror the serialize range exactly: the same cap at -1, the same reset to 0 and
	// the same field order. Otherwise the reader leaves off partway through a value and every
	// later read is shifted.
	if (start < 0) {
		base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
		start = 0;// start may be from the beginning to get other bytes if a super is null reference
	}
	if (end < start) {
		return;
	}
	// Start 0 and end 0 reads X only and leaves Y as it was. Start 1 and end 1 reads Y only. An
	// early return never clears fields that were not read.
	switch (start) {
		case 0:  // X
			_X = deserializer.ReadInt64(); // X
			if (end == 0) {
				return;
			}
			_Y = deserializer.ReadInt64(); // Y
			break;
		default:  // Y
			_Y = deserializer.ReadInt64(); // Y
			break;
	}
}
} // class NVLong2D

/// <summary>
///  Named values of type com.selviza.apiframework.tuples.float3d.
///</summary>
[System.Serializable]
[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Float3D", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
public class NVFloat3D : SelviZa.ApiFramework.Core.NVPrimitiveNamedValues {
///<summary>
///A temporary var that holds &lt;see cref="SelviZa.ApiFramework.Core.TypeInfo"/> created for this type from .xml file.
///</summary>
private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;
///<summary>
///A temporary static Hashtable with key=name of field and value=index in _Fields hashtable.
///</summary>
private static readonly Hashtable _Indexes;
///<summary>
///Static initialization
///</summary>
static NVFloat3D() {
	// This builds the same name-to-position map as the two-field type, here for X, Y and Z at 0, 1
	// and 2.
	_DefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVFloat3D));
	_Indexes = new System.Collections.Hashtable();
	for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++) {
		_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
	}
}
///<summary>
///The value is returned from methods IndexOf and IndexOfIgnoreCase.
///</summary>
protected override System.Collections.Hashtable Indexes {
	get { return _Indexes; }
}
///<summary>
///Initializes a new instance of the <see cref='NVFloat3D'/> class.
///</summary>
public NVFloat3D() : this((SelviZa.ApiFramework.Core.TypeInfo)_DefaultTypeInfo.Clone(), false) {
}
///<summary>
///Initializes a new instance of the <see cref="NVFloat3D"/> class with a specified type information.
///</summary>
///<param name="typeInfo">The type information to initialize this instance.</param>
public NVFloat3D(SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(typeInfo, false) {
}
///<summary>
///Initializes a new instance of the <see cref='NVFloat3D'/> class (used by subclasses).
///</summary>
protected NVFloat3D(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
}
///<summary>
/// Field accessor for X.
///</summary>
[SelviZa.ApiFramework.Core.Field("X", 0, ":float", false)] public float X {
	get { return _X; }
	set { _X = value; }
}
private float _X;
///<summary>
/// Field accessor for Y.
///</summary>
[SelviZa.ApiFramework.Core.Field("Y", 1, ":float", false)] public float Y {
	get { return _Y; }
	set { _Y = value; }
}
private float _Y;
///<summary>
/// Field accessor for Z.
///</summary>
[SelviZa.ApiFramework.Core.Field("Z", 2, ":float", false)] public float Z {
	get { return _Z; }
	set { _Z = value; }
}
/// <summary>
/// Z is index 2. Adding a field after it would need a new case in every switch and a new step in
/// each serialize order.
/// </summary>
private float _Z;
///<summary>
///Gets the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The value as Object.</returns>
public override object GetValueByIndex(int index) {
	switch (index) {
		case 0: return X; // X
		case 1: return Y; // Y
		case 2: return Z; // Z
		default: return base.GetValueByIndex(index);
	}
}
///<summary>
///Sets a value by the specified index to the specified value.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">Value to be set.</param>
public override void SetValueByIndex(int index, object value) {
	switch (index) {
		case 0:  // X
			SetPrimitiveByIndex(index, value); // X
			break;
		case 1:  // Y
			SetPrimitiveByIndex(index, value); // Y
			break;
		case 2:  // Z
			SetPrimitiveByIndex(index, value); // Z
			break;
		default:
			base.SetValueByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the boolean value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The boolean value.</returns>
public override bool GetBooleanByIndex(int index) {
	// For reads, only float, double and object succeed. Every other typed getter throws
	// NoSuchValue.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Z
		default:
			return base.GetBooleanByIndex(index);
	}
}
///<summary>
///Sets the specified boolean value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The boolean value.</param>
public override void SetBooleanByIndex(int index, bool value) {
	// Setters accept byte, short and float. Bool, char, int, long, double and enum values throw
	// InvalidCast.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Z
		default:
			base.SetBooleanByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the character value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The character value.</returns>
public override char GetCharByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Z
		default:
			return base.GetCharByIndex(index);
	}
}
///<summary>
///Sets the specified character value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The character value.</param>
public override void SetCharByIndex(int index, char value) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Z
		default:
			base.SetCharByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the byte value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The byte value.</returns>
public override byte GetByteByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Z
		default:
			return base.GetByteByIndex(index);
	}
}
///<summary>
///Sets the specified byte value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The byte value.</param>
public override void SetByteByIndex(int index, byte value) {
	// A byte widens to float exactly, so 200 becomes 200f. A short does the same in
	// SetShortByIndex.
	switch (index) {
		case 0:  // X
			X = value; // X
			break;
		case 1:  // Y
			Y = value; // Y
			break;
		case 2:  // Z
			Z = value; // Z
			break;
		default:
			base.SetByteByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the short value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The short value.</returns>
public override short GetShortByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Z
		default:
			return base.GetShortByIndex(index);
	}
}
///<summary>
///Sets the specified short value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The short value.</param>
public override void SetShortByIndex(int index, short value) {
	switch (index) {
		case 0:  // X
			X = value; // X
			break;
		case 1:  // Y
			Y = value; // Y
			break;
		case 2:  // Z
			Z = value; // Z
			break;
		default:
			base.SetShortByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the int value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The int value.</returns>
public override int GetIntByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Z
		default:
			return base.GetIntByIndex(index);
	}
}
///<summary>
///Sets the specified int value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The int value.</param>
public override void SetIntByIndex(int index, int value) {
	// An int is refused even when small, so 5 throws InvalidCast here, while the same 5 passed as
	// a short is stored as 5f.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Z
		default:
			base.SetIntByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the long value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The long value.</returns>
public override long GetLongByIndex(int index) {
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue(); // Z
		default:
			return base.GetLongByIndex(index);
	}
}
///<summary>
///Sets the specified long value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The long value.</param>
public override void SetLongByIndex(int index, long value) {
	// Long values are refused in every case, 0 included.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Z
		default:
			base.SetLongByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the float value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The float value.</returns>
public override float GetFloatByIndex(int index) {
	// Returns the stored float itself.
	switch (index) {
		case 0: return X; // X
		case 1: return Y; // Y
		case 2: return Z; // Z
		default: return base.GetFloatByIndex(index);
	}
}
///<summary>
///Sets the specified float value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The float value.</param>
public override void SetFloatByIndex(int index, float value) {
	switch (index) {
		case 0:  // X
			X = value; // X
			break;
		case 1:  // Y
			Y = value; // Y
			break;
		case 2:  // Z
			Z = value; // Z
			break;
		default:
			base.SetFloatByIndex(index, value);
			break;
	}
}
///<summary>
///Gets the double value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<returns>The double value.</returns>
public override double GetDoubleByIndex(int index) {
	// The float widens to double with no change of value, but a decimal fraction shows its binary
	// error. X set to 0.1f reads back here as 0.100000001490116119384765625.
	switch (index) {
		case 0: return X; // X
		case 1: return Y; // Y
		case 2: return Z; // Z
		default: return base.GetDoubleByIndex(index);
	}
}
///<summary>
///Sets the specified double value to the value by the specified index.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">The double value.</param>
public override void SetDoubleByIndex(int index, double value) {
	// A double is refused even when it holds a value a float could store, such as 1.5.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Z
		default:
			base.SetDoubleByIndex(index, value);
			break;
	}
}
///<summary>
///Sets a value by the specified index to the specified <see cref="SelviZa.ApiFramework.Core.ApiEnum"/> instance.
///</summary>
///<param name="index">The index of a concrete value in named values.</param>
///<param name="value">Value to be set.</param>
///<exception cref='SelviZa.ApiFramework.InvalidInstanceException'>Thrown when the the supplied value is a null reference.</exception>
protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value) {
	// As in the two-field type, every coordinate throws InvalidCast for enums, null included.
	switch (index) {
		case 0:  // X
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // X
		case 1:  // Y
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Y
		case 2:  // Z
			throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast(); // Z
		default:
			base.SetApiEnumByIndex(index, value);
			break;
	}
}
///<summary>
///Creates a copy of the instance.
///</summary>
///<returns>A copy of the instance.</returns>
public override object Clone() {
	// As with the two-field type, X, Y and Z reach the copy only through base.Clone.
	NVFloat3D clone = (NVFloat3D) base.Clone();
	return clone;
}
///<summary>
///Override this function to serialize fields. When overriding, you must call the superclass.
///</summary>
///<param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
///<param name="context">The destination for this serialization. Must not be a null reference.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	base.SerializeFields(info, context);
	// These keys must match the ones DeserializeFields reads back with GetSingle.
	info.AddValue("X", _X);
	info.AddValue("Y", _Y);
	info.AddValue("Z", _Z);
}
///<summary>
///Override this function to deserialize field. When overriding, you must call the superclass.
///</summary>
///<param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
///<param name="context">The destination for this serialization. Must not be a null reference.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	base.DeserializeFields(info, context);
	_X = info.GetSingle("X");
	_Y = info.GetSingle("Y");
	_Z = info.GetSingle("Z");
}
///<summary>
///If data has to be serialized o stream, this function has to be overridden but super has to be called.
///Serializing / deserializing data must be in the same order.
///</summary>
///<param name="serializer">The writer to write serialized data to.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void Serialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer) {
	// Each float goes through the BinaryWriter overload for float, which writes four bytes. After
	// the ancestor's data this class adds 12 bytes, in the order X, Y, Z.
	base.Serialize(serializer);
	((System.IO.BinaryWriter) serializer).Write(_X);
	((System.IO.BinaryWriter) serializer).Write(_Y);
	((System.IO.BinaryWriter) serializer).Write(_Z);
}
///<summary>
///If data has to be deserialized from stream, this function has to be overridden but super has to be called.
///Serializing / deserializing data must be in the same order.
///</summary>
///<param name="deserializer">The reader to read serialized data from.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void Deserialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer) {
	// This must consume exactly what Serialize wrote: the base part, then X, Y and Z as four-byte
	// floats.
	base.Deserialize(deserializer);
	_X = deserializer.ReadSingle();
	_Y = deserializer.ReadSingle();
	_Z = deserializer.ReadSingle();
}
///<summary>
///Serializes value by the specified index.
///</summary>
///<param name="serializer">The writer to write serialized data to.</param>
///<param name="index">The index of a concrete value to serialize.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int index) {
	// Negative indexes go to the ancestor. Indexes 0 to 2 write one four-byte float, and anything
	// above 2 throws.
	if (index < 0) {
		base.SerializeByIndex(serializer, index);
		return;
	}
	switch (index) {
		case 0:  // X
			((System.IO.BinaryWriter) serializer).Write(_X); // X
			break;
		case 1:  // Y
			((System.IO.BinaryWriter) serializer).Write(_Y); // Y
			break;
		case 2:  // Z
			((System.IO.BinaryWriter) serializer).Write(_Z); // Z
			break;
		default:
			throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
	}
}
///<summary>
///Deserializes value by the specified index.
///</summary>
///<param name="deserializer">The reader to read serialized data from.</param>
///<param name="index">The index of a concrete value to deserialize.</param>
[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int index) {
	// This mirrors SerializeByIndex: one four-byte float for indexes 0 to 2, the base class for
	// negative ones, and a throw for the rest.
	if (index < 0) {
		base.DeserializeByIndex(deserializer, index);
		return;
	}
	switch (index) {
		case 0:  // X
			_X = deserializer.ReadSingle(); // X
			break;
		case 1:  // Y
			_Y = deserializer.ReadSingle(); // Y
			break;
		case 2:  // Z
			_Z = deserializer.ReadSingle(); // Z
			break;
		default:
			throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
	}
}
///<summary>
///Serializes a range of values in an internal order. Ancestors (if they exist) have to be serialized first.
///</summary>
///<param name="serializer">The writer to write serialized data to.</param>
///<param name="start">The start index of a range to serialize.</param>
///<param name="end">The end index of a range to serialize.</param>
protected override void InnerSerializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int start, int end) {
	// This is the same scheme as the two-field type, with one more stop. Start -1 and end 2 writes
	// the ancestor's -1, then X, Y and Z.
	if (start < 0) {
		base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
		start = 0;// start may be from the beginning to get other bytes if a super is null reference
	}
	if (end < start) {
		return;
	}
	// Start 0 and end 1 writes X and Y. Start 1 and end 2 writes Y and Z. Any start of 2 or more
	// takes the default branch and writes Z alone.
	switch (start) {
		case 0:  // X
			((System.IO.BinaryWriter) serializer).Write(_X); // X
			if (end == 0) {
				return;
			}
			((System.IO.BinaryWriter) serializer).Write(_Y); // Y
			// Each end check stops right after the field with that index, so end 1 writes X and Y
			// and skips Z.
			if (end == 1) {
				return;
			}
			((System.IO.BinaryWriter) serializer).Write(_Z); // Z
			break;
		case 1:  // Y
			((System.IO.BinaryWriter) serializer).Write(_Y); // Y
			if (end == 1) {
				return;
			}
			((System.IO.BinaryWriter) serializer).Write(_Z); // Z
			break;
		default:  // Z
			((System.IO.BinaryWriter) serializer).Write(_Z); // Z
			break;
	}
}
///<summary>
///Deserializes a range of values in an internal order. Ancestors (if they exist) have to be deserialized first.
///</summary>
///<param name="deserializer">The reader to read serialized data from.</param>
///<param name="start">The start index of a range to deserialize.</param>
///<param name="end">The end index of a range to deserialize.</param>
protected override void InnerDeserializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
	// This must stay in step with the serialize range above. Each field read here takes one
	// four-byte float from the stream.
	if (start < 0) {
		base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
		start = 0;// start may be from the beginning to get other bytes if a super is null reference
	}
	if (end < start) {
		return;
	}
	// An early return leaves the later fields as they were before the call, so a partial read
	// updates only the named range.
	switch (start) {
		case 0:  // X
			_X = deserializer.ReadSingle(); // X
			if (end == 0) {
				return;
			}
			_Y = deserializer.ReadSingle(); // Y
			if (end == 1) {
				return;
			}
			_Z = deserializer.ReadSingle(); // Z
			break;
		case 1:  // Y
			_Y = deserializer.ReadSingle(); // Y
			if (end == 1) {
				return;
			}
			_Z = deserializer.ReadSingle(); // Z
			break;
		default:  // Z
			_Z = deserializer.ReadSingle(); // Z
			break;
	}
}
} // class NVFloat3D
} // namespace SelviZa.ApiFramework.Tuples
