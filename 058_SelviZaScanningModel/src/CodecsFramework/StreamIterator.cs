using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.Exceptions;

namespace SelviZa.ScanningModel.CodecsFramework
{
    /// <summary>
    /// Base of the iterators over a <see cref="ServerPropertyStream"/> of packed records: it owns the
    /// stream, tracks the end of the iteration and whether the caller has seen it, and serves the
    /// element-wise <see cref="IRemoteIterator"/> calls.
    /// </summary>
    /// <typeparam name="T">A primitive NamedValues type for iteration.</typeparam>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public abstract class StreamIterator<T> : MarshalByRefObject, IRemoteIterator where T : NVPrimitiveNamedValues
    {
        private readonly TypeInfo _TypeInfo;
        private PrimitiveNamedValuesDeserializer _Properties;
        private bool _Done;
        private bool _UserNotified;
        private bool _IsDisposed;

        /// <summary>
        /// Create a new stream iterator from a stream of records.
        /// </summary>
        /// <param name="properties">Property holding the records, which should not be used after.</param>
        protected StreamIterator(ServerPropertyStream properties)
        {
            try
            {
                _TypeInfo = properties.StreamedType;
                _Properties = new PrimitiveNamedValuesDeserializer(properties);
                // ownership is transfered to _Properties
                properties = null;
                // An empty stream marks the iterator done at once.
                CheckStreamAndSetDone();
            }
            catch
            {
                if (null != properties)
                {
                    properties.Dispose();
                }
                InnerDispose(true);
                GC.SuppressFinalize(this);
                throw;
            }
        }

        /// <summary>
        /// The stream of records being iterated.
        /// </summary>
        protected ServerPropertyStream Stream
        {
            get { return (ServerPropertyStream)_Properties.BaseStream; }
        }

        /// <summary>
        /// The reader over the stream, used to read raw bytes or to fill blanks.
        /// </summary>
        protected PrimitiveNamedValuesDeserializer Properties
        {
            get { return _Properties; }
        }

        /// <summary>
        /// The type of the iterated records, as streamed.
        /// </summary>
        protected TypeInfo IteratedTypeInfo
        {
            get { return _TypeInfo; }
        }

        /// <summary>
        /// Set when a batch ended exactly at the end of the stream, so that the next batch call
        /// returns an empty result instead of failing.
        /// </summary>
        protected bool NextBytesBlank { get; set; }

        /// <summary>
        /// True if there are more elements in the iteration.
        /// </summary>
        public bool HasNext
        {
            get
            {
                CheckClosed();
                // Asking past the end counts as the notification.
                if (_Done)
                {
                    UserNotified();
                    return false;
                }
                return true;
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
            if (_Done)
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
        public IEnumerable GetMultiNext(int count)
        {
            Checks();
            if (count < 0)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("count");
            }

            TypeInfo uniformTypeInfo = TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.UniformValuesList, IteratedTypeInfo);
            IList<T> ret = (IList<T>)ValueTypeCollectionBuilder.CreateCollection(uniformTypeInfo, count);
            for (int i = 0; i < count; ++i)
            {
                if (_Done)
                {
                    // Ending on the last requested slot is a normal short read; an earlier end
                    // marks the user notified.
                    if (i != count - 1)
                    {
                        UserNotified();
                    }
                    break;
                }
                ret.Add(InnerNext());
            }
            return ret;
        }

        /// <summary>
        /// Closes the iterator and its stream.
        /// </summary>
        public void Close()
        {
            InnerDispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        ~StreamIterator()
        {
            InnerDispose(false);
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
        /// Sets the iteration done when no whole record is left in the stream.
        /// </summary>
        protected void CheckStreamAndSetDone()
        {
            if (Stream.EndOfStream)
            {
                SetDone();
            }
        }

        /// <summary>
        /// Throws if the iterator was closed or the user was already told the iteration is complete.
        /// </summary>
        protected void Checks()
        {
            CheckClosed();
            CheckUserNotified();
        }

        /// <summary>
        /// Releases the stream.
        /// </summary>
        /// <param name="disposing">Indicates if it is safe to access managed objects.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && null != _Properties)
            {
                _Properties.Close();
                _Properties = null;
            }
            _Done = true;
        }

        /// <summary>
        /// Provides a service that ensures that the object keeps running for at least the amount of time specified by the System.Runtime.Remoting.Lifetime.ILease.InitialLeaseTime
        /// property after the first call to this method.
        /// </summary>
        /// <returns>Lifetime service object.</returns>
        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            lease.RenewOnCallTime = TimeSpan.FromSeconds(5);
            lease.InitialLeaseTime = TimeSpan.FromSeconds(5);
            return lease;
        }

        /// <summary>
        /// Reads the next record into a new value of the iterated type.
        /// </summary>
        private T InnerNext()
        {
            T res = (T)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(IteratedTypeInfo);
            res.Deserialize(_Properties);
            CheckStreamAndSetDone();
            return res;
        }

        private void InnerDispose(bool disposing)
        {
            if (_IsDisposed)
            {
                return;
            }
            _IsDisposed = true;
            Dispose(disposing);
        }

        private void CheckClosed()
        {
            if (_IsDisposed)
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().FullName);
            }
        }

        private void CheckUserNotified()
        {
            if (_UserNotified)
            {
                throw new IteratorOutOfRangeException();
            }
        }
    }
}
