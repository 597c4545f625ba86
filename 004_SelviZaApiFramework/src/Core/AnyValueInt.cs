/*
 * Stores a single 32-bit integer as one kind of NVNamedValues.AnyValue. Narrower inputs (short,
 * byte, an ApiEnum's Value) are widened into it, and it is widened again on output to long and
 * double. The value round-trips in two ways: as four raw bytes through the binary serializer and
 * deserializer pair, or as a named entry in a SerializationInfo keyed by the identifier's text.
 * Equality and hashing both rest on the stored integer alone.
 */
namespace SelviZa.ApiFramework.Core
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using SelviZa.Exceptions;
    using SelviZa.PrivateUtilities;

    /// <summary>
    /// Holds an <see cref="System.Int32"/> value.
    /// </summary>
    internal class AnyValueInt : NVNamedValues.AnyValue
    {
        /// <summary>
        /// Backing integer; it stays 0 after the parameterless constructor because an int field
        /// defaults to zero.
        /// </summary>
        private int mValue;

        /// <summary>
        /// Constructor for a default <see cref="System.Int32"/> AnyValue
        /// with <c>0</c> value.
        /// </summary>
        public AnyValueInt() : base() { }

        /// <summary>
        /// Constructor for a provided <see cref="System.Int32"/> AnyValue
        /// with a specific <paramref name="value"/>.
        /// </summary>
        public AnyValueInt(int value)
        {
            mValue = value;
        }

        /// <inheritdoc />
        public override object GetValue()
        {
            // Boxes the stored integer, so callers get an int object rather than a long or double.
            return GetInt();
        }

        /// <inheritdoc />
        public override void SetValue(object value)
        {
            SetPrimitive(value);
        }

        /// <inheritdoc />
        public override void SetShort(short value)
        {
            // short and byte widen into int without loss; for example, short -1 stores -1 and byte
            // 255 stores 255.
            mValue = value;
        }

        /// <inheritdoc />
        public override void SetByte(byte value)
        {
            mValue = value;
        }

        /// <inheritdoc />
        public override int GetInt()
        {
            return mValue;
        }

        /// <inheritdoc />
        public override void SetInt(int value)
        {
            mValue = value;
        }

        /// <inheritdoc />
        public override long GetLong()
        {
            // Every int fits exactly in a long and in a double, so this widening and the one below
            // never round.
            return mValue;
        }

        /// <inheritdoc />
        public override double GetDouble()
        {
            return mValue;
        }

        /// <inheritdoc />
        public override void SetApiEnum(ApiEnum value)
        {
            // Only the numeric Value is kept; the ApiEnum instance itself is not retained.
            mValue = value.Value;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            AnyValueInt value = obj as AnyValueInt;
            // as yields null for null or for an object that is not an AnyValueInt, so such
            // comparisons return false even when the number matches.
            return value != null && mValue == value.mValue;
        }

        /// <inheritdoc />
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            // BinaryWriter.Write(int) emits four little-endian bytes, the exact width that
            // Deserialize reads back with ReadInt32.
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            ((BinaryWriter)serializer).Write(mValue);
        }

        /// <inheritdoc />
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
			// Must stay paired with the four-byte write in Serialize; reading any other width
			// would shift every later value in the stream.
			mValue = deserializer.ReadInt32();
        }

        /// <inheritdoc />
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // The identifier's text is the entry key, so Deserialize must be given a name with the
            // same text to find it.
            info.AddValue(name.ToString(), mValue);
        }

        /// <inheritdoc />
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = (int)info.GetInt32(name.ToString());
        }
    }
}
