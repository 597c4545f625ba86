using System;
using System.Runtime.Serialization;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core {

	/// <summary>
	/// Thrown by methods of the API if an attempt is made to
	/// convert the <see cref="PrimitiveNamedValues.NVString APINamedValuesString"/>
	/// representatin of an enumeration to its corresponding
	/// enumeration, but no such value exists.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NoSuchValueException : IllegalArgumentException {
		
		/// <see cref="IllegalArgumentException()"/>
		public NoSuchValueException() {}
		
		/// <see cref="IllegalArgumentException(String)"/>
		public NoSuchValueException(string message) : base(message) {}
		
		/// <see cref="IllegalArgumentException(String, Exception)"/>
		public NoSuchValueException(string message, Exception innerException) : base(message, innerException) {}
		
		/// <see cref="IllegalArgumentException(SerializationInfo, StreamingContext)"/>
		protected NoSuchValueException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
