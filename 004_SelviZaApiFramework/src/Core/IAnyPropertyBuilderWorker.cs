using System;
using System.Collections;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Creates the any property classes behind AnyPropertyBuilder.
	/// </summary>
	public interface IAnyPropertyBuilderWorker
	{
		/// <summary>
		/// Overloads that take only type information build a property of that type; the others take
		/// the value to hold.
		/// </summary>
		IAnyProperty CreateAnyProperty(TypeInfo containedType);

		IAnyProperty CreateAnyProperty(TypeInfo containedType, Type dotNetContainedType);

		IAnyProperty CreateAnyProperty(NVPrimitiveNamedValues contained);

		/// <summary>
		/// An enumerable or an enumeration value does not carry its own type information, so these
		/// overloads take it alongside.
		/// </summary>
		IAnyProperty CreateAnyProperty(IEnumerable contained, TypeInfo type);

		IAnyProperty CreateAnyProperty(bool contained);

		IAnyProperty CreateAnyProperty(char contained);

		IAnyProperty CreateAnyProperty(byte contained);

		IAnyProperty CreateAnyProperty(short contained);

		IAnyProperty CreateAnyProperty(int contained);

		IAnyProperty CreateAnyProperty(long contained);

		IAnyProperty CreateAnyProperty(float contained);

		IAnyProperty CreateAnyProperty(double contained);

		IAnyProperty CreateAnyProperty(ApiEnum contained, TypeInfo type);
	}
}
