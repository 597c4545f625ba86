namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Named values that take new fields at run time (the *Ex classes).
	/// </summary>
	public interface IDynamicNamedValues
	{
		/// <summary>Adds a field of the given type, nullable as the type is, and sets its value.</summary>
		void AddField(Identifier name, TypeInfo type, object value);

		/// <summary>Adds a field as described and sets its value.</summary>
		void AddField(FieldDescription description, object value);

		/// <summary>Adds a boolean field and sets its value.</summary>
		void AddField(Identifier name, bool value);

		/// <summary>Adds a byte field and sets its value.</summary>
		void AddField(Identifier name, byte value);

		/// <summary>Adds a char field and sets its value.</summary>
		void AddField(Identifier name, char value);

		/// <summary>Adds a short field and sets its value.</summary>
		void AddField(Identifier name, short value);

		/// <summary>Adds an int field and sets its value.</summary>
		void AddField(Identifier name, int value);

		/// <summary>Adds a long field and sets its value.</summary>
		void AddField(Identifier name, long value);

		/// <summary>Adds a float field and sets its value.</summary>
		void AddField(Identifier name, float value);

		/// <summary>Adds a double field and sets its value.</summary>
		void AddField(Identifier name, double value);
	}
}
