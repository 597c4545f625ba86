/*
 * Holds bookkeeping for one matrix row: two row indexes, a connected target count, a list of
 * counts and a list of linked lists of IntPair values. All of it is plain get/set storage with no
 * logic tying the members together.
 */
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// Class containing information for a given matrix row.
    /// Used when building the final matrix
    /// </summary>
    internal class RowInfo
    {
        private int _SwIndex;
        private int _RowIndex;

        /// <summary>
        /// ConnectedTargetCount is stored on its own and is never computed from TargetPairCount or
        /// TargetPairLists.
        /// </summary>
        private int _ConnectedTargetCount;
        private List<int> _TargetPairCount;
        private List<LinkedList<IntPair>> _TargetPairLists;

        public int SwIndex
        {
            get
            {
                return _SwIndex;
            }
            set
            {
                _SwIndex = value;
            }
        }
        public int RowIndex
        {
            get
            {
                return _RowIndex;
            }
            set
            {
                _RowIndex = value;
            }
        }
        public int ConnectedTargetCount
        {
            get
            {
                return _ConnectedTargetCount;
            }
            set
            {
                _ConnectedTargetCount = value;
            }
        }
        public List<int> TargetPairCount
        {
            get
            {
                return _TargetPairCount;
            }
            set
            {
                _TargetPairCount = value;
            }
        }
        public List<LinkedList<IntPair>> TargetPairLists
        {
            get
            {
                return _TargetPairLists;
            }
            set
            {
                _TargetPairLists = value;
            }
        }

        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them at once; the setters
        /// can still replace them with any list, or with null.
        /// </summary>
        public RowInfo()
        {
            _TargetPairCount = new List<int>();
            _TargetPairLists = new List<LinkedList<IntPair>>();
        }
    }
}
