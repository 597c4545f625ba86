using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties;
using SelviZa.Exceptions;

namespace SelviZa.ScanningModel.CodecsFramework
{
    /// <summary>
    /// A read-only property container whose records come from the streams of an
    /// <see cref="IServerPropertyStreamOpener"/>; each call to GetProperties opens a new stream.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class StreamPropertyContainer : MarshalByRefObject, IRPropertyContainer
    {
        private IServerPropertyStreamOpener _Opener;
        private Identifier _Location;
        private Identifier _MasterLocation;
        private NVElementaryNamedValues _IntrinsicMetadata;
        private readonly TransactionSupportType _TransactionSupportType;
        private bool _IsDisposed;

        /// <summary>
        /// Guards the disposed flag and the fields read through the checked properties.
        /// </summary>
        private readonly Object _Lock = new Object();

        /// <summary>
        /// Constructor for a container that is its own master and is shared.
        /// </summary>
        /// <param name="opener">Opens the record streams; owned by the container.</param>
        /// <param name="location">Location of the container.</param>
        /// <param name="intrinsicMetadata">Metadata of the container.</param>
        public StreamPropertyContainer(IServerPropertyStreamOpener opener, Identifier location, NVElementaryNamedValues intrinsicMetadata)
            : this(opener, location, intrinsicMetadata, location, TransactionSupportType.Shared)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="opener">Opens the record streams; owned by the container.</param>
        /// <param name="location">Location of the container.</param>
        /// <param name="intrinsicMetadata">Metadata of the container.</param>
        /// <param name="masterLocation">Location of the master container.</param>
        /// <param name="transactionSupportType">How transactions are supported.</param>
        public StreamPropertyContainer(IServerPropertyStreamOpener opener, Identifier location, NVElementaryNamedValues intrinsicMetadata,
                                       Identifier masterLocation, TransactionSupportType transactionSupportType)
        {
            if (opener == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("opener");
            }
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("location");
            }

            _Opener = opener;
            _Location = location;
            _IntrinsicMetadata = intrinsicMetadata;
            _MasterLocation = masterLocation;
            _TransactionSupportType = transactionSupportType;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~StreamPropertyContainer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Lock object of the container, also used by subclasses around their stream opening.
        /// </summary>
        protected Object Lock
        {
            get { return _Lock; }
        }

        /// <summary>
        /// Location of the container.
        /// </summary>
        public Identifier Location
        {
            get
            {
                lock (Lock)
                {
                    CheckDisposed();
                    return _Location;
                }
            }
        }

        /// <summary>
        /// Location of the master container.
        /// </summary>
        public Identifier MasterLocation
        {
            get
            {
                lock (Lock)
                {
                    CheckDisposed();
                    return _MasterLocation;
                }
            }
        }

        /// <summary>
        /// How transactions are supported.
        /// </summary>
        public TransactionSupportType TransactionSupportType
        {
            get
            {
                lock (Lock)
                {
                    CheckDisposed();
                    return _TransactionSupportType;
                }
            }
        }

        /// <summary>
        /// A copy of the metadata of the container.
        /// </summary>
        public NVElementaryNamedValues IntrinsicMetadata
        {
            get
            {
                lock (Lock)
                {
                    CheckDisposed();
                    return (NVElementaryNamedValues)_IntrinsicMetadata.Clone();
                }
            }
        }

        /// <summary>
        /// Type (columns) of the records.
        /// </summary>
        public TypeInfo PropertyType
        {
            get
            {
                lock (Lock)
                {
                    CheckDisposed();
                    return _Opener.PropertyType;
                }
            }
        }

        /// <summary>
        /// An iterator over all the records, on a newly opened stream.
        /// </summary>
        public IVUniformIterator<NVPrimitiveNamedValuesEx> GetProperties()
        {
            lock (Lock)
            {
                CheckDisposed();
                ServerPropertyStream sps = _Opener.OpenStream(_Location);
                IRemoteUniformIterator proxy = new StreamUniformIterator<NVPrimitiveNamedValuesEx>(sps);
                return new LocalUniformIterator<NVPrimitiveNamedValuesEx>(sps.StreamedType, proxy);
            }
        }

        /// <summary>
        /// Returns a container over a copy of the opener, sharing location and metadata.
        /// </summary>
        public object Clone()
        {
            lock (Lock)
            {
                CheckDisposed();
                StreamPropertyContainer clone = (StreamPropertyContainer)MemberwiseClone();
                clone._Opener = (IServerPropertyStreamOpener)_Opener.Clone();
                return clone;
            }
        }

        /// <summary>
        /// Releases the opener.
        /// </summary>
        public void Dispose()
        {
            lock (Lock)
            {
                if (_IsDisposed)
                {
                    return;
                }
                _IsDisposed = true;
            }

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Standard dispose pattern.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (!isDisposing)
            {
                return;
            }
            if (_Opener != null)
            {
                _Opener.Dispose();
            }
            _Opener = null;
            _Location = null;
            _MasterLocation = null;
            _IntrinsicMetadata = null;
        }

        /// <summary>
        /// Throws ObjectClosedException once the container is disposed.
        /// </summary>
        protected void CheckDisposed()
        {
            if (_IsDisposed)
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().FullName);
            }
        }
    }
}
