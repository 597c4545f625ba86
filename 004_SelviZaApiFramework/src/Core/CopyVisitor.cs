using System.Collections;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Remembers the copies already made while cloning an object graph, so shared references are
	/// copied once and cycles end.
	/// </summary>
	class CopyVisitor
	{
		/// <summary>
		/// Keyed by reference identity, so overridden Equals or GetHashCode on visited objects cannot
		/// merge distinct instances.
		/// </summary>
		Hashtable mKnown = new Hashtable(new IdentityEqualityComparer());

		public CopyVisitor()
		{
		}

		/// <summary>
		/// Gets the copy made of an original.
		/// </summary>
		/// <param name="original">The original object.</param>
		/// <returns>The copy, or null if no copy is known.</returns>
		public object GetKnownCopy(object original)
		{
			return mKnown[original];
		}

		/// <summary>
		/// Records the copy made of an original.
		/// </summary>
		/// <param name="original">The original object.</param>
		/// <param name="copy">Its copy.</param>
		public void SetKnownCopy(object original, object copy)
		{
			mKnown[original] = copy;
		}
	}
}
