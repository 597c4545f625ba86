/*
 * Serves a ServerPropertyStream in batches, either as raw bytes of whole records or by
 * deserializing records into caller-supplied values. A short batch reports the end. When the last
 * batch is exactly full and no more records follow, NextBytesBlank makes the next call of either
 * method return an empty result and clears the flag.
 */
using System;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;

namespace SelviZa.ScanningModel.CodecsFramework
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class StreamUniformIterator<T> : StreamIterator<T>, IRemoteUniformIterator  where T: NVPrimitiveNamedValues
    {
        private T _Template;

        internal ServerPropertyStream PropertiesStream
        {
            get
            {
                return Stream;
            }
        }

        public TypeInfo IteratedType
        {
            get
            {
                return Stream.StreamedType;
            }
        }

        protected void FillBlank(T blank)
        {
            blank.Deserialize(Properties);
        }

        /// <summary>
        /// Create a new stream uniform iterator from a stream of records.
        /// </summary>
        /// <param name="properties">Property holding the records, which should not be used after.</param>
        public StreamUniformIterator(ServerPropertyStream properties)
            : base(properties)
        {
        }

        public byte[] GetNextBytes(int count)
        {
            if (NextBytesBlank)
            {
                NextBytesBlank = false;
                return new byte[0];
            }

            Checks();
            // Sized for count whole records: 100 records of 12 bytes ask for 1200 bytes.
            byte[] buffer = new byte[count * IteratedTypeInfo.GetBytePackingSize()];

            var remaining = buffer.Length;
            var filled = 0;
            // Loops because Read may return fewer bytes than asked, and a zero read means the
            // stream is exhausted.
            while (remaining > 0)
            {
                int read = Properties.Read(buffer, filled, remaining);

                if (read == 0)
                {
                    break;
                }

                filled += read;
                remaining -= read;
            }

            // A short batch marks the iterator done and trims the array to the bytes filled, such
            // as 300 of 1200.
            if (remaining > 0)
            {
                // we hit the end of the stream, it means the buffer must contain all remaining data
                SetDone();
                UserNotified();

                var newBuffer = new byte[filled];
                Buffer.BlockCopy(buffer, 0, newBuffer, 0, filled);
                buffer = newBuffer;
            }
            else
            {
                CheckStreamAndSetDone();
                if (!HasNext)
                {
                    NextBytesBlank = true;
                }
            }

            return buffer;
        }

        public int FillNext(IUniformValuesList<T> blanksToFill)
        {
            if (NextBytesBlank)
            {
                NextBytesBlank = false;
                return 0;
            }
            Checks();

            int count = blanksToFill.Count;

            int i;
            // Stops at the list's size or when no record is left, deserializing each record from
            // Properties into the next value.
            for (i = 0; (i < count) && HasNext; ++i)
            {
                FillBlank(blanksToFill[i]);
                CheckStreamAndSetDone();
            }

            // A full batch that used the last record flags one extra empty call to signal the end.
            if (i == count && !HasNext)
            {
                NextBytesBlank = true;
            }

            return i;
        }

        public int FillNext(IUniformValuesListBase blanksToFill)
        {
            // A list of another element type, or null, raises ArgumentNullException.
            IUniformValuesList<T> ruvl = blanksToFill as IUniformValuesList<T>;
            if (ruvl == null)
            {
                throw new ArgumentNullException();
            }

            return FillNext(ruvl);
        }
    }
}
