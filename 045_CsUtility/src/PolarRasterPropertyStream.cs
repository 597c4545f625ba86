using SelviZa.ApiFramework.Core;
using System;
using SelviZa.ApiFramework.ComponentParts.Iterators;
using SelviZa.Grids;
using SelviZa.Exceptions;

namespace CsUtility {
  /// <summary>
  /// Rewrites grid indices of a polar scan so rows at or past the split row move to columns shifted
  /// by the split index, giving ascending columns, and emits the shifted columns in reverse record
  /// order.
  /// </summary>
  public class PolarRasterPropertyStream : PropertyStream {
    private PropertyStream _InputStream;
    private bool _IsDisposed;
    private static readonly RecordParser _RecordParser = new RecordParser();

    private readonly int _RowNumberAtSplit;
    private readonly int _SplitColumnIndex;
    private readonly int _MaxOriginalRowIndex;
    private readonly int _GridIndexOffset;
    private readonly int _RecordSize;

    private readonly byte[] _ColumnRecords;

    //Column record buffer state managed by below variables
    //If between reads the buffer needs refilling a read of an interval which has not yet completed
    //is recommenced if the following columnEnd/Direction/bytesRead are set correctly
    //if columnEnd < currColumnIndex then between reads the buffer has completely turned around
    //if columnDirection < 0 then reading is from higher indices to lower ones
    //if columnDirection > 0   then reading is from lower indices to higher ones
    //_BytesRead stores the numbers of bytes belonging to the current column
    private int _ColumnRecordsOffset;
    private int _ColumnEnd;
    private int _ColumnDirection;
    private int _BytesRead;

    private static readonly StreamReadArgChecker _Checker = new StreamReadArgChecker();

    /// <summary>
    /// maxRowsInColumn sizes the buffer, so it must be at least the record count of any column or a
    /// column end may not be found within one fill.
    /// </summary>
    public PolarRasterPropertyStream(PropertyStream stream, int splitColumnIndex, int rowNumAtSplit, int maxOriginalRowIndex, int maxRowsInColumn) {
      _InputStream = stream;
      // Uses this.StreamedType, which reads _InputStream, so _InputStream must be set first.
      _GridIndexOffset = this.StreamedType.GetBytePackingOffsetByName((Identifier)"PointCloudEngine.Property.GridIndex2D");
      _SplitColumnIndex = splitColumnIndex;
      _RowNumberAtSplit = rowNumAtSplit;
      _MaxOriginalRowIndex = maxOriginalRowIndex;
      _RecordSize = stream.StreamedType.GetBytePackingSize();
      _ColumnRecords = new byte[_RecordSize * maxRowsInColumn];
      // An offset at the buffer end with _ColumnEnd 0 forces the first Read to refill.
      _ColumnRecordsOffset = _ColumnRecords.Length;
      _ColumnEnd = 0;
      _ColumnDirection = 1;
      _BytesRead = 0;
    }

    public override TypeInfo StreamedType {
      get { return _InputStream.StreamedType; }
    }

    public override void Align() {
      CheckClosed();
      // Align to next packed element
      int alignment = _ColumnRecordsOffset % _RecordSize;

      if (alignment != 0) {
        if (_ColumnDirection > 0) {
          _ColumnRecordsOffset += _RecordSize - alignment;
        } else {
          _ColumnRecordsOffset -= _RecordSize + alignment;
        }
      }
    }

    public override int Read(byte[] buffer, int offset, int count) {
      CheckClosed();

      if (count == 0) {
        return 0;
      }

      _Checker.CheckReadArgs(buffer, offset, count);

      //the simple case that there is nothing to do is handled here
      if (_ColumnDirection > 0 && _ColumnRecordsOffset < _ColumnEnd) {
        return ReadForward(buffer, offset, count);
      } else if (_ColumnDirection < 0 && 0 <= _ColumnRecordsOffset) {
        return ReadBackward(buffer, offset, count);
      } else {
        return ReadAndContinue(buffer, offset, count);
      }
    }

