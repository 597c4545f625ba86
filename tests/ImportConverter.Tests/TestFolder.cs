using System;
using System.IO;

namespace ImportConverter.Tests
{
    /// <summary>
    /// A new folder under the temporary folder, deleted with its files on Dispose.
    /// </summary>
    internal sealed class TestFolder : IDisposable
    {
        public TestFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ImportConverter.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Path { get; private set; }

        public string File(params string[] names)
        {
            return System.IO.Path.Combine(Path, System.IO.Path.Combine(names));
        }

        /// <summary>
        /// Writes a file of the given size with varying bytes.
        /// </summary>
        public string DataFile(string name, int size)
        {
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            string file = File(name);
            System.IO.File.WriteAllBytes(file, data);
            return file;
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
