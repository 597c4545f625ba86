/*
 * Wraps one Timestamp in the generic AnyValue shape so NVNamedValues can read, write, compare,
 * clone and serialize it like any other field value. Equality and hashing follow the wrapped
 * Timestamp, and serialization stores it under the field's name.
 */
namespace SelviZa.ApiFramework.Core
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// AnyValue objects hold a value of a .NET object in the generic way, used in NVNamedValues
	/// </summary>
	internal class AnyValueTimestamp : NVNamedValues.AnyValue
	{
		private Timestamp mValue;

		public AnyValueTimestamp()
		{
			// empty
		}

		public AnyValueTimestamp(Timestamp value)
		{
			mValue = value;
		}

		public override object GetValue()
		{
			return mValue;
		}

		public override void SetValue(object value)
		{
			// A value of any other type makes the cast throw InvalidCastException, and mValue
			// keeps its old value.
			mValue = (Timestamp)value;
		}

		public override object Clone()
		{
			// Shallow copy: the clone's mValue field holds what this one holds, with no separate
			// copy of the Timestamp made.
			return MemberwiseClone();
		}

		public override int GetHashCode()
		{
			return (mValue == null) ? 0 : mValue.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(obj, this))
			{
				return true;
			}
			AnyValueTimestamp anyValue = obj as AnyValueTimestamp;
			if (anyValue != null)
			{
				// Covers two wrappers of the same Timestamp and two empty wrappers; otherwise
				// mValue.Equals decides, and a null mValue here falls through to false.
				if (object.ReferenceEquals(mValue, anyValue.mValue))
				{
					return true;
				}
				if (mValue != null)
				{
					return mValue.Equals(anyValue.mValue);
				}
			}
			return false;
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
			 Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
		{
			info.AddValue(name.ToString(), mValue);
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
			 Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
		{
			mValue = (Timestamp)info.GetValue(name.ToString(), typeof(Timestamp));
		}
	}
}
