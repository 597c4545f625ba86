using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    /// <summary>
    /// This is an implementation of a target finder component, where
    /// we split the columns vertically into two sections, and process
    /// them with separate target finders.
    /// </summary>
    internal class TargetFinderSplitRow : ITargetFinderInner
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="subFinders">Sub finders. </param>
        /// <param name="splitRow">Row where to split.</param>
        /// <param name="primaryWindow">Index of the window where data is expected to arrive first.</param>
        /// <param name="elementSizeInBytes">Size of element in bytes.</param>
        /// <param name="rowCount">Total number of rows.</param>
        /// <param name="rowByteOffset">Offset in the row information inside an element.</param>
        public TargetFinderSplitRow(ITargetFinderInner[] subFinders, int splitRow, int primaryWindow, int elementSizeInBytes, int rowCount, int rowByteOffset)
        {
            _SubFinders = subFinders;
            _CurrentWindowIndex = primaryWindow;
            _ElementSizeInBytes = elementSizeInBytes;
            _CurrentWindow = new WindowInfo[2];
            // Band 0 covers rows 0 to splitRow-1 and band 1 covers splitRow to rowCount-1, so
            // splitRow must lie inside 1 to rowCount-1.
            _CurrentWindow[0] = new WindowInfo(0, splitRow - 1, elementSizeInBytes, subFinders[0]);
            _CurrentWindow[1] = new WindowInfo(splitRow, rowCount - 1, elementSizeInBytes, subFinders[1]);

            _RowOffset = rowByteOffset;
            _PreviousColumn = -1;
        }


        /// <summary>
        /// Adds a column to the data set.
        /// </summary>
        /// <param name="columnIndex">the output column index </param>
        /// <param name="data">byte data representing a column of points </param>
        public void AddColumn(int columnIndex, byte[] data)
        {
            // A column index lower than the previous one is taken to mean the stream has switched
            // to the other band, so the target window toggles.
            if (columnIndex < _PreviousColumn)
            {
                _CurrentWindowIndex = (_CurrentWindowIndex == 0) ? 1 : 0;
            }

            WindowInfo wi = _CurrentWindow[_CurrentWindowIndex];
            // Copies just this band's contiguous byte range; the data must hold at least
            // StartOffset plus the buffer length bytes.
            Buffer.BlockCopy(data, wi.StartOffset, wi.Buffer, 0, wi.Buffer.Length);

            int off = _RowOffset;
            int rowIndex = 0;
            for (int y = wi.StartRow; y <= wi.EndRow; ++y)
            {
                // Overwrites each element's row field with its band-local index, so band 1's first
                // row becomes 0.
                byte[] bytes = BitConverter.GetBytes(rowIndex);
                Buffer.BlockCopy(bytes, 0, wi.Buffer, off, bytes.Length);
                off += _ElementSizeInBytes;
                ++rowIndex;
            }

            // The same buffer is reused for every column, so the sub-finder must consume or copy
            // it before the next AddColumn.
            wi.Finder.AddColumn(columnIndex, wi.Buffer);

            _PreviousColumn = columnIndex;
        }

        /// <summary>
        /// Signal that there are no more columns to be added.
        /// </summary>
        public void EndAdd()
        {
            foreach (ITargetFinderInner finder in _SubFinders)
            {
                finder.EndAdd();
            }
        }

        /// <summary>
        /// Gets the target found.
        /// </summary>
        /// <returns>A collection of target results</returns>
        public IEnumerable<TargetCenterInfo> GetTargets()
        {
            // Lazily concatenates the results of both bands in sub-finder order.
            return _SubFinders.SelectMany(f => f.GetTargets());
        }

        #region Non-public members

        /// <summary>
        /// Private class that describes the data, that each finder needs, and
        /// the buffers needed to hold the data.
        /// </summary>
        class WindowInfo
        {
            public int StartOffset { get; private set; }
            public byte[] Buffer { get; private set; }
            public int StartRow { get; private set; }
            public int EndRow { get; private set; }
            public ITargetFinderInner Finder { get; private set; }

            public WindowInfo(int startRow, int endRow, int elementSizeInBytes, ITargetFinderInner finder)
            {
                StartRow = startRow;
                EndRow = endRow;

                // Example: with 16-byte elements, splitRow 100 starts at byte 1600.
                StartOffset = startRow*elementSizeInBytes;
                Buffer = new byte[(endRow - startRow + 1)*elementSizeInBytes];
                Finder = finder;
            }
        }

        private readonly int _RowOffset;
        private readonly int _ElementSizeInBytes;
        private readonly ITargetFinderInner[] _SubFinders;
        private readonly WindowInfo[] _CurrentWindow;
        private int _PreviousColumn;
        private int _CurrentWindowIndex;
        #endregion
    }
}
