using System;
using System.Collections.Generic;
using System.Linq;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// Simple class supporting symmetric square matrices.
    /// </summary>
    /// <typeparam name="T">
    /// Type of the stored elements.
    /// </typeparam>
    public class SymmetricMatrix<T>
    {
        // Instance data
        int _Size;      // Dimension of symmetric square matrix
        /// <summary>
        /// Packed row by row: row r holds columns r..Size-1. For Size 3 the six slots are
        /// (0,0),(0,1),(0,2),(1,1),(1,2),(2,2).
        /// </summary>
        T[] _Data;      // Storage for upper triangular part of the matrix, including main diagonal.

        public int Size
        {
            get
            {
                return _Size;
            }
        }

        /// <summary>
        /// Constructor with no initialization.
        /// Default values must be assumed
        /// </summary>
        public SymmetricMatrix()
        {
            _Size = 0;
        }

        public SymmetricMatrix(int size)
        {
            Init(size);
        }

        public SymmetricMatrix(int size, T t)
        {
            Init(size, t);
        }

        public SymmetricMatrix(SymmetricMatrix<T> rMatrix)
        {
            Init(rMatrix.Size);
            // The copy takes its length from this matrix after Init, which equals the source's
            // packed length since both share the same Size.
            int n = (_Size * (_Size + 1)) / 2;
            for (int i = 0; i < n; i++)
            {
                _Data[i] = rMatrix._Data[i];
            }
        }

        ~SymmetricMatrix()
        {
            // DeInit only clears elements; the array itself stays allocated until the object is
            // collected.
            DeInit();
        }

        /// <summary>
        ///  Clear all storage allocated for the triangular part of the matrix.
        /// </summary>
        public void DeInit()
        {
            if ((_Data != null)
            &&  (_Data.Length > 0))
            {
				// should not really be needed, but let's help garbage collection
				// to get at matrix elements faster, e.g. GC won't have to traverse 
				// referenced elements.
				// Saves a lot of time for large matrices.
				Array.Clear(_Data, 0, _Data.Length);
            }
        }

        /// <summary>
        /// Initialize required storage for the upper triangular part of the matrix.
        /// Storage holds default values of T.
        /// </summary>
        /// <param name="size">Number of rows and columns of the square matrix.</param>
        public void Init(int size)
        {
            _Size = size;
            // Size 4 gives 4*5/2 = 10 slots. The int product can overflow for very large sizes.
            int n = (_Size * (_Size + 1)) / 2;		// math: n*(n+1)/2
            _Data = new T[n];
        }

        /// <summary>
        /// Initialize required storage for the upper triangular part of the matrix.
        /// All matrix elements are initialized with a given value.
        /// </summary>
        /// <param name="size">Number of rows and columns of the square matrix.</param>
        /// <param name="t">The value to assign.</param>
        public void Init(int size, T t)
        {
			// ignore a possible re-init of existing matrix 
            _Size = size;
			int n = _Size*(_Size+1)/2;
			_Data = new T[n];
            for ( int i = 0; i < n; i++ )
            {
                _Data[i] = t;
            }
        }

        /// <summary>
        /// Return the storage position of specific element of the matrix
        /// </summary>
        /// <param name="row">The row index</param>
        /// <param name="col">The column index</param>
        /// <returns>The element's position in the array</returns>
        private int Index(int row, int col)
        {
            // Either (row,col) or (col,row) maps to the same slot, which is what keeps the matrix
            // symmetric. For Size 3, (1,2) gives 3*1 - 0 + 1 = 4, and (2,1) also gives 4.
            if (row <= col)
            {
                // storage of upper triangular part of the matrix
                return _Size * row - (row * (row - 1)) / 2 + (col - row);
            }
            else
            {
                // lower triangular part is mapped onto the upper triangular storage
                return col * _Size - (col * (col - 1)) / 2 + (row - col);
            }
        }

        /// <summary>
        /// Indexer for matrix with given value.
        /// </summary>
        public T this[int row, int col]
        {
            get
            {
                return _Data[Index(row, col)];
            }
            set
            {
                _Data[Index(row, col)] = value;
            }
        }

        /// <summary>
        /// Copy a given row from matrix into specified list
        /// </summary>
        /// <param name="row">The row index</param>
        /// <param name="rArray"></param>
        public void GetRow(int row, List<T> rArray)
        {
            rArray.Clear();
            // Setting Capacity below the list's Count would throw, but Clear just above sets Count
            // to zero first.
            rArray.Capacity = _Size;        // may save reallocations if the same list is used for consecutive retrieval
            for (int i = 0; i < _Size; i++)
            {
                rArray.Add(this[row, i]);
            }
        }

        /// <summary>
        /// A null array is ignored silently. The array must have at least Size slots and an element
        /// type that accepts T, or SetValue throws.
        /// </summary>
        public void GetRow(int row, Array rArray)
        {
            if (rArray == null)
            {
                return;
            }
            for (int i = 0; i < _Size; i++)
            {
                rArray.SetValue(this[row, i], i);
            }
        }

		/// <summary>
		/// Restore a given row in the matrix from specified array list
		/// </summary>
		/// <param name="row">The row index</param>
		/// <param name="rArray"></param>
		public void SetRow ( int row, List<T> rArray )
		{
			// rArray must have at least Size items. Writing (row,i) also writes (i,row), so a
			// whole row and column change at once.
			for ( int i = 0; i < _Size; i++ )
			{
				this[row,i] = rArray[i];
			}
		}

        /// <summary>
        /// This fills row rc and column rc with one value. The first loop covers the slots above
        /// the diagonal in column rc, the second covers row rc from the diagonal on.
        /// </summary>
        public void SetRowValue(int rc, T value)
        {
            for (int i = 0; i < rc; i++)
            {
                this[i, rc] = value;
            }
            for (int i = rc; i < _Size; i++)
            {
                this[rc, i] = value;
            }
        }
    }
}
