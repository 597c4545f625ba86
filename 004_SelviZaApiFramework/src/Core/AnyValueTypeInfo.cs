#if DEBUG
#else // !DEBUG
#pragma warning disable 1591
#endif
#region for publication

using System;
using System.Runtime.Serialization;

namespace SelviZa.ApiFramework.Core
{
    ////////////////////////////////////////////////////////////////////////////////
    // class AnyValueTypeInfo
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// An AnyValue that is an TypeInfo.
    /// </summary>
    internal class AnyValueTypeInfo : NVNamedValues.AnyValue
    {
        TypeInfo mValue;
        
        public AnyValueTypeInfo() {}

        public AnyValueTypeInfo(TypeInfo value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            return mValue;
        }
        
        public override void SetValue(object value)
        {
            mValue = (TypeInfo)value;
        }

        public override int GetHashCode()
        {
            if (mValue == null) {
                return 0;
            } else {
                return mValue.GetHashCode();
            }
        }
        
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this))
            {
                return true;
            }
            AnyValueTypeInfo other = obj as AnyValueTypeInfo;
            if (other != null && 
                (object.ReferenceEquals(mValue, other.mValue) ||
                 (mValue != null && mValue.Equals(other.mValue))))
            {
                return true;
            }
            return false;
        }

        #region Serialization

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            info.AddValue(name.ToString(), mValue);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = (TypeInfo)info.GetValue(name.ToString(), typeof(TypeInfo));
        }

        #endregion //Serialization
    }
}

#endregion //for publication
#pragma warning restore 1591
