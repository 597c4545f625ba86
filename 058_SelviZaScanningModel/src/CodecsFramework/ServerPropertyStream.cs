/*
 * Adds an end-of-stream flag to PropertyStream and implements it by wrapping another
 * PropertyStream with a one-record lookahead. After each read that moves the position, the wrapper
 * tries to prefetch the next whole record into _CurrentBuffer, and a failed prefetch sets
 * EndOfStream. Callers therefore learn of the end as soon as the last record is handed out, not
 * after an empty read. Records come out as raw bytes through the byte Read or split per field
 * through the FieldBuffer Read, and both share the lookahead buffer and its index.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using System.Collections.Generic;

namespace SelviZa.ScanningModel.CodecsFramework
{
    [System.Reflection.Obfuscation(Exclude = true)]
    public abstract class ServerPropertyStream : PropertyStream
    {
        public abstract Boolean EndOfStream { get; }
    }


    public class PropertyStreamServerPropertyStream : ServerPropertyStream
    {
        private PropertyStream _InnerStream;

        private Boolean _IsClosed;
        private Boolean _ReachedEndOfStream;
        private TypeInfo _StreamedType;

        private Byte[] _CurrentBuffer;
        /// <summary>
        /// Read position inside _CurrentBuffer: 0 means a whole unread record is buffered,
        /// _PackingSize means nothing is buffered, and values in between mean the byte Read has
        /// partly consumed a record.
        /// </summary>
        private Int32 _CurrentBufferIndex;
        private Int32 _PackingSize;
        private FieldBuffer[] _LocalBuffers;
        private Int32[] _FieldOffsets;
        private Int32[] _FieldSizes;


        public PropertyStreamServerPropertyStream(PropertyStream stream)
        {
            _InnerStream = stream;
            _StreamedType = stream.StreamedType;
            _PackingSize = _StreamedType.GetBytePackingSize();
            _CurrentBuffer = new Byte[_PackingSize];
            // Starts with the lookahead empty, so the first Read goes straight to the inner
            // stream.
            _CurrentBufferIndex = _PackingSize;

            // compute field offsets in the internal buffer format
            _FieldOffsets = new Int32[_StreamedType.Fields.Count];
            _FieldSizes = new Int32[_StreamedType.Fields.Count];
            // Offsets are running sums of field packing sizes: sizes 4, 8 and 2 give offsets 0, 4
            // and 12. Fields[0] is read without a check, so the type needs at least one field.
            _FieldOffsets[0] = 0;
            _FieldSizes[0] = _StreamedType.Fields[0].Type.GetBytePackingSize();
            for (int i = 1; i < _FieldSizes.Length; i++)
            {
                _FieldSizes[i] = _StreamedType.Fields[i].Type.GetBytePackingSize();
                _FieldOffsets[i] = _FieldOffsets[i - 1] + _FieldSizes[i - 1];
            }
            _LocalBuffers = new FieldBuffer[_StreamedType.Fields.Count];
        }


        public override Boolean EndOfStream
        {
            get
            {
                CheckClosed();
                return _ReachedEndOfStream;
            }
        }


        protected override void CheckClosed()
        {
            if (_IsClosed)
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().FullName);
            }
        }


        protected override void Dispose(Boolean disposing)
        {
            // Runs once: later calls skip, and the inner stream is disposed together with this
            // wrapper.
            if (!_IsClosed)
            {
                _InnerStream.Dispose();
                base.Dispose(disposing);
                _IsClosed = true;
            }
        }


        public override TypeInfo StreamedType
        {
            get
            {
                CheckClosed();
                return _StreamedType;
            }
        }


        public override void Align()
        {
            CheckClosed();
            // Drops what is left of a partly read record. A whole unread record (index 0) is kept,
            // and an empty lookahead stays empty.
            if (_CurrentBufferIndex > 0)
            {
                _CurrentBufferIndex = _PackingSize;
            }
        }


        public override Int32 Read(IList<FieldBuffer> buffers, Int32 count)
        {
            CheckClosed();

            // Aligning first means a record split by the byte Read is never delivered as fields.
            Align();
            int filledCount = 0;

            // Local cursors start at the caller's buffer positions and are advanced as records are
            // written.
            for (int i = 0; i < _LocalBuffers.Length; i++)
            {
                _LocalBuffers[i].Buffer = buffers[i].Buffer;
                _LocalBuffers[i].Start = buffers[i].Start;
            }

            // The prefetched record goes out first, with each field cut from its offset in the
            // packed record into its own buffer. With count 3, one record comes from here and up
            // to two from the inner stream.
            if (_CurrentBufferIndex == 0)
            {
                for (int i = 0; i < _FieldOffsets.Length; i++)
                {
                    Buffer.BlockCopy(_CurrentBuffer, _FieldOffsets[i], _LocalBuffers[i].Buffer, _LocalBuffers[i].Start, _FieldSizes[i]);
                    _LocalBuffers[i].Start += _FieldSizes[i];
                }
                count--;
                filledCount++;
                _CurrentBufferIndex = _PackingSize;
            }

            if (count > 0)
            {
                int read = _InnerStream.Read(_LocalBuffers, count);

                for (int i = 0; i < _LocalBuffers.Length; i++)
                {
                    _LocalBuffers[i].Start += read * _FieldSizes[i];
                }
                filledCount += read;
                count -= read;
                _CurrentBufferIndex = _PackingSize;
            }

            // Prefetches the next record. Failure sets EndOfStream, but the records already filled
            // are still returned.
            if (_CurrentBufferIndex == _PackingSize)
            {
                Boolean ok = FillCurrentBuffer();
                if (!ok)
                {
                    _ReachedEndOfStream = true;
                    return filledCount;
                }
                else
                {
                    _CurrentBufferIndex = 0;
                }
            }

            return filledCount;
        }


        private Boolean FillCurrentBuffer()
        {
            Int32 i = 0;
            // Loops because the inner stream may return fewer bytes than asked. A trailing partial
            // record counts as failure, and its bytes are not handed out.
            while (i < _PackingSize)
            {
                Int32 read = _InnerStream.Read(_CurrentBuffer, i, _PackingSize - i);
                if (read == 0)
                {
                    break;
                }
                i += read;
            }
            return (i == _PackingSize);
        }


        public override Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
        {
            CheckClosed();

            // A zero count returns before any prefetch and leaves the state unchanged.
            if (count == 0)
            {
                return 0;
            }

            int read = 0;

            // flush local non empty buffer
            if (_CurrentBufferIndex < _PackingSize)
            {
                // With 12-byte records, index 4 and count 30: 8 buffered bytes are copied here and
                // 12 are read as one whole record below. The last 10 come from a freshly
                // prefetched record through the recursive call, which leaves index at 10.
                int n = Math.Min(count, _PackingSize - _CurrentBufferIndex);
                Buffer.BlockCopy(_CurrentBuffer, _CurrentBufferIndex, buffer, offset, n);
                _CurrentBufferIndex += n;
                offset += n;
                count -= n;
                read += n;
            }

            // read by blocks of whole records
            if (count >= _PackingSize)
            {
                // Rounds count down to whole records: 22 bytes with 12-byte records asks for 12.
                int n = count / _PackingSize * _PackingSize;
                int r = _InnerStream.Read(buffer, offset, n);
                count -= r;
                offset += r;
                read += r;
            }

            // fill new incomplete buffer
            if (count > 0)
            {
                // Covers a sub-record tail or a short inner read. The recursion copies from the
                // new record and repeats these steps for any bytes still wanted.
                Boolean ok = FillCurrentBuffer();
                if (!ok)
                {
                    _ReachedEndOfStream = true;
                    return read;
                }
                else
                {
                    _CurrentBufferIndex = 0;

                    Int32 n = Read(buffer, offset, count);
                    read += n;
                    count -= n;
                }
            }

            // fill current buffer if record exhausted
            if (_CurrentBufferIndex == _PackingSize)
            {
                // Keeps the one-record lookahead filled so EndOfStream is current after each call.
                Boolean ok = FillCurrentBuffer();
                if (!ok)
                {
                    _ReachedEndOfStream = true;
                    return read;
                }
                else
                {
                    _CurrentBufferIndex = 0;
                }
            }

            return read;
        }
    }
}
