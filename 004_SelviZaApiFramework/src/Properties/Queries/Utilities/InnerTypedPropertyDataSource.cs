#region Using Directives

using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;

using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;

using SelviZa.Exceptions;
using SelviZa.Licensing;
#endregion

namespace SelviZa.ApiFramework.Properties.Queries.Utilities
{
  /// <summary>
  /// Turns a Query into a generic buffered data source.
  /// The balance between random access and sequential access is controlled by the buffer size parameter. 
  /// A size of one completely disables buffering, while intermediate settings affect the behavior accordingly.
  /// Every instance is only good for one iteration over the query, unless it is single-pass with a large enough 
  /// buffer to contain all data elements.
  /// </summary>
  /// <typeparam name="T">The type of the items in the data source.</typeparam>
  /// <typeparam name="B">The buffer type to use internally.</typeparam>
  internal abstract class InnerTypedPropertyDataSource<T, B> : TypedPropertyDataSource<T, B> where B : class, IList<T>
  {
    #region Constructor
    /// <summary>
    /// Creates a new instance based upon a specific <see cref="IRQuery"/>. 
    /// The <paramref name="bufferSize"/> is an indicator how many elements to buffer in order to 
    /// permit random access.
    /// </summary>
    /// <param name="query">The back-end <c>IRQuery</c> that drives the data source..</param>
    /// <param name="bufferSize">The intended buffer size to use. Is a hint, i.e. values may differ, and the performance of random access will depend on the actual buffer size.</param>
    /// <exception cref="ArgumentNullException">the <paramref name="query"/> is null.</exception>
    /// <exception cref="ArgumentOutOfRangeException"><paramref name="bufferSize"/> is less than one.</exception>
    protected InnerTypedPropertyDataSource(IRQuery query, int bufferSize)
    {
      // Buffered data source over an IRQuery. The query runs lazily, the first time Buffer,
      // Iterator or Stream is read.
      if (query == null)
      {
        throw NullArgumentExceptionFactory.ConstructFromArgumentName("query");
      }
      if (bufferSize < 1)
      {
        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("bufferSize");
      }
      _Query = query;
      _TypeInfo = query.ResultPropertyTypeInfo;
      // An item's serialized size in bytes. Byte reads treat every item as exactly this many
      // bytes.
      _PackingSize = _TypeInfo.GetBytePackingSize();
      // The misaligned index equals the packing size when no partial item is pending. It is reset
      // to this value on every realignment.
      _MisalignedBufferIndex = _PackingSize;
      _BufferSize = bufferSize;
      _ValidBufferLength = 0;
      _BufferIndex = 0;
    }
    #endregion


    #region Abstract Methods

    /// <summary>
    /// Creates a buffer with, or initializes an existing buffer with the requested number of items.
    /// The length of buffer will be set to the requested size.
    /// </summary>
    /// <param name="bufferSize">The number of items in the buffer; can be less than the current buffer length.</param>
    /// <param name="iterator">An iterator that capable to produce enough items to fill the buffer.</param>
    /// <returns>The newly created buffer with according length.</returns>
    protected abstract B CreateBuffer(int bufferSize, IVUniformIterator<NVPrimitiveNamedValuesEx> iterator);

    /// <summary>
    /// Fills the buffer with items from the iterator. The source iterator may have to fill several buffers to produce
    /// all items.
    /// </summary>
    /// <param name="buffer">The buffer to fill; the buffer length is the number of elements required.</param>
    /// <param name="iterator">An iterator to use for getting source data. Usually this should be <see cref="Iterator"/>, 
    /// unless Validity has been given up and the filling should not affect the currently running query.</param>
    /// <returns>The number of items that actually have been filled in. This can be less than the buffer length and 
    /// indicates the number of valid items in the buffer.</returns>
    protected abstract int FillBuffer(B buffer, IVUniformIterator<NVPrimitiveNamedValuesEx> iterator);

    /// <summary>
    /// Performs the inverse operation of FillBytes. That is, copy one serialized item from a source buffer into 
    /// a byte array. The destination buffer interpretation is based upon the stream type info.
    /// </summary>
    /// <param name="source">The source buffer.</param>
    /// <param name="sourceOffset">An index into the source buffer specifying the position of the item that should be copied.</param>
    /// <param name="destination">The byte array to write to.</param>
    /// <param name="destinationOffset">The index into destination at which to begin writing.</param>
    protected abstract void BufferToBytes(B source, int sourceOffset, byte[] destination, int destinationOffset);

