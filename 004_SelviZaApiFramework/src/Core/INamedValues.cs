namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// A container that stores several values indexed by identifiers.
	/// </summary>
	public interface INamedValues
	{
		/// <summary>The type of the container, with its fields.</summary>
		TypeInfo TypeInfo { get; }

		/// <summary>The index of the field with the given name.</summary>
		int GetIndexByName(Identifier name);

		/// <summary>Whether a field of the given name exists.</summary>
		bool HasNamedField(Identifier name);

		/// <summary>The name of the field at the given index.</summary>
		Identifier GetNameByIndex(int index);

		/// <summary>The value of the field at the given index.</summary>
		object GetValueByIndex(int index);

		/// <summary>Sets the value of the field at the given index.</summary>
		void SetValueByIndex(int index, object value);

		/// <summary>The value of the field with the given name.</summary>
		object GetValueByName(Identifier name);

		/// <summary>Sets the value of the field with the given name.</summary>
		void SetValueByName(Identifier name, object value);

		/// <summary>A copy of the container.</summary>
		object Clone();
	}
}
