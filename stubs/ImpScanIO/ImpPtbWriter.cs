// Stands in for the native point-block writer ImpPtbWriter of the converter engine (absent). A plain
// stand-in that lets the converter run: it writes a small header ("PTB", version, column count)
// and then the columns it is given, each as its length and its bytes.
using System;
using System.IO;
using System.Text;

namespace ImpScanIO
{
    public class ImpPtbWriter : IDisposable
    {
        private readonly BinaryWriter _Writer;

        public ImpPtbWriter(string fileName, int columnCount)
        {
            _Writer = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write));
            _Writer.Write(Encoding.ASCII.GetBytes("PTB"));
            _Writer.Write(GetPtbVersion());
            _Writer.Write(columnCount);
        }

        public int GetPtbVersion()
        {
            return 15;
        }

        public void WriteColumn(byte[] column)
        {
            _Writer.Write(column.Length);
            _Writer.Write(column);
        }

        public void Dispose()
        {
            _Writer.Dispose();
        }
    }
}
