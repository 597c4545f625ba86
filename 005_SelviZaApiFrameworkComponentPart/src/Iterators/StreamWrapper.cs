namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
    using System;
    using System.IO;

    using SelviZa.Exceptions;

    using SelviZa.ApiFramework.Core;

    /// <summary>
    /// Implements a generic ApiFramework read stream, based on a standard <see cref="Stream"/>.
    /// </summary>
    public class StreamWrapper : SelviZa.ApiFramework.Core.PropertyStream
    {
        private static readonly StreamReadArgChecker _Checker = new StreamReadArgChecker();
        private bool _IsDisposed;
        private int _BufferedByteIndex;
        /// <summary>
        /// Holds one packed record; its length defines BytePackingSize for the lifetime of the
        /// wrapper.
        /// </summary>
        private readonly byte[] _Buffer;
        private readonly Stream _Stream;
        private readonly TypeInfo _StreamedType;

        /// <summary>
        /// <para>Gets the number of bytes the package holds. This signifies the physical size of
        ///  the package (even if there are NO values set in it or if it has been trimmed!).</para>
        /// </summary>
        /// <value><para>The size of the physical package in Bytes.</para></value>
        /// <remarks>This is also the package size obtained from the remote end.</remarks>
        private int BytePackingSize
        {
            get
            {
                return _Buffer.Length;
            }
        }

        /// <summary>
        /// <para>Throws if closed.</para>
        /// </summary>
        protected override void CheckClosed()
        {
            if( _IsDisposed )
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
            if( _IsDisposed )
            {
                return;
            }
            // The flag is set before the stream is disposed, so a throwing Dispose still leaves
            // the wrapper closed and is not retried.
            _IsDisposed = true;
            if( disposing )
            {
                _Stream.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="StreamWrapper"/> class.</para>
        /// </summary>
        /// <param name="stream"><para>An underlying <see cref="Stream"/>.</para></param>
        /// <param name="streamedType">The streamed type on which to base this</param>
        public StreamWrapper( Stream stream, TypeInfo streamedType )
        {
            if( null == stream )
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "stream" );
            }
            if( null == streamedType )
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "streamedType" );
            }
            _Stream = stream;
            _StreamedType = streamedType;

            // set properties as str8uct size + pad bytes
            _Buffer = new byte[_StreamedType.GetBytePackingSize()];
            // Starting at the end marks the buffer empty, so the first Read goes straight to the
            // underlying stream.
            _BufferedByteIndex = BytePackingSize;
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
            // Drops any unread bytes of the current record; the next Read starts at a fresh record
            // in the underlying stream.
            _BufferedByteIndex = BytePackingSize;
        }

        /// <summary>
        /// <para>When overridden in a derived class, reads a block of bytes from the current
        ///  stream, starting at the buffer address, and advances the read position by the
        ///  specified number of bytes exactly. This function is inherited from <see cref="PropertyStream"/> (<c>Read()</c>).</para>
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

            // Start by handling data in current buffer
            int actualCount = 0;
            int remainingBufferLength = BytePackingSize - _BufferedByteIndex;
            if( remainingBufferLength > 0 )
            {
                remainingBufferLength = Math.Min( remainingBufferLength, count );
                for( int i = 0; i < remainingBufferLength; ++i )
                {
                    buffer[offset + i] = _Buffer[_BufferedByteIndex + i];
                }
                _BufferedByteIndex += remainingBufferLength;
                offset += remainingBufferLength;
                actualCount = remainingBufferLength;
                count -= remainingBufferLength;
            }

            // Done if nothing left to do
            if( 0 == count )
            {
                return actualCount;
            }

            // Read from inner stream if we need more bytes
            if( count >= BytePackingSize )
            {
                // Whole records are read directly into the caller's array; only the remainder
                // below one record uses the internal buffer.
                int totalReadCount = (count / BytePackingSize) * BytePackingSize;
                int innerCount = 0;
                while( true )
                {
                    int res = _Stream.Read( buffer, offset, totalReadCount );
                    totalReadCount -= res;
                    count -= res;
                    innerCount += res;
                    offset += res;
                    actualCount += res;

                    // A return on a record boundary ends the loop even if fewer records than
                    // requested arrived; data ending mid-record throws.
                    if( innerCount % BytePackingSize == 0 )
                    {
                        break;
                    }
                    else
                    {
                        if( res == 0 )
                        {
                            // only if EOF reached, exit
                            throw SyroNo<InvalidDataException>.ConstructFromResource( StringTable.EndOfStream );
                        }
                    }
                }
            }

            // Not beginning a new packaged value yet, read one packaged value into buffer and set offset in buffer in the buffer
            if( count > 0 && count < BytePackingSize )
            {
                // Arrived here: Less bytes remining than get beyond current packet. 
                // Buffer is empty (_BufferedByteIndex = BytePackingSize)
                // Fill buffer up to pack size and then transfer to buffer
                int readStep = 0;
                for( int totalRead = 0; totalRead != BytePackingSize; totalRead += readStep )
                {
                    readStep = _Stream.Read( _Buffer, totalRead, BytePackingSize - totalRead );

                    // A zero-byte result before any byte of the record is a clean end, while a
                    // zero result after some bytes is a truncated record.
                    if( 0 == totalRead )
                    {
                        if( 0 == readStep )
                        {
                            // no more buffers available, return readed to this moment
                            break;
                        }
                    }
                    else
                    {
                        if( 0 == readStep )
                        {
                            // stream is empty , it is a packing error
                            throw SyroNo<InvalidDataException>.ConstructFromResource( StringTable.EndOfStream );
                        }
                    }
                }

                // readStep is nonzero only when a full record was loaded; at a clean end the tail
                // bytes are not returned and the buffer stays empty.
                if( 0 != readStep )
                {
                    // Copy as much remining as we can to the buffer, set the index to the next byte to be read from the buffer
                    for( int i = 0; i != count; ++i )
                    {
                        buffer[offset + i] = _Buffer[i];
                    }

                    // The first count bytes of the record have been handed out, and the rest are
                    // served by the next Read.
                    _BufferedByteIndex = count;
                    actualCount += count;
                }
            }

            return actualCount;
        }
    }
}
