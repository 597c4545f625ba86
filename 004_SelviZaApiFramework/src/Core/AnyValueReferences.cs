using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Holds a reference of the class T, or null. Copies share the referenced object unless a
    /// subclass copies it in <see cref="CloneValue"/>.
    /// </summary>
    internal abstract class AnyValueReference<T> : NVNamedValues.AnyValue where T : class
    {
        private readonly TypeInfo mType;
        protected T mValue;

        protected AnyValueReference(TypeInfo type)
        {
            mType = type;
        }

        /// <summary>The type of the held value.</summary>
        protected TypeInfo Type
        {
            get { return mType; }
        }

        public override object GetValue()
        {
            return mValue;
        }

        public override void SetValue(object value)
        {
            // A value of another class raises InvalidCastException; null clears the value.
            mValue = (T)value;
        }

        /// <summary>The copy of the value a clone gets.</summary>
        protected virtual T CloneValue()
        {
            return mValue;
        }

        public override object Clone()
        {
            AnyValueReference<T> clone = (AnyValueReference<T>)MemberwiseClone();
            clone.mValue = CloneValue();
            return clone;
        }

        public override int GetHashCode()
        {
            return ObjectUtilities.GetHashCode(mValue);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this))
            {
                return true;
            }
            AnyValueReference<T> other = obj as AnyValueReference<T>;
            return other != null && object.Equals(mValue, other.mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = (T)info.GetValue(name.ToString(), typeof(T));
        }
    }

    /// <summary>
    /// Holds named values of the class T; copies get their own copy of the named values.
    /// </summary>
    internal class AnyValueNamedValues<T> : AnyValueReference<T> where T : NVNamedValues
    {
        public AnyValueNamedValues(TypeInfo type) : base(type) { }

        protected override T CloneValue()
        {
            return (mValue == null) ? null : (T)mValue.Clone();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            serializer.Write((NVNamedValues)mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            // The values are read into the held named values, which must exist.
            deserializer.Read((NVNamedValues)mValue);
        }
    }

    /// <summary>
    /// Holds a value type collection of the class T; copies get their own copy of the collection.
    /// </summary>
    internal class AnyValueValues<T> : AnyValueReference<T> where T : class, IEnumerable
    {
        public AnyValueValues(TypeInfo type) : base(type) { }

        protected override T CloneValue()
        {
            return (T)ObjectUtilities.Clone(mValue);
        }

        public override bool Equals(object obj)
        {
            AnyValueValues<T> other = obj as AnyValueValues<T>;
            return other != null && ObjectUtilities.Equals(mValue, other.mValue, Type.Template);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            if (serializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");
            serializer.Write((IEnumerable)mValue);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            if (deserializer == null) throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");
            // The values are read into the held collection, which must already have its length.
            deserializer.Read((IEnumerable)mValue);
        }
    }

    /// <summary>
    /// Holds a value type interface of the class T; copies share it.
    /// </summary>
    internal class AnyValueValueTypeInterface<T> : AnyValueReference<T> where T : class
    {
        public AnyValueValueTypeInterface(TypeInfo type) : base(type) { }
    }

    /// <summary>
    /// Holds a remotable interface of the class T; copies share it.
    /// </summary>
    internal class AnyValueRemotableInterface<T> : AnyValueReference<T> where T : class
    {
        public AnyValueRemotableInterface(TypeInfo type) : base(type) { }
    }

    /// <summary>
    /// Holds an any property; copies get their own copy of it.
    /// </summary>
    internal class AnyValueAnyProperty : AnyValueReference<IAnyProperty>
    {
        public AnyValueAnyProperty(TypeInfo type) : base(type) { }

        protected override IAnyProperty CloneValue()
        {
            return (mValue == null) ? null : (IAnyProperty)((ICloneable)mValue).Clone();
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
            deserializer.Read(mValue);
        }
    }

    /// <summary>
    /// Holds a boxed primitive value of any primitive type, or null.
    /// </summary>
    internal class AnyValuePrimitiveObject : AnyValueObject
    {
        public AnyValuePrimitiveObject() { }
    }
}
