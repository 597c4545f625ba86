/*
 * Holds one float as a named-values member and serializes it. Short and byte inputs are widened
 * into the float. GetValue and GetFloat return the float, and GetDouble returns it widened.
 * Serialization uses either the binary primitive serializer pair or SerializationInfo keyed by the
 * identifier's string. Equality and hash code depend only on the stored float.
 */
using System;
using System.Security.Permissions;
using SelviZa.Exceptions;
using System.Runtime.Serialization;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Stores a value as float.
	/// </summary>
	class AnyValueFloat : NVNamedValues.AnyValue
	{
        /// <summary>
        /// The only state; it stays 0f after the parameterless constructor until a setter or
        /// Deserialize runs.
        /// </summary>
        float mValue;

        /// <summary>
        /// Only needed for serialization!
        /// </summary>
		public AnyValueFloat()
		{
		}

        /// <summary>
        /// Creates a new instance initialized with the specified value.
        /// </summary>
        public AnyValueFloat(float value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            // Boxes as float, not double, so callers of GetValue see a System.Single.
            return GetFloat();
        }

        public override void SetValue(object value)
        {
            SetPrimitive(value);
        }

        public override void SetShort(short value)
        {
            // Every short and byte fits a float's 24-bit mantissa, so these setters never round.
            mValue = value;
        }

        public override void SetByte(byte value)
        {
            mValue = value;
        }

        public override float GetFloat()
        {
            return mValue;
        }

        public override void SetFloat(float value)
        {
            mValue = value;
        }

        public override double GetDouble()
        {
            // Widening keeps the exact value: 0.1f comes back as 0.100000001490116..., not 0.1.
            return mValue;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            AnyValueFloat other = obj as AnyValueFloat;

            // Only another AnyValueFloat can be equal, so a double holder with the same number is
            // not equal.
            return other != null && mValue == other.mValue;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            }
            serializer.Write(mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            }
            // ReadSingle matches the float Write overload in Serialize; reading a double here
            // would misalign the stream.
            mValue = deserializer.ReadSingle();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // GetSingle pairs with the float AddValue in Serialize under the same name key.
            mValue = info.GetSingle(name.ToString());
        }
	}
}
