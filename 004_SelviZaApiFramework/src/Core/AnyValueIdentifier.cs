namespace SelviZa.ApiFramework.Core
{
	
	using System.Runtime.Serialization;
	using static NVNamedValues;
	
	/////////////////////////////////////////////////////////////////////////////////
	////// <summary>An AnyValue decorator that contains a non-null Identifier.</summary>
	internal class AnyValueIdentifier : AnyValue
	{
		/// <summary>
		/// Null only between the default constructor and Deserialize; GetHashCode and Equals still
		/// tolerate null so an unrestored holder can be hashed and compared.
		/// </summary>
		private Identifier mValue;		// non-null Identifier
		
		/// <summary>Default constructor.</summary>
		public AnyValueIdentifier() { }		// used during deserialization
		/// <summary>Constructor initializing the value.</summary>
		/// <param name="value">The non-null Identifier.</param>
		public AnyValueIdentifier(Identifier value) { this.mValue = value; }
		
		// public AnyValue overrides
		
		/// <summary>Gets the internal value.</summary>
		public override object GetValue() { return this.mValue; }
		/// <summary>Sets the internal value.</summary>
		/// <param name="value">Must be reference to non-null Identifier.</param>
		public override void SetValue(object value) { this.mValue = (Identifier)value; }
		
		// Object overrides
		
		/// <summary>Override of Object.GetHashCode.</summary>
		public override int GetHashCode() { return (this.mValue == null) ? 0 : this.mValue.GetHashCode(); }
		/// <summary>Override of Object.Equals.</summary>
		/// <param name="obj">AnyValue (null, this, or other).</param>
		/// <returns>true if equal, false if not.</returns>
		public override bool Equals(object obj)
		{
			// Same instance is equal without touching mValue, so a holder always equals itself
			// even when its value is null.
			if (object.ReferenceEquals(obj, this)) {
				return true;
			}
			AnyValueIdentifier other;
			// Only another AnyValueIdentifier can be equal; an AnyValueBoxedInt or other holder
			// never matches, whatever it holds.
			if ((other = obj as AnyValueIdentifier) != null) {
				// Covers both values null as well as a shared Identifier instance.
				if (object.ReferenceEquals(this.mValue, other.mValue)) {
					return true;
				} else if (this.mValue != null) {
					// this.mValue is non-null here, so Identifier.Equals receives other.mValue,
					// which may be null.
					return this.mValue.Equals(other.mValue);
				}
			}
			// Reached for a null or foreign obj, and when only this.mValue is null.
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
			// The entry key is name as text; Deserialize must read back with the same key.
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
			// Cast and requested type must stay Identifier to match what Serialize stored under
			// this key.
			this.mValue = (Identifier)info.GetValue(name.ToString(), typeof(Identifier));
		}
	}
}
