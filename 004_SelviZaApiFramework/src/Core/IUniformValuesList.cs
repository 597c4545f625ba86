using System.Collections;
using System.Collections.Generic;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// The part of a uniform values list that does not depend on its member class: a list of
	/// primitive named values that all have the same member type.
	/// </summary>
	public interface IUniformValuesListBase : IEnumerable
	{
		/// <summary>The number of members.</summary>
		int Count { get; }

		/// <summary>The type of every member.</summary>
		TypeInfo MemberType { get; }

		/// <summary>
		/// A read-only view of one field of every member, as a list of that field's values.
		/// </summary>
		/// <param name="index">The field index in the member type.</param>
		IEnumerable SliceByIndex(int index);

		/// <summary>
		/// A read-only view of one field of every member, as a list of that field's values.
		/// </summary>
		/// <param name="name">The field name in the member type.</param>
		IEnumerable SliceByName(Identifier name);

		/// <summary>Writes all members in list order.</summary>
		void Serialize(PrimitiveNamedValuesSerializer serializer);

		/// <summary>Reads all members in list order into the existing members.</summary>
		void Deserialize(PrimitiveNamedValuesDeserializer deserializer);
	}

	/// <summary>
	/// A list of primitive named values that all have the same member type.
	/// </summary>
	/// <typeparam name="T">The member class.</typeparam>
	public interface IUniformValuesList<T> : IList<T>, IUniformValuesListBase
	{
		/// <summary>The number of members.</summary>
		new int Count { get; }
	}
}
