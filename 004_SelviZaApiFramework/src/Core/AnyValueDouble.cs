/*
 * Holds one double as a named-values member and serializes it. Short, int, byte and float inputs
 * are widened into the double, and GetValue and GetDouble return it. Serialization uses either the
 * binary primitive serializer pair or SerializationInfo keyed by the identifier's string, and each
 * reader must match its writer. Equality and hash code depend only on the stored double.
 */
using System;
using System.Security.Permissions;
using SelviZa.Exceptions;
using System.Runtime.Serialization;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Stores a value as double.
	/// </summary>
	class AnyValueDouble : NVNamedValues.AnyValue
	{
        /// <summary>
        /// The only state; it stays 0.0 after the parameterless constructor until a setter or
        /// Deserialize runs.
        /// </summary>
        double mValue;

        /// <summary>
        /// Only needed for serialization!
        /// </summary>
		public AnyValueDouble()
		{
		}

        /// <summary>
        /// Creates a new instance initialized with the specified value.
        /// </summary>
        public AnyValueDouble(double value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            // Returns the double boxed as an object.
            return GetDouble();
        }

        public override void SetValue(object value)
        {
            // Conversion of the object is left to the base class's SetPrimitive.
            SetPrimitive(value);
        }

        public override void SetShort(short value)
        {
            mValue = value;
        }

        public override void SetInt(int value)
        {
            // Every int converts to double exactly, so SetInt(int.MaxValue) stores 2147483647.0
            // without rounding.
            mValue = value;
        }

        public override void SetByte(byte value)
        {
            mValue = value;
        }

        public override void SetFloat(float value)
        {
            // Float to double widening is exact, so GetDouble returns the same number that was
            // set.
            mValue = value;
        }

        public override double GetDouble()
        {
            return mValue;
        }

        public override void SetDouble(double value)
        {
            mValue = value;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            AnyValueDouble other = obj as AnyValueDouble;

            // Only another AnyValueDouble can be equal; an AnyValueFloat holding 1.5 is not equal
            // to an AnyValueDouble holding 1.5.
            return other != null && mValue == other.mValue;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            }
            // Writes the double overload; Deserialize must read it back with ReadDouble at the
            // same position.
            serializer.Write(mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            }
            mValue = deserializer.ReadDouble();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // The identifier's string is the key, and Deserialize reads with the same key, so both
            // must use the same name.
            info.AddValue(name.ToString(), mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = info.GetDouble(name.ToString());
        }
	}
}
