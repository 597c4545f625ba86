/*
 * Wraps an inner target finder so it can take compressed columns. The three-argument AddColumn
 * decompresses lengthInBytes bytes of columnData through the shared Decompressor. It then hands
 * the DecompressedBuffer to the inner finder under the same column index. The two-argument
 * AddColumn, EndAdd and GetTargets forward unchanged.
 */
using System.Collections.Generic;
using SelviZa.PointCloudEngine.Analyses.ColumnStream;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    internal class TargetFinderCompressed : ITargetFinder
    {
        private readonly ITargetFinderInner _TargetFinder;
        private readonly Decompressor _Decompressor;

        public TargetFinderCompressed(ITargetFinderInner targetFinder, Decompressor decompressor)
        {
            _TargetFinder = targetFinder;
            _Decompressor = decompressor;
        }

        public void AddColumn(int columnIndex, int lengthInBytes, byte[] columnData)
        {
            // Must run before DecompressedBuffer is read on the next line.
            _Decompressor.Decompress(columnData, lengthInBytes);
            AddColumn(columnIndex, _Decompressor.DecompressedBuffer);
        }

        public void AddColumn(int columnIndex, byte[] columnData)
        {
            _TargetFinder.AddColumn(columnIndex, columnData);
        }

        public void EndAdd()
        {
            _TargetFinder.EndAdd();
        }

        public IEnumerable<TargetCenterInfo> GetTargets()
        {
            return _TargetFinder.GetTargets();
        }
    }
}
