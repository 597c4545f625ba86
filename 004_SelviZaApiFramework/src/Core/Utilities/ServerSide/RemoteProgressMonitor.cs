using System;
using System.Security.Permissions;
using System.Runtime.Remoting.Lifetime;
using System.Threading;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities.ServerSide
{
	/// <summary>
	/// Base class for remote progress monitors.
    /// </summary>
	public abstract class RemoteProgressMonitor : MarshalByRefObject, IRemoteProgressMonitor, IRemoteCloseable, IRemoteValueTypeInterface, IDisposable
    {
        /// <summary>
        /// This guards every state read, wait and pulse. Monitor.Wait and PulseAll require the
        /// caller to hold this object.
        /// </summary>
        object _Lock = new object();         
        /// <summary>
        /// This is set only inside Dispose under Lock and is never cleared, so a closed monitor
        /// stays closed.
        /// </summary>
        bool _IsClosed;

        #region Interface by derived class

        /// <summary>
        /// Returns current fraction done value of the derived class. Has to be thread safe.
        /// </summary>
        protected abstract float InnerCurrentFractionDone
        {
            get;
        }

        /// <summary>
        /// Returns current state of the derived class. Has to be thread safe.
        /// </summary>
        protected abstract ProgressState InnerCurrentState
        {
            get;
        }

        /// <summary>
        /// Cancels the processing of the derived class. Has to be thread safe.
        /// </summary>
        protected abstract void InnerCancel();

        #endregion
        #region Helper methods for derived classes
        
        /// <summary>
        /// Locking object used by this class. Lock after locking any other locks, unlock before unlocking any other locks.
        /// </summary>
        protected object Lock
        {
            get { return _Lock; }
        }

        /// <summary>
        /// Returns true if complete state reached. Does not lock the object: call only within lock.
        /// </summary>
        protected bool InnerIsComplete
        {
            get
            {
                ProgressState state = InnerCurrentState;
                // Done, Canceled and Failed are the terminal states. Any other state counts as
                // still running.
                return state == ProgressState.Done || state == ProgressState.Canceled || state == ProgressState.Failed;
            }
        }

        /// <summary>
        /// Returns a <see cref="NVProgressState"/> instance with current state values. Does not lock the object: call only within lock.
        /// </summary>
        protected virtual NVProgressState InnerGetState()
        {
            return new NVProgressState() { State = (int)InnerCurrentState, FractionDone = InnerCurrentFractionDone };
        }

        /// <summary>
        /// Returns result of the monitored process. Does not lock the object: call only within lock.
        /// </summary>
        protected virtual object InnerGetResult()
        {
            return null;
        }

        /// <summary>
        /// Checks whether the monitor has already been closed, and throws an exception in such case. Does not lock the object: call only within lock.
        /// </summary>
        protected void CheckClosed()
        {
            if (IsClosed)
            {
                throw SyroNo<ObjectClosedException>.ConstructFromResource(StringTable.ObjectClosed);
            }
        }

        /// <summary>
        /// Wakes up clients waiting for a notification from this object.
        /// </summary>
        protected void Pulse()
        {
            // PulseAll throws SynchronizationLockException unless the caller holds Lock. Derived
            // classes should call this after each change of state or fraction done, because
            // GetResult waits without a timeout.
            Monitor.PulseAll(Lock);
        }

        #endregion
        #region Interface

        /// <summary>
        /// Returns true if this instance has already been closed.
        /// </summary>
        public bool IsClosed
        {
            get { return _IsClosed; }
        }

        /// <summary>
        /// Returns true if complete state reached.
        /// </summary>
        public bool IsComplete
        {
            get 
            {
                lock (Lock)
                {
                    CheckClosed(); 
                    return InnerIsComplete; 
                }
            }
        }


        /// <summary>
        /// Current state as of <see cref="ProgressState" />
        /// </summary>
        public ProgressState CurrentState
        {
            get 
            {
                lock (Lock)
                {
                    CheckClosed(); 
                    return InnerCurrentState; 
                }
            }
        }

        /// <summary>
        /// Current fraction done value (true progress)
        /// </summary>
        public float CurrentFractionDone
        {
            get 
            {
                lock (Lock)
                {
                    CheckClosed(); 
                    return InnerCurrentFractionDone; 
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="NVProgressState"/> instance with current state values. Remoting version of <see cref="CurrentState" /> and <see cref="CurrentFractionDone"/>.
        /// </summary>
        public NVProgressState State
        {
            get
            {
                lock (Lock)
                {
                    CheckClosed();
                    return InnerGetState();
                }
            }
        }

        /// <summary>
        /// Waits for the monitor to send a new <see cref="NVProgressState"/> and returns it.
        /// </summary>
        public NVProgressState GetState(NVProgressState lastState, int waitInMilliseconds)
        {
            lock (Lock)
            {
                CheckClosed();
                // lastState must not be null. The fraction is compared for exact equality, so any
                // change, however small, returns at once.
                if (lastState.State != (int)InnerCurrentState || lastState.FractionDone != InnerCurrentFractionDone)
                {
                    return InnerGetState(); // something changed below the limit
                }
                else
                {
                    // Wait releases Lock while blocked and retakes it before returning, and it
                    // returns false on timeout. Timeout.Infinite (-1) waits without limit, 0 only
                    // checks, and other negative values throw ArgumentOutOfRangeException. The
                    // closed check is repeated because Dispose also pulses.
                    if (System.Threading.Monitor.Wait(Lock, waitInMilliseconds))
                    {
                        CheckClosed();
                        return InnerGetState(); // just waited and found something
                    }
                    else
                    {
                        // The caller's own instance comes back, so a timeout can be recognised by
                        // reference equality.
                        return lastState; // waited, but nothing found --> timeout
                    }
                }
            }



        }
        
       
        /// <summary>
		/// Cancels the processing of the method call this instance was created for.
		/// </summary>
		public void Cancel()
		{
            lock (Lock)
            {
                CheckClosed();
                // IsComplete takes Lock again, which is allowed because Monitor locks are
                // reentrant. A process that has already finished is left unchanged.
                if (!IsComplete)
				{
					InnerCancel();
					// This wakes GetResult so it sees Canceled and throws, and wakes GetState so
					// it returns the new state.
					System.Threading.Monitor.PulseAll(Lock);
				}
			}

        }

        /// <summary>
        /// Returns the result of the processed data. Waits for complete state, if not already reached. Throws exception when process is canceled or the monitor is closed.
        /// </summary>
        public object GetResult()
        {
            ProgressState state;
            lock (Lock)
            {
                state = InnerCurrentState;
                // Only Done and Failed end the loop, and a Failed process also reaches
                // InnerGetResult rather than throwing here. Closed and Canceled are checked on
                // each pass and throw.
                while (state != ProgressState.Done && state != ProgressState.Failed)
                {
                    CheckClosed();
                    if (InnerCurrentState == ProgressState.Canceled)
                    {
                        throw SyroNo<CanceledOperationException>.ConstructFromResource(StringTable.ProcessCanceled);
                    }
                    // still running
                    System.Threading.Monitor.Wait(Lock);
                    state = InnerCurrentState;
                }
                return InnerGetResult();
            }
        }
       
        #endregion
        #region IDispose and IClosable

        /// <summary>
        /// Closes the monitor and throws <see cref="ObjectClosedException"/>
        /// for all following method calls on this instance.
        /// <seealso cref="IsClosed"/>
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        /// <summary>
        /// Closes the monitor and throws <see cref="ObjectClosedException"/>
        /// for all following method calls on this instance.
        /// <seealso cref="IsClosed"/>
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing. _IsClosed is set before Dispose(true) pulses, so woken
            // waiters fail their closed check.
            lock (Lock)
            {
                if (!_IsClosed)
                {
                    _IsClosed = true;
                    Dispose(true);
                    // This stops the finalizer from later running Dispose(false) on an object that
                    // is already closed.
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// This method is called only once, from <see cref="Dispose"/>.
        /// </summary>
        /// <param name="disposing">Derived classes need to override only dispose(true)</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Pulse(); //wake up threads waiting for a notfication from this object.
            }
        }


        /// <summary>
        /// Dispose after garbage collection of this object.
        /// </summary>
        ~RemoteProgressMonitor()
        {
            // This runs without Lock and without pulsing, and is only reached when Dispose was
            // never called.
            Dispose(false);
        }
        #endregion
        #region Remoting

        /// <summary>
        /// Method overridden to customised the lease of a MarshalByRefObject.
        /// </summary>
        /// <returns>
        /// Returns the lease for the object.
        /// </returns>
        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            // Each remote call extends the lease to at least 11 s (11000 ms), and the first lease
            // has the same length. A client that makes no call for longer than that, and has no
            // sponsor, loses the object. These properties can only be set here, while the lease is
            // still in its initial state.
            lease.RenewOnCallTime = TimeSpan.FromMilliseconds(11000);
            lease.InitialLeaseTime = lease.RenewOnCallTime;
            return lease;

        }
        #endregion

    }
}
