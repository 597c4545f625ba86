/*
 * Holds an unmanaged pointer to native image data and passes the image header taken from it to
 * native routines that set up rectification and image angles. Each native call returns an int code
 * that ProcessErrorCode turns into an exception when it is nonzero. Dispose releases the native
 * data and nulls the pointer.
 */
using System;
using SelviZa.PointCloudEngine.Codecs.C10Image.StringTable;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.PointCloudEngine.Codecs.C10.Native
{
    [Obfuscation(ApplyToMembers = true, Exclude = true)]
    public class C10ImageFileReader : IDisposable
    {
        /// <summary>
        /// Null means no data is held, and CheckDisposed treats that as disposed.
        /// </summary>
        unsafe private void* _InternalData;

        unsafe private void CheckDisposed()
        {
            if (_InternalData == null)
                throw new ObjectDisposedException("C10ImageFileReader");
        }

        /// <summary>
        /// Frees only when the pointer is non-null and then always nulls the field, so calling
        /// Dispose twice does no further native work.
        /// </summary>
        private unsafe void FreeInternalData()
        {
            InternalData* data = (InternalData*) _InternalData;

            if (data != null)
            {
                Module1.py(data);
                InternalData* toDelete = data;
                
                void* deleted;
                if (toDelete != null)
                    deleted = Module1.qa(toDelete, 1u);
                else
                    deleted = null;
            }

            _InternalData = null;
        }

        unsafe public void InitRectify()
        {
            int result = Module1.IMG_InitRectify(GetHeader());
            ProcessErrorCode(result);
        }

        unsafe public void InitImageAngles()
        {
            int result = Module1.IMG_InitImageAngles(GetHeader());
            ProcessErrorCode(result);
        }

        public void FreeRectify()
        {
            int result = Module1.IMG_FreeRectify();
            ProcessErrorCode(result);
        }

        /// <summary>
        /// Zero means success; any other code is looked up in C10ImageString and thrown as an
        /// ArgumentException.
        /// </summary>
        public void ProcessErrorCode(int ret)
        {
            string message = null;

            if (ret != 0)
            {
                message = C10ImageString.GetErrorMessage(ret);
                throw new ArgumentException(message);
            }
        }

        public int GetHeaderSize()
        {
            // A fixed 400, not read from the native data.
            int headerSize = 400;
            return headerSize;
        }

        unsafe protected JpegImageHeaderT* GetHeader()
        {
            JpegImageHeaderT* header = Module1.pz((InternalData*)_InternalData);
            return header;
        }

        /// <summary>
        /// Only the true path frees the data; with false nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fromDispose)
        {
            if (fromDispose)
            {
                FreeInternalData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

}
