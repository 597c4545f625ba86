namespace SelviZa.ApiFramework.Core
{
	
	using System.Runtime.Serialization;
	using static NVNamedValues;
	
	/////////////////////////////////////////////////////////////////////////////////
	////// <summary>An AnyValue decorator that contains a nullable long.</summary>
	internal class AnyValueBoxedLong : AnyValue
	{
		/// <summary>
		/// Null means no value; any assigned number is widened to long.
		/// </summary>
		private long? mValue;		// boxed non-null primitive value
		
		/// <summary>Default constructor.</summary>
		public AnyValueBoxedLong() { }		// used during deserialization
		/// <summary>Constructor initializing the value.</summary>
		/// <param name="value">null or a reference to a non-null long.</param>
		public AnyValueBoxedLong(long? value) { this.mValue = value; }
		
		// public AnyValue overrides
		
		/// <summary>Gets the internal value.</summary>
		/// <returns>null or a reference to a non-null long.</returns>
		public override object GetValue() { return this.mValue; }
		/// <summary>Sets the internal value.</summary>
		/// <param name="value">null, or a primitive value accepted by SetPrimitive.</param>
		public override void SetValue(object value)
		{
			// Null clears the value here, since SetPrimitive is given only non-null input.
			if (value == null) {
				this.mValue = null;
			} else {
				// SetPrimitive routes the boxed value to one of the typed setters below.
				this.SetPrimitive(value);
			}
		}
		
		// setters
		
		/// <summary>Sets the internal value of this class, the boxed long value.</summary>
		public override void SetShort(short value) { this.mValue = value; }
		/// <summary>
		/// byte, short and int widen to long without loss, e.g. int -5 is stored as -5L.
		/// </summary>
		public override void SetByte(byte value) { this.mValue = value; }
		public override void SetInt(int value) { this.mValue = value; }
		public override void SetLong(long value) { this.mValue = value; }
		/// <summary>
		/// Stores the enumeration's Value field, so equality and serialization see only the number.
		/// </summary>
		public override void SetApiEnum(ApiEnum value) { this.mValue = value.Value; }
		
		// Object overrides
		
		/// <summary>Override of Object.GetHashCode.</summary>
		public override int GetHashCode() { return (this.mValue == null) ? 0 : this.mValue.GetHashCode(); }
		/// <summary>Override of Object.Equals.</summary>
		/// <param name="obj">AnyValue (null, this, or other).</param>
		/// <returns>true if equal, false if not.</returns>
		public override bool Equals(object obj)
		{
			AnyValueBoxedLong other;
			if ((other = obj as AnyValueBoxedLong) != null) {
				// A nullable's Equals does not throw on null: two nulls compare equal, and null
				// against 7L is false.
				return this.mValue.Equals(other.mValue);
			}
			// A holder of another type never matches, even for an equal number, e.g. an
			// AnyValueBoxedInt holding 7 against an AnyValueBoxedLong holding 7L.
			return false;
		}
		
		// AnyValue serialization
		
		/// <summary>Serializes the internal value.</summary>
		/// <param name="info">The info parameter of the <see cref="DictionaryCore.Serialize"/> method.</param>
		/// <param name="context">The context parameter of the <see cref="DictionaryCore.Serialize"/> method.</param>
		/// <param name="name">The name of the value, for use with <see cref="SerializationInfo.AddValue"/> method.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand
			, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
		{
			// The long? is stored as it is, null included, under the name's text.
			info.AddValue(name.ToString(), this.mValue);
		}
		
		/// <summary>Deserializes the internal value.</summary>
		/// <param name="info">The info parameter of the <see cref="DictionaryCore.Deserialize"/> method.</param>
		/// <param name="context">The context parameter of the <see cref="DictionaryCore.Deserialize"/> method.</param>
		/// <param name="name">The name of the value, for use with <see cref="SerializationInfo.GetValue"/> method.</param>
		/// <remarks>Deserialization tied to serialization.</remarks>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand
			, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
		{
			// Casting to long? lets a stored null come back as null.
			this.mValue = (long?)info.GetValue(name.ToString(), typeof(long?));
		}
	}
}
