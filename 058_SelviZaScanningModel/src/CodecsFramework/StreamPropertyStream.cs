/*
 * Reads fixed-size records from a Stream and keeps a running count of bytes past the last record
 * boundary. An end of data in the middle of a record raises IOException, and Align uses the count
 * to skip to the next boundary. The record size comes from the type's packing size, and closing
 * disposes the Stream and marks the object closed.
 */
using System;

using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using System.IO;

namespace SelviZa.ScanningModel.CodecsFramework
{
    public class StreamPropertyStream : PropertyStream
    {
        /// <summary>
        /// Null if closed
        /// </summary>
        private Stream _Stream;

        private readonly TypeInfo _StreamedType;

        private readonly Byte[] _RecordBuffer;

        private readonly Int32 _RecordSize;

        /// <summary>
        /// Bytes read since the last record boundary, kept in the range 0 to _RecordSize - 1.
        /// </summary>
        private Int32 _Misalignement;


        protected override void CheckClosed()
        {
            if (_Stream == null)
            {
                throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().FullName);
            }
        }


        public StreamPropertyStream(TypeInfo propertyType, Stream stream)
        {
            if (stream == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("stream");
            }
            if (propertyType == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("propertyType");
            }

            _StreamedType = propertyType;
            _Stream = stream;
            _RecordSize = _StreamedType.GetBytePackingSize();
            _RecordBuffer = new Byte[_RecordSize];
        }


        public override void Close()
        {
            if (_Stream == null)
            {
                return;
            }

            // Runs once, and the null _Stream it leaves is what CheckClosed tests.
            _Stream.Dispose();
            _Stream = null;
            base.Close();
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

            // Reads and discards the rest of the current record into _RecordBuffer until a
            // boundary is reached. Hitting the end first raises IOException.
            while (_Misalignement != 0)
            {
                Int32 n = Read(_RecordBuffer, 0, _RecordSize - _Misalignement);
                if (n == 0)
                {
                    throw new IOException("End not on record boundary");
                }
            }
        }


        public override Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
        {
            CheckClosed();

            Int32 read = _Stream.Read(buffer, offset, count);
            // Adds the read length modulo the record size. A read of exactly one record adds
            // _RecordSize, which the next step subtracts. With 12-byte records, 5 pending and 30
            // read: 30 % 12 = 6, giving 11.
            _Misalignement += (read > _RecordSize ? read % _RecordSize : read);

            if (_Misalignement >= _RecordSize)
            {
                _Misalignement -= _RecordSize;
            }

            // A zero read is accepted only on a record boundary.
            if ((read == 0) && (_Misalignement != 0))
            {
                throw new IOException("End not on record boundary");
            }

            return read;
        }
    }
}
