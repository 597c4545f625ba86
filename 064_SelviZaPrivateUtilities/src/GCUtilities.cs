using System;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Garbage collector figures and calls.
	/// </summary>
	public static class GCUtilities
	{
		/// <summary>
		/// Objects of this many bytes or more go to the large object heap.
		/// </summary>
		public const int SmallObjectMaxByteCount = 85000;

		/// <summary>
		/// Collects all generations now; with <paramref name="waitForFinalizers"/> also runs the
		/// pending finalizers and collects what they released.
		/// </summary>
		public static void ForceGC(bool waitForFinalizers)
		{
			GC.Collect();
			if (waitForFinalizers)
			{
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}
	}
}
