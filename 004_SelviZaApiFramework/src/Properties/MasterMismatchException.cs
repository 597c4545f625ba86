/*
 * Data-management exception with no state of its own; each constructor passes its arguments
 * straight to the base, and the protected one supports deserialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;

using SelviZa.ApiFramework.DataManagement;

namespace SelviZa.ApiFramework.Properties
{
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class MasterMismatchException : DataManagementException
	{
		public MasterMismatchException()
		{ }

		public MasterMismatchException(string message)
			: base(message)
		{ }

		public MasterMismatchException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		protected MasterMismatchException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
