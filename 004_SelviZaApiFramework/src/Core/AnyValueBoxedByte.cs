/*
 * Holds a nullable byte as an AnyValue. SetValue and SetByte store it, GetValue returns it boxed
 * (null when empty), and Serialize and Deserialize write and read it under the string form of the
 * given name.
 */
namespace SelviZa.ApiFramework.Core
{
	using System;
	
	using System.Runtime.Serialization;
	
	using SelviZa.Exceptions;
	
	using System.Security.Permissions;
	
	/// <summary>
	/// This class implements AnyValue using a boxed byte type.
	/// </summary>
	/// <seealso cref="SelviZa.ApiFramework.Core.NVNamedValues.AnyValue"/>
	internal class AnyValueBoxedByte : NVNamedValues.AnyValue
	{
		#region Constructor

		/// <summary>
		/// See base class.
		/// </summary>
		public AnyValueBoxedByte()
		{
		}

		/// <summary>
		/// Construcs an instance holding the specified value.
		/// </summary>
		/// <param name="value" />
		public AnyValueBoxedByte(byte? value)
		{
			mValue = value;
		}
		
		#endregion

		public override object GetValue()
		{
			return mValue;
		}

		public override void SetValue(object value)
		{
			// A null input clears the value. Any other object goes to the base SetPrimitive.
			if (value == null)
			{
				mValue = null;
			}
			else
			{
				SetPrimitive(value);
			}
		}

		public override void SetByte(byte value)
		{
			mValue = value;
		}

		public override int GetHashCode()
		{
			// An empty value hashes to 0.
			return (mValue == null) ? 0 : mValue.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			AnyValueBoxedByte obj2 = obj as AnyValueBoxedByte;
			// Only another AnyValueBoxedByte can compare equal. The lifted == on byte? is true
			// when both are empty or both hold the same byte.
			return ((obj2 != null) && ((mValue == obj2.mValue) || ((mValue != null) && mValue.Equals(obj2.mValue))));
		}

		/// <summary>
		/// LinkDemand requires the immediate caller to hold the SerializationFormatter permission.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		override public void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
		{
			info.AddValue(name.ToString(), mValue);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		override public void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
		{			
			// Reading back as byte? restores an empty value as null as well as a stored byte.
			mValue = (byte?)info.GetValue(name.ToString(), typeof(byte?));
		}

		private byte? mValue = default(byte?);
	}
}
