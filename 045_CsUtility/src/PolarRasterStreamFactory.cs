using SelviZa.ApiFramework.Core;

namespace CsUtility
{
    /// <summary>
    /// The helper for polar scans with a split column: wraps a stream in a
    /// <see cref="PolarRasterPropertyStream"/> that moves the rows past the split into the
    /// following columns.
    /// </summary>
    class PolarRasterStreamFactory : IWrapPropertyStream
    {
        private readonly int _SplitColumnIndex;
        private readonly int _RowNumAtSplit;
        private readonly int _MaxOriginalRowIndex;
        private readonly int _MaxRowsInColumn;

        public PolarRasterStreamFactory(int splitColumnIndex, int rowNumAtSplit, int maxOriginalRowIndex, int maxRowsInColumn)
        {
            _SplitColumnIndex = splitColumnIndex;
            _RowNumAtSplit = rowNumAtSplit;
            _MaxOriginalRowIndex = maxOriginalRowIndex;
            _MaxRowsInColumn = maxRowsInColumn;
        }

        /// <summary>
        /// Generates a polar raster wrapper on the specified stream.
        /// </summary>
        /// <param name="s">
        /// Stream to wrap.
        /// </param>
        /// <returns>
        /// Stream used in the Source/Filter propertyset.
        /// </returns>
        public PropertyStream Wrap(PropertyStream s)
        {
            return new PolarRasterPropertyStream(s, _SplitColumnIndex, _RowNumAtSplit, _MaxOriginalRowIndex, _MaxRowsInColumn);
        }
    }
}
