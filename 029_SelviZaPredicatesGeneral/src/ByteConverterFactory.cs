/*
 * Supplies the byte decoder that reads a field of a given primitive type out of a packed record
 * buffer. CreateConverter maps bool, int, byte, short, long, float and double to one shared
 * instance each, created once in static fields, and rejects any other type. Each decoder reports
 * how many bytes its value takes, which callers use to size their buffers. It reads that many
 * bytes starting at a given offset.
 */
using System;
using SelviZa.Exceptions;
using System.Runtime.CompilerServices;

namespace SelviZa.Predicates.General
{
    public class ByteConverterFactory
    {
        #region Statics

        /// <summary>
        /// The converters hold no fields, so the same static instance is returned on every call for
        /// a type.
        /// </summary>
        private static readonly IByteConverter _BoolConverter = new ValueTypeByteConverterOfBool();
        private static readonly IByteConverter _Int32Converter = new ValueTypeByteConverterOfInt();
        private static readonly IByteConverter _Int16Converter = new ValueTypeByteConverterOfShort();
        private static readonly IByteConverter _Int64Converter = new ValueTypeByteConverterOfLong();
        private static readonly IByteConverter _ByteConverter = new ValueTypeByteConverterOfByte();

        private static readonly IByteConverter _FloatConverter = new ValueTypeByteConverterOfFloat();
        private static readonly IByteConverter _DoubleConverter = new ValueTypeByteConverterOfDouble();

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IByteConverter CreateConverter(Type type)
        {
            // The checks are exact type matches. A nullable type or an enum matches none of them
            // and falls through to the exception.
            if (type.Equals(typeof(bool)))
                return _BoolConverter;
            if (type.Equals(typeof(int)))
                return _Int32Converter;
            if (type.Equals(typeof(byte)))
                return _ByteConverter;
            if (type.Equals(typeof(short)))
                return _Int16Converter;
            if (type.Equals(typeof(long)))
                return _Int64Converter;
            if (type.Equals(typeof(float)))
                return _FloatConverter;
            if (type.Equals(typeof(double)))
                return _DoubleConverter;

            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("type");
        }

        #region Helper-Classes

        private class ValueTypeByteConverterOfBool : IByteConverterOfType<bool>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Convert(byte[] value, int start)
            {
                // Any nonzero byte reads as true: 0x02 gives true, and 0x00 gives false.
                return value[start]!=0;
            }

            public int BytePackingSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return 1; }
            }
        }

        private class ValueTypeByteConverterOfInt : IByteConverterOfType<int>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public int Convert(byte[] value, int start)
            {
                // BitConverter reads in the machine's byte order. On a little-endian machine,
                // bytes 01 00 00 00 give 1. It throws if fewer than four bytes remain after start.
                return BitConverter.ToInt32(value, start);
            }

            /// <summary>
            /// Matches the four bytes that ToInt32 consumes. The predicate sizes its read buffer
            /// from this value.
            /// </summary>
            public int BytePackingSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return 4; }
            }
        }

        private class ValueTypeByteConverterOfShort : IByteConverterOfType<short>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public short Convert(byte[] value, int start)
            {
                // Reads two bytes in machine order. On a little-endian machine, FF 7F gives 32767.
                return BitConverter.ToInt16(value, start);
            }

            public int BytePackingSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return 2; }
            }
        }

        private class ValueTypeByteConverterOfByte : IByteConverterOfType<byte>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte Convert(byte[] value, int start)
            {
                // Returns the byte unchanged; no sign is applied.
                return value[start];
            }

            public int BytePackingSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return 1; }
            }
        }

        private class ValueTypeByteConverterOfLong : IByteConverterOfType<long>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public long Convert(byte[] value, int start)
            {
                // Reads eight bytes in machine order, so the array needs at least start + 8 bytes.
                return BitConverter.ToInt64(value, start);
            }

            public int BytePackingSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return 8; }
            }
        }

        private class ValueTypeByteConverterOfFloat : IByteConverterOfType<float>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public float Convert(byte[] value, int start)
            {
                // Reads four bytes as an IEEE 754 single-precision value, in machine byte order.
                return BitConverter.ToSingle(value, start);
            }

            public int BytePackingSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return 4; }
            }
        }

        private class ValueTypeByteConverterOfDouble : IByteConverterOfType<double>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public double Convert(byte[] value, int start)
            {
                // Reads eight bytes as an IEEE 754 double-precision value, in machine byte order.
                return BitConverter.ToDouble(value, start);
            }

            public int BytePackingSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return 8; }
            }
        }

        #endregion
    }
}
