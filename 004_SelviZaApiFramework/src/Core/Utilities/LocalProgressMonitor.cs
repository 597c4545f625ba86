namespace SelviZa.ApiFramework.Core.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting;
    using System.Runtime.Serialization;
    using System.Threading;
    using SelviZa.Exceptions;

    /// <summary>
    /// Implementation of the <see cref="IVProgressMonitor" />.
    /// </summary>
    [Serializable]
    [ValueTypeInterfaceTypeInfo(ClassPrefix = "com")]
    public class LocalProgressMonitor : LocalCloseable, IVProgressMonitor
    {
        internal const int MaxRemotePollTime = 10000;
        private IRemoteProgressMonitor _Remote;
        private IList<ProgressMonitorCallback> _Callbacks = new List<ProgressMonitorCallback>();
        private NVProgressState _CurrentState;
        private ManualResetEvent _WaitHandle;
        private object _Monitor = new object();
        private object _AsyncState;
        private int _WaitTime = -1;
        private Thread _MonitorThread;
        private bool _IsClosed;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalProgressMonitor"/> class.
        /// </summary>
        /// <param name="remote">The remote.</param>
        public LocalProgressMonitor(IRemoteProgressMonitor remote)
            : base(remote)
        {
            _Remote = remote;
        }

        /// <summary>
        /// Serialization constructor for the class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        public LocalProgressMonitor(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region IVProgressMonitor Members

        /// <summary>
        /// Registers a <see cref="ProgressMonitorCallback" />. Callbacks can be registered
        /// multiple times for the same instance. There is no guarantee on the order in
        /// which the callbacks will be called. Callbacks will be called on a separate thread.
        /// </summary>
        /// <param name="callback">The callback.</param>
        public void RegisterCallback(ProgressMonitorCallback callback)
        {
            lock (_Monitor)
            {
                CheckClosed();
                StartMonitoring();
                _Callbacks.Add(callback);

                // A callback registered after the operation has left Initialized is invoked at
                // once, so it does not miss changes that happened before it was registered. Its
                // exceptions are swallowed as in Notify.
                if (IsPastStart)
                {
                    try
                    {
                        callback(this);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Gets the state of the operation.
        /// </summary>
        /// <returns>
        /// The current <see cref="ProgressState" />.
        /// </returns>
        public ProgressState GetState()
        {
            lock (_Monitor)
            {
                CheckClosed();
                StartMonitoring();
                // A missing snapshot is reported as Initialized.
                return _CurrentState == null ? ProgressState.Initialized : (ProgressState)_CurrentState.State;
            }
        }

        /// <summary>
        /// Gets the fraction of the operation that has been done. Note that it is not
        /// guaranteed that this fraction is a linear representation of progress, only
        /// that it is monotonically increasing. The return value is between 0 and 1.
        /// </summary>
        /// <returns>
        /// The fraction of the operation completed so far between 0 and 1.
        /// </returns>
        public float GetFractionDone()
        {
            lock (_Monitor)
            {
                CheckClosed();
                StartMonitoring();

                // Before any snapshot exists, progress is reported as 0.
                if (_CurrentState == null)
                {
                    return 0;
                }

                var state = (ProgressState)_CurrentState.State;
                // Failed and Canceled operations have no meaningful fraction, so reading it throws
                // instead.
                if (state == ProgressState.Failed)
                {
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.ProcessFailed);
                }
                
                if (state == ProgressState.Canceled)
                {
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.ProcessCanceled);
                }

                return _CurrentState.FractionDone;
            }
        }

        /// <summary>
        /// Cancels the asynchronous operation as soon as possible.
        /// </summary>
        public void Cancel()
        {
            lock (_Monitor)
            {
                CheckClosed();
                // Cancel does not start monitoring. The resulting state change reaches listeners
                // only through the polling thread.
                _Remote.Cancel();
            }
        }

        #endregion

        #region Local members

        /// <summary>
        /// See base class, also clears out the remote object.
        /// </summary>
        protected override void ClearRemote()
        {
            // `_Remote` must be cleared before the base call. GetResult relies on a null `_Remote`
            // to detect failure.
            _Remote = null;
            base.ClearRemote();
        }

        /// <summary>
        /// Checks the whether the object has been closed.
        /// </summary>
        protected void CheckClosed()
        {
            if (_IsClosed)
            {
                throw SyroNo<ObjectClosedException>.ConstructFromResource(StringTable.ObjectClosed);
            }
        }

        /// <summary>
        /// Starts the actual monitoring of the remote object.
        /// </summary>
        protected void StartMonitoring()
        {
            if (_MonitorThread == null && _CurrentState == null)
            {
                // Monitoring starts only once. After this snapshot `_CurrentState` is never null
                // again, so later calls skip this block even after the thread has finished. The
                // snapshot is cloned so the local copy can be compared against later polls.
                _CurrentState = (NVProgressState)_Remote.State.Clone();
                // An operation that is already Done, Failed or Canceled gets no thread. Its state
                // is settled by the snapshot alone.
                if (!InnerIsCompleted)
                {
                    // Through a remoting proxy, the remote wait is capped at MaxRemotePollTime
                    // (10000). Each poll therefore returns within a bounded time instead of
                    // blocking on the remote end. Local remotes keep the -1 passed by default.
                    if (RemotingServices.IsTransparentProxy(_Remote))
                    {
                        _WaitTime = MaxRemotePollTime;
                    }

                    // It is a background thread, so it never keeps the process alive on exit.
                    _MonitorThread = new Thread(MonitorThread)
                    {
                        Name = "LocalProgressMonitor Thread",
                        IsBackground = true,
                    };
                    _MonitorThread.Start();
                }
            }
        }

        /// <summary>
        /// Runs all the registered callbacks.
        /// </summary>
        protected void Notify()
        {
            // Notify is called with `_Monitor` held, so callbacks run on the monitor thread under
            // the lock. Exceptions from one callback are swallowed so the rest still run.
            for (var i = 0; i < _Callbacks.Count; i++)
            {
                try
                {
                    _Callbacks[i](this);
                }
                catch (Exception)
                {
                }
            }

            // This wakes GetResult callers blocked in Monitor.Wait so they re-check completion.
            Monitor.PulseAll(_Monitor);
        }

        /// <summary>
        /// The monitoring thread.
        /// </summary>
        protected void MonitorThread()
        {
            var isMonitoring = true;
            while (isMonitoring)
            {
                try
                {
                    // This remote call runs outside the lock, so readers and Cancel are not
                    // blocked while it waits for a change.
                    var newState = _Remote.GetState(_CurrentState, _WaitTime);
                    lock (_Monitor)
                    {
                        // Listeners are notified only when the state or the fraction actually
                        // differs from the last snapshot. A poll that returns an unchanged state
                        // is ignored.
                        if (newState.State != _CurrentState.State || newState.FractionDone != _CurrentState.FractionDone)
                        {
                            _CurrentState = (NVProgressState)newState.Clone();
                            Notify();
                            // A terminal state ends the loop. The thread clears its own reference
                            // and releases anyone waiting on the wait handle.
                            if (InnerIsCompleted)
                            {
                                _MonitorThread = null;

                                if (_WaitHandle != null)
                                {
                                    _WaitHandle.Set();
                                }

                                isMonitoring = false;
                            }
                        }
                    }
                }
                catch (RemotingTimeoutException)
                {
                    // Back off the polling time on the remote end
                    _WaitTime /= 2;
                }
                catch (ThreadInterruptedException)
                {
                    // Dispose interrupts the thread to stop it, so an interrupt ends monitoring
                    // without marking the operation failed.
                    break;
                }
                catch (Exception)
                {
                    lock (_Monitor)
                    {
                        // An error while polling turns a still-running operation into Failed. A
                        // state that is already terminal is kept as it is.
                        if (!InnerIsCompleted)
                        {
                            _CurrentState.State = (int)ProgressState.Failed;
                        }

                        Notify();
                        _MonitorThread = null;
                        if (_WaitHandle != null)
                        {
                            _WaitHandle.Set();
                        }

                        // Clearing the remote makes GetResult throw ProcessFailed instead of
                        // calling into a remote that is no longer reachable.
                        ClearRemote();
                        isMonitoring = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is past start.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is past start; otherwise, <c>false</c>.
        /// </value>
        protected bool IsPastStart
        {
            get
            {
                return _CurrentState != null && _CurrentState.State != (int)ProgressState.Initialized;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is completed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is completed; otherwise, <c>false</c>.
        /// </value>
        protected bool InnerIsCompleted
        {
            get
            {
                ProgressState state = _CurrentState == null ? ProgressState.Initialized : (ProgressState)_CurrentState.State;

                switch (state)
                {
                    case ProgressState.Done:
                    case ProgressState.Failed:
                    case ProgressState.Canceled:
                        return true;

                    default:
                        return false;
                }
            }
        }

        #endregion

        #region NativePrimitive implementation

        /// <summary>
        /// Releases all unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="isDisposing">set to <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool isDisposing)
        {
            lock (_Monitor)
            {
                // Closing is flagged first, so any caller woken below throws ObjectClosedException
                // on its next CheckClosed.
                _IsClosed = true;

                if (isDisposing)
                {
                    if (_MonitorThread != null)
                    {
                        // The interrupt breaks the monitoring thread out of its loop, and Join
                        // waits for it to exit before state is torn down.
                        var monitorThread = _MonitorThread;
                        monitorThread.Interrupt();
                        Monitor.Exit(_Monitor);
                        try
                        {
                            monitorThread.Join();
                        }
                        finally
                        {
                            Monitor.Enter(_Monitor);
                        }

                        _MonitorThread = null;
                    }

                    // This wakes GetResult waiters so they observe the closed flag rather than
                    // waiting forever.
                    Monitor.PulseAll(_Monitor);
                    if (_WaitHandle != null)
                    {
                        // The handle is set before closing, so threads waiting on it are released.
                        _WaitHandle.Set();
                        _WaitHandle.Close();
                        _WaitHandle = null;
                    }
                }

                base.Dispose(isDisposing);
            }
        }

        /// <summary>
        /// Method called after the class is deserialized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
            // Only the base state is deserialized. The typed remote reference is restored here
            // from the base `Remote`.
            _Remote = (IRemoteProgressMonitor)(object)Remote;
        }

        #endregion

        #region IAsyncResult Members

        /// <summary>
        /// Gets a user-defined object that qualifies or contains information about an
        /// asynchronous operation.
        /// </summary>
        /// <returns>
        /// A user-defined object that qualifies or contains information about an
        /// asynchronous operation.
        /// </returns>
        public object AsyncState
        {
            get
            {
                lock (_Monitor)
                {
                    CheckClosed();
                    return _AsyncState;
                }
            }

            set
            {
                lock (_Monitor)
                {
                    CheckClosed();
                    _AsyncState = value;
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="T:System.Threading.WaitHandle"/> that is used to wait for an
        /// asynchronous operation to complete.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Threading.WaitHandle"/> that is used to wait for an
        /// asynchronous operation to complete.
        /// </returns>
        public WaitHandle AsyncWaitHandle
        {
            get
            {
                lock (_Monitor)
                {
                    CheckClosed();
                    StartMonitoring();
                    if (_WaitHandle == null)
                    {
                        // A handle created after completion starts signaled, because no later
                        // transition will set it.
                        _WaitHandle = new ManualResetEvent(InnerIsCompleted);
                    }

                    return _WaitHandle;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the asynchronous operation completed synchronously.
        /// </summary>
        /// <returns>
        /// true if the asynchronous operation completed synchronously; otherwise, false.
        /// For this class this will always be false.
        /// </returns>
        public bool CompletedSynchronously
        {
            get
            {
                // This getter does not lock, since it reads only the closed flag and returns a
                // constant.
                CheckClosed();
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the asynchronous operation has completed.
        /// </summary>
        /// <returns>
        ///     true if the operation is complete; otherwise, false.
        /// </returns>
        public bool IsCompleted
        {
            get
            {
                lock (_Monitor)
                {
                    CheckClosed();
                    StartMonitoring();
                    return InnerIsCompleted;
                }
            }
        }

        #endregion

        #region IFuture Members

        /// <summary>
        /// Gets the result of the operation. Blocks until the operation is complete. If
        /// there was an exception while doing the operation, null is returned.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Object"/> object.
        /// </returns>
        public object GetResult()
        {
            lock (_Monitor)
            {
                CheckClosed();
                StartMonitoring();
                // The loop re-checks completion after every wake-up, because pulses also come from
                // Dispose and from non-terminal progress updates.
                while (!InnerIsCompleted)
                {
                    // If the monitor was disposed while this caller waited, this throws
                    // ObjectClosedException instead of waiting again.
                    CheckClosed();
                    Monitor.Wait(_Monitor);
                }

                // A canceled operation throws here. Only Done and Failed reach the remote result.
                if (_CurrentState.State == (int)ProgressState.Canceled)
                {
                    throw SyroNo<CanceledOperationException>.ConstructFromResource(StringTable.ProcessCanceled);
                }

                // `_Remote` is null only after ClearRemote, which happens when polling failed, so
                // this is reported as a failed process.
                if (_Remote == null)
                {
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.ProcessFailed);
                }

                return _Remote.GetResult();
            }
        }
        #endregion
    }
}
