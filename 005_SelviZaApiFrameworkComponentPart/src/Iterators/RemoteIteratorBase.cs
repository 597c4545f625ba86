namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Lifetime;

    using SelviZa.Exceptions;

    using SelviZa.ApiFramework.Core;
    using SelviZa.ApiFramework.Core.Utilities;

    /// <summary>
    /// A standard ApiFramework iterator: if the iterated type is a <see cref="NVPrimitiveNamedValues">primitive NamedValue type
    /// </see> or an array of a primitive type it is more efficient to use the <see cref="StreamUniformIterator{T}"/> class. This class should be used for all the other types.
    /// </summary>
    /// <typeparam name="T">The iterated type</typeparam>
    public abstract class RemoteIteratorBase<T> : MarshalByRefObject, IRemoteIterator where T : ICloneable
    {
        /// <summary>
        /// Captured once at construction and never replaced; derived classes use it to size byte
        /// buffers and to build result collections.
        /// </summary>
        private readonly TypeInfo _TypeInfo;
        /// <summary>
        /// Set by SetDone or Dispose; once true it is never cleared, so the iteration cannot
        /// restart.
        /// </summary>
        private bool _Done;
        private bool _IsDisposed;
        /// <summary>
        /// Records that the caller has already observed the end; any later Checks or GetNext call
        /// then throws IteratorOutOfRangeException.
        /// </summary>
        private bool _UserNotified;

        /// <summary>
        /// Retreives the next element of the iteration.
        /// </summary>
        /// <returns>The next element of the iteration.</returns>
        protected abstract T InnerNext();

        /// <summary>
        /// Base constructor.
        /// </summary>
        /// <param name="myTypeInfo">The iterated type information.</param>
        protected RemoteIteratorBase( TypeInfo myTypeInfo )
        {
            _TypeInfo = myTypeInfo;
        }

        /// <summary>
        /// True if there are more elements in the iteration.
        /// </summary>
        protected bool InnerHasNext
        {
            get
            {
                // Asking past the end counts as the notification, so the first false result is
                // allowed but further reads are refused.
                if( _Done )
                {
                    UserNotified();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets the iterated type information.
        /// </summary>
        /// <value>The type information for the iterated type.</value>
        protected TypeInfo IteratedTypeInfo
        {
            get
            {
                return _TypeInfo;
            }
        }

        private bool Done
        {
            get
            {
                return _Done;
            }
        }

        /// <summary>
        /// True if there are more elements in the iteration.
        /// </summary>
        public bool HasNext
        {
            get
            {
                CheckClosed();
                return InnerHasNext;
            }
        }

        /// <summary>
        /// Retreives the next element of the iteration.
        /// <exception cref="SelviZa.ApiFramework.Core.IteratorOutOfRangeException">If the iteration is complete. </exception>
        /// </summary>
        /// <returns>The next element of the iteration.</returns>
        public object GetNext()
        {
            CheckClosed();
            // At the end, the first GetNext marks the user notified and then immediately throws,
            // so reading past the end always fails rather than returning a stale value.
            if( _Done )
            {
                UserNotified();
                CheckUserNotified();
            }
            return InnerNext();
        }

        /// <summary>
        /// Retreives the specified number of elements from the iteration.
        /// <exception cref="SelviZa.ApiFramework.Core.IteratorOutOfRangeException">If the iteration is complete and there are more then 1 elements requested. </exception>
        /// </summary>
        /// <param name="count">Number of elements to retreive.</param>
        /// <returns>Next specified number of elements of the iteration.</returns>
        public IEnumerable GetMultiNext( int count )
        {
            // Rejects a closed iterator and one whose end has already been reported, before the
            // count is even validated.
            Checks();
            if( count < 0 )
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName( "count" );
            }

            // Sized from count up front; fewer elements are added when the iteration ends early.
            IList<T> ret = CreateMultiNextCollection(count);
            for( int i = 0; i < count; ++i )
            {
                if( Done )
                {
                    // Ending exactly on the last requested slot is treated as a normal short read,
                    // and only an earlier end marks the user notified, so the following call still
                    // succeeds once.
                    if( i == count - 1 )
                    {
                        break;
                    }
                    else
                    {
                        UserNotified();
                        break;
                    }
                }
                ret.Add( InnerNext() );
            }
            return ret;
        }

        /// <summary>
        /// Closes the iterator.
        /// </summary>
        public void Close()
        {
            // Shared with the finalizer path; the _IsDisposed guard makes repeated Close calls
            // no-ops.
            InnerDispose( true );
            // Suppress the finalizer for this object.
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        ~RemoteIteratorBase()
        {
            InnerDispose( false );
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        /// <param name="disposing">Indicates if it is safe to access managed objects.</param>
        private void InnerDispose( bool disposing )
        {
            // Prevents a second Dispose when both Close and the finalizer run, or when Close is
            // called twice.
            if( _IsDisposed )
            {
                return;
            }
            _IsDisposed = true;
            Dispose( disposing );
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        /// <param name="disposing"> Indicates if it is safe to access managed objects.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Marking the iteration done means HasNext reports false after disposal, although
            // public members throw first through CheckClosed.
            _Done = true;
        }

        /// <summary>
        /// Sets the execution complete flag to 'true'
        /// </summary>
        protected void SetDone()
        {
            _Done = true;
        }

        /// <summary>
        /// Marks that the user was notified of the end of the iteration.
        /// </summary>
        protected void UserNotified()
        {
            _UserNotified = true;
        }

        /// <summary>
        /// Checks if the user was notified no more checks and its illegal to continue using the iterator.
        /// </summary>
        private void CheckUserNotified()
        {
            if( _UserNotified )
            {
                throw SyroNo<IteratorOutOfRangeException>.ConstructFromResource( StringTable.IterationComplete );
            }
        }

        /// <summary>
        /// Checks if the iterator was closed and throws an exception if it was.
        /// </summary>
        private void CheckClosed()
        {
            if( _IsDisposed )
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName(
                    this.GetType().FullName );
            }
        }

        /// <summary>
        /// Performs a number of basic parameter validation needed for iterator operation.
        /// </summary>
        protected void Checks()
        {
            CheckClosed();
            CheckUserNotified();
        }

        /// <summary>
        /// Creates a collection that can contain all the values that will be retrieved in MultiNext
        /// </summary>
        /// <param name="count">Count of elements that should be retrieved</param>
        /// <returns>A collection that can contain all the values that will be retrieved in MultiNext</returns>
        protected virtual IList<T> CreateMultiNextCollection(int count)
        {
            // Derived iterators override this to return a specialised collection type, such as a
            // uniform list.
            TypeInfo listTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( IList<T> ) );
            return (IList<T>)ValueTypeCollectionBuilder.CreateCollection( listTypeInfo, count );
        }

        /// <summary>
        /// Provides a service that ensures that the object keeps running for at least the amount of time specified by the System.Runtime.Remoting.Lifetime.ILease.InitialLeaseTime
        /// property after the first call to this method.
        /// </summary>
        /// <returns>Lifetime service object.</returns>
        public override object InitializeLifetimeService()
        {
            // Both lease times are 5 seconds, so a remote client that stays silent longer than
            // that loses the object; each call extends the lease to at least 5 seconds.
            ILease lease = (ILease)base.InitializeLifetimeService();
            lease.RenewOnCallTime = TimeSpan.FromSeconds(5);
            lease.InitialLeaseTime = TimeSpan.FromSeconds(5);
            return lease;
        }
    }
}
