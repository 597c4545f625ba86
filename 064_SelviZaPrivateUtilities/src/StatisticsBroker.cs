namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// The statistics gathered while a data source is shown: the named profiling timers.
	/// </summary>
	public static class StatisticsBroker
	{
		/// <summary>
		/// Forgets the statistics gathered so far.
		/// </summary>
		public static void Clear()
		{
			Timer.ResetTimer();
		}
	}
}
