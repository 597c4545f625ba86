using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{

    /// <summary>
    /// Holds a <see cref="System.Boolean"/> value.
    /// </summary>
    internal class AnyValueBoolean : NVNamedValues.AnyValue
    {
        /// <summary>
        /// Reads as false until a constructor, a setter or a Deserialize call assigns it.
        /// </summary>
        private bool mValue;

        public AnyValueBoolean()
        {
        }

        public AnyValueBoolean(bool value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            // This goes through the virtual getter, so a subclass that overrides GetBoolean also
            // changes what GetValue returns.
            return GetBoolean();
        }

        public override void SetValue(object value)
        {
            // The boxed type decides which typed setter runs.
            SetPrimitive(value);
        }

        public override bool GetBoolean()
        {
            return mValue;
        }

        public override void SetBoolean(bool value)
        {
            mValue = value;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            AnyValueBoolean other = obj as AnyValueBoolean;
            // The as-cast admits subclasses too. Equality compares only the held bools, never
            // holders of other kinds.
            return other != null && mValue == other.mValue;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            // Deserialize must read with ReadBoolean to match this write. The pair has to change
            // together.
            serializer.Write(mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            mValue = deserializer.ReadBoolean();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // A missing entry makes GetBoolean throw SerializationException.
            mValue = info.GetBoolean(name.ToString());
        }
    }

    /// <summary>
    /// Holds a <see cref="System.Char"/> value.
    /// </summary>
    internal class AnyValueChar : NVNamedValues.AnyValue
    {
        private char mValue;

        public AnyValueChar()
        {
        }

        public AnyValueChar(char value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            // This goes through the virtual getter, so an override of GetChar also changes what
            // GetValue returns.
            return GetChar();
        }

        public override void SetValue(object value)
        {
            // The boxed type decides which typed setter runs.
            SetPrimitive(value);
        }

        public override char GetChar()
        {
            return mValue;
        }

        public override void SetChar(char value)
        {
            mValue = value;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            AnyValueChar other = obj as AnyValueChar;
            // Only another char holder can be equal. A char holder and a number holder with the
            // same code are never equal.
            return other != null && mValue == other.mValue;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            serializer.Write(mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            mValue = deserializer.ReadChar();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // This reads the entry written by Serialize above under the same name. A missing entry
            // makes GetChar throw SerializationException.
            mValue = info.GetChar(name.ToString());
        }
    }

    /// <summary>
    /// Holds a <see cref="System.Byte"/> value that reads widened to the larger number types.
    /// </summary>
    internal class AnyValueByte : NVNamedValues.AnyValue
    {
        /// <summary>
        /// Only SetByte is overridden. Setters for wider types are left to the base class, since a
        /// wider value may not fit a byte.
        /// </summary>
        private byte mValue;

        public AnyValueByte()
        {
        }

        public AnyValueByte(byte value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            // This goes through the virtual getter, so an override of GetByte also changes what
            // GetValue returns.
            return GetByte();
        }

        public override void SetValue(object value)
        {
            // The boxed type decides which typed setter runs.
            SetPrimitive(value);
        }

        public override byte GetByte()
        {
            return mValue;
        }

        public override short GetShort()
        {
            // Each widening getter is lossless, so byte 200 reads as short 200, int 200, long 200.
            return mValue;
        }

        public override int GetInt()
        {
            return mValue;
        }

        public override long GetLong()
        {
            return mValue;
        }

        public override float GetFloat()
        {
            // Every byte value is exact in float and double, so 255 reads as 255.0.
            return mValue;
        }

        public override double GetDouble()
        {
            return mValue;
        }

        public override void SetByte(byte value)
        {
            mValue = value;
        }

        public override int GetHashCode()
        {
            // Equal bytes give equal hashes, which keeps GetHashCode in step with Equals for use
            // as keys.
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            AnyValueByte other = obj as AnyValueByte;
            return other != null && mValue == other.mValue;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            serializer.Write(mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            // ReadByte has to match the byte written by Serialize above, or the stream goes out of
            // step for the values after it.
            mValue = deserializer.ReadByte();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = info.GetByte(name.ToString());
        }
    }

    /// <summary>
    /// Holds a <see cref="System.Int16"/> value that reads widened to the larger number types.
    /// </summary>
    internal class AnyValueShort : NVNamedValues.AnyValue
    {
        private short mValue;

        public AnyValueShort()
        {
        }

        public AnyValueShort(short value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            // This goes through the virtual getter, so an override of GetShort also changes what
            // GetValue returns.
            return GetShort();
        }

        public override void SetValue(object value)
        {
            // The boxed type decides which typed setter runs.
            SetPrimitive(value);
        }

        /// <summary>
        /// There is no GetByte override, because narrowing can lose the value: 300 does not fit a
        /// byte.
        /// </summary>
        public override short GetShort()
        {
            return mValue;
        }

        public override int GetInt()
        {
            return mValue;
        }

        public override long GetLong()
        {
            return mValue;
        }

        public override float GetFloat()
        {
            return mValue;
        }

        public override double GetDouble()
        {
            return mValue;
        }

        /// <summary>
        /// A byte widens to a short without loss, so this holder also accepts SetByte. For example,
        /// 200 is stored as 200.
        /// </summary>
        public override void SetByte(byte value)
        {
            mValue = value;
        }

        public override void SetShort(short value)
        {
            mValue = value;
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            AnyValueShort other = obj as AnyValueShort;
            return other != null && mValue == other.mValue;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            serializer.Write(mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            // ReadInt16 matches the short written by Serialize above. Both sides must use the same
            // width.
            mValue = deserializer.ReadInt16();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // A missing entry makes GetInt16 throw SerializationException.
            mValue = info.GetInt16(name.ToString());
        }
    }
}
