/*
 * Holds three integers. They can be read and written one at a time through Index0, Index1 and
 * Index2, or read together as a three-element array through Indexes. The values are not checked.
 */
using SelviZa.Exceptions;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// Simple container class holding a triple of integers
    /// </summary>
    public class IntTriple
    {
        private int _Index0;
        private int _Index1;
        private int _Index2;

        public int Index0
        {
            get
            {
                return _Index0;
            }
            set
            {
                _Index0 = value;
            }
        }

        public int Index1
        {
            get
            {
                return _Index1;
            }
            set
            {
                _Index1 = value;
            }
        }

        public int Index2
        {
            get
            {
                return _Index2;
            }
            set
            {
                _Index2 = value;
            }
        }

        public int[] Indexes
        {
            get
            {
                // A new array is built on every read in the order Index0, Index1, Index2, so
                // writing into the returned array does not change the triple; use the single
                // properties for that.
                int[] aIndexes = new int[] { _Index0, _Index1, _Index2 };
                return aIndexes;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index0">The first index</param>
        /// <param name="index1">The second index</param>
        /// <param name="index2">The third index</param>
        public IntTriple(int index0, int index1, int index2)
        {
            _Index0 = index0;
            _Index1 = index1;
            _Index2 = index2;
        }
    }
}
