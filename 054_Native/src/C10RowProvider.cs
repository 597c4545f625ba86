/*
 * Holds a native scanner file handle and a native buffer with one 20-byte SPT entry per row, and
 * frees both in Close, which Dispose(true) reaches.
 */
using System;
using System.Runtime.InteropServices;
using SelviZa.PointCloudEngine.Codecs.C10.Native;

///<summary>
/// Used to provide rows from a C10 file as IC10Rows
/// </summary>
internal class C10RowProvider : IC10RowProvider
{
    public unsafe OSF* _File;
    public unsafe SPT* _Spt;
    public int _Rows;
    public int _Cols;
    public bool[] _ColsMask;

    public unsafe C10RowProvider(OSF* file, int rows, int cols)
    {
        _File = file;
        _Rows = rows;
        _Cols = cols;
        _ColsMask = new bool[cols];
        // Multiplying by 20 (the SPT size) could overflow, so row counts above the guard request
        // the ulong maximum instead of wrapping; e.g. 100 rows gives 2000 bytes.
        ulong rowsSize = (ulong)_Rows <= 922337203685477580ul ? (ulong)_Rows * 20ul : 18446744073709551615ul;

        _Spt = (SPT*)Module1.NewArray(rowsSize);

    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
    {
        if (disposing)
        {
            Close();

        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Each pointer is nulled after release, so calling Close again skips freed resources.
    /// </summary>
    public unsafe void Close()
    {
        if (_File != null)
        {
            Module1.HXI_CloseScannerFile(null, (void*)_File);
            _File = null;
        }
        if (_Spt != null)
        {
            Module1.DeleteArray((void*)_Spt);
            _Spt = null;
        }

    }
}
