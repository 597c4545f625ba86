namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using SelviZa.Exceptions;

    using SelviZa.ApiFramework.Core;

    /// <summary>
    /// Implements a wrapper for a <see cref="Stream"/>, that implements <see cref="PropertyStream"/>.
    /// </summary>
    public class PropertyStreamWrapper : ServerPropertyStream
    {
        /// <summary>
        /// Owned by this wrapper and disposed with it, including when construction fails.
        /// </summary>
        private SelviZa.ApiFramework.Core.PropertyStream _InnerStream;
        private bool _IsClosed;
        private bool _ReachedEndOfStream;
        private TypeInfo _StreamedType;
        /// <summary>
        /// Holds exactly one packed record read ahead from the inner stream; its length always
        /// equals _PackingSize.
        /// </summary>
        private byte[] _CurrentBuffer;
        /// <summary>
        /// Equal to _PackingSize when the buffer is consumed or empty, 0 when a fresh record has
        /// just been loaded, and in between after a partial byte read.
        /// </summary>
        private int _CurrentBufferIndex;
        private int _PackingSize;
        private FieldBuffer[] _LocalBuffers;
        /// <summary>
        /// Byte offset of each field inside one packed record; for field sizes 4, 8 and 2 the
        /// offsets are 0, 4 and 12.
        /// </summary>
        private int[] _FieldOffsets;
        private int[] _FieldSizes;

        private static readonly StreamReadArgChecker _Checker = new StreamReadArgChecker();
        private static PropertyStream GetPropertyStream(Stream stream, TypeInfo propertyType)
        {
            try
            {
                // If the wrapper constructor throws, the caller never receives an object that owns
                // the stream, so the stream is disposed here and the exception is rethrown.
                return new StreamWrapper(stream, propertyType);
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyStreamWrapper"/> class.
        /// </summary>
        /// <param name="stream">The stream to wrap.</param>
        /// <param name="propertyType">The type of the stream properties.</param>
        public PropertyStreamWrapper( Stream stream, TypeInfo propertyType ) : this ( PropertyStreamWrapper.GetPropertyStream( stream, propertyType ) )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyStreamWrapper"/> class.
        /// </summary>
        /// <param name="stream">The stream to wrap.</param>
        public PropertyStreamWrapper( Core.PropertyStream stream )
        {
            if( null == stream )
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "stream" );
            }

            try
            {
                _InnerStream = stream;
                _StreamedType = stream.StreamedType;
                _PackingSize = _StreamedType.GetBytePackingSize();
                _CurrentBuffer = new byte[_PackingSize];
                // Starting with the index at the end marks the buffer as empty until
                // FillCurrentBuffer loads the first record.
                _CurrentBufferIndex = _PackingSize;

                _FieldOffsets = new int[_StreamedType.Fields.Count];
                _FieldSizes = new int[_StreamedType.Fields.Count];
                // Requires at least one field; a type with no fields makes the index 0 assignment
                // throw, which triggers the cleanup below.
                _FieldOffsets[0] = 0;
                _FieldSizes[0] = _StreamedType.Fields[0].Type.GetBytePackingSize();
                for( int i =1; i< _FieldSizes.Length; i++ )
                {
                    _FieldSizes[i] = _StreamedType.Fields[i].Type.GetBytePackingSize();
                    _FieldOffsets[i] = _FieldOffsets[i-1] + _FieldSizes[i-1];
                }
                _LocalBuffers = new FieldBuffer[_StreamedType.Fields.Count];

                // Reads one record ahead so that EndOfStream is correct before the first Read
                // call, including for an empty stream.
                FillCurrentBuffer();
            }
            catch
            {
                // in case of exception release all the resources that are already held by instance, because
                // the finalizer will not be called for this object because the object is not fully initialized.

                // calling of disposing function with disposing parameter set to true, so we will release managed resources
                base.Dispose( true );

                // dispose the inner stream, ignoring any failure.
                try
                {
                    _InnerStream.Dispose();
                }
                catch
                {
                }

                // suppress the finalizer.
                GC.SuppressFinalize( this );

                // throw the original exception.
                throw;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the end of the stream was reached.
        /// </summary>
        /// <value>Value indicating if the end of the stream was reached.</value>
        public override bool EndOfStream
        {
            get
            {
                CheckClosed();
                // A true result needs both an exhausted inner stream and a fully consumed
                // read-ahead record; otherwise buffered bytes are still available.
                return ( _ReachedEndOfStream && _CurrentBufferIndex == _PackingSize );
            }
        }

        /// <summary>
        /// <para>Throws if closed.</para>
        /// </summary>
        protected override void CheckClosed()
        {
            if( _IsClosed )
            {
                throw SelviZa.Exceptions.ObjectClosedExceptionFactory.ConstructFromClassName(
                    this.GetType().FullName );
            }
        }

        /// <summary>
        /// <para>Closes the stream and releases any system resources associated with the
        ///  stream. This function is inherited from <see cref="Stream"/> (<c>Read()</c>).</para>
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( _IsClosed )
            {
                return;
            }
            if( null != _InnerStream )
            {
                // The inner stream is touched only on the disposing path, since during
                // finalization it may already have been finalized.
                if( disposing )
                {
                    _InnerStream.Dispose();
                }
            }

            base.Dispose( disposing );
            _IsClosed = true;
        }

        /// <summary>
        /// <para>Gets the streamed type. This function is inherited from <see cref="PropertyStream"/> (<c>Read()</c>).</para>
        /// <para>The property provides the ("structural" only) <see cref="TypeInfo"/> from which the object values may be read or used to
        ///  write (see also <c><see cref="TypeInfoFactory">SelviZa.ApiFramework.Core.TypeInfoFactory</see>.GetTypeInfo( Type dotNetType, StructFieldHandling
        ///  nestedStructFieldHandling )</c>).</para>
        /// </summary>
        public override TypeInfo StreamedType
        {
            get
            {
                CheckClosed();
                return _StreamedType;
            }
        }

        /// <summary>
        /// <para>Forces all the content buffered but not yet written to the underlying stream
        ///  to be written and moves the stream to the next value boundary.
        /// </para>
        /// <para>This function is inherited from <see cref="Stream"/> (<c>Flush()</c>).</para>
        /// </summary>
        public override void Align()
        {
            CheckClosed();
            // When the index is 0, an untouched record is already sitting at a boundary and is
            // kept; any partially consumed record is discarded.
            if( _CurrentBufferIndex > 0 )
            {
                _CurrentBufferIndex = _PackingSize;
                if( !_ReachedEndOfStream )
                {
                    FillCurrentBuffer();
                }
            }
        }

        /// <summary>
        /// <para>When overridden in a derived class, reads a block of bytes from the current
        ///  stream, starting at the buffer address, and advances the read position by the
        ///  specified number of bytes exactly. This function is inherited from <see cref="PropertyStream"/> (<c>Read()</c>).</para>
        /// </summary>
        /// <param name="buffers">The buffers on which to read data into.</param>
        /// <param name="count">The number of elements to read.</param>
        /// <returns>The number of elements read, which may be null if an error occurs.</returns>
        public override int Read( IList<FieldBuffer> buffers, int count )
        {
            // A zero count aligns to the next record boundary instead of reading, and this happens
            // before the closed check.
            if( 0 == count )
            {
                Align();
                return 0;
            }

            CheckClosed();

            // A record that has been partly consumed by a byte read is dropped so that field reads
            // always start on a record boundary.
            if( _CurrentBufferIndex > 0 )
            {
                _CurrentBufferIndex = _PackingSize;
            }
            int actualReadCount = 0;

            for( int i = 0; i < _LocalBuffers.Length; ++i )
            {
                // Copies each caller buffer position into the local array so the Start advances
                // made below do not change the caller's FieldBuffer values.
                _LocalBuffers[i].Buffer = buffers[i].Buffer;
                _LocalBuffers[i].Start = buffers[i].Start;
            }

            // At the beginning of the stream the underlying stream can be not aligned, so the 
            // current buffered data is not real
            if( _CurrentBufferIndex == 0 )
            {
                for( int i = 0; i < _FieldOffsets.Length; ++i )
                {
                    // The read-ahead record is split field by field into the caller's per-field
                    // buffers before any further records are requested from the inner stream.
                    Buffer.BlockCopy( _CurrentBuffer, _FieldOffsets[i], _LocalBuffers[i].Buffer, _LocalBuffers[i].Start, _FieldSizes[i] );
                    _LocalBuffers[i].Start += _FieldSizes[i];
                }

                count--;
                actualReadCount++;

                _CurrentBufferIndex = _PackingSize;
            }

            if( 0 < count )
            {
                int readCount = _InnerStream.Read( _LocalBuffers, count );
                actualReadCount += readCount;
                // Only a zero result from the inner reader is treated as the end; a short but
                // nonzero count still leaves the look-ahead attempt below to decide.
                _ReachedEndOfStream = (0 == readCount);
            }

            // Filling the current buffer although counted items were all read.
            // This is needed for EndOfStream to know if that's it
            if( !_ReachedEndOfStream )
            {
                FillCurrentBuffer();
            }

            return actualReadCount;
        }

        /// <summary>
        /// Filles the current buffer with next buffer of the underlying stream.
        /// </summary>
        private void FillCurrentBuffer()
        {
            int currentIndex = 0;
            // Loops because the inner stream may return fewer bytes than requested on a single
            // call.
            while( currentIndex < _PackingSize )
            {
                int readBytes = _InnerStream.Read( _CurrentBuffer, currentIndex, _PackingSize - currentIndex );

                if( 0 == readBytes )
                {
                    // if stream is empty it means no more buffers remained
                    break;
                }

                currentIndex += readBytes;
            }

            // A partial record, with some bytes but fewer than _PackingSize, is invalid data; a
            // clean zero-byte result means a normal end.
            if( 0 != currentIndex )
            {
                // if the stream is not empty, but didn't fill whole buffer - packing error
                if( _PackingSize != currentIndex )
                {
                    throw SyroNo<InvalidDataException>.ConstructFromResource( StringTable.EndOfStream );
                }

                // The index is reset to 0 only after a full record arrives, so at the end it keeps
                // its previous value.
                _CurrentBufferIndex = 0;
            }
            else
            {
                // if the stream is empty set the flag and do not change the current index
                _ReachedEndOfStream = true;
            }
        }

        /// <summary>
        /// <para>When overridden in a derived class, reads a block of bytes from the current
        ///  stream, starting at the buffer address, and advances the read position by the
        ///  specified number of bytes exactly. This function is inherited from <see cref="Stream"/> (<c>Read()</c>).</para>
        /// </summary>
        /// <param name="buffer">An array of bytes. When this function returns, the buffer
        ///  contains the specified byte array that is replaced by the values read from the
        ///  current stream.</param>
        /// <param name="offset">The address in buffer. Reading starts at this address.</param>
        /// <param name="count">The number of bytes to be read.</param>
        /// <returns>The number of bytes read; this number may be null if an error occurs.</returns>
        public override int Read( byte[] buffer, int offset, int count )
        {
            CheckClosed();
            _Checker.CheckReadArgs( buffer, offset, count );

            if( 0 == count )
            {
                return 0;
            }

            int actualCount = 0;

            //Start by handling data in current buffer
            int remainingBufferLength = _PackingSize - _CurrentBufferIndex;
            // Bytes left over from the read-ahead record are served first so that output order
            // matches the stream order.
            if( remainingBufferLength > 0 )
            {
                int dataToCopy = Math.Min( remainingBufferLength, count );
                for( int i = 0; i < dataToCopy; ++i )
                {
                    buffer[offset + i] = _CurrentBuffer[_CurrentBufferIndex + i];
                }
                _CurrentBufferIndex += dataToCopy;
                offset += dataToCopy;
                actualCount = dataToCopy;
                count -= dataToCopy;
            }

            // We coppied all buffered data previously, so now try to read the rest while reading from the underlying stream
            // Reading from inner stream at least one full buffer
            if( count >= _PackingSize )
            {
                // Requests only whole records directly from the inner stream; with a packing size
                // of 12 and a count of 30, 24 bytes are requested and 6 remain for the buffer.
                int totalReadCount = ( count / _PackingSize ) * _PackingSize;
                int innerCount = 0;
                while( true )
                {
                    int res = _InnerStream.Read( buffer, offset, totalReadCount );
                    innerCount += res;
                    totalReadCount -= res;
                    count -= res;
                    offset += res;
                    actualCount += res;

                    // Stops at any whole-record boundary, even short of the target, so fewer bytes
                    // than requested can be returned; a stop mid-record with no data left is a
                    // packing error.
                    if( innerCount % _PackingSize == 0 )
                    {
                        break;
                    }
                    else
                    {
                        // only if EOF reached, exit
                        if( res == 0 )
                        {
                            throw SyroNo<InvalidDataException>.ConstructFromResource( StringTable.EndOfStream );
                        }
                    }
                }
            }
            // Loads the next record only when the buffer is consumed, so a following tail copy can
            // draw from it.
            if( _CurrentBufferIndex == _PackingSize )
            {
                // we need in this function next buffer only if we will read less than packing size
                FillCurrentBuffer();
            }

            // The tail is copied only from a freshly loaded record; at the end of the stream the
            // index is not 0, so the short tail is simply not returned.
            if( count > 0 && count < _PackingSize && _CurrentBufferIndex == 0 )
            {
                for( int i = 0; i < count; ++i )
                {
                    buffer[offset + i] = _CurrentBuffer[_CurrentBufferIndex + i];
                }
                actualCount += count;
                _CurrentBufferIndex = count;
            }

            return actualCount;
        }
    }
}
