using System;
using System.Threading;

namespace SelviZa.ApiFramework.Core.Utilities.ServerSide
{
	/// <summary>
	/// Table data request specific remote progress monitor
	/// </summary>
	public class BasicRemoteProgressMonitor : RemoteProgressMonitor, IProgressUpdater
	{
		private ProgressState _CurrentState;
		private float _CurrentFractionDone;
		private bool _IsCanceled;

		private ProgressMonitorResultHolder _Result = new ProgressMonitorResultHolder();

		/// <summary>
		/// Client-side getter for the fraction done.
		/// </summary>
		protected override float InnerCurrentFractionDone
		{
			get { return _CurrentFractionDone; }
		}

		/// <summary>
		/// Client-side getter for the current state.
		/// </summary>
		protected override ProgressState InnerCurrentState
		{
			get { return _CurrentState; }
		}

		/// <summary>
		/// Update the progress state. This will signal the client side if needed.
		/// </summary>
		/// <param name="state">New state</param>
		/// <param name="fractionDone">Fraction done (0.0 -1.0)</param>
		protected void Update(ProgressState state, float fractionDone)
		{
			lock (Lock)
			{
				// Once complete, state and fraction are frozen, so a late update cannot overwrite
				// Done, Failed or Canceled.
				if (!InnerIsComplete)
				{
					bool hasChanged = false;
					if (_CurrentState != state)
					{
						_CurrentState = state;
						// Changes are still recorded when closed, but no client is signalled.
						hasChanged = !IsClosed;
					}
					if (_CurrentFractionDone != fractionDone)
					{
						_CurrentFractionDone = fractionDone;
						hasChanged = !IsClosed;
					}
					if (hasChanged)
					{
						Pulse();
					}
				}
			}
		}

		/// <summary>
		/// Cancel will trigger a monitoring read on the server (and not on the client). So, the cancel
		/// implementation set a flag used by the monitor read operation to determine if the operation was
		/// canceled (throw an exception). See next methods for details.
		/// </summary>
		protected override void InnerCancel()
		{
			// Only the flag is set here; the server sees it on its next SetFractionDone call,
			// which throws.
			_IsCanceled = true;
		}

		/// <summary>
		/// If the process was canceled, a pulse will be fired, and the client will end up polling the server. The server will
		/// check the cancel flag and throw the canceled exception.
		/// </summary>
		public void ForceCancel()
		{
			lock (Lock)
			{
				if (!InnerIsComplete)
				{
					InnerCancel();
					// The state is set directly instead of through Update, so the client sees
					// Canceled even before the server next reports progress.
					_CurrentState = ProgressState.Canceled;
					if (!IsClosed)
					{
						Monitor.PulseAll(Lock);
					}
				}
			}
		}

		/// <summary>
		/// Client-side implementation of the result getter. The server implementation will not be called.
		/// </summary>
		/// <returns>Result object</returns>
		protected override object InnerGetResult()
		{
			return _Result.GetResult();
		}

		/// <summary>
		/// Disposer for this object. This object is self-managed, so it will have to be removed one day.
		/// </summary>
		/// <param name="disposing">True if the caller is the user (this is an IDisposable internal pattern)</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The result holder is disposed only on an explicit Dispose, not from a finalizer.
				_Result.Dispose();
			}
			base.Dispose(disposing);
		}
		

		/// <summary>
		/// Gets whether the monitor was canceled
		/// </summary>
		public bool IsCanceled
		{
			get
			{
				lock (Lock)
				{
					return _IsCanceled;
				}
			}
		}

		/// <summary>
		/// Server-side implementation of the fraction done setter.
		/// </summary>
		/// <param name="fractionDone">New fraction done</param>
		public virtual void SetFractionDone(float fractionDone)
		{
			lock (Lock)
			{
				// Progress is still recorded as Canceled before throwing, which unwinds the server
				// operation.
				if (_IsCanceled)
				{
					Update(ProgressState.Canceled, fractionDone);
					throw new CanceledException();
				}
				Update(ProgressState.Running, fractionDone);
			}
		}

		/// <summary>
		/// Server-side implementation of the done setter.
		/// </summary>
		/// <param name="result">New result</param>
		public virtual void SetDone(object result)
		{
			lock (Lock)
			{
				if (!InnerIsComplete)
				{
					// The first completion wins; a result arriving after completion is not stored.
					_Result.SetResult(result);
				}
				else
				{
					// to avoid a leak
					if (result is IDisposable)
					{
						((IDisposable)result).Dispose();
					}
				}
				// Update runs even on the late path but does nothing because the monitor is
				// already complete.
				Update(ProgressState.Done, 1.0F);
			}
		}
		
		/// <summary>
		/// Server-side implementation of the failed setter.
		/// </summary>
		/// <param name="result">New result</param>
		public virtual void SetFailed(Exception result)
		{
			lock (Lock)
			{
				if (!InnerIsComplete)
				{
					_Result.SetResult(result);
				}
				// Failure keeps the last fraction reached rather than resetting it, for example
				// 0.4 stays 0.4.
				Update(ProgressState.Failed, InnerCurrentFractionDone);
			}
		}
	}
}
