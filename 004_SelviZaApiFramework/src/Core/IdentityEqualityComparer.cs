using System.Collections;
using System.Runtime.CompilerServices;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Compares objects by reference and hashes them by identity.
	/// </summary>
	class IdentityEqualityComparer : IEqualityComparer
	{
		public new bool Equals(object x, object y)
		{
			return object.ReferenceEquals(x, y);
		}

		public int GetHashCode(object obj)
		{
			return RuntimeHelpers.GetHashCode(obj);
		}
	}
}
