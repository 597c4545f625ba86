/*
 * Holds one string as one of the value kinds NVNamedValues stores, hands it out as an untyped
 * object, compares it by string content, and writes or reads it through SerializationInfo under
 * the text of a given Identifier. SetValue casts its argument, so a non-string throws
 * InvalidCastException, while null is accepted and kept.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    internal class AnyValueString : NVNamedValues.AnyValue
    {
        private string mValue;

        public AnyValueString() { }
        public AnyValueString(string value)
        {
            mValue = value;
        }

        public override object GetValue()
        {
            return mValue;
        }

        public override void SetValue(object value)
        {
            // The cast lets null through, so mValue may be null; GetHashCode and Equals both allow
            // for that.
            mValue = (string)value;
        }

        public override object Clone()
        {
            // no analysis needed here, it is a true copy useing MemberwiseClone
            return MemberwiseClone();
        }

        public override int GetHashCode()
        {
            if (mValue == null)
            {
                // A null string hashes to 0, so two holders of null get equal hashes, which
                // matches Equals treating them as equal.
                return 0;
            }
            return mValue.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, this))
            {
                return true;
            }
            AnyValueString other = obj as AnyValueString;
            if (other != null)
            {
                // Catches both values being null, as well as the same string instance, before the
                // null check below.
                if (Object.ReferenceEquals(mValue, other.mValue))
                {
                    return true;
                }
                else if (mValue != null)
                {
                    // Only reached with a non-null mValue; if mValue is null and the other's is
                    // not, control falls through to false.
                    return mValue.Equals(other.mValue);
                }
            }
            return false;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            // The value is keyed by name.ToString(), so Deserialize must get an Identifier with
            // the same text to read it back.
            info.AddValue(name.ToString(), mValue);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
        {
            mValue = info.GetString(name.ToString());
        }
    }
}