    /// <summary>
    /// Consumes up to count items from the stream and fills those into the designated range of the buffer.
    /// Does not deal with buffer filling, thus there must be enough items in the buffer after <see creft="BufferIndex">BufferIndex</see>.
    /// </summary>
    /// <param name="buffer">The buffer to write to.</param>
    /// <param name="count">The number of items to write; should not exceed the valid, remaining buffer size.</param>
    /// <returns>The number of items actually written.</returns>
    protected abstract int InnerRead(B buffer, int count);
    #endregion

    #region Invariants (const after creation)
    private IRQuery _Query;
    private int _BufferSize;
    #endregion

    #region State
    /// <summary>
    /// Position of the current item inside the valid part of _Buffer. It ranges from 0 to
    /// _ValidBufferLength.
    /// </summary>
    private int _BufferIndex;
    #endregion

    #region Objects for Delayed Creation
    private B _Buffer;
    private int _ValidBufferLength;
    private IVUniformIterator<NVPrimitiveNamedValuesEx> _Iterator;
    private PropertyStream _Stream;
    #endregion

    #region Cached properties (const after creation)
    private TypeInfo _TypeInfo;
    /// <summary>
    /// Set once the first fill is known to hold every item. After that the buffer is replayed, and
    /// the iterator and stream are no longer used.
    /// </summary>
    private bool _CacheMode;
    #endregion

    #region Housekeeping
    private bool _IsClosed;
    #endregion

    #region Misaligned Stream Data
    private int _PackingSize;
    /// <summary>
    /// Holds one serialized item while a byte read stops partway through it. _MisalignedBufferIndex
    /// is the next byte to hand out.
    /// </summary>
    private byte[] _MisalignedBuffer;
    private int _MisalignedBufferIndex;
    #endregion

    #region Objects for Fast Stream Data Reading
    private int[] _FieldSizes;
    private int[] _FieldOffsets;
    private int[] _WorkingOffsets;
    private FieldBuffer[] _FieldBuffers;
    #endregion

    #region Query Related Methods
    /// <summary>
    /// Executes the query if there is no running instance yet and returns a buffer.
    /// </summary>
    protected B Buffer
    {
      get
      {
        if (_Buffer == null)
        {
          _Buffer = CreateBuffer(_BufferSize, Iterator);
        }
        return _Buffer;
      }
    }

    /// <summary>
    /// Executes the query if there is no running instance yet and returns the associated iterator.
    /// </summary>
    protected IVUniformIterator<NVPrimitiveNamedValuesEx> Iterator
    {
      get
      {
        if (_Iterator == null)
        {
          // Running the query makes a new iterator on every call after Reset or disposal has
          // cleared _Iterator.
          NVRunningQuery query = _Query.Execute();
          try
          {
            // Any exception thrown while disposing the monitor is swallowed, so the iterator is
            // still taken.
            query.Monitor.Dispose();
          }
          catch(Exception)
          {}
          _Iterator = query.Iterator;
        }
        return _Iterator;
      }
    }

    /// <summary>
    /// Gets a flag if this is the first pass.
    /// The first pass is a pass that will fill the buffer exactly once before Reset is called.
    /// </summary>
    /// <remarks>
    /// The first pass also checks if the buffer contains all elements, or if the stream ends after the buffer 
    /// has been filled. If so, this designates a cache mode in which the system can access the buffer elements in arbitrarily order,
    /// without the need to read from the stream again.
    /// </remarks>
    /// <returns>True if this was the first pass.</returns>
    protected bool CheckFirstPass()
    {
      bool result = _IsFirstPass;
      if (_IsFirstPass)
      {
        SafeFillBuffer();
        // A partial fill, or an iterator with nothing left, means the first buffer already holds
        // every item. The iterator is released, so later passes replay the buffer.
        if (_ValidBufferLength < Buffer.Count || !Iterator.HasNext)
        {
          _CacheMode = true;
          // The field is used directly here because the Iterator getter just above has already
          // created it.
          _Iterator.Dispose();
          _Iterator = null;
          _Stream = null;
        }
        _BufferIndex = 0;
        _IsFirstPass = false;
        _MisalignedBufferIndex = _PackingSize;
      }
      return result;
    }
    private bool _IsFirstPass = true;
    private bool _BeforeStart = true;
    protected override void CheckClosed()
    {
      if (_IsClosed)
      {
        throw SyroNo<ObjectClosedException>.ConstructFromResource(StringTable.ObjectClosed);
      }
    }

