using System.Collections;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// A single property value of any valid property type: a primitive, an enumeration, primitive
	/// named values or a list of values. Getters for a kind the property does not hold throw
	/// NoSuchValueException; setters for a kind it cannot take throw InvalidCastException.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.AnyProperty", TypeCategory.AnyProperty, null)]
	public interface IAnyProperty : IPrimitiveNamedValuesSerializable
	{
		/// <summary>The type of the contained value.</summary>
		TypeInfo TypeInfo { get; }

		/// <summary>The contained value as an object.</summary>
		object GetObject();

		IEnumerable GetValues();
		void SetValues(IEnumerable value);

		NVPrimitiveNamedValues GetNamedValues();
		void SetNamedValues(NVPrimitiveNamedValues value);

		bool GetBoolean();
		void SetBoolean(bool value);

		char GetChar();
		void SetChar(char value);

		byte GetByte();
		void SetByte(byte value);

		short GetShort();
		void SetShort(short value);

		int GetInt();
		void SetInt(int value);

		long GetLong();
		void SetLong(long value);

		float GetFloat();
		void SetFloat(float value);

		double GetDouble();
		void SetDouble(double value);
	}
}
