using System.IO;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Writes the values of <see cref="IBinarySerializable"/> objects to a stream.
    /// </summary>
    public class ObjectWriter
    {
        private readonly BinaryWriter _Writer;

        public ObjectWriter(Stream stream)
        {
            _Writer = new BinaryWriter(stream);
        }

        public void Write(double value)
        {
            _Writer.Write(value);
        }
    }
}
