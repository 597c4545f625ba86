using System;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// An attribute used by a class to declare the direct type information related to a class
	/// </summary>
	/// <remarks>
	/// This attribute is deliberately designed to be code generation friendly, and to that end it only
	/// contains the explicit type name, the type category and the truncatable type.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
	public sealed class TypeInfoAttribute : Attribute
	{
		/// <summary>
		/// Values are kept exactly as passed to the constructor; no property can change them
		/// afterwards, so the attribute's data is fixed once applied.
		/// </summary>
		private string mTypeName;
		private TypeCategory mTypeCategory;
		private string mTruncatableType;

		/// <summary>
		/// Contructs a TypeInfo attribute
		/// </summary>
		/// <param name="typeName">The explicit type name</param>
		/// <param name="typeCategory">The type's type category</param>
		/// <param name="truncatableType">The truncatable type that this class can truncate to</param>
		/// <seealso cref="IRTypeInfo"/>
		public TypeInfoAttribute(string typeName, TypeCategory typeCategory, string truncatableType)
		{
			// The constructor checks nothing, so a null type name or truncatable type is stored
			// and later returned as null.
			mTypeName = typeName;
			mTypeCategory = typeCategory;
			// The truncatable type is a type name string rather than a Type, which keeps the
			// attribute usable from generated code without a type reference.
			mTruncatableType = truncatableType;
		}

		/// <summary>
		/// Contructs a TypeInfo attribute for a type that truncates to no other type
		/// </summary>
		/// <param name="typeName">The explicit type name</param>
		/// <param name="typeCategory">The type's type category</param>
		public TypeInfoAttribute(string typeName, TypeCategory typeCategory)
			: this(typeName, typeCategory, null)
		{
		}

		/// <summary>
		/// The explicit type name
		/// </summary>
		/// <seealso cref="TypeInfoAttribute"/>
		/// <seealso cref="IRTypeInfo"/>
		public string TypeName { get { return mTypeName; } }

		/// <summary>
		/// The type's type category
		/// </summary>
		/// <seealso cref="TypeInfoAttribute"/>
		/// <seealso cref="IRTypeInfo"/>
		/// <seealso cref="TypeCategory"/>
		public TypeCategory TypeCategory { get { return mTypeCategory; } }

		/// <summary>
		/// The truncatable type that this class can truncate to
		/// </summary>
		/// <seealso cref="TypeInfoAttribute"/>
		/// <seealso cref="IRTypeInfo"/>
		public string TruncatableType { get { return mTruncatableType; } }
	}
}
