// Stands in for the native scan column readers of the converter engine (IScanColumnReader with its
// C10, HDS, ZFS and E57 readers; absent). A plain stand-in that lets the converter run: it does not
// decode any scanner format, it hands the source file on in columns of fixed size.
using System;
using System.IO;

namespace ImpScanIO
{
    public class ScanColumnReader : IDisposable
    {
        /// <summary>
        /// Bytes per column.
        /// </summary>
        public const int ColumnSize = 65536;

        private readonly FileStream _Stream;

        public ScanColumnReader(string fileName)
        {
            _Stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            ColumnCount = (int)((_Stream.Length + ColumnSize - 1) / ColumnSize);
        }

        public int ColumnCount { get; private set; }

        /// <summary>
        /// Reads the given column (0 to ColumnCount - 1).
        /// </summary>
        public byte[] ReadColumn(int column)
        {
            if (column < 0 || column >= ColumnCount)
            {
                throw new ArgumentOutOfRangeException("column");
            }
            _Stream.Position = (long)column * ColumnSize;
            byte[] data = new byte[Math.Min(ColumnSize, _Stream.Length - _Stream.Position)];
            int read = 0;
            while (read < data.Length)
            {
                int n = _Stream.Read(data, read, data.Length - read);
                if (n == 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return data;
        }

        public void Dispose()
        {
            _Stream.Dispose();
        }
    }
}
