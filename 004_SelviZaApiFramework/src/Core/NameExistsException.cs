using System;
using System.Runtime.Serialization;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Thrown by methods of the API if an illegal parameter is
	/// passed to a method, where the name of a named value
	/// (field) or a type is given as a string (<code>char*</code>)
	/// and such a name of the field or type already exists.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NameExistsException : IllegalArgumentException
	{
		/// <see cref="IllegalArgumentException()"/>
		public NameExistsException() {}
		
		/// <see cref="IllegalArgumentException(String)"/>
		public NameExistsException(string message) : base(message) {}
		
		/// <see cref="IllegalArgumentException(String, Exception)"/>
		public NameExistsException(string message, Exception innerException) : base(message, innerException) {}
		
		/// <see cref="IllegalArgumentException(SerializationInfo, StreamingContext)"/>
		protected NameExistsException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
