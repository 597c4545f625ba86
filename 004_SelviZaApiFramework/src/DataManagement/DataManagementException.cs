using System;
using System.Reflection;
using System.Runtime.Serialization;

using SelviZa.Exceptions;

#region Using SelviZa.ApiFramework

using SelviZa.ApiFramework.Core;

#endregion

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// <para>Indicates a data management problem.</para>
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class DataManagementException : global::SelviZa.Exceptions.LGException
	{
		/// <summary>
		/// <para>Initializes a new instance of the <see cref="DataManagementException"/>.</para>
		/// </summary>
		public DataManagementException()
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="DataManagementException"/>.</para>
		/// </summary>
		/// <param name="message">
		/// <para>Message with detail information describing the error cause. Will be included in the error log.</para>
		/// </param>
		public DataManagementException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="DataManagementException"/>.</para>
		/// </summary>
		/// <param name="message">
		/// <para>Message with detail information describing the error cause. Will be included in the error log.</para>
		/// </param>
		/// <param name="innerException">
		/// <para>Reference to exception, that raised the error, if any.</para>
		/// </param>
		public DataManagementException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="DataManagementException"/>.</para>
		/// <para>Constructor used for deserialization, so needs to be "protected".</para>
		/// </summary>
		/// <param name="info">
		/// <para>Serialization information.</para>
		/// </param>
		/// <param name="context">
		/// <para>Streaming context of the serialization.</para>
		/// </param>
		protected DataManagementException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
