/*
 * Wraps a single byte as a dynamically typed property value. Reads succeed as byte and as every
 * wider numeric type. Every setter except SetByte, and every read as boolean, char, named values
 * or collection, throws an exception from AnyPropertyUtilities. Equality, hashing and cloning all
 * come from the stored byte. Binary serialization writes and reads exactly that one byte, and
 * runtime serialization is handed over to AnyPropertySerializer.
 */
#region Using Directives

using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;

#endregion

namespace SelviZa.ApiFramework.Core
{
    [Serializable]
    internal sealed class AnyPropertyByte : IAnyProperty
    {
        /// <summary>
        /// The only instance state, and 0 after the parameterless constructor until a setter or
        /// Deserialize assigns it.
        /// </summary>
        private byte mValue;
        /// <summary>
        /// Static, so all instances share one type descriptor obtained once for System.Byte.
        /// </summary>
        private static readonly TypeInfo mTypeInfo =
            TypeInfoFactory.GetTypeInfo(typeof(byte));

        public AnyPropertyByte()
        {
        }

        public AnyPropertyByte(byte value)
        {
            mValue = value;
        }

        public TypeInfo TypeInfo
        {
            get { return mTypeInfo; }
        }

        /// <summary>
        /// Returns the byte boxed as object, not converted to a wider type.
        /// </summary>
        public object GetObject()
        {
            return GetByte();
        }

        public NVPrimitiveNamedValues GetNamedValues()
        {
            throw
                AnyPropertyUtilities.NoSuchValue();
        }

        public void SetNamedValues(NVPrimitiveNamedValues value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public IEnumerable GetValues()
        {
            throw
                AnyPropertyUtilities.NoSuchValue();
        }

        public void SetValues(IEnumerable value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public bool GetBoolean()
        {
            throw
                AnyPropertyUtilities.NoSuchValue();
        }

        public void SetBoolean(bool value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public char GetChar()
        {
            throw
                AnyPropertyUtilities.NoSuchValue();
        }

        public void SetChar(char value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public byte GetByte()
        {
            return mValue;
        }

        public void SetByte(byte value)
        {
            mValue = value;
        }

        /// <summary>
        /// Implicit widening: a stored 200 comes back as short 200, and no byte value can be lost
        /// here or in the other wider getters.
        /// </summary>
        public short GetShort()
        {
            return mValue;
        }

        /// <summary>
        /// Conversion is one-way: even an in-range value such as 5 is rejected.
        /// </summary>
        public void SetShort(short value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public int GetInt()
        {
            return mValue;
        }

        public void SetInt(int value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public long GetLong()
        {
            return mValue;
        }

        public void SetLong(long value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public float GetFloat()
        {
            return mValue;
        }

        public void SetFloat(float value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }

        public double GetDouble()
        {
            return mValue;
        }

        public void SetDouble(double value)
        {
            throw
                AnyPropertyUtilities.InvalidCast();
        }


        #region ICloneable Members

        /// <summary>
        /// A memberwise copy is a full copy here because the only instance field is a value type.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        #region IEquatable Members

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        /// <summary>
        /// An argument that is not an IAnyProperty becomes null through the as cast and so compares
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as IAnyProperty);
        }

        /// <summary>
        /// Two byte properties compare their bytes directly, while any other implementation is
        /// compared through AnyPropertyUtilities.Equals.
        /// </summary>
        public bool Equals(IAnyProperty other)
        {
            if (other == null)
            {
                return false;
            }

            AnyPropertyByte obj = other as AnyPropertyByte;
            if (obj != null)
            {
                return (mValue == obj.mValue);
            }
            return AnyPropertyUtilities.Equals(this, other);
        }

        #endregion

        #region IPrimitiveNamedValuesSerializable Members

        /// <summary>
        /// Writes exactly one byte through the serializer cast to BinaryWriter, which Deserialize
        /// reads back with a single ReadByte.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand,
            Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            }
            ((BinaryWriter)serializer).Write(mValue);
        }

        /// <summary>
        /// Rejects a null deserializer before reading, then overwrites the current value.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand,
            Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            }
            mValue = deserializer.ReadByte();
        }

        /// <summary>
        /// SetType records AnyPropertySerializer as the type in the stream, so deserialization goes
        /// through that type, whose instance built from this object fills info.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand,
            Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(AnyPropertySerializer));
            AnyPropertySerializer serializer = new AnyPropertySerializer(this);
            serializer.GetObjectData(info, context);
        }

        #endregion
    }
}
