namespace SelviZa.ApiFramework.Core
{
    using System;
    using System.Collections;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using SelviZa.Exceptions;

    /// <summary>
    /// Stands in for an any property in a serialization stream: it stores the contained type and
    /// value, and builds the property again through <see cref="AnyPropertyBuilder"/>.
    /// </summary>
    [Serializable]
    internal sealed class AnyPropertySerializer : ISerializable, IObjectReference
    {
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public AnyPropertySerializer(IAnyProperty source)
        {
            if (source == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("source");

            // Only the property is kept; its type and value are read from it when GetObjectData
            // runs.
            mRealObject = source;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        private AnyPropertySerializer(SerializationInfo information, StreamingContext context)
        {
            // The type and the value may still be completed by the formatter, so the property is
            // built when the real object is asked for.
            mType = (TypeInfo)information.GetValue("SelviZaType", typeof(TypeInfo));
            mValue = information.GetValue("SelviZaValue", typeof(object));
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones the private constructor reads.
            info.AddValue("SelviZaType", mRealObject.TypeInfo);
            info.AddValue("SelviZaValue", mRealObject.GetObject());
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        object IObjectReference.GetRealObject(StreamingContext context)
        {
            // This is already set for a serializer built around a live property, and after the
            // first call, so the property is built at most once.
            if (mRealObject == null)
            {
                // The property starts empty from the stored descriptor; the switch below then
                // writes the stored value into it.
                mRealObject = AnyPropertyBuilder.CreateAnyProperty(mType, mType.DotNetType);
                switch (mType.TypeCategory)
                {
                    case TypeCategory.Primitive:
                        Type type = mType.DotNetType;
                        // Each cast unboxes, so the stored value must be boxed as exactly this
                        // type; a boxed int for a short property throws InvalidCastException.
                        if (type.Equals(typeof(bool))) mRealObject.SetBoolean((bool)mValue);
                        else if (type.Equals(typeof(char))) mRealObject.SetChar((char)mValue);
                        else if (type.Equals(typeof(byte))) mRealObject.SetByte((byte)mValue);
                        else if (type.Equals(typeof(short))) mRealObject.SetShort((short)mValue);
                        else if (type.Equals(typeof(int))) mRealObject.SetInt((int)mValue);
                        else if (type.Equals(typeof(long))) mRealObject.SetLong((long)mValue);
                        else if (type.Equals(typeof(float))) mRealObject.SetFloat((float)mValue);
                        else if (type.Equals(typeof(double))) mRealObject.SetDouble((double)mValue);
                        break;
                    case TypeCategory.Enumeration:
                        // The number goes back through SetInt, which checks it against the
                        // enumeration's range.
                        mRealObject.SetInt(((ApiEnum)mValue).Value);
                        break;
                    case TypeCategory.NamedValues:
                        mRealObject.SetNamedValues((NVPrimitiveNamedValues)mValue);
                        break;
                    case TypeCategory.ValueTypeCollection:
                        mRealObject.SetValues((IEnumerable)mValue);
                        break;
                }
            }
            return mRealObject;
        }

        [NonSerialized]
        private IAnyProperty mRealObject;
        [NonSerialized]
        private TypeInfo mType;
        [NonSerialized]
        private object mValue;
    }
}
