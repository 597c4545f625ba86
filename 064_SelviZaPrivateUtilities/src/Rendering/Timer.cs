using System;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Time readings.
	/// </summary>
	public static partial class Timer
	{
		private static readonly DateTime _Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// The system time in seconds since 1970-01-01 UTC, with the fraction of the second.
		/// </summary>
		public static double SystemTimeSeconds
		{
			get { return (DateTime.UtcNow - _Epoch).TotalSeconds; }
		}

		/// <summary>
		/// Starts the profiling timers afresh: forgets their times and call counts.
		/// </summary>
		public static void ResetTimer()
		{
			Timers.Clear();
		}
	}
}
