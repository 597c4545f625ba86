using System.IO;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Reads back the values an <see cref="ObjectWriter"/> wrote.
    /// </summary>
    public class ObjectReader
    {
        private readonly BinaryReader _Reader;

        public ObjectReader(Stream stream)
        {
            _Reader = new BinaryReader(stream);
        }

        public double ReadDouble()
        {
            return _Reader.ReadDouble();
        }
    }
}
