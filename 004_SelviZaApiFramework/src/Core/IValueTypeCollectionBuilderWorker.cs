using System;
using System.Collections;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Creates the collection classes that hold value type collections of a given type.
	/// </summary>
	public interface IValueTypeCollectionBuilderWorker
	{
		IEnumerable CreateCollection(TypeInfo type);

		IEnumerable CreateCollection(TypeInfo type, int capacity);

		IEnumerable CreateCollection(TypeInfo type, int capacity, Type dotNetType);

		IEnumerable CreateCollection(TypeInfo type, IEnumerable collection);

		IEnumerable CreateDefaultPrimitiveList(TypeInfo listType, int size);
	}
}
