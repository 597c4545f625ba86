/*
 * Declares a serializable exception for failed data reads or writes, and each constructor only
 * forwards its arguments to DataManagementException.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Thrown when an error occured while reading or writing data.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class IOFailureException : DataManagementException
	{
		public IOFailureException() : base() {}
		public IOFailureException(string message) : base(message) {}
		public IOFailureException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Runtime serialization calls this to rebuild an instance from stored data.
		/// </summary>
		protected IOFailureException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
