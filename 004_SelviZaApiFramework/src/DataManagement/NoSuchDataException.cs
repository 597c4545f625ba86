/*
 * Declares a serializable exception for data that does not exist, and each constructor only
 * forwards its arguments to DataManagementException.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Thrown when data doesn't exists.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NoSuchDataException : DataManagementException
	{
		public NoSuchDataException() : base() {}
		public NoSuchDataException(string message) : base(message) {}
		public NoSuchDataException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Runtime serialization calls this to rebuild an instance from stored data.
		/// </summary>
		protected NoSuchDataException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