    private void SafeFillBuffer()
    {
      try
      {
        // If the iterator runs past its end, this counts as an empty fill, not an error.
        _ValidBufferLength = FillBuffer(Buffer, Iterator);
      }
      catch (IteratorOutOfRangeException)
      {
        _ValidBufferLength = 0;
      }
    }
    /// <summary>
    /// Gets the byte stream to use for accessing the stream as bytes.
    /// Executes the query if there is no running instance yet and returns the associated iterator.
    /// </summary>
    protected PropertyStream Stream
    {
      get
      {
        if (_Stream == null)
        {
          _Stream = Iterator.GetStream();
        }
        return _Stream;
      }
    }

    protected byte[] MisalignedBuffer
    {
      get
      {
        if (_MisalignedBuffer == null)
        {
          _MisalignedBuffer = new byte[_PackingSize];
        }
        return _MisalignedBuffer;
      }
    }
    public void PublicCheckClosed()
    {
      CheckClosed();
    }
    #endregion

    public override TypeInfo StreamedType
    {
      get
      {
        CheckClosed();
        return _TypeInfo;
      }
    }

    #region Construction/Disposal
    protected override void Dispose(bool disposing)
    {
      if (!_IsClosed)
      {
        if (disposing)
        {
          if (_Query != null)
          {
            _Query.Dispose();
          }
          _Query = null;
          if (_Iterator != null)
          {
            _Iterator.Dispose();
          }
          _Iterator = null;
          _Stream = null;
        }
        base.Dispose(disposing);
        _IsClosed = true;
      }
    }
    #endregion

    #region Data Source Member Overrides
    public override void Reset()
    {
      CheckClosed();
      if (_Iterator != null)
      {
        _Iterator.Dispose();
        _Iterator = null;
        _Stream = null;
      }
      _BufferIndex = 0;
      // In cache mode the buffer contents stay valid, so a new pass can replay them without
      // re-running the query.
      if (!_CacheMode)
      {
        _ValidBufferLength = 0;
      }
      _MisalignedBufferIndex = _PackingSize;
      _BeforeStart = true;
    }
    #endregion

    #region Data Source Property/Enumeration Overrides
    public override bool CanRead
    {
      get
      {
        CheckClosed();
        return true;
      }
    }

    public override bool CanSeek
    {
      get
      {
        CheckClosed();
        return false;
      }
    }
    public override bool CanTimeout
    {
      get
      {
        CheckClosed();
        return false;
      }
    }

    public override bool CanWrite
    {
      get
      {
        CheckClosed();
        return false;
      }
    }

    public override bool MoveNext()
    {
      CheckClosed();
      // The first MoveNext stays on item 0, and later calls step forward.
      if (_BeforeStart)
      {
        _BufferIndex = 0;
      }
      else if (_BufferIndex < _ValidBufferLength)
      {
        _BufferIndex++;
      }
      // In streaming mode a new buffer is loaded once the index runs past the valid items.
      // CheckFirstPass does the first load itself, so only later passes need a refill here.
      if (!_CacheMode && !CheckFirstPass() && _BufferIndex >= _ValidBufferLength)
      {
        _BufferIndex = 0;
        SafeFillBuffer();
      }
      _BeforeStart = false;
      _MisalignedBufferIndex = _PackingSize;
      return _BufferIndex < _ValidBufferLength;
    }

