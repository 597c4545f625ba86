/*
 * Three sealed classes each hold one long, int or bool value behind the IAnyProperty interface.
 * Getters and setters that match the held type return or store the value; the others throw
 * NoSuchValue (getters) or InvalidCast (setters). Some narrower integral inputs widen on the way
 * in, and the int class also widens on the way out. Equality compares values directly only between
 * instances of the same class and otherwise defers to AnyPropertyUtilities.Equals. Two
 * serialization paths exist: Serialize/Deserialize write and read the raw value through the
 * primitive serializer, and GetObjectData hands binary serialization to AnyPropertySerializer.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>Property for a value of 64-bit integral type.</summary>
	[Serializable]
	internal sealed class AnyPropertyLong : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable
	{
		/// <summary>
		/// Looked up once per class when the type initializes and shared by every instance; the
		/// TypeInfo property returns this same object.
		/// </summary>
		private static readonly TypeInfo mTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(long));

		/// <summary>
		/// The only instance state; it is 0 after the parameterless constructor until a setter or
		/// Deserialize assigns it.
		/// </summary>
		private long mValue;

		public AnyPropertyLong()
		{

		}

		public AnyPropertyLong(long value)
		{
			mValue = value;
		}

		#region IAnyProperty implementation

		public TypeInfo TypeInfo
		{
			get { return mTypeInfo; }
		}

		/// <summary>
		/// Goes through GetLong, so the boxed result is always a long.
		/// </summary>
		public object GetObject()
		{
			return GetLong();
		}

		public NVPrimitiveNamedValues GetNamedValues()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetNamedValues(NVPrimitiveNamedValues value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public IEnumerable GetValues()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetValues(IEnumerable value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public bool GetBoolean()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetBoolean(bool value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public char GetChar()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetChar(char value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public byte GetByte()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Byte, short and int inputs widen to long without loss, so SetInt(-5) followed by GetLong
		/// yields -5L.
		/// </summary>
		public void SetByte(byte value)
		{
			mValue = value;
		}

		public short GetShort()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetShort(short value)
		{
			mValue = value;
		}

		public int GetInt()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetInt(int value)
		{
			mValue = value;
		}

		/// <summary>
		/// GetLong is the only getter here that returns a value: with 7 stored, GetInt still throws
		/// NoSuchValue even though 7 would fit.
		/// </summary>
		public long GetLong()
		{
			return mValue;
		}

		public void SetLong(long value)
		{
			mValue = value;
		}

		public float GetFloat()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Floating-point setters reject every input, including integral values such as 3.0.
		/// </summary>
		public void SetFloat(float value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public double GetDouble()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetDouble(double value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		#endregion

		/// <summary>
		/// MemberwiseClone copies the single value field, which gives an independent copy; the
		/// static TypeInfo stays shared.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// The hash is built from the value alone, so two AnyPropertyLong instances that compare
		/// equal also hash equally.
		/// </summary>
		public override int GetHashCode()
		{
			return mValue.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals (obj as IAnyProperty);
		}

		/// <summary>
		/// A null argument gives false. Another AnyPropertyLong is compared by value. Any other
		/// IAnyProperty, even an AnyPropertyInt holding the same number, is passed to
		/// AnyPropertyUtilities.Equals.
		/// </summary>
		public bool Equals(IAnyProperty other)
		{
			if (null != other) {
				AnyPropertyLong typedOther = other as AnyPropertyLong;
				if (null != typedOther) {
					return mValue == typedOther.mValue;
				}
				return AnyPropertyUtilities.Equals(this, other);
			}
			return false;
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// Rejects a null serializer before anything is written.
			if (null == serializer) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
			}
			// Writes the long, and Deserialize reads it back with ReadInt64; the two calls must
			// stay paired or the stream falls out of step.
			serializer.Write(mValue);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			if (null == deserializer) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
			}
			// Reads 64 bits to match the Write(long) in Serialize.
			mValue = deserializer.ReadInt64();
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// SetType makes the formatter create an AnyPropertySerializer instead of this class on
			// deserialization, so this class needs no serialization constructor.
			info.SetType(typeof(AnyPropertySerializer));
			// The wrapper takes this instance and fills info with the data it will later use to
			// rebuild the property.
			AnyPropertySerializer serializer = new AnyPropertySerializer(this);
			serializer.GetObjectData(info, context);
		}
	}

	/// <summary>Property for a value of 32-bit integral type.</summary>
	[Serializable]
	internal sealed class AnyPropertyInt : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable
	{
		/// <summary>
		/// Resolved once for int and shared by every AnyPropertyInt.
		/// </summary>
		private static readonly TypeInfo mTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(int));

		private int mValue;

		public AnyPropertyInt()
		{

		}

		public AnyPropertyInt(int value)
		{
			mValue = value;
		}

		#region IAnyProperty implementation

		public TypeInfo TypeInfo
		{
			get { return mTypeInfo; }
		}

		public object GetObject()
		{
			// Returns the field directly, so the boxed object is an int.
			return mValue;
		}

		public IEnumerable GetValues()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetValues(IEnumerable value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public NVPrimitiveNamedValues GetNamedValues()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetNamedValues(NVPrimitiveNamedValues value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public bool GetBoolean()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetBoolean(bool value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public char GetChar()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetChar(char value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public byte GetByte()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Byte and short inputs widen to int with no range check, because every value fits.
		/// </summary>
		public void SetByte(byte value)
		{
			mValue = value;
		}

		public short GetShort()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetShort(short value)
		{
			mValue = value;
		}

		public int GetInt()
		{
			return mValue;
		}

		public void SetInt(int value)
		{
			mValue = value;
		}

		/// <summary>
		/// The int widens to long here and to double in GetDouble; both are exact, for example
		/// int.MaxValue 2147483647 becomes 2147483647.0.
		/// </summary>
		public long GetLong()
		{
			return mValue;
		}

		/// <summary>
		/// Throws for every long, including values in int range such as SetLong(1); only SetByte,
		/// SetShort and SetInt store a value.
		/// </summary>
		public void SetLong(long value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public float GetFloat()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetFloat(float value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public double GetDouble()
		{
			return mValue;
		}

		public void SetDouble(double value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		#endregion

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		public override int GetHashCode()
		{
			return mValue.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals (obj as IAnyProperty);
		}

		/// <summary>
		/// An AnyPropertyInt(5) compared with an AnyPropertyLong(5) fails this class's cast and the
		/// other's, so the outcome rests on AnyPropertyUtilities.Equals.
		/// </summary>
		public bool Equals(IAnyProperty other)
		{
			if (null != other) {
				AnyPropertyInt typedOther = other as AnyPropertyInt;
				if (null != typedOther) {
					return mValue == typedOther.mValue;
				}
				return AnyPropertyUtilities.Equals(this, other);
			}
			return false;
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			if (null == serializer) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
			}
			// mValue is an int, so this call writes 32 bits, which Deserialize reads back with
			// ReadInt32.
			serializer.Write(mValue);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			if (null == deserializer) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
			}
			mValue = deserializer.ReadInt32();
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Same redirect to AnyPropertySerializer as the other classes, so one serializer
			// handles all three property kinds.
			info.SetType(typeof(AnyPropertySerializer));
			AnyPropertySerializer serializer = new AnyPropertySerializer(this);
			serializer.GetObjectData(info, context);
		}
	}

	/// <summary>Property for a value of boolean type.</summary>
	[Serializable]
	internal sealed class AnyPropertyBoolean : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable
	{
		/// <summary>
		/// Resolved once for bool and shared by every AnyPropertyBoolean.
		/// </summary>
		private static readonly TypeInfo mTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(bool));

		private bool mValue;

		public AnyPropertyBoolean()
		{

		}

		public AnyPropertyBoolean(bool value)
		{
			mValue = value;
		}

		#region IAnyProperty implementation

		public TypeInfo TypeInfo
		{
			get { return mTypeInfo; }
		}

		public object GetObject()
		{
			// Boxes the stored bool through GetBoolean.
			return GetBoolean();
		}

		public IEnumerable GetValues()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetValues(IEnumerable value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public NVPrimitiveNamedValues GetNamedValues()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetNamedValues(NVPrimitiveNamedValues value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public bool GetBoolean()
		{
			return mValue;
		}

		/// <summary>
		/// SetBoolean is the only setter here that stores; SetInt(1) throws InvalidCast instead of
		/// being read as true.
		/// </summary>
		public void SetBoolean(bool value)
		{
			mValue = value;
		}

		public char GetChar()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetChar(char value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public byte GetByte()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetByte(byte value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public short GetShort()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetShort(short value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public int GetInt()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetInt(int value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public long GetLong()
		{
			// No numeric getter gives a view of the flag, so GetLong throws like GetInt and the
			// rest.
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetLong(long value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public float GetFloat()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetFloat(float value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		public double GetDouble()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		public void SetDouble(double value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		#endregion

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		public override int GetHashCode()
		{
			return mValue.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals (obj as IAnyProperty);
		}

		public bool Equals(IAnyProperty other)
		{
			if (null != other) {
				AnyPropertyBoolean typedOther = other as AnyPropertyBoolean;
				if (null != typedOther) {
					// Another AnyPropertyBoolean is compared by value; any other kind of property
					// goes to AnyPropertyUtilities.Equals.
					return mValue == typedOther.mValue;
				}
				return AnyPropertyUtilities.Equals(this, other);
			}
			return false;
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			if (null == serializer) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
			}
			// Writes a bool, which Deserialize reads back with ReadBoolean.
			serializer.Write(mValue);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			if (null == deserializer) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
			}
			// Reads the bool in the same position Serialize wrote it, and overwrites any earlier
			// value.
			mValue = deserializer.ReadBoolean();
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Redirects binary serialization to AnyPropertySerializer, as in the integral classes.
			info.SetType(typeof(AnyPropertySerializer));
			AnyPropertySerializer serializer = new AnyPropertySerializer(this);
			serializer.GetObjectData(info, context);
		}
	}
}
