using System.Collections.Generic;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// The part of a uniform values list that does not depend on its member class: a list of
	/// primitive named values that all have the same member type.
	/// </summary>
	public interface IUniformValuesListBase
	{
		/// <summary>The number of members.</summary>
		int Count { get; }

		/// <summary>The type of every member.</summary>
		TypeInfo MemberType { get; }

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
