using System;
using System.Reflection;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.PointCloudEngine.PointClouds
{
[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Quaternion",
	TypeCategory.NamedValues,
	"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
[Serializable]
[Obfuscation(Exclude=true, ApplyToMembers=true)]
public class NVQuaternion : NVPrimitiveNamedValues
{
	// remember the quaternion's type info, to avoid getting it over and over at runtime
	static private readonly TypeInfo _DefaultTypeInfo;
	/// <summary>
	/// Builds the name-to-index map once per type from the Field attributes, so every instance can
	/// share one table.
	/// </summary>
	static NVQuaternion()
	{
		// Cached so that constructors clone this object instead of looking the type info up again.
		_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVQuaternion));
		int size = _DefaultTypeInfo.Fields.Count;
		_Indexes = new Hashtable();
		// Each field name maps to its position in the type info, e.g. "S" to 0 and "W" to 3.
		for (int indx = 0; indx < size; indx++)
			_Indexes[_DefaultTypeInfo.Fields[indx].Name] =indx;
	}

	// all quaternions share the same indexes, so store them as static to avoid copying them all over the place
	static private readonly Hashtable _Indexes;
	/// <summary>
	/// Returns the shared static table, so callers must not modify it.
	/// </summary>
	protected override Hashtable Indexes
	{
		get
		{
			return _Indexes;
		}
	}


	/// <summary>
	/// Clones the cached type info so that instances never share one mutable TypeInfo.
	/// </summary>
	public NVQuaternion()
					: this((TypeInfo)_DefaultTypeInfo.Clone(), false)
	{
	}

	public NVQuaternion(TypeInfo typeInfo)
					: this(typeInfo, false)
	{}

	/// <summary>
	/// fromSubclass is not used here, and the base is always passed true.
	/// </summary>
	protected NVQuaternion(TypeInfo typeInfo, bool fromSubclass)
					: base(typeInfo, true)
	{}

	// fields
	private	double	_S;
	private	double	_U;
	private	double	_V;
	private	double	_W;

	// properties
	[Field("S", 0, ":double", false)]
	public double S
	{
		get
		{
			return _S;
		}
		set
		{
			_S = value;
		}
	}

	/// <summary>
	/// The indexes 0 to 3 in these attributes must match the switch cases below and the order S, U,
	/// V, W used by every serializer method.
	/// </summary>
	[Field("U", 1, ":double", false)]
	public double U
	{
		get
		{
			return _U;
		}
		set
		{
			_U = value;
		}
	}

	[Field("V", 2, ":double", false)]
	public double V
	{
		get
		{
			return _V;
		}
		set
		{
			_V = value;
		}
	}

	[Field("W", 3, ":double", false)]
	public double W
	{
		get
		{
			return _W;
		}
		set
		{
			_W = value;
		}
	}

	// overrides
	/// <summary>
	/// Gets a value that, in the case of a primitive, encapsulates, or else is contained within the
	/// instance pointed to by index.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override object GetValueByIndex(int index)
	{
		// Indexes 0 to 3 box the stored double. Any other index is resolved by the base class.
		switch (index)
		{
			case 0:
				return S;
			case 1:
				return U;
			case 2:
				return V;
			case 3:
				return W;
			default:
				return base.GetValueByIndex(index);
		}
	}

	/// <summary>
	/// Sets the value that, in the case of a primitive, encapsulates, or else is contained within the
	/// instance pointed to by index.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetValueByIndex(int index, object value)
	{
		switch (index)
		{
			case 0:
				// Assignment goes through SetPrimitiveByIndex, so the value is not cast here.
				SetPrimitiveByIndex(index, value);
				break;
			case 1:
				SetPrimitiveByIndex(index, value);
				break;
			case 2:
				SetPrimitiveByIndex(index, value);
				break;
			case 3:
				SetPrimitiveByIndex(index, value);
				break;
			default:
				base.SetValueByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets a bool value that cannot be coerced into any other primitive.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override bool GetBooleanByIndex(int index)
	{
		// A double component is never narrowed on read. Only GetDoubleByIndex and GetValueByIndex
		// return it, and every other typed getter throws for 0 to 3.
		switch (index)
		{
			case 0:
				throw NoSuchValue();
			case 1:
				throw NoSuchValue();
			case 2:
				throw NoSuchValue();
			case 3:
				throw NoSuchValue();
			default:
				return base.GetBooleanByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type bool that cannot be coerced into any other value type.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetBooleanByIndex(int index, bool value)
	{
		// A bool cannot be stored in a double component.
		switch (index)
		{
			case 0:
				throw InvalidCast();
			case 1:
				throw InvalidCast();
			case 2:
				throw InvalidCast();
			case 3:
				throw InvalidCast();
			default:
				base.SetBooleanByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets a char value that cannot be coerced into any other primitive.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override char GetCharByIndex(int index)
	{
		switch (index)
		{
			case 0:
				throw NoSuchValue();
			case 1:
				throw NoSuchValue();
			case 2:
				throw NoSuchValue();
			case 3:
				throw NoSuchValue();
			default:
				return base.GetCharByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type char that cannot be coerced into any other value type.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetCharByIndex(int index, char value)
	{
		// A char is rejected even though C# would widen it to double.
		switch (index)
		{
			case 0:
				throw InvalidCast();
			case 1:
				throw InvalidCast();
			case 2:
				throw InvalidCast();
			case 3:
				throw InvalidCast();
			default:
				base.SetCharByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets a byte value.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override byte GetByteByIndex(int index)
	{
		switch (index)
		{
			case 0:
				throw NoSuchValue();
			case 1:
				throw NoSuchValue();
			case 2:
				throw NoSuchValue();
			case 3:
				throw NoSuchValue();
			default:
				return base.GetByteByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type byte.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetByteByIndex(int index, byte value)
	{
		// A byte widens to double exactly.
		switch (index)
		{
			case 0:
				S = value;
				break;
			case 1:
				U = value;
				break;
			case 2:
				V = value;
				break;
			case 3:
				W = value;
				break;
			default:
				base.SetByteByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets a short value.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override short GetShortByIndex(int index)
	{
		switch (index)
		{
			case 0:
				throw NoSuchValue();
			case 1:
				throw NoSuchValue();
			case 2:
				throw NoSuchValue();
			case 3:
				throw NoSuchValue();
			default:
				return base.GetShortByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type short.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetShortByIndex(int index, short value)
	{
		// A short widens to double exactly.
		switch (index)
		{
			case 0:
				S = value;
				break;
			case 1:
				U = value;
				break;
			case 2:
				V = value;
				break;
			case 3:
				W = value;
				break;
			default:
				base.SetShortByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets an int value.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override int GetIntByIndex(int index)
	{
		switch (index)
		{
			case 0:
				throw NoSuchValue();
			case 1:
				throw NoSuchValue();
			case 2:
				throw NoSuchValue();
			case 3:
				throw NoSuchValue();
			default:
				return base.GetIntByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type int.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetIntByIndex(int index, int value)
	{
		// Every int value is exactly representable as a double.
		switch (index)
		{
			case 0:
				S = value;
				break;
			case 1:
				U = value;
				break;
			case 2:
				V = value;
				break;
			case 3:
				W = value;
				break;
			default:
				base.SetIntByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets a long value that cannot be coerced into any other primitive.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override long GetLongByIndex(int index)
	{
		switch (index)
		{
			case 0:
				throw NoSuchValue();
			case 1:
				throw NoSuchValue();
			case 2:
				throw NoSuchValue();
			case 3:
				throw NoSuchValue();
			default:
				return base.GetLongByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type long that cannot be coerced into any other value type.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetLongByIndex(int index, long value)
	{
		// A long is rejected even though C# converts it to double implicitly. Past 2^53 that
		// conversion can round, e.g. 9007199254740993 becomes 9007199254740992.
		switch (index)
		{
			case 0:
				throw InvalidCast();
			case 1:
				throw InvalidCast();
			case 2:
				throw InvalidCast();
			case 3:
				throw InvalidCast();
			default:
				base.SetLongByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets a float value.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override float GetFloatByIndex(int index)
	{
		switch (index)
		{
			case 0:
				throw NoSuchValue();
			case 1:
				throw NoSuchValue();
			case 2:
				throw NoSuchValue();
			case 3:
				throw NoSuchValue();
			default:
				return base.GetFloatByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type float.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetFloatByIndex(int index, float value)
	{
		// A float widens to the nearest double of its own value, not of its decimal literal. For
		// example, 0.1f is stored as 0.100000001490116....
		switch (index)
		{
			case 0:
				S = value;
				break;
			case 1:
				U = value;
				break;
			case 2:
				V = value;
				break;
			case 3:
				W = value;
				break;
			default:
				base.SetFloatByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Gets a double value that may be coerced into any primitive and ApiEnum.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <returns>
	/// the value of the field identified by index
	/// </returns>
	public override double GetDoubleByIndex(int index)
	{
		switch (index)
		{
			case 0:
				return S;
			case 1:
				return U;
			case 2:
				return V;
			case 3:
				return W;
			default:
				return base.GetDoubleByIndex(index);
		}
	}

	/// <summary>
	/// Sets a value of type double.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	public override void SetDoubleByIndex(int index, double value)
	{
		switch (index)
		{
			case 0:
				S = value;
				break;
			case 1:
				U = value;
				break;
			case 2:
				V = value;
				break;
			case 3:
				W = value;
				break;
			default:
				base.SetDoubleByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// Sets a value that cannot be coerced into any other value type.
	/// </summary>
	/// <param name="index">
	/// the 0-based index of a field
	/// </param>
	/// <param name="value">
	/// value to be assigned to the field identified by index
	/// </param>
	protected override void SetApiEnumByIndex(int index, ApiEnum value)
	{
		// An ApiEnum is rejected for all four components.
		switch (index)
		{
			case 0:
				throw InvalidCast();
			case 1:
				throw InvalidCast();
			case 2:
				throw InvalidCast();
			case 3:
				throw InvalidCast();
			default:
				base.SetApiEnumByIndex(index, value);
				break;
		}
	}

	/// <summary>
	/// create a copy of this instance.
	/// </summary>
	public override Object Clone()
	{
		NVQuaternion value = (NVQuaternion)base.Clone();
		return value;
	}

	/// <summary>
	/// The names "S", "U", "V" and "W" must match the keys read in DeserializeFields, or restoring
	/// fails.
	/// </summary>
	[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeFields(SerializationInfo info, StreamingContext context)
	{
		base.SerializeFields(info, context);
		info.AddValue("S", _S);
		info.AddValue("U", _U);
		info.AddValue("V", _V);
		info.AddValue("W", _W);
	}

	[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeFields(SerializationInfo info, StreamingContext context)
	{
		base.DeserializeFields(info, context);
		_S = info.GetDouble("S");
		_U = info.GetDouble("U");
		_V = info.GetDouble("V");
		_W = info.GetDouble("W");
	}

	[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
	public override void Serialize(PrimitiveNamedValuesSerializer serializer)
	{
		// Base fields come first, then S, U, V and W. Deserialize must read in exactly this order.
		base.Serialize(serializer);
		serializer.Write(_S);
		serializer.Write(_U);
		serializer.Write(_V);
		serializer.Write(_W);
	}

	[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
	public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
	{
		// Mirrors Serialize: base fields first, then the four doubles in the same order.
		base.Deserialize(deserializer);
		_S = (double)deserializer.ReadDouble();
		_U = (double)deserializer.ReadDouble();
		_V = (double)deserializer.ReadDouble();
		_W = (double)deserializer.ReadDouble();
	}

	[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
	{
		// Negative indexes belong to the base class fields.
		if (0 > index)
		{
			base.SerializeByIndex(serializer, index);
			return;
		}
		switch (index)
		{
			case 0:
				serializer.Write(_S);
				break;
			case 1:
				serializer.Write(_U);
				break;
			case 2:
				serializer.Write(_V);
				break;
			case 3:
				serializer.Write(_W);
				break;
			default:
				// Only indexes 0 to 3 exist at this level.
				throw NVNamedValues.IndexOutOfBounds(index);
		}
	}

	[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
	{
		// Negative indexes belong to the base class fields, as in SerializeByIndex.
		if (0 > index)
		{
			base.DeserializeByIndex(deserializer, index);
			return;
		}
		switch (index)
		{
			case 0:
				_S = (double)deserializer.ReadDouble();;
				break;
			case 1:
				_U = (double)deserializer.ReadDouble();;
				break;
			case 2:
				_V = (double)deserializer.ReadDouble();;
				break;
			case 3:
				_W = (double)deserializer.ReadDouble();;
				break;
			default:
				throw NVNamedValues.IndexOutOfBounds(index);
		}
	}

	/// <summary>
	/// Writes the fields from start to end inclusive. With start -2 and end 2, the base writes -2
	/// and -1, then S, U and V are written here.
	/// </summary>
	protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
	{
		if (0 > start)
		{
			// The base part is capped at -1. If end is itself negative, the whole range belongs to
			// the base.
			int min = (0>end) ? end : -1;
			base.InnerSerializeByIndexRange(serializer, start, min);
			// After the base part, the range continues at this class's first field.
			start = 0;
		}
		// Nothing is written here when end is less than start, for example when end was negative.
		if (start <= end)
		{
			switch (start)
			{
				case 0:
					serializer.Write(_S);
					// Each case falls through field by field and stops once end is reached. An end
					// above 3 writes through W.
					if (0 == end)
						break;
					serializer.Write(_U);
					if (1 == end)
						break;
					serializer.Write(_V);
					if (2 == end)
						break;
					serializer.Write(_W);
					break;
				case 1:
					serializer.Write(_U);
					if (1 == end)
						break;
					serializer.Write(_V);
					if (2 == end)
						break;
					serializer.Write(_W);
					break;
				case 2:
					serializer.Write(_V);
					if (2 == end)
						break;
					serializer.Write(_W);
					break;
				// Reached for start 3, which writes only W.
				default:
					serializer.Write(_W);
					break;
			}
		}
	}

	/// <summary>
	/// Must read exactly the fields InnerSerializeByIndexRange writes for the same start and end,
	/// in the same order.
	/// </summary>
	protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
	{
		if (0 > start)
		{
			// Same split as in the serializer: the base reads indexes up to -1, or up to end if
			// end is negative.
			int min = (0>end) ? end : -1;
			base.InnerDeserializeByIndexRange(deserializer, start, min);
			start = 0;
		}
		// Nothing is read here when end is less than start.
		if (start <= end)
		{
			switch (start)
			{
				case 0:
					_S = (double)deserializer.ReadDouble();;
					if (0 == end)
						break;
					_U = (double)deserializer.ReadDouble();;
					if (1 == end)
						break;
					_V = (double)deserializer.ReadDouble();;
					if (2 == end)
						break;
					_W = (double)deserializer.ReadDouble();;
					break;
				case 1:
					_U = (double)deserializer.ReadDouble();;
					if (1 == end)
						break;
					_V = (double)deserializer.ReadDouble();;
					if (2 == end)
						break;
					_W = (double)deserializer.ReadDouble();;
					break;
				case 2:
					_V = (double)deserializer.ReadDouble();;
					if (2 == end)
						break;
					_W = (double)deserializer.ReadDouble();;
					break;
				default:
					_W = (double)deserializer.ReadDouble();;
					break;
			}
		}
	}
}
}