    private int ReadBackward(byte[] buffer, int offset, int count) {
      int ret = 0;
      int alignment = _ColumnRecordsOffset % _RecordSize;
      if (alignment != 0) {
        //take the part back up       
        int bytes = Math.Min(count, _RecordSize - alignment);
        Buffer.BlockCopy(_ColumnRecords, _ColumnRecordsOffset, buffer, offset, bytes);
        ret += bytes;
        offset += bytes;
        count -= bytes;
        //the offset now points where now data will be written
        //the offset behind the one where data will be written is where the previous point starts
        if (alignment + bytes == _RecordSize) {
          _ColumnRecordsOffset -= (2 * _RecordSize) - (bytes);
        } else {
          _ColumnRecordsOffset += bytes;
        }

      }
      if (count > 0) {
        // Adding one record size counts the record at the current offset itself, which starts at
        // most at offset 0.
        int toBeCopied = Math.Min(count, _ColumnRecordsOffset + _RecordSize);//taking care not to read out of bounds
        while (toBeCopied >= _RecordSize) {//copy whole packed points from the stream to the buffer if they fit
          Buffer.BlockCopy(_ColumnRecords, _ColumnRecordsOffset, buffer, offset, _RecordSize);
          ret += _RecordSize;
          offset += _RecordSize;
          count -= _RecordSize;
          _ColumnRecordsOffset -= _RecordSize;
          toBeCopied -= _RecordSize;
        }
        if (toBeCopied > 0) {//partial last packet
          Buffer.BlockCopy(_ColumnRecords, _ColumnRecordsOffset, buffer, offset, toBeCopied);
          ret += toBeCopied;
          offset += toBeCopied;
          count -= toBeCopied;
          // A partial record leaves the offset inside that record, so the next call finishes it
          // through the alignment branch above.
          _ColumnRecordsOffset += toBeCopied;//adjust offset to point to real, not virtual, start of first packet
        }
      }

      //read next block from stream
      if (count > 0) {
        return ret + ReadAndContinue(buffer, offset, count);
      } else {
        return ret;
      }
    }

    private int ReadForward(byte[] buffer, int offset, int count) {
      int ret = 0;
      int toBeCopied = Math.Min(count, _ColumnEnd - _ColumnRecordsOffset);
      Buffer.BlockCopy(_ColumnRecords, _ColumnRecordsOffset, buffer, offset, toBeCopied);
      ret += toBeCopied;
      offset += toBeCopied;
      count -= toBeCopied;
      _ColumnRecordsOffset += toBeCopied;

      //read next block from stream
      if (count > 0) {
        return ret + ReadAndContinue(buffer, offset, count);
      } else {
        return ret;
      }
    }

    private int ReadAndContinue(byte[] buffer, int offset, int count) {
      //recopy old part to beginning
      //only do this shifting if needed
      if (_ColumnEnd < _BytesRead) {
        //copy tail to beginning
        Buffer.BlockCopy(_ColumnRecords, _ColumnEnd, _ColumnRecords, 0, _BytesRead - _ColumnEnd);
        _BytesRead -= _ColumnEnd;
      } else {
        _BytesRead = 0;
      }
      if (!RefillBuffer()) {
        return 0;
      }

      return Read(buffer, offset, count);
    }

    /// <summary>
    /// Keeps reading until the buffer is full or the input ends; false only when no bytes at all
    /// are held.
    /// </summary>
    private bool RefillBuffer() {
      int start = _BytesRead;
      int bytes = start;
      while (bytes < _ColumnRecords.Length) {
        int read = _InputStream.Read(_ColumnRecords, bytes, _ColumnRecords.Length - bytes);
        if (read == 0) {
          break;
        }
        bytes += read;
      }
      if (bytes == 0) {
        return false;
      }

      _BytesRead = bytes;
      FixupIndexes(start);

      return true;
    }