    public override void Align()
    {
      CheckClosed();
      if (_BeforeStart)
      {
        _BufferIndex = 0;
      }
      else if (_MisalignedBufferIndex < _PackingSize && _BufferIndex < _ValidBufferLength)
      {
        _BufferIndex++;
      }
      _BeforeStart = false;
      _MisalignedBufferIndex = _PackingSize;
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      CheckClosed();
      if (_BeforeStart)
      {
        _BufferIndex = 0;
      }
      _BeforeStart = false;
      if (count == 0)
      {
        return 0;
      }
      CheckFirstPass();
      int totalCount = 0;
      // Bytes left over from an item that an earlier Read split are handed out first. Draining
      // them finishes that item, so the index advances.
      if (_MisalignedBufferIndex < _PackingSize) // There are leftover bytes that have been read before
      {
        int left = _PackingSize - _MisalignedBufferIndex;
        int toCopy = left > count ? count : left;
        count -= toCopy;
        totalCount += toCopy;
        toCopy += offset;
        while (offset < toCopy)
        {
          buffer[offset] = MisalignedBuffer[_MisalignedBufferIndex];
          offset++;
          _MisalignedBufferIndex++;
        }
        if (_MisalignedBufferIndex == _PackingSize)
        {
          _BufferIndex++;
        }
      }
      if (count >= _PackingSize) // Copy what we would have read with no byte order issues
      {
        // Whole items are copied straight from the buffer. For example, with a packing size of 8
        // and count 20, 2 whole items are copied here and 4 bytes are left for the split-item
        // step.
        int byteItemCount = count / _PackingSize;
        int localValidItemCount = _ValidBufferLength - _BufferIndex;
        if (localValidItemCount > 0)
        {
          int toCopy = localValidItemCount > byteItemCount ? byteItemCount : localValidItemCount;
          byteItemCount -= toCopy;
          toCopy *= _PackingSize;
          count -= toCopy;
          totalCount += toCopy;
          toCopy += offset;
          while (offset < toCopy)
          {
            BufferToBytes(Buffer, _BufferIndex, buffer, offset);
            offset += _PackingSize;
            _BufferIndex++;
          }
        }
        // When the buffer runs out, whole items are read from the raw stream instead of refilling
        // the buffer. A short stream read returns the bytes gathered so far.
        if (byteItemCount > 0 && !_CacheMode)
        {
          int iToCopy = 0;
          int toCopy = byteItemCount * _PackingSize;
          while (iToCopy < toCopy)
          {
            int read = Stream.Read(buffer, offset + iToCopy, toCopy - iToCopy);
            if (read == 0)
            {
              totalCount += iToCopy;
              return totalCount;
            }
            else
            {
              iToCopy += read;
            }
          }
          count -= iToCopy;
          totalCount += iToCopy;
          offset += iToCopy;
        }
      }
      // A trailing request shorter than one item serializes the next item into MisalignedBuffer
      // and copies only its first bytes. The rest waits for the next Read.
      if (count > 0)
      {
        if (_BufferIndex < _ValidBufferLength)
        {
          BufferToBytes(Buffer, _BufferIndex, MisalignedBuffer, 0);
          _MisalignedBufferIndex = 0;
        }
        else
        {
          if (_CacheMode)
          {
            _MisalignedBufferIndex = _PackingSize;
          }
          else
          {
            SafeFillBuffer();
            _BufferIndex = 0;
            if (_BufferIndex < _ValidBufferLength)
            {
              BufferToBytes(Buffer, _BufferIndex, MisalignedBuffer, 0);
              _MisalignedBufferIndex = 0;
            }
            else
            {
              _MisalignedBufferIndex = _PackingSize;
            }
          }
        }
        if (_MisalignedBufferIndex < _PackingSize)
        {
          int toCopy = offset + count;
          while (offset < toCopy)
          {
            buffer[offset] = MisalignedBuffer[_MisalignedBufferIndex];
            offset++;
            _MisalignedBufferIndex++;
          }
          // The full remaining count is added because the count is always less than the packing
          // size, so the whole item holds enough bytes.
          totalCount += count;
        }
      }
      return totalCount;
    }
    public override int Read(IList<FieldBuffer> buffers, int count)
    {
      CheckClosed();
      // Field reads always start on an item boundary, so any pending partial item is dropped
      // first.
      Align();
      if (count == 0)
      {
        return 0;
      }
      CheckFirstPass();
      int totalCount = 0;
      if (_BufferIndex < _ValidBufferLength)
      {
        int left = _ValidBufferLength - _BufferIndex;
        int toCopy = left < count ? left : count;
        count -= toCopy;
        totalCount += toCopy;
        toCopy += _BufferIndex;
        if (_FieldOffsets == null)
        {
          _FieldOffsets = new int[_TypeInfo.Fields.Count];
          _FieldSizes = new int[_TypeInfo.Fields.Count];
          // Each field takes its own byte slice of a serialized item, in field order. For example,
          // field sizes 4, 8 and 2 give offsets 0, 4 and 12.
          _FieldOffsets[0] = 0;
          _FieldSizes[0] = _TypeInfo.Fields[0].Type.GetBytePackingSize();
          for (int i = 1; i < _TypeInfo.Fields.Count; i++)
          {
            _FieldSizes[i] = _TypeInfo.Fields[i].Type.GetBytePackingSize();
            _FieldOffsets[i] = _FieldOffsets[i - 1] + _FieldSizes[i - 1];
          }
        }
        if (_WorkingOffsets == null)
        {
          _WorkingOffsets = new int[_TypeInfo.Fields.Count];
        }
        for (int i = 0; i < _WorkingOffsets.Length; i++)
        {
          _WorkingOffsets[i] = buffers[i].Start;
        }
        while (_BufferIndex < toCopy)
        {
          BufferToBytes(_Buffer, _BufferIndex, MisalignedBuffer, 0);
          for (int i = 0; i < _WorkingOffsets.Length; i++)
          {
            // Each buffered item is split field by field into the caller's per-field buffers, and
            // each buffer's write position moves forward by that field's size.
            Array.Copy(_MisalignedBuffer, _FieldOffsets[i], buffers[i].Buffer, _WorkingOffsets[i], _FieldSizes[i]);
            _WorkingOffsets[i] += _FieldSizes[i];
          }
          _BufferIndex++;
        }
        // Items still wanted after the buffer runs out come straight from the stream, written
        // after the data already copied.
        if (count > 0 && !_CacheMode)
        {
          if (_FieldBuffers == null)
          {
            _FieldBuffers = new FieldBuffer[_TypeInfo.Fields.Count];
          }
          for (int i = 0; i < _FieldBuffers.Length; i++)
          {
            _FieldBuffers[i].Buffer = buffers[i].Buffer;
            _FieldBuffers[i].Start = _WorkingOffsets[i];
          }
          totalCount += Stream.Read(_FieldBuffers, count);
        }
      }
      else if (!_CacheMode)
      {
        totalCount = Stream.Read(buffers, count);
      }
      return totalCount;
    }
    protected override T TypedCurrent
    {
      get
      {
        if (!_BeforeStart)
        {
          if (_BufferIndex < _ValidBufferLength)
          {
            B localBuffer = Buffer;
            return localBuffer[_BufferIndex];
          }
          else if (!_CacheMode)
          {
            // On a later pass the current buffer is used up, so the next block is loaded before
            // the current item is returned.
            if (!CheckFirstPass())
            {
              SafeFillBuffer();
              _BufferIndex = 0;
            }
            if (_BufferIndex < _ValidBufferLength)
            {
              B localBuffer = Buffer;
              return localBuffer[_BufferIndex];
            }
          }
        }
        throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.MoveNextNotDone);
      }
    }


