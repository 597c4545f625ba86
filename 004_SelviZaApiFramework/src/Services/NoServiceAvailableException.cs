using System;
using System.Reflection;
using SelviZa.Exceptions;
using System.Runtime.Serialization;

namespace SelviZa.ApiFramework.Services
{
	/// <summary>
	/// Thrown when trying to obtain a <see cref="IApiService">Service</see> which is not available.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers=true)]
	public class NoServiceAvailableException : LGException
	{
		/// <summary>
		/// Initializes a new instance of the NoServiceAvailableException class.
		/// </summary>
		public NoServiceAvailableException() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the NoServiceAvailableException class with a 
		/// specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public NoServiceAvailableException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the NoServiceAvailableException class with a specified 
		/// error message and a reference to the inner exception that is the cause of this 
		/// exception. 
		/// </summary>
		/// <param name="message">The error message that explains the reason for the 
		/// exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception. 
		/// If the innerException parameter is not a null reference, the current exception is 
		/// raised in a catch block that handles the inner exception.</param>
		public NoServiceAvailableException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the NoServiceAvailableException class with serialized 
		/// data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data about 
		/// the exception being thrown.</param>
		/// <param name="context">The StreamingContext that contains contextual information about 
		/// the source or destination.</param>
		protected NoServiceAvailableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
