using System;
using System.Runtime.Serialization;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Analyses {
	
	/// <summary>
	/// Thrown by methods of the Analysis API if a parameter or
	/// its combination with other parameters is illegal.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class IllegalOptionException : IllegalArgumentException {
		
		/// <see cref="IllegalArgumentException()"/>
		public IllegalOptionException() {}
		
		/// <see cref="IllegalArgumentException(String)"/>
		public IllegalOptionException(string message) : base(message) {}
		
		/// <see cref="IllegalArgumentException(String, Exception)"/>
		public IllegalOptionException(string message, Exception innerException) : base(message, innerException) {}
		
		/// <see cref="IllegalArgumentException(SerializationInfo, StreamingContext)"/>
		protected IllegalOptionException(SerializationInfo info, StreamingContext context) : base(info, context) {}

	}
}