    protected override IEnumerator<T> InnerGetTypedEnumerator()
    {
      // CheckFirstPass reports whether this call did the first fill. The memberwise clone taken
      // next shares every reference field with this instance.
      bool save = CheckFirstPass();
      InnerTypedPropertyDataSource<T, B> clone = (InnerTypedPropertyDataSource<T, B>) MemberwiseClone();
      // If this call did the first fill and did not enter cache mode, the clone keeps the running
      // iterator and buffer. This instance takes a fresh query copy and starts over.
      if (save && !_CacheMode)
      {
        _Query = (IRQuery) _Query.Clone();
        _Buffer = null;
        _Iterator = null;
        _Stream = null;
        _MisalignedBuffer = null;
        _WorkingOffsets = null;
        _FieldBuffers = null;
        Reset();
      }
      else
      {
        if (_CacheMode)
        {
          // A cached buffer is shared rather than re-queried. Neither instance refills a buffer in
          // cache mode.
          clone._Buffer = _Buffer;
          clone._Query = null;
        }
        else
        {
          clone._Query = (IRQuery) _Query.Clone();
          clone._Buffer = null;
        }
        clone._Iterator = null;
        clone._Stream = null;
        clone._MisalignedBuffer = null;
        clone._WorkingOffsets = null;
        clone._FieldBuffers = null;
        clone.Reset();
      }
      return clone;
    }
    public override int Read(B buffer, int count)
    {
      CheckClosed();
      Align();
      if (count == 0)
      {
        return 0;
      }
      // InnerRead requires the buffer to be filled already, so the first pass has to run before
      // it.
      CheckFirstPass();
      return InnerRead(buffer, count);
    }
    #endregion

  }
}
