using System;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Names the concrete type of a field used in a server response (return value, property, argument)
	/// where the declared .NET type is only an interface
	/// </summary>
	[AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
	public sealed class FieldTypeAttribute : Attribute
	{
		private string mTypeName;
		private string mApiTypeName;

		/// <summary>
		/// Contructs a FieldType attribute
		/// </summary>
		/// <param name="typeName">The .NET name of the field's type</param>
		/// <param name="apiTypeName">The explicit (API) type name of the field's type</param>
		public FieldTypeAttribute(string typeName, string apiTypeName)
		{
			mTypeName = typeName;
			mApiTypeName = apiTypeName;
		}

		/// <summary>
		/// Contructs a FieldType attribute for a type that has no explicit (API) type name
		/// </summary>
		/// <param name="typeName">The .NET name of the field's type</param>
		public FieldTypeAttribute(string typeName)
			: this(typeName, null)
		{
		}

		/// <summary>
		/// The .NET name of the field's type
		/// </summary>
		public string TypeName { get { return mTypeName; } }

		/// <summary>
		/// The explicit (API) type name of the field's type, or null
		/// </summary>
		public string ApiTypeName { get { return mApiTypeName; } }
	}
}
