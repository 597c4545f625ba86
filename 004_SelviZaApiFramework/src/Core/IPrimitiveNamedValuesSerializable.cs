namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// A value that writes itself to, and reads itself from, the packed binary form of primitive
	/// named values.
	/// </summary>
	public interface IPrimitiveNamedValuesSerializable
	{
		/// <summary>Writes the value.</summary>
		void Serialize(PrimitiveNamedValuesSerializer serializer);

		/// <summary>Reads the value.</summary>
		void Deserialize(PrimitiveNamedValuesDeserializer deserializer);
	}
}
