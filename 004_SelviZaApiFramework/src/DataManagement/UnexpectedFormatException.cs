using System;
using System.Reflection;
using System.Runtime.Serialization;

#region Using SelviZa.ApiFramework

using SelviZa.ApiFramework.Core;

#endregion

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// <para>Indicates problems processing persistence data.</para>
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class UnexpectedFormatException : DataManagementException
	{
		/// <summary>
		/// <para>Initializes a new instance of the <see cref="UnexpectedFormatException"/>.</para>
		/// </summary>
		public UnexpectedFormatException()
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="UnexpectedFormatException"/>.</para>
		/// </summary>
		/// <param name="message">
		/// <para>Message with detail information describing the error cause. Will be included in the error log.</para>
		/// </param>
		public UnexpectedFormatException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="UnexpectedFormatException"/>.</para>
		/// </summary>
		/// <param name="message">
		/// <para>Message with detail information describing the error cause. Will be included in the error log.</para>
		/// </param>
		/// <param name="innerException">
		/// <para>Reference to exception, that raised the error, if any.</para>
		/// </param>
		public UnexpectedFormatException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="UnexpectedFormatException"/>.</para>
		/// <para>Constructor used for deserialization, so needs to be "protected".</para>
		/// </summary>
		/// <param name="info">
		/// <para>Serialization information.</para>
		/// </param>
		/// <param name="context">
		/// <para>Streaming context of the serialization.</para>
		/// </param>
		protected UnexpectedFormatException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
