// Stands in for the native SDB scan-database reader SdbScanReader (part 027, a wrapper over the
// absent native ThingScanDbReader). The native .sdb parser is not available, so this reader never
// opens a file: IsOpen() is false, it holds no scanlines, no intensities and no colours.
using System;

namespace SelviZa.PointCloudEngine.Codecs.Sdb.Native
{
    public class SdbScanReader : IDisposable
    {
        private readonly string mFileName;

        /// <summary>Keeps the file name; no file is opened.</summary>
        public SdbScanReader(string fileName)
        {
            mFileName = fileName;
        }

        /// <summary>Always false: no native parser can open the file.</summary>
        public bool IsOpen()
        {
            return false;
        }

        public void Close()
        {
        }

        public bool HasIntensity()
        {
            return false;
        }

        public bool HasColors()
        {
            return false;
        }

        /// <summary>Writes the identity transform (row-major 4x4) into <paramref name="transform"/>.</summary>
        public void GetTransform(double[] transform)
        {
            Array.Clear(transform, 0, 16);
            transform[0] = transform[5] = transform[10] = transform[15] = 1.0;
        }

        public int GetRows()
        {
            return 0;
        }

        public int GetColumns()
        {
            return 0;
        }

        /// <summary>Always false: there is no scanline to move to.</summary>
        public bool MoveForward()
        {
            return false;
        }

        /// <summary>Fills nothing and returns 0 points.</summary>
        public int CurrentData(float[] points, float[] intensities, byte[] colors, bool[] valids)
        {
            return 0;
        }

        public int CurrentColumn()
        {
            return 0;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
