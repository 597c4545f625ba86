using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.PointCloudEngine.Codecs.C10.Native
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CTargetInfo
    {
        public string Id;
        public string TargetFname;
        public string Type;
        public float Azimuth;
        public float Elevation;
        public float TargetRange;
        public float Height;
        public float IdealX,IdealY,IdealZ;
        public float RealX,RealY,RealZ;
    }
    ///<summary>
    /// Structure to store the scanline statistics
    /// </summary>
    public class C10ScanLineInfo
    {
        ///<summary>
        /// Constructor
        /// </summary>
        /// <param name="rTotalScanCount">Total number of scans</param>
        /// <param name="rTotalBadScanCount">Total number of bad scans</param>
        /// <param name="rTotalScanLineCount">Total number of scanlines</param>
        /// <param name="rTotalBadScanLineCount">Total number of bad scanlines</param>
        public C10ScanLineInfo(int rTotalScanCount,
                      int rTotalBadScanCount,
                      int rTotalScanLineCount,
                      int rTotalBadScanLineCount
                      )
        {
            TotalScanCount = rTotalScanCount;
            TotalBadScanCount = rTotalBadScanCount;
            TotalScanLineCount = rTotalScanLineCount;
            TotalBadScanLineCount = rTotalBadScanLineCount;
        }
        ///<summary>
        /// Total number of scans
        /// </summary>
        public int TotalScanCount;
        ///<summary>
        /// Total number of bad scans
        /// </summary>
        public int TotalBadScanCount;
        ///<summary>
        /// Total number of scanlines
        /// </summary>
        public int TotalScanLineCount;
        ///<summary>
        /// Total number of bad scanlines
        /// </summary>
        public int TotalBadScanLineCount;
    }
    ///<summary>
    /// This class implements all the interfaces needed to read a C10 file in the ScanCodec
    /// </summary>
    public partial class C10FileReader : IDisposable
    {
        ///<summary>
        /// Constructor
        /// </summary>
        public unsafe C10FileReader()
        {
            _InternalData = null;
        }
        /// <summary>
        /// Implementation of IDisposable
        /// </summary>
        /// <param name="disposing">True is being called from the Dispose method, false if it's being called as the result of the Finalize method</param>

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            // Native memory is released only on an explicit Dispose; no finalizer is declared
            // here.
            if (disposing)
            {
                if (_InternalData != null)
                    CloseFile();
            }
        }
        /// <summary>
        /// Implementation of IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Iterate through points (even if we have two-faced scanlines). Can be called as 
        /// many times as someone wants
        /// </summary>
        /// <returns>false when all scanlines in a scan are processed - not EOF as one scan left</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool MoveForward()
        {
            // A negative native result ends iteration; zero or any positive value counts as a
            // successful step.
            return Module1.C10FileReaderMoveForward((InternalData*)_InternalData) >= 0;
        }
        /// <summary>
        /// Iterate through points (even if we have two-faced scanlines). This 
        /// function will set the current column to the one specified
        /// </summary>
        /// <param name="col">Column index (between 0 and GetColumns()-1)</param>
        /// <returns>false if column is invalid</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool MoveToColumn(int col)
        {
            return Module1.C10FileReaderMoveToColumn((InternalData*)_InternalData, col);
        }
        /// <summary>
        /// Resets the iterator to the first scanline of the first scan
        /// </summary>
        public virtual int ResetIterator(int ptype)
        {
            // The loop only stops once MoveForward returns false, so the iterator is first driven
            // past the last scanline before the column is set back to zero.
            while (MoveForward())
                ;


            // Returns 1 when column 0 could be selected and 0 otherwise, so callers test an int
            // rather than a bool.
            return MoveToColumn(0) ? 1 : 0;
        }
        /// <summary>
        /// Returns the data points for the scanline pointed to by CurrentRecord
        /// </summary>
        public virtual unsafe int CurrentData(float[] points, float[] intensities, byte[] colors, byte[] valids)
        {
            return Module1.C10FileReaderCurrentData((InternalData*)_InternalData, points, intensities, colors, valids);
        }
        /// <summary>
        /// Returns the number of columns in each scan, should be constant although doesn't have to be
        /// </summary>
        /// <remarks>This function could return -1 if columns are not constant across scans</remarks>
        public virtual int GetColumns()
        {
            return GetCols();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasColors()
        {
            // This format never supplies colours, so the colour array given to CurrentData is not
            // meant to be filled.
            return false;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasTwoFaces()
        {
            return IsSplitColumn();
        }
        /// <summary>
        /// Closes the file and frees up all resources
        /// </summary>
        public virtual unsafe void CloseFile()
        {
            if (_InternalData != null)
            {
                // The iterator is reset before the native data is freed, because ResetIterator
                // still calls into the native structure.
                ResetIterator(0);
                InternalData* p = (InternalData*)_InternalData;
                // FreeInternalData releases what the structure owns, and ReleaseInternalData then
                // releases the structure itself, so this order must be kept.
                Module1.FreeInternalData(p);

                if (p != null)
                    Module1.ReleaseInternalData(p, 1u);
                // Clearing the pointer makes a second CloseFile or Dispose do nothing, and it
                // makes CheckDisposed throw from then on.
                _InternalData = null;
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsOpen()
        {
            return _InternalData != null;
        }
        public virtual int GetScannerModel()
        {
            // A fixed model number is reported whatever file is open.
            return 3300;
        }
        public virtual int GetTransform(double[] transform)
        {
            //Ignoring the transform for now. Is there any point in using it?

            return 0;
        }
        public virtual int GetIntensityRange(out float rangeMin, out float rangeMax)
        {
            // Intensities are reported as lying in the range 0 to 1.
            rangeMin = 0;
            rangeMax = 1;
            return 0;
        }

        public virtual unsafe int GetRows()
        {
            // The calls that use CheckDisposed throw ObjectDisposedException once the file is
            // closed, while MoveForward, MoveToColumn and CurrentData pass the pointer on without
            // that check.
            CheckDisposed();
            // The row count is read as the first int of the native structure, so it depends on
            // that field staying at offset zero.
            int result = *(int*)_InternalData;
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetIgnoreLevelFlag()
        {
            CheckDisposed();
            return Module1.GetIgnoreLevel((InternalData*)_InternalData);
        }
        public unsafe void SetIgnoreLevelFlag([MarshalAs(UnmanagedType.U1)] bool value)
        {
            CheckDisposed();
            Module1.SetIgnoreLevel((InternalData*)_InternalData, value);
        }

        public unsafe int UnlevelledColumnsSeen()
        {
            CheckDisposed();
            return Module1.NumUnlevelledColumnsSeen((InternalData*)_InternalData);
        }

        /// <summary>
        /// Reading goes through CheckDisposed, so it needs an open file; the native call's return
        /// value is passed straight back to the caller.
        /// </summary>
        public unsafe int Read(byte[] byteBuffer, int bytesToRead)
        {
            CheckDisposed();
            return Module1.WriteC10FileAsBytes((InternalData*)_InternalData, byteBuffer, bytesToRead);
        }

        ///<summary>
        /// Emulates Deimos library:deimosOpenHxiCommunications
        /// </summary>
        public unsafe void* OpenHxiCommunications(ushort mySource)
        {
            // Opening the scanner link does not need an open file and does not touch
            // _InternalData.
            return Module1.OpenHxiCommunications(mySource);
        }
        ///<summary>
        /// Emulates Deimos library:deimosCloseHxiCommunications
        /// </summary>
        public unsafe uint CloseHxiCommunications(void* hScanner)
        {
            return Module1.CloseHxiCommunications(hScanner);
        }

        unsafe void CheckDisposed()
        {
            if (this._InternalData == null)
                throw new ObjectDisposedException("C10FileReader");

        }
        /// <summary>
        /// Pointer to the underlying InternalData structure
        /// </summary>
        private unsafe void* _InternalData;
    }
}
