using System;
using System.IO;
using System.Security.Permissions;
using System.Runtime.Serialization;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
	[Serializable()]
	internal sealed class AnyPropertyDouble : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable
	{
		// The type information of this instance
		private static readonly TypeInfo mTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(double));

		private double mValue;
		#region Constructors / Destructor

		/// <summary>
		/// The value stays 0.0 until it is set or deserialized.
		/// </summary>
		public AnyPropertyDouble()
		{
		}

		// The constructor used for creating instances
		public AnyPropertyDouble(double value)
		{
			mValue = value;
		}

		#endregion // Constructors / Destructor

		/// <summary>
		/// Get meta information about the underlying type
		/// </summary>
		/// <returns>
		/// Returns the meta information about the underlying type.
		/// </returns>
		public TypeInfo TypeInfo
		{
			get

			{
				return mTypeInfo;
			}
		}

		/// <summary>
		/// Access the type agnostic value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the type agnostic value 
		/// which should provide cloning for value semantics.
		/// </returns>
		public object GetObject()
		{
			// The double is boxed on return, so changing this property later does not alter an
			// object already handed out.
			return GetDouble();
		}

		/// <summary>
		/// Access the NVNamedValues value directly (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the NVNamedValues value.
		/// </returns>
		public NVPrimitiveNamedValues GetNamedValues()
		{
			// A double property has no named values or enumeration to read. Reads throw
			// NoSuchValue and writes throw InvalidCast.
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Sets the NVNamedValues value directly (if applicable).
		/// </summary>
		/// <param name="value">The new value.</param>
		public void SetNamedValues(NVPrimitiveNamedValues value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		// Gets the enumeration value.
		public System.Collections.IEnumerable GetValues()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		// Sets the enumeration value.
		public void SetValues(System.Collections.IEnumerable value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		/// <summary>
		/// Access the boolean value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the boolean value.
		/// </returns>
		public bool GetBoolean()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Set the boolean value (if applicable).
		/// </summary>
		/// <param name="value">The new boolean value.</param>
		public void SetBoolean(bool value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		/// <summary>
		/// Access the char value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the char value.
		/// </returns>
		public char GetChar()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Set the char value (if applicable).
		/// </summary>
		/// <param name="value">The new char value.</param>
		public void SetChar(char value)
		{
			throw AnyPropertyUtilities.InvalidCast();
		}

		/// <summary>
		/// Access the byte value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the byte value.
		/// </returns>
		public byte GetByte()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Set the byte value (if applicable).
		/// </summary>
		/// <param name="value">The new byte value.</param>
		public void SetByte(byte value)
		{
			mValue = value;
		}

		/// <summary>
		/// Access the short value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the short value.
		/// </returns>
		public short GetShort()
		{
			// The narrower getters never convert the stored double down. Only GetDouble and
			// GetObject return the value; the other getters throw NoSuchValue.
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Set the short value (if applicable).
		/// </summary>
		/// <param name="value">The new short value.</param>
		public void SetShort(short value)
		{
			mValue = value;
		}

		/// <summary>
		/// Access the int value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the int value.
		/// </returns>
		public int GetInt()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Set the int value (if applicable).
		/// </summary>
		/// <param name="value">The new int value.</param>
		public void SetInt(int value)
		{
			mValue = value;
		}

		/// <summary>
		/// Access the long value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the long value.
		/// </returns>
		public long GetLong()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Set the long value (if applicable).
		/// </summary>
		/// <param name="value">The new long value.</param>
		public void SetLong(long value)
		{
			// The byte, short, int and float setters widen to double without loss. Longs above
			// 2^53 in magnitude cannot all be stored exactly as a double (2^53 + 1 would round),
			// so long is rejected with InvalidCast.
			throw AnyPropertyUtilities.InvalidCast();
		}

		/// <summary>
		/// Access the float value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the float value.
		/// </returns>
		public float GetFloat()
		{
			throw AnyPropertyUtilities.NoSuchValue();
		}

		/// <summary>
		/// Set the float value (if applicable).
		/// </summary>
		/// <param name="value">The new float value.</param>
		public void SetFloat(float value)
		{
			mValue = value;
		}

		/// <summary>
		/// Access the double value (if applicable).
		/// </summary>
		/// <returns>
		/// Returns the double value.
		/// </returns>
		public double GetDouble()
		{
			return mValue;
		}

		/// <summary>
		/// Set the double value (if applicable).
		/// </summary>
		/// <param name="value">The new double value.</param>
		public void SetDouble(double value)
		{
			mValue = value;
		}

		#region ICloneable implementation

		/// <summary>
		/// Retrieves a clone of this instance.
		/// </summary>
		/// <returns>
		/// Returns a clone of this instance.
		/// </returns>
		public object Clone()
		{
			// The only instance field is a double, so a shallow copy already gives the clone its
			// own value. The static type info is shared by all instances either way.
			return this.MemberwiseClone();
		}

		#endregion // ICloneable implementation

		#region object override

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// Returns the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			return mValue.GetHashCode();
		}

		/// <summary>
		///	Test for equality with another object.
		/// </summary>
		/// <param name="obj">Another IAnyProperty object.</param>
		/// <remarks>
		/// Redirects to Equals(IAnyProperty other)
		/// </remarks>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as IAnyProperty);
		}

		#endregion // End of object override
		
		#region IEquatable<IAnyProperty> implementation
		
		/// <summary>
		///	Test for equality with another IAnyProperty.
		/// </summary>
		/// <param name="other">Another IAnyProperty object.</param> 
		/// <returns>
		/// Returns true if both IAnyProperty instances are equal; false, otherwise.
		/// </returns>
		public bool Equals(IAnyProperty other)
		{
			if (other == null)
			{
				return false;
			}

			AnyPropertyDouble that = other as AnyPropertyDouble;
			if (that == null)
			{
				// A property of any other class may still hold an equal value, so the comparison
				// is passed on rather than answered false here.
				return AnyPropertyUtilities.Equals(this, other);
			}

			// Compare double values
			return mValue == that.mValue;
		}

		#endregion // IEquatable<IAnyProperty> implementation
		
		#region IPrimitiveNamedValuesSerializable implementation
		
		/// <summary>
		/// This is a link demand, so the immediate caller must hold the SerializationFormatter
		/// permission. The same holds for the two members below.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			if (serializer == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
			}

			((BinaryWriter)serializer).Write(mValue);
		}
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			if (deserializer == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
			}

			mValue = deserializer.ReadDouble();
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Make sure that the AnyPropertySerializer type is deserialized
			info.SetType(typeof(AnyPropertySerializer));

			// Serialize this property value as a named value (boxed since called from alien-type)
			AnyPropertySerializer serializer = new AnyPropertySerializer((IAnyProperty)this);
			serializer.GetObjectData(info, context);
		}
		
		#endregion // IPrimitiveNamedValuesSerializable implementation
	}
}
