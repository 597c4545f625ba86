using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Holds an enumeration value as an <see cref="ApiEnum"/>; its number reads as an int.
    /// </summary>
    internal class AnyValueEnum : NVNamedValues.AnyValue
    {
        /// <summary>
        /// Stays at the field default until a constructor, a setter or a Deserialize call assigns
        /// it.
        /// </summary>
        private ApiEnum mValue;

        public AnyValueEnum()
        {
        }

        public AnyValueEnum(ApiEnum value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            return mValue;
        }

        public override void SetValue(object value)
        {
            // A boxed ApiEnum or int sets the value; other types raise InvalidCast.
            SetPrimitive(value);
        }

        public override int GetInt()
        {
            // The enumeration reads as its number, and SetInt below wraps a number in a new
            // ApiEnum, so an int can be written and read back through this holder.
            return mValue.Value;
        }

        public override void SetInt(int value)
        {
            mValue = new ApiEnum(value);
        }

        public override void SetApiEnum(ApiEnum value)
        {
            mValue = value;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            AnyValueEnum other = obj as AnyValueEnum;
            // The as-cast lets only AnyValueEnum instances and their subclasses compare equal. A
            // holder of another kind is never equal, even when it holds the same number.
            return other != null && mValue == other.mValue;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            // This path writes the ApiEnum itself and ReadApiEnum reads it back. The
            // SerializationInfo path below stores only the number, so the two formats cannot be
            // mixed.
            serializer.Write(mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            mValue = deserializer.ReadApiEnum();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // Stored as its number, so the entry reads back without the ApiEnum type.
            info.AddValue(name.ToString(), mValue.Value);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // This reads the number stored by Serialize above. A missing entry makes GetInt32
            // throw SerializationException.
            mValue = new ApiEnum(info.GetInt32(name.ToString()));
        }
    }
}
