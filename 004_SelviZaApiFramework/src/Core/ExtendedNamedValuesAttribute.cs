using System;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Marks a named values class whose instances can take fields beyond the ones its type
	/// declares (the *Ex classes).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ExtendedNamedValuesAttribute : Attribute
	{
	}
}
