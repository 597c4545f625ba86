/*
 * Spools variable-length point records for a scan grid into temporary files and reads them back in
 * order. CountedStream stores each record as a four-byte length followed by its bytes, in a temp
 * file deleted when closed. ScanlineStream routes records by column into one stream, or two when a
 * split column is set, and marks which columns received data. After SetStats it derives span and
 * subsampled sizes. Reading back needs Rewind first, then ReadL2R, which drains the first stream
 * before the second.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SelviZa.ApiFramework.Tuples;
using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;

namespace CsUtility
{
  public class CountedStream : IDisposable
  {
    private FileStream _FStream;
    private int _CacheSize;
    private byte[] _CountBuf;

    /// <summary>
    /// A non-positive size falls back to 8192 bytes, used as the file buffer size.
    /// </summary>
    public CountedStream(int cacheSize)
    {
      if (cacheSize <= 0)
        cacheSize = 8192;
      Init(cacheSize);
    }

    public CountedStream() : this(0) {}

    ~CountedStream()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      // Dispose(true) - Will clean up both managed and unmanaged resources.
      Dispose(true);
      // Removes current instance from finalizer queue as resources have been disposed properly (override: Finalize/destructor)
      // see: http://msdn.microsoft.com/en-us/library/system.gc.suppressfinalize.aspx
      GC.SuppressFinalize(this);
    }

    protected void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_FStream != null)
        {
          _FStream.Close();
          _FStream.Dispose();
          _FStream = null;
        }
      }
      _CountBuf = null;
    }

    private void Init(int cacheSize)
    {
      _FStream = new FileStream(Path.GetTempFileName(),
                               FileMode.Create,
                               FileAccess.ReadWrite,
                               FileShare.None,
                               cacheSize,
                               FileOptions.DeleteOnClose);
      _CacheSize = cacheSize;
      _CountBuf = new byte[4];
    }

    /// <summary>
    /// On-disk size of one record: the four-byte length prefix plus the payload. Example: a 27-byte
    /// record takes 31 bytes.
    /// </summary>
    public static int ActualRecordSize(int inputRecordSize)
    {
      return 4 + inputRecordSize;
    }

    public int CacheSize {
      get {return _CacheSize;}
    }

    
    public virtual long Length
    {
        get { return _FStream.Length; }
    }

    public long Position
    {
      get { return _FStream.Position; }
    }

    public virtual void Clear()
    {
        _FStream.SetLength(0);
    } 
      
    public long Seek(long offset, SeekOrigin orig)
    {
      return _FStream.Seek(offset, orig);
    }

    // Writes an input record to the stream
    public void Write(int count, byte[] bytes)
    {
      // The prefix is produced by BitConverter in the machine's byte order, and Read decodes it
      // the same way. Only the first count bytes of the array are written.
      _FStream.Write(BitConverter.GetBytes(count), 0, 4);
      _FStream.Write(bytes, 0, count);
    }

    /// <summary>
    /// Returns the number of payload bytes placed in bytes, or 0 at end of file. A record longer
    /// than size is truncated to size and the remainder skipped, so the next call still starts at a
    /// prefix. Example: a 100-byte record read with size 64 returns 64 and skips 36.
    /// </summary>
    public int Read(int size, byte[] bytes)
    {
        if (_FStream.Read(_CountBuf, 0, 4) <= 0)
            return 0;

        var rs = BitConverter.ToInt32(_CountBuf, 0);
        var skip = 0;

        if (size < rs)
        {
            skip = rs - size;
            rs = size;
        }

        rs = _FStream.Read(bytes, 0, rs);
        
        if (skip > 0)
            _FStream.Position += skip;
        
        if (rs > 0)
            return rs;
        
        return 0;
    }  
  } 

  public class ScanlineStream : IDisposable
  {
    TypeInfo _RecordTi;

    NVInt2D _Dims;
    NVDouble3D _MinPolar;
    NVDouble3D _MaxPolar;

    readonly int _SplitCol;
    readonly int _SplitRow;
    int _PrimaryWindow;

    NVInt2D _MinIdx;
    NVInt2D _MaxIdx;
    int _TopRow;
    int _BottomRow;
    double _LeftAz;
    double _RightAz;

    int _CurrentStream;

    readonly List<CountedStream> _Streams;
    readonly ChunkedArray<bool> _Columns;
    readonly int _CacheSize;

    public ScanlineStream(int cacheSize, TypeInfo recTi, NVInt2D dims, NVDouble3D minPolar, NVDouble3D maxPolar,
                          int columnCount, int splitCol, int splitRow, int primaryWindow)
    {
      _RecordTi = recTi;
      _Dims = dims;
      _MinPolar = minPolar;
      _MaxPolar = maxPolar;
      
      _SplitCol = splitCol; 
      _SplitRow = splitRow;
      _PrimaryWindow = primaryWindow;

      _CacheSize = cacheSize;
      // -1 means no statistics yet; HasStats tests this.
      _TopRow = -1;
      // One flag per column, set by Write and counted by ComputeDimensions.
      _Columns = new ChunkedArray<bool>(columnCount);

      _Streams = new List<CountedStream>();
      _Streams.Add(new CountedStream(_CacheSize));
      // A second stream exists only for a positive split column. Write relies on this to route
      // columns at or beyond the split.
      if (_SplitCol > 0)
          _Streams.Add(new CountedStream(_CacheSize));

      _CurrentStream = 0;
    }

    ~ScanlineStream()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      // Dispose(true) - Will clean up both managed and unmanaged resources.
      Dispose(true);
      // Removes current instance from finalizer queue as resources have been disposed properly (override: Finalize/destructor)
      // see: http://msdn.microsoft.com/en-us/library/system.gc.suppressfinalize.aspx
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposing closes each temp file, which deletes it; the finalizer path releases nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        foreach (CountedStream cs in _Streams)
          cs.Dispose();
      }
    }

    public TypeInfo RecordType 
    {
      get { return _RecordTi; }
    }

    public NVInt2D Dims
    {
      get { return _Dims; }
    }

    public NVDouble3D MinPolar
    {
      get { return _MinPolar; }
    }

    public NVDouble3D MaxPolar
    {
      get { return _MaxPolar; }
    }

    public int SplitCol
    {
      get { return _SplitCol; }
    }
    
    public int SplitRow
    {
      get { return _SplitRow; }
    }
    
    public int PrimaryWindow
    {
      get { return _PrimaryWindow; }
    }

    public NVInt2D MinIndex 
    {
      get { return _MinIdx; }
    }

    public NVInt2D MaxIndex 
    {
      get { return _MaxIdx; }
    }
    
    public int TopRow 
    {
      get { return _TopRow; }
    }

    public int BottomRow
    {
      get { return _BottomRow; }
    }
 
    public double LeftAzimuth
    {
      get { return _LeftAz; }
    }

    public double RightAzimuth
    {
      get { return _RightAz; }
    }

    public bool HasParams
    {
        get { return !(_RecordTi == null); }
    }

    public bool HasStats 
    {
      get { return (_TopRow >= 0); }
    }

    /// <summary>
    /// Sum of the byte lengths of all files, length prefixes included.
    /// </summary>
    public long Length
    {
        get
        {
            long l = 0;

            foreach (CountedStream cs in _Streams)
                l += cs.Length;

            return l;
        }
    }

    public void SetStats(NVInt2D idxMin, NVInt2D idxMax, int rowTop, int rowBottom)
    {
      _MinIdx = idxMin;
      _MaxIdx = idxMax;
      _TopRow = rowTop;
      _BottomRow = rowBottom;
    }

    public void SetStats(NVInt2D idxMin, NVInt2D idxMax, int rowTop, int rowBottom, double azLeft, double azRight)
    {
      SetStats(idxMin, idxMax, rowTop, rowBottom);
      _LeftAz = azLeft;
      _RightAz = azRight;
    }

    /// <summary>
    /// Needs SetStats first for the row range. A column counts toward the span only if a record was
    /// written to it, and as sampled when its cursor position is a multiple of subsample. Rows are
    /// taken as contiguous from TopRow to BottomRow. Example: rows 10 to 19 with subsample 3 give a
    /// span of 10 and 1 + 9/3 = 4 sampled rows.
    /// </summary>
    public void ComputeDimensions(int subsample, out int nColsSpan, out int nRowsSpan, out int nColsSampled, out int nRowsSampled)
    {
      ChunkedArrayCursor<bool> csr = _Columns.GetChunkedArrayCursor(0);

      nColsSampled = 0;
      nColsSpan = 0;

      for (int ii = 0; ii < _Columns.Length; ii++)
      {
        if (csr.Current)
        {
          nColsSpan += 1;
          if (csr.Position % subsample == 0)
            nColsSampled += 1;
        }
        csr.Increment();
      }
      
      nRowsSpan = BottomRow - TopRow + 1;
      nRowsSampled = nRowsSpan;
      // With subsample 1, the integer formula would give the same value as the span.
      if (subsample > 1)
          nRowsSampled = 1 + (BottomRow - TopRow)/subsample;
    }
   
    public void Write(int col, int count, byte[] bytes)
    {
      _Columns.Set(col, true);

      if (_SplitCol <= 0 || col < _SplitCol)
      {
        _Streams[0].Write(count, bytes);
      }
      else
      {  // second stream
        _Streams[1].Write(count, bytes);
      }
    }

    /// <summary>
    /// Call after writing and before ReadL2R, because writes leave each file positioned at its end.
    /// </summary>
    public void Rewind()
    {
      foreach (CountedStream cs in _Streams)
        cs.Seek(0, SeekOrigin.Begin);
      _CurrentStream = 0;
    }

    /// <summary>
    /// Reads the next record from the current stream and moves on once that stream is exhausted.
    /// Empty records and empty streams are passed over within the same call, so 0 is returned only
    /// when every stream is exhausted.
    /// </summary>
    public int ReadL2R(int size, byte[] bytes)
    {
      if (_CurrentStream >= _Streams.Count)
        return 0;
      int cnt;
      do {
        cnt = _Streams[_CurrentStream].Read(size, bytes);
        if (_Streams[_CurrentStream].Position >= _Streams[_CurrentStream].Length)
          _CurrentStream++;
      } while (cnt == 0 && _CurrentStream < _Streams.Count);
      return cnt;
    }
  }
}
