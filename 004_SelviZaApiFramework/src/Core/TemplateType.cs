namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// The template of a parameterized type described by type information.
	/// </summary>
	public enum TemplateType
	{
		/// <summary>The type is not a parameterized type.</summary>
		NotATemplate,
		/// <summary>A list of primitive named values of one type (IUniformValuesList&lt;T&gt;).</summary>
		UniformValuesList,
		/// <summary>A collection of values (ICollection&lt;T&gt;).</summary>
		Values,
		/// <summary>A list of values (IList&lt;T&gt;).</summary>
		ValuesList,
		/// <summary>Named values boxed under their type.</summary>
		BoxedTypedNamedValues,
		/// <summary>An iterator over primitive named values of one type (IVUniformIterator&lt;T&gt;).</summary>
		UniformRemotableIterator,
		/// <summary>A remotable list of primitive named values of one type (IRUniformList&lt;T&gt;).</summary>
		UniformList,
		/// <summary>A remotable collection of primitive named values of one type (IRUniformCollection&lt;T&gt;).</summary>
		UniformCollection,
		/// <summary>A remotable collection (IRCollection&lt;T&gt;).</summary>
		Collection,
		/// <summary>A remotable list (IRList&lt;T&gt;).</summary>
		List,
		/// <summary>An iterator (IVIterator&lt;T&gt;).</summary>
		RemotableIterator
	}
}
