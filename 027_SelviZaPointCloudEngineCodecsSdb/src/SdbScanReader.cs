using System;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using System.Xml.Serialization;
using SelviZa.PointCloudEngine.Common;
using XmlMapping.Interface.Model;
using SelviZa.ThingReader.Native;

namespace SelviZa.PointCloudEngine.Codecs.Sdb.Native
{
    public partial class SdbScanReader : IDisposable
    {
        /// <summary>
        /// Raw native pointer that the garbage collector does not track, so the native reader is
        /// released only through Close on the dispose or unmanaged path.
        /// </summary>
        private unsafe ThingScanDbReader* mpInner;
        private bool mMoreRecords;

        private void DisposeManaged()
        {
            Close();
        }

        private void DisposeUnmanaged()
        {
            Close();
        }

        /// <summary>
        /// Releases the reader. Both the managed and the unmanaged path
        /// close the underlying native reader.
        /// </summary>
        /// <param name="disposeManagedResource"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposeManagedResource)
        {
            if (disposeManagedResource)
            {
                // get rid of managed resources
                DisposeManaged();
            }
            else
            {
                // get rid of unmanaged resources
                DisposeUnmanaged();
            }
        }

        /// <summary>
        /// Calls the protected virtual void Dispose(bool disposing) method
        /// Also supresses finalization if just disposing is called.
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed only after Dispose(true) returns, so if closing throws,
            // the unmanaged path can still run Close later.
            Dispose(true);

            // supress finalization if all references to this object
            // are explicitly and correctly disposed
            GC.SuppressFinalize(this);
        }
    }
}
