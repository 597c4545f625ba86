using System;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
    /// <summary>
    /// Non-generic base that lets converters for different item types be held in one collection; it
    /// declares no members.
    /// </summary>
    interface IDataConverter
    {
    }

    interface IDataConverter<T> : IDataConverter
    {
        /// <summary>
        /// Convert data
        /// </summary>
        /// <param name="src">a packet of data (may be multiple columns)</param>
        /// <param name="start">start index in the packet</param>
        /// <param name="stride">interval between successive item</param>
        /// <param name="dst">destination array</param>
        void Convert(byte[] src, int start, int stride, T dst);

        /// <summary>
        /// Instantiate an item
        /// </summary>
        /// <returns>instantiated item</returns>
        T ConstructItem();
    }

    /// <summary>
    /// Kinds of column data stream, used as keys for per-stream reference counts.
    /// </summary>
    internal enum StreamType
    {
        Point,
        Intensity,
        GridIndex2D
    }
}
