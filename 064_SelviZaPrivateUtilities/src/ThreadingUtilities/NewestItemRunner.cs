using System;
using System.Threading;
using SelviZa.Exceptions;

namespace SelviZa.ThreadingUtilities
{
	/// <summary>
	/// Runs work items one at a time on its own background thread. Only the newest item waiting
	/// is run: queueing an item replaces one that has not started yet.
	/// </summary>
	public class NewestItemRunner : IDisposable
	{
		private readonly object _Lock = new object();
		private readonly Thread _Thread;
		private Action _Pending;
		private bool _IsDisposed;

		public NewestItemRunner(string threadName)
		{
			_Thread = new Thread(Run);
			_Thread.Name = threadName;
			_Thread.IsBackground = true;
			_Thread.Start();
		}

		/// <summary>
		/// Queues an item in place of any item still waiting.
		/// </summary>
		/// <exception cref="ObjectDisposedException">after Dispose</exception>
		public void QueueItem(Action item)
		{
			lock (_Lock)
			{
				if (_IsDisposed)
				{
					throw new ObjectDisposedException(_Thread.Name);
				}
				_Pending = item;
				Monitor.PulseAll(_Lock);
			}
		}

		/// <summary>
		/// Drops the item waiting, if any; an item already running goes on.
		/// </summary>
		public void Cancel()
		{
			lock (_Lock)
			{
				_Pending = null;
			}
		}

		/// <summary>
		/// Drops the item waiting and ends the thread after the item running, if any; waits for
		/// that unless called from the item itself.
		/// </summary>
		public void Dispose()
		{
			lock (_Lock)
			{
				if (_IsDisposed)
				{
					return;
				}
				_IsDisposed = true;
				_Pending = null;
				Monitor.PulseAll(_Lock);
			}
			if (Thread.CurrentThread != _Thread)
			{
				_Thread.Join();
			}
		}

		private void Run()
		{
			while (true)
			{
				Action item;
				lock (_Lock)
				{
					while (_Pending == null && !_IsDisposed)
					{
						Monitor.Wait(_Lock);
					}
					if (_IsDisposed)
					{
						return;
					}
					item = _Pending;
					_Pending = null;
				}

				try
				{
					item();
				}
				catch (Exception e)
				{
					LanmeRel.Log(e);
				}
			}
		}
	}
}
