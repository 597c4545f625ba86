using System;
using SelviZa.ApiFramework.Core;
using static SelviZa.ApiFramework.Core.NVNamedValues;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// This class implements a wrapper for a field description as <see cref="AnyValue"/> subclass.
    /// </summary>
    /// <remarks>
    /// The class is also responsible for serialization.
    /// </remarks>
#if INTERNALSPUBLIC
    public class AnyValueFieldDescription : AnyValue
#else
    internal class AnyValueFieldDescription : AnyValue
#endif
    {
        // Data member.
        /// <summary>
        /// Holds the field description data.
        /// </summary>
        private FieldDescription mValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AnyValueFieldDescription()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">value to be stored</param>
        public AnyValueFieldDescription(FieldDescription value)
        {
            mValue = value;
        }

        /// <summary>
        /// See <see cref="AnyValue.GetValue"/>.
        /// </summary>
        public override object GetValue()
        {
            return mValue;
        }

        /// <summary>
        /// See <see cref="AnyValue.SetValue"/>.
        /// </summary>
        public override void SetValue(object value)
        {
            mValue = (FieldDescription)value;
        }

        /// <summary>
        /// See <see cref="AnyValue.GetHashCode"/>.
        /// </summary>
        public override int GetHashCode()
        {
            if (mValue == null)
            {
                return 0;
            }
            return mValue.GetHashCode();
        }

        /// <summary>
        /// See <see cref="AnyValue.Equals(Object)"/>
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            AnyValueFieldDescription anyValueFieldDescription = obj as AnyValueFieldDescription;
            if (anyValueFieldDescription != null)
            {
                if (ReferenceEquals(mValue, anyValueFieldDescription.mValue))
                {
                    return true;
                }
                if (mValue != null)
                {
                    return mValue.Equals(anyValueFieldDescription.mValue);
                }
            }

            return false;
        }

        /// <summary>
        /// See <see cref="AnyValue.Serialize"/>.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        /// <summary>
        /// See <see cref="AnyValue.Deserialize"/>.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = (FieldDescription)info.GetValue(name.ToString(), typeof(FieldDescription));
        }
    }
}
