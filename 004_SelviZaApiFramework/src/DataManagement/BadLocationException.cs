using System;
using System.Reflection;
using System.Runtime.Serialization;

#region Using SelviZa.ApiFramework

using SelviZa.ApiFramework.Core;

#endregion

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Thrown when a location cannot be used: it is malformed, or no data can be stored or found
	/// there.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class BadLocationException : DataManagementException
	{
		/// <summary>
		/// <para>Initializes a new instance of the <see cref="BadLocationException"/>.</para>
		/// </summary>
		public BadLocationException()
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="BadLocationException"/>.</para>
		/// </summary>
		/// <param name="message">
		/// <para>Message with detail information describing the error cause. Will be included in the error log.</para>
		/// </param>
		public BadLocationException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="BadLocationException"/>.</para>
		/// </summary>
		/// <param name="message">
		/// <para>Message with detail information describing the error cause. Will be included in the error log.</para>
		/// </param>
		/// <param name="innerException">
		/// <para>Reference to exception, that raised the error, if any.</para>
		/// </param>
		public BadLocationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="BadLocationException"/>.</para>
		/// <para>Constructor used for deserialization, so needs to be "protected".</para>
		/// </summary>
		/// <param name="info">
		/// <para>Serialization information.</para>
		/// </param>
		/// <param name="context">
		/// <para>Streaming context of the serialization.</para>
		/// </param>
		protected BadLocationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
