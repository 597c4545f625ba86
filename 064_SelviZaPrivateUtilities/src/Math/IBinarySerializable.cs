using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A type that writes itself to an <see cref="ObjectWriter"/> in a fixed binary schema.
    /// </summary>
    public interface IBinarySerializable
    {
        /// <summary>
        /// Writes this instance to the given writer.
        /// </summary>
        void WriteToStream(ObjectWriter writer);

        /// <summary>
        /// Identifier of the layout WriteToStream produces.
        /// </summary>
        Guid BinarySchema { get; }
    }
}
