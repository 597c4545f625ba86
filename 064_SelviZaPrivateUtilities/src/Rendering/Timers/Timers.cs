using System.Collections.Generic;
using System.Diagnostics;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Named profiling timers. While Enabled is false (the default) nothing is timed.
	/// </summary>
	public static class Timers
	{
		private static readonly Dictionary<string, TimerAccumulator> _Timers = new Dictionary<string, TimerAccumulator>();
		private static volatile bool _Enabled;

		public static bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}

		/// <summary>
		/// Returns the accumulator of that name and, while Enabled, starts timing one call on it.
		/// </summary>
		public static TimerAccumulator Start(string name)
		{
			TimerAccumulator timer;
			lock (_Timers)
			{
				if (!_Timers.TryGetValue(name, out timer))
				{
					timer = new TimerAccumulator();
					_Timers.Add(name, timer);
				}
			}
			if (_Enabled)
			{
				timer.Start();
			}
			return timer;
		}

		/// <summary>
		/// Forgets all named accumulators.
		/// </summary>
		internal static void Clear()
		{
			lock (_Timers)
			{
				_Timers.Clear();
			}
		}
	}

	/// <summary>
	/// Adds up the time and the number of calls of one named timer.
	/// </summary>
	public class TimerAccumulator
	{
		private readonly Stopwatch _Stopwatch = new Stopwatch();
		private int _CallCount;

		/// <summary>
		/// The number of calls timed; callers may add calls that one timing covered.
		/// </summary>
		public int CallCount
		{
			get { return _CallCount; }
			set { _CallCount = value; }
		}

		internal void Start()
		{
			_CallCount++;
			_Stopwatch.Start();
		}

		/// <summary>
		/// Ends the timing begun by Timers.Start; the time adds to the total.
		/// </summary>
		public void Stop()
		{
			_Stopwatch.Stop();
		}
	}
}
