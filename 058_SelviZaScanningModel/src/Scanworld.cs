using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.ApiFramework.Core;
using SelviZa.Cyclone;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.ScanningModel
{
    /// <summary>
    /// A class providing access to the scan world data that relates to one scan world
    /// and one referenced station in this scan world.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class Scanworld : MarshalByRefObject, IRScanworld
    {
        /// <summary>
        /// Holds one scan station's location, settings, point cloud and images; the
        /// disposed-checked members clone or read under the lock.
        /// </summary>
        private NVElementaryNamedValues _IntrinsicMetadata;
        private Identifier _Location;
        private ICollection<NVPosedImages> _Images;
        private IRProperties3D _PointCloud;
        private readonly string _Name;

        private readonly TransactionSupportType _TransactionSupportType;
        private bool _IsDisposed;

        private sealed class SharedOwners
        {
            public int Count = 1;
        }

        private SharedOwners _Owners = new SharedOwners();

        private Object Lock
        {
            get { return _Lock; }
        }

        /// <summary>
        /// Guards the disposed flag and the fields read through the checked properties.
        /// </summary>
        private readonly Object _Lock = new Object();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="location">Full path of the scan world folder</param>
        /// <param name="intrinsicMetadata">Scan station configuration</param>
        /// <param name="transactionSupportType">Transaction supported</param>
        /// <param name="images"></param>
        /// <param name="pointCloud">A proxy to this point cloud</param>
        /// <param name="name">The chosen name of this scanworld</param>
        public Scanworld(Identifier location, NVElementaryNamedValues intrinsicMetadata,
                                   TransactionSupportType transactionSupportType,
                                   ICollection<NVPosedImages> images,
                                   IRProperties3D pointCloud, string name)
        {
            // Location is the only mandatory argument; metadata, images and point cloud may be
            // null.
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("location");
            }

            _Location = location;
            _IntrinsicMetadata = intrinsicMetadata;
            _TransactionSupportType = transactionSupportType;
            _Images = images;
            _PointCloud = pointCloud;
            _Name = name;
        }

        #region IDisposable Members
        /// <summary>
        /// Destructor.
        /// </summary>
        ~Scanworld()
        {
            // From the finalizer only the early return runs, since managed members may already
            // have been collected.
            Dispose(false);
        }

        ///<summary>
        ///         <para>Releases the unmanaged resources used by the <see cref="SelviZa.ScanningModel.Scanworld"></see> and optionally releases the managed resources.</para>
        ///</summary>
        public void Dispose()
        {
            // Don't do twice, including in the destructor
            lock (Lock)
            {
                // The flag is tested and set under the lock, so only one thread goes on to release
                // the members.
                if (_IsDisposed)
                {
                    return;
                }
                _IsDisposed = true;
            }

            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        #endregion

        /// <summary>
        /// Standard destructor pattern
        /// </summary>
        /// <param name="isDisposing"></param>
        protected virtual void Dispose(bool isDisposing)
        {
            if (!isDisposing)
            {
                return;
            }
            _Location = null;
            _IntrinsicMetadata = null;
            bool isLastOwner = Interlocked.Decrement(ref _Owners.Count) == 0;

            if (_Images != null && isLastOwner)
            {
                // Disposes every image of every posed image set; the collections themselves are
                // only dropped.
                foreach (var nvRgbImage in _Images)
                {
                    foreach (var img in nvRgbImage.Images)
                    {
                        img.Dispose();
                    }
                }
            }
            _Images = null;

            if (_PointCloud != null && isLastOwner)
            {
                _PointCloud.Dispose();
            }

            _PointCloud = null;
        }

        #region ICloneable Members

        /// <summary>
        /// Clones scanworld
        /// </summary>
        public object Clone()
        {
            // The clone is shallow, so it shares images and point cloud, which are disposed when
            // the last instance sharing them is disposed.
            object result;
            lock (Lock)
            {
                CheckDisposed();
                result = InnerClone();
                Interlocked.Increment(ref _Owners.Count);
            }
            return result;
        }
        #endregion

        #region IRScanworld Members

        /// <summary>
        /// 	<para>Access the scan world location.</para>
        /// </summary>
        /// <value>The scan world location.</value>
        public Identifier Location
        {
            get
            {
                Identifier result;
                lock (Lock)
                {
                    CheckDisposed();

                    result = _Location;
                }
                return result;
            }
        }


        /// <summary>
        /// 	<para>Access how transaction are supported in this scan world.</para>
        /// </summary>
        /// <value>Whether transaction are open, copy or unsupported.</value>
        public TransactionSupportType TransactionSupportType
        {
            get
            {
                TransactionSupportType result;
                lock (Lock)
                {
                    CheckDisposed();

                    result = _TransactionSupportType;
                }
                return result;
            }
        }


        /// <summary>
        /// 	<para>Access the instrument measurement settings used to acquire this point
        /// cloud.</para>
        /// </summary>
        /// <value>An instance of the measurement settings.</value>
        public NVElementaryNamedValues IntrinsicMetadata
        {
            get
            {
                NVElementaryNamedValues result;
                lock (Lock)
                {
                    CheckDisposed();

                    // A clone is returned so callers cannot alter the stored settings; this throws
                    // if the metadata was null.
                    result = (NVElementaryNamedValues) _IntrinsicMetadata.Clone();
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the point cloud.
        /// </summary>
        /// <value>The point cloud.</value>
        public IRProperties3D PointCloud
        {
            // PointCloud, Images and Name skip the lock and the disposed check, and return null
            // after disposal.
            get { return _PointCloud; }
        }

        /// <summary>
        /// Gets the images.
        /// </summary>
        /// <value>The images.</value>
        public ICollection<NVPosedImages> Images
        {
            get { return _Images; }
        }

        /// <summary>
        /// Gets the name
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        protected void CheckDisposed()
        {
            if (_IsDisposed)
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().FullName);
            }
        }

        protected virtual object InnerClone()
        {
            return MemberwiseClone();
        }
        #endregion

    }
}
