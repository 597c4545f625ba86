namespace SelviZa.ApiFramework.Core
{
	
	using System.Runtime.Serialization;
	using static NVNamedValues;
	
	/////////////////////////////////////////////////////////////////////////////////
	////// <summary>An AnyValue decorator that contains a nullable int.</summary>
	internal class AnyValueBoxedInt : AnyValue
	{
		/// <summary>
		/// Null means no value; narrower inputs are widened to int.
		/// </summary>
		private int? mValue;		// boxed non-null primitive value
		
		/// <summary>Default constructor.</summary>
		public AnyValueBoxedInt() { }		// used during deserialization
		/// <summary>Constructor initializing the value.</summary>
		/// <param name="value">null or a reference to a non-null int.</param>
		public AnyValueBoxedInt(int? value) { this.mValue = value; }
		
		// public AnyValue overrides
		
		/// <summary>Gets the internal value.</summary>
		/// <returns>null or a reference to a non-null int.</returns>
		public override object GetValue() { return this.mValue; }
		/// <summary>Sets the internal value.</summary>
		/// <param name="value">null, or a primitive value accepted by SetPrimitive.</param>
		public override void SetValue(object value)
		{
			// Null clears the value here, since SetPrimitive is given only non-null input.
			if (value == null) {
				this.mValue = null;
			} else {
				// SetPrimitive routes the boxed value to one of the typed setters below; no long
				// setter is overridden here, so a long takes whatever path AnyValue provides.
				this.SetPrimitive(value);
			}
		}
		
		// setters
		
		/// <summary>Sets the internal value of this class, the boxed int value.</summary>
		public override void SetShort(short value) { this.mValue = value; }
		/// <summary>
		/// byte and short widen to int without loss, e.g. byte 200 is stored as 200.
		/// </summary>
		public override void SetByte(byte value) { this.mValue = value; }
		public override void SetInt(int value) { this.mValue = value; }
		/// <summary>
		/// Stores the enumeration's Value field, so only the number is kept and compared.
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
			AnyValueBoxedInt other;
			if ((other = obj as AnyValueBoxedInt) != null) {
				// A nullable's Equals does not throw on null: both null are equal, and null
				// against 3 is false.
				return this.mValue.Equals(other.mValue);
			}
			// A holder of another type never matches, even for the same number.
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
			// The int? is stored as it is, null included, under the name's text.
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
			// Cast and requested type must stay int? to match Serialize; a stored null comes back
			// as null.
			this.mValue = (int?)info.GetValue(name.ToString(), typeof(int?));
		}
	}
}