    /// <summary>
    /// Fixes up given index such that polar grid property streams can subsequently be appended with their columns increasing.
    /// Will not do any fixing if buffer not reaching into new row.
    /// </summary>
    private unsafe void FixupIndexes(int startOffset) {
      // assert start < size
      int lastColumn = -1;
      //needed flag since fixup + unfixed index scattered randomly withing buffer
      bool foundEnd = false;
      int offset = 0;

      fixed (byte* pcolumnRecords = &_ColumnRecords[0]) {

        //go past data that was already read and thus has processed index information contained
        if (startOffset >= _RecordSize) {
          GridIndex gix = _RecordParser.GridIndexFromRecord(_GridIndexOffset + offset, _ColumnRecords);
          lastColumn = gix.Column;
          offset += _RecordSize;
          while (offset < startOffset) {
            gix = _RecordParser.GridIndexFromRecord(_GridIndexOffset + offset, _ColumnRecords);
            if (gix.Column != lastColumn) {
              foundEnd = true;//end must have been set before
              MarkEnd(offset, lastColumn);
              offset = startOffset;
              break;
            }
            offset += _RecordSize;
          }
        }

        //test whether we are currently in a fixed point to make sure 
        if (lastColumn < 0 && _BytesRead - offset >= _RecordSize) {
          GridIndex gridIx = _RecordParser.GridIndexFromRecord(_GridIndexOffset + offset, _ColumnRecords);
          int column = gridIx.Column;
          // Split rows get a mirrored row (maximum row minus row) and a column shifted by the
          // split index.
          if (gridIx.Row >= this._RowNumberAtSplit) {
            column = gridIx.Column + this._SplitColumnIndex;
            *((int*)&pcolumnRecords[_GridIndexOffset + offset]) = this._MaxOriginalRowIndex - gridIx.Row;
            *((int*)&pcolumnRecords[_GridIndexOffset + offset + 4]) = column;
          }
          offset += _RecordSize;
          lastColumn = column;
        }

        while (offset < _BytesRead) {
          GridIndex gridIx = _RecordParser.GridIndexFromRecord(_GridIndexOffset + offset, _ColumnRecords);

          int column2 = gridIx.Column;
          if (gridIx.Row >= this._RowNumberAtSplit) {
            column2 += this._SplitColumnIndex;
            *((int*)&pcolumnRecords[_GridIndexOffset + offset]) = this._MaxOriginalRowIndex - gridIx.Row;
            *((int*)&pcolumnRecords[_GridIndexOffset + offset + 4]) = column2;
          }

          // Only the first column change marks the end; later records are still rewritten but
          // belong to later columns.
          if (!foundEnd && column2 != lastColumn) {
            foundEnd = true;
            MarkEnd(offset, lastColumn);
          }

          offset += _RecordSize;

        }

        // No change found means the whole buffer is one column so far.
        if (!foundEnd) {
          MarkEnd(_BytesRead, lastColumn);
        }
      }
    }

    private void MarkEnd(int offset, int lastColumn) {
      this._ColumnEnd = offset;
      // Columns at or past the split are delivered last record first, starting at the final record
      // before the end.
      if (lastColumn >= this._SplitColumnIndex) {
        this._ColumnDirection = -1;
        this._ColumnRecordsOffset = this._ColumnEnd - _RecordSize;
      } else {
        this._ColumnDirection = 1;
        this._ColumnRecordsOffset = 0;
      }
    }

    protected override void CheckClosed() {
      if (_IsDisposed) {
        throw ObjectClosedExceptionFactory.ConstructFromClassName(this.GetType().FullName);
      }
    }

    protected override void Dispose(bool disposing) {
      if (_IsDisposed) {
        return;
      }

      _IsDisposed = true;

      if (disposing) {
        // Disposing this stream also closes and disposes the input stream.
        _InputStream.Close();
        _InputStream.Dispose();
      }

      base.Dispose(disposing);
    }
  }
}
