/*
 * Describes byte converters: BytePackingSize gives a size, and the typed form reads a T from a
 * byte array at a start offset.
 */
using SelviZa.Exceptions;
using ArgEx = SelviZa.Exceptions.IllegalArgumentException;

using StringTable = SelviZa.Predicates.General.Res.StringTable;

namespace SelviZa.Predicates.General
{
    public interface IByteConverter
    {
        int BytePackingSize { get; }
    }

    public interface IByteConverterOfType<T> : IByteConverter
    {
        T Convert(byte[] value, int start);
    }

}
