using System;
using System.Runtime.InteropServices;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Converts arrays of value type structures to byte arrays and vice versa using binary copy operations.
    /// The value TypeInfo needs to describe a blit-able binary structure whose memory layout is copy/pasteable with the
    /// systems value type structure used to hold the data.
    /// </summary>
    /// <typeparam name="T">Generic type constrained to a structure. Must be pure binary (child) structure type as described
    /// in the MSDN library section 'Blittable and Non-Blittable Types'.</typeparam>
    public class ValueTypeArrayConverter<T> where T : struct
    {
        /// <summary>
        /// Record size in bytes from CopyUtilities; every byte count here is this size times a
        /// record count.
        /// </summary>
        private int _BytesPerRecord;
        /// <summary>
        /// Scratch buffer shared by the stream and builder methods; it only grows, so instances
        /// must not be used from several threads at once.
        /// </summary>
        private byte[] _ByteBuffer;

        /// <summary>
        /// Create a value type array converter for the specified value type structure.
        /// The value TypeInfo needs to describe a blit-able binary structure whose memory layout is copy/pasteable with the
        /// systems value type structure.
        /// </summary>
        public ValueTypeArrayConverter()
        {
            _BytesPerRecord = CopyUtilities<T>.Sizeof();
        }

        /// <summary>
        /// Copies the specified number of records from fromByteArray to toStructArray.
        /// The number of bytes to be copied is caluclated from Marshal.SizeOf(TypeInfo) * requestedCount.
        /// </summary>
        /// <param name="fromByteArray">source byte array containing records of binary data.</param>
        /// <param name="toStructArray">target array to receive copy of binary records.</param>
        /// <param name="requestedCount">specifies the number of records to be copied.</param>
        public void FromBytes(byte[] fromByteArray, T[] toStructArray, int requestedCount)
        {
            // Copies start at offset 0 in both arrays.
            CheckArguments(fromByteArray, toStructArray, requestedCount);
            CopyUtilities<T>.CopyTo(fromByteArray, 0, toStructArray, 0, requestedCount);
        }

        /// <summary>
        /// Copies the specified number of records from fromStructArray to toByteArray.  
        /// The number of bytes to be copied is caluclated from Marshal.SizeOf(TypeInfo) * requestedCount.
        /// </summary>
        /// <param name="fromStructArray">source array containing records of the specified type.</param>
        /// <param name="toByteArray">target byte array to receive records binary data.</param>
        /// <param name="requestedCount">specifies the number of records to be copied.</param>
        public void ToBytes(T[] fromStructArray, byte[] toByteArray, int requestedCount)
        {
            // Both arrays are checked before copying, so a too-small target throws before any
            // bytes are written.
            CheckArguments(toByteArray, fromStructArray, requestedCount);
            CopyUtilities<T>.CopyFrom(fromStructArray, 0, toByteArray, 0, requestedCount);
        }

        /// <summary>
        /// Fills the array of specified count with records read from the stream.
        /// </summary>
        /// <param name="stream">non-null stream from to read records of the type pattern matching the specified @ref TypeInfo.</param>
        /// <param name="toStructArray">value structures array to be filled with records.</param>
        /// <param name="requestedCount">number of records to be filled into toStructArray.</param>
        /// <returns>Count of records actually read.</returns>
        public int FromPropertyStream(PropertyStream stream, T[] toStructArray, int requestedCount)
        {
            if (stream == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Stream);
            }
            CheckArguments(toStructArray, requestedCount);
            InitByteBuffer(requestedCount);
            // actually read
            int sizeToRead = _BytesPerRecord * requestedCount;
            int bytesRead = 0;
            int count = 0;
            
            do
            {
                // Read may return fewer bytes than asked; keep reading until full or the stream
                // returns 0 at its end.
                count = stream.Read(_ByteBuffer, bytesRead, sizeToRead - bytesRead);
                bytesRead += count;
            }
            while (count != 0 && bytesRead < sizeToRead);

            // Bytes left over from a partial record are dropped. With 8-byte records and 20 bytes
            // read, 2 records are copied.
            requestedCount = bytesRead / _BytesPerRecord;
            FromBytes(_ByteBuffer, toStructArray, requestedCount);
            return requestedCount;
        }

        /// <summary>
        /// Streams the contents of the specified struct array into the specified builder. The number of bytes to be streamed
        /// is calculated from Marshal.SizeOf(TypeInfo) * Count.
        /// </summary>
        /// <param name="fromStructArray">non-null non-empty initialized value structs array to be streamed into propert builder.</param>
        /// <param name="builder">non-null builder into whose content the (binary) content of the structures is written.</param>
        /// <param name="requestedCount">number of array elements to be streamed. Make sure fromStructArray contains enough elements
        /// to avoid an exception.</param>
        public void ToBuilder(T[] fromStructArray, IRPropertyBuilder builder, int requestedCount)
        {
            if (builder == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Builder);
            }
            CheckArguments(fromStructArray, requestedCount);
            InitByteBuffer(requestedCount);

            ToBytes(fromStructArray, _ByteBuffer, requestedCount);
            // The buffer may be larger from an earlier call, so only requestedCount items are streamed.
            builder.StreamItems(_ByteBuffer, 0, requestedCount);
        }

        private void InitByteBuffer(int requestedCount)
        {
            // Requested size in bytes; a zero count creates an empty buffer the first time.
            int sizeToWrite = _BytesPerRecord * requestedCount;

            if (_ByteBuffer == null || sizeToWrite > _ByteBuffer.Length)
            {
                _ByteBuffer = new byte[sizeToWrite];
            }
        }

        private void CheckArguments(byte[] byteArray, T[] structArray, int requestedCount)
        {
            CheckArguments(byteArray, requestedCount);
            CheckArguments(structArray, requestedCount);
        }

        private void CheckArguments(byte[] byteArray, int requestedCount)
        {
            if (byteArray == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.ByteArray);
            }
            // requestedCount * record size is plain int multiplication, so a very large count can
            // overflow before the check.
            if (byteArray.Length < requestedCount * _BytesPerRecord)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.ArrayTooSmall, StringConstants.ByteArray);
            }
        }

        private static void CheckArguments(T[] structArray, int requestedCount)
        {
            if (structArray == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.StructArray);
            }
            if (structArray.Length < requestedCount)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.ArrayTooSmall, StringConstants.StructArray);
            }
        }

        private static class StringConstants
        {
            public static string ByteArray { get { return "byteArray"; } }
            public static string StructArray { get { return "structArray"; } }
            public static string Stream { get { return "stream"; } }
            public static string Builder { get { return "builder"; } }
        }
    }
}
