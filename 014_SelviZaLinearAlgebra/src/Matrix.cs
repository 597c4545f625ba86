using System;
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// A class that represents a matrix composed of double floating points.
    /// </summary>
    public class Matrix : ICloneable, IEquatable<Matrix>, IComparable, IComparable<Matrix>
    {
        #region fields
        /// <summary>
        /// The value array stored as a one dimensional array.
        /// The values are arranged in the array by rows.
        /// </summary>
        private double[] _ValueArray;
        /// <summary>
        /// The number of rows in the matrix.
        /// </summary>
        private int _RowCount;
        /// <summary>
        /// The number of columns in the matrix.
        /// </summary>
        private int _ColumnCount;
        /// <summary>
        /// The size of the matrix determined by the number of rows
        /// multiplied by the number of columns.
        /// </summary>
        private int _Size;
        #endregion

        #region properties
        /// <summary>
        /// The number of rows in the matrix.
        /// </summary>
        public int RowCount { get { return _RowCount; } }
        /// <summary>
        /// The number of columns in the matrix.
        /// </summary>
        public int ColumnCount { get { return _ColumnCount; } }
        /// <summary>
        /// The number of values in the matrix. This is the product
        /// of the number of rows and the number of columns.
        /// </summary>
        public int Size { get { return _Size; } }
        /// <summary>
        /// The row count or the column count, which ever is less.
        /// </summary>
        public int MinDimension { get { return Math.Min(RowCount, ColumnCount); } }
        /// <summary>
        /// The row count or the column count, which ever is more.
        /// </summary>
        public int MaxDimension { get { return Math.Max(RowCount, ColumnCount); } }
        /// <summary>
        /// Checks to see if the row count is equal to the column count.
        /// </summary>
        public bool IsSquare { get { return RowCount == ColumnCount; } }
        #endregion

        #region methods
        /// <summary>
        /// Returns the internal array which represents the matrix itself.
        /// Actually returns a copy of the internal array.
        /// </summary>
        /// <remarks>
        /// This method is slow as it copy's the internal array.
        /// </remarks>
        /// <returns>The internal array which represents the matrix itself.</returns>
        public double[] Array()
        {
            // clone the array to protect the real values
            return (double[])_ValueArray.Clone();
        }
        #endregion

        #region static factory methods
        /// <summary>
        /// Creates a matrix with random values within magnitude of -1 and 1.
        /// </summary>
        /// <param name="rows">The number of rows</param>
        /// <param name="columns">The number of columns</param>
        /// <param name="seed">A value with which to stand up the random number generator.</param>
        /// <param name="magnitude">The maximum value allowed, value must be less than 1.</param>
        /// <returns>A random matrix.</returns>
        public static Matrix Random(int rows, int columns, int seed, double magnitude)
        {
            // A new matrix starts as all zeros. The utility call then overwrites every entry of
            // its backing array in place, so the result is the same for the same seed, size and
            // magnitude.
            Matrix returnMatrix = new Matrix(rows, columns);
            Random random = new Random(seed);

            // fill our matrix with random values within magnitude of -1 and 1
            MathUtilities.RandomWithinRange(returnMatrix._ValueArray, random, magnitude);

            // The matrix comes back with RowCount * ColumnCount values, all generated from a
            // single seeded generator, in row-major order.
            return returnMatrix;
        }

        /// <summary>
        /// Creates an identity matrix of the given size. This is a square matrix with 1 in every
        /// position along a left-to-right down diagonal and 0 in all other positions.
        /// </summary>
        /// <param name="rowCount">The number of rows and columns in the matrix.</param>
        /// <returns>An identity matrix of the given size.</returns>
        public static Matrix IdentityMatrix(int rowCount)
        {
            // The matrix starts filled with zeros, so only the diagonal needs writing. A rowCount
            // of 0 gives an empty 0 x 0 matrix.
            Matrix identityMatrix = new Matrix(rowCount, rowCount, 0.0);
            for (int i = 0; i < rowCount; i++)
            {
                // The diagonal sits at flat index i * rowCount + i. At size 3 those are indexes 0,
                // 4 and 8.
                identityMatrix[i, i] = 1.0;
            }
            // Inverse depends on this being exactly square, so that it can be used as the
            // right-hand side of Solve.
            return identityMatrix;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix"/> class,
        /// specifically creating a new empty matrix.
        /// </summary>
        public Matrix(int rows, int columns)
        {
            // The counts have to be set before the array is allocated, because Size is derived
            // from them.
            SetRowColumnCounts(rows, columns);

            // The entries of a new double array are zero, so this constructor gives a zero matrix.
            _ValueArray = new double[Size];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix"/> class,
        /// specifically creating a new matrix with the given value.
        /// </summary>
        public Matrix(int rows, int columns, double value)
        {
            // Size comes from rows * columns and is set here, before the fill loop below reads it.
            SetRowColumnCounts(rows, columns);

            _ValueArray = new double[Size];
            // Every slot gets the same value, including the diagonal. IdentityMatrix relies on
            // passing 0.0 here.
            for (int i = 0; i < Size; i++)
            {
                _ValueArray[i] = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix"/> class,
        /// dimension the row and column counts, and duplicating the provided
        /// array of double floating point numbers.
        /// </summary>
        /// <param name="rows">A count of the matrix rows.</param>
        /// <param name="columns">A count of the matrix columns.</param>
        /// <param name="values">
        /// An array of double floating point numbers arranged by row from left to right.
        /// </param>
        public Matrix(int rows, int columns, double[] values)
        {
            // Both arguments are checked before any field is written, so a rejected call leaves no
            // half-built matrix behind.
            if (values == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // The array has to hold exactly rows * columns values in row-major order. For a 2 x 3
            // matrix that is 6 values, with row 1 starting at index 3.
            if (values.Length != (rows * columns))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.MatrixUnmatchedArraySize, new object[0]);
            }
            // The counts are set only after the length check has passed.
            SetRowColumnCounts(rows, columns);
            // The caller's array is cloned, so later changes to it do not reach this matrix.
            _ValueArray = (double[])values.Clone();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix"/> class,
        /// by cloning the provided instance.
        /// </summary>
        /// <param name="matrix">The matrix to clone.</param>
        public Matrix(Matrix matrix)
        {
            // A null source is rejected before any field is set.
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // The copy takes the same dimensions as the source.
            SetRowColumnCounts(matrix.RowCount, matrix.ColumnCount);
            // Casting to ICloneable calls the array's Clone, which gives an independent value
            // array. Changing the copy never changes the source.
            ICloneable valueArray = matrix._ValueArray;
            // Decompositions rely on this copy so that they can work in place without changing the
            // original matrix.
            this._ValueArray = (double[])valueArray.Clone();
        }
        #endregion

        #region methods
        /// <summary>
        /// Sets this matrix's values to the other matrix's values.
        /// Does not change the identity or the dimensions of this matrix.
        /// The dimensions of the two matrices must match.
        /// </summary>
        /// <param name="other">The other matrix.</param>
        public void Assign(Matrix other)
        {
            // The argument is checked for null before its dimensions are read.
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // Both dimensions must match, not just Size. A 2 x 3 source cannot be assigned to a 3
            // x 2 matrix.
            if (other.RowCount != RowCount || other.ColumnCount != ColumnCount)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.MatrixUnmatchedSize, new object[0]);
            }

            // Values are copied element by element into the existing array, so anyone holding a
            // reference to this matrix sees the new values.
            for (int i = 0; i < _ValueArray.Length; i++)
            {
                _ValueArray[i] = other._ValueArray[i];
            }
        }
        #endregion

        #region operator overloads
        // Be mindful not to call the comparison operators (<, >) within this method, as they will
        // cause an infinite recursion, since null checks within them call this method.
        /// <summary>
        /// Checks the equality of two matrices by their size and their values.
        /// All doubles must be equal.
        /// </summary>
        /// <param name="matrix1">The candidate.</param>
        /// <param name="matrix2">The candidate.</param>
        /// <returns>True if the vectors have the same size and have equal values.</returns>
        public static bool operator ==(Matrix matrix1, Matrix matrix2)
        {
            // Deal with the reference equality cases. Both are null.
            if (((object)matrix1) == null)
            {
                // Casting to object compares references, which avoids calling this operator again.
                // Two nulls count as equal.
                return ((object)matrix2) == null;
            }          
            // A null is never equal to a non-null matrix.
            if (((object)matrix2) == null)
            {
                // Returning here keeps the code below from reading fields of a null matrix.
                return false;
            }
            // The shape is compared before the values, so a 2 x 3 and a 3 x 2 matrix holding the
            // same six numbers are not equal.
            if (matrix1.RowCount != matrix2.RowCount ||
                matrix1.ColumnCount != matrix2.ColumnCount)
            {
                return false;
            }
            // Equality needs every value to compare exactly, with no tolerance. The tolerance
            // methods below are the ones for near-equality.
            return MathUtilities.Compare(matrix1._ValueArray, matrix2._ValueArray) == 0;
        }
        /// <summary>
        /// Checks the inequality of two matrices by their size and their values.
        /// All doubles must be equal for the matrices to be equal, otherwise they
        /// will be unequal.
        /// </summary>
        /// <param name="matrix1">The candidate.</param>
        /// <param name="matrix2">The candidate.</param>
        /// <returns>True if the vectors do not have the same size or do not have equal values.</returns>
        public static bool operator !=(Matrix matrix1, Matrix matrix2)
        {
            // Inequality is defined as the negation of ==, so the two operators always agree.
            return !(matrix1 == matrix2);
        }
        /// <summary>
        /// Checks to see if the first vector is less than the second vector.
        /// </summary>
        /// <param name="matrix1">The candidate.</param>
        /// <param name="matrix2">The candidate.</param>
        /// <returns>True if the matrix1 is less than matrix2.</returns>
        public static bool operator <(Matrix matrix1, Matrix matrix2)
        {
            // Here "null ==" goes through the overloaded == operator, which handles nulls by
            // reference.
            if (null == matrix1)
            {
                if (null == matrix2)
                {
                    return false;
                }
                // A null sorts before any non-null matrix.
                return true;
            }
            // A non-null matrix is never less than null.
            if (null == matrix2)
            {
                return false;
            }
            // CompareTo returns only -1, 0 or 1, so comparing with -1 is enough.
            return matrix1.CompareTo(matrix2) == -1;
        }
        /// <summary>
        /// Checks to see if the first vector is greater than the second vector.
        /// </summary>
        /// <param name="matrix1">The candidate.</param>
        /// <param name="matrix2">The candidate.</param>
        /// <returns>True if the matrix1 is greater than matrix2.</returns>
        public static bool operator >(Matrix matrix1, Matrix matrix2)
        {
            // This null check also goes through the overloaded == operator.
            if (null == matrix1)
            {
                // This expression is false whatever matrix2 is.
                return (null != matrix2) && false;
            }
            // A non-null matrix counts as greater than null.
            if (null == matrix2)
            {
                return true;
            }
            // CompareTo returns only -1, 0 or 1, so comparing with 1 is enough.
            return matrix1.CompareTo(matrix2) == 1;
        }
        #endregion

        #region methods
        /// <summary>
        /// Tests whether two matrices are of the same size and their values are within the 
        /// given absolute tolerance of each other.
        /// </summary>
        /// <param name="other">The other matrix being tested for near equality.</param>
        /// <param name="tolerance">The absolute tolerance to use when comparing values.</param>
        /// <returns>
        /// True if the two matrices' are of the same length and are composed of doubles that 
        /// are within the given absolute tolerance of each other.
        /// </returns>
        public bool EqualsWithinAbsoluteTolerance(Matrix other, double tolerance)
        {
            // other must not be null. A null tolerance target throws instead of returning false.
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // The flat arrays are compared, so the shape is not checked here. The shared utility
            // is relied on for length handling.
            return MathUtilities.EqualsWithinAbsoluteTolerance(_ValueArray, other._ValueArray, tolerance);
        }

        /// <summary>
        /// Tests whether two matrices are of the same size and their values are within the
        /// absolute tolerance of Tolerances.Length.
        /// </summary>
        /// <param name="other">The other matrix being tested for near equality.</param>
        /// <returns>
        /// True if the two matrices' are of the same length and are composed of doubles that 
        /// are within the absolute tolerance of Tolerances.Length.
        /// </returns>
        public bool EqualsWithinAbsoluteTolerance(Matrix other)
        {
            // This uses the library's default length tolerance as the absolute bound.
            return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
        }

        /// <summary>
        /// Tests whether two matrices are of the same size and their values are within the
        /// given tolerance of each other according to the problem space as described in
        /// the report "EPSILON IN REAL WORLD PROGRAMMING".
        /// </summary>
        /// <param name="other">The other matrix being tested for near equality.</param>
        /// <param name="epsilon">The decimal variable Epsilon scales the magnitude of one of the operators to be compared
        /// (a) or of the sum of both (either (a+b) or (a+b)/2) to determine the tolerance used for the comparison.
        /// The tolerance test is done using the absolute values of a matrix' values.</param>
        /// <returns>
        /// True if the two matrices' are of the same length and are composed of doubles that 
        /// are within the given relative tolerance of each other. Within the given tolerance</returns>
        public bool EqualsWithinRelativeTolerance(Matrix other, double epsilon)
        {
            // other must not be null.
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // The flat arrays are compared, so the shape is not checked here.
            return MathUtilities.EqualsWithinRelativeTolerance(_ValueArray, other._ValueArray, epsilon);
        }

        /// <summary>
        /// Tests whether two matrices are of the same size and their values are within the
        /// given tolerance of each other according to the problem space as described in
        /// the report "EPSILON IN REAL WORLD PROGRAMMING".
        /// </summary>
        /// <param name="other">The other matrix being tested for near equality.</param>
        /// <returns>
        /// True if the two matrices' are of the same length and are composed of doubles that 
        /// are within relative tolerance described by Tolerances.Epsilon of each other. 
        /// Within the given tolerance</returns>
        public bool EqualsWithinRelativeTolerance(Matrix other)
        {
            // This uses the library's default epsilon as the relative bound.
            return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
        }
        #endregion

        #region public methods overriden from either the Object or IEquatable<Matrix> interfaces
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The text shows only the dimensions, not the values.
            return StringTable.MatrixFormat(RowCount, ColumnCount);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="System.Object"/>.
        /// </summary>
        /// <remarks>This method is just a relocation of the = operator.</remarks>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="System.Object"/>.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="System.Object"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A non-Matrix object becomes null through "as", and the == operator then returns
            // false for it.
            Matrix matrix = obj as Matrix;
            // The call resolves to Equals(Matrix), which uses ==, so both Equals overloads agree
            // with the operator.
            return Equals(matrix);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // An empty matrix hashes to 0.
            if (Size == 0)
            {
                return 0;
            }
            else
            {
                // The hash is an XOR of the value hashes, which keeps it fixed while the values
                // are unchanged. Changing values through the indexers after the matrix is used as
                // a hash key changes its hash.
                int hash = _ValueArray[0].GetHashCode();
                // Size is read once before the loop.
                int count = Size;
                for (int i = 1; i < (count - 1); i++)
                {
                    hash = hash ^ _ValueArray[i].GetHashCode();
                }
                // The dimensions are not part of the hash, so matrices of different shapes can
                // collide. Equality still tells them apart.
                return hash;
            }
        }

        /// <summary>
        /// Gets a new copy of this matrix.
        /// </summary>
        public object Clone()
        {
            // This goes through the copy constructor, so the clone has its own value array.
            Matrix vector = new Matrix(this);
            // Clone returns object to satisfy ICloneable, so callers have to cast it back to
            // Matrix.
            return vector;
        }

        /// <summary>
        /// Indicates whether the current <see cref="Matrix"/> is equal to another vector.
        /// </summary>
        /// <remarks>This method is just a relocation of the == operator.</remarks>
        /// <param name="other">
        /// A vector to compare with this <see cref="Matrix"/>.
        /// </param>
        /// <returns>
        /// true if the current <see cref="Matrix"/> is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(Matrix other)
        {
            // Equality is defined once, in the == operator, which handles a null other.
            return this == other;
        }

        /// <summary>
        /// Compares the current instance with another object and returns an integer that indicates whether 
        /// the current instance precedes, follows, or occurs in the same position in the sort order as the 
        /// other object.
        /// </summary>
        /// <remarks>This method is just a relocation of the > &lt; operators.</remarks>
        /// <param name="obj">This map, or a Vector to return a value result.</param>
        /// <returns>
        /// Zero if currentVector and vector are the same size and identical.
        /// +1 if currentVector is greater than vector.
        /// -1 if currentVector is less than vector.
        /// </returns>
        public int CompareTo(object obj)
        {
            // A non-Matrix object becomes null through "as", and CompareTo(Matrix) then throws a
            // null-argument exception.
            Matrix matrix = obj as Matrix;
            // Comparing to something that is not a Matrix therefore throws instead of sorting it
            // first or last.
            return CompareTo(matrix);
        }

        /// <summary>
        /// Compares the current instance with another object and returns an integer that indicates whether 
        /// the current instance precedes, follows, or occurs in the same position in the sort order as the 
        /// other object.
        /// </summary>
        /// <remarks>This method is just a relocation of the >, &lt; operator.</remarks>
        /// <param name="other">This map, or a Vector to return a value result.</param>
        /// <returns>
        /// Zero if this and other are the same length and identical.
        /// +1 if this is greater than other.
        /// -1 if this is less than other.
        /// </returns>
        public int CompareTo(Matrix other)
        {
            // Unlike the < and > operators, a null here throws.
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // Order is decided first by row count, then by column count, then by values. For
            // example, a 2 x 5 matrix sorts before a 3 x 1 matrix.
            if (RowCount < other.RowCount)
            {
                return -1;
            }
            if (RowCount > other.RowCount)
            {
                return 1;
            }
            if (ColumnCount < other.ColumnCount)
            {
                return -1;
            }
            if (ColumnCount > other.ColumnCount)
            {
                return 1;
            }
            // The values are compared only when both shapes are identical, so both arrays have the
            // same length.
            return MathUtilities.Compare(_ValueArray, other._ValueArray);
        }
        #endregion

        #region indexors
        /// <summary>
        /// Indexor to get and set the value at the given index.
        /// </summary>
        /// <remarks>Allows the value at the index to be checked or set.</remarks>
        /// <param name="index">The zero-based index of the item to get or set.</param>
        /// <returns>The value at the given index.</returns>
        public double this[int index]
        {
            // The flat index follows the row-major order of the backing array. There is no bounds
            // check other than the array's own.
            get
            {
                // The flat index runs from 0 to Size - 1.
                return _ValueArray[index];
            }
            // The write goes straight to the shared backing array.
            set
            {
                // There is no range check other than the array's own, which throws
                // IndexOutOfRangeException.
                _ValueArray[index] = value;
            }
        }
        /// <summary>
        /// Indexor to get and set the value at the given row and column index.
        /// </summary>
        /// <remarks>Allows the value at the index to be checked or set.</remarks>
        /// <param name="rowIndex">The row index of the value.</param>
        /// <param name="columnIndex">The column index of the value.</param>
        /// <returns>The value at the given two dimensional index.</returns>
        public double this[int rowIndex, int columnIndex]
        {
            // The row-major offset is row * ColumnCount + column. In a 3-column matrix, [1, 2] is
            // flat index 5.
            get
            {
                // The column is not checked against ColumnCount, so a column index that is too
                // large reads from the next row without throwing, as long as the flat index stays
                // in the array.
                return _ValueArray[(rowIndex * ColumnCount) + columnIndex];
            }
            // Writes use the same row-major offset as reads.
            set
            {
                // The same lack of a column check applies to writes.
                _ValueArray[(rowIndex * ColumnCount) + columnIndex] = value;
            }
        }
        #endregion

        #region unary operators
        /// <summary>
        /// A unary operator that negates every value of the given matrix. 
        /// This is the equivalent of simply multiplying every value by -1.
        /// </summary>
        /// <param name="matrix">The matrix to negate.</param>
        /// <returns>The matrix with the negated values.</returns>
        public static Matrix operator -(Matrix matrix)
        {
            // A null operand throws before anything is allocated.
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // Despite its name, size holds the row count, and count holds the column count.
            int size = matrix.RowCount;
            int count = matrix.ColumnCount;
            // The result is a new matrix, and the operand is left unchanged.
            Matrix negated = new Matrix(size, count);

            // Every entry is visited row by row.
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < count; j++)
                {
                    // Each entry is negated. A zero becomes negative zero, which still compares
                    // equal to zero.
                    negated[i, j] = -(matrix[i, j]);
                }
            }
            // The result has the same shape as the input.
            return negated;
        }

        /// <summary>
        /// A unary operator that negates every value of the given matrix. 
        /// This is the equivalent of simply multiplying every value by -1.
        /// </summary>
        /// <param name="matrix">The matrix to negate.</param>
        /// <returns>The vector with the negated values.</returns>
        public static Matrix Negate(Matrix matrix)
        {
            // Negate delegates to the unary operator, including its null check.
            return -matrix;
        }
        #endregion

        #region matrix manipulation methods
        /// <summary>
        /// Returns the vector that represents the given row.
        /// </summary>
        /// <param name="rowIndex">The zero-based index of the row to return.</param>
        /// <returns>A matrix composed of the values of the stored in the given row.</returns>
        public Vector Row(int rowIndex)
        {
            // The result is a copy of the row, so writing to the vector does not change the
            // matrix.
            Vector returnMatrix = new Vector(ColumnCount);

            // A row's values sit next to each other, starting at rowIndex * ColumnCount.
            int sourceIndex = ColumnCount * rowIndex;
            // ColumnCount values are copied one after another from that start.
            for (int i = 0; i < ColumnCount; i++)
            {
                // sourceIndex walks forward one slot at a time through the row.
                returnMatrix[i] = _ValueArray[sourceIndex++];
            }

            // The returned vector has ColumnCount entries.
            return returnMatrix;
        }

        /// <summary>
        /// Sets the given row's values to the values of the given vector.
        /// </summary>
        /// <param name="rowIndex">The zero-based index of the row.</param>
        /// <param name="vector">The vector.</param>
        public void SetRow(int rowIndex, Vector vector)
        {
            // A null vector is rejected before the size check reads it.
            if (null == vector)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // The vector's length must equal the number of columns.
            if (vector.Size != ColumnCount)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize, new object[0]);
            }

            // The write starts at the row's first slot in the flat array.
            int destinationIndex = ColumnCount * rowIndex;
            // Each of the ColumnCount slots in the row is overwritten.
            for (int i = 0; i < ColumnCount; i++)
            {
                // destinationIndex walks forward through the row's slots.
                _ValueArray[destinationIndex++] = vector[i];
            }
        }

        /// <summary>
        /// Returns the vector that represents the given column.
        /// </summary>
        /// <param name="columnIndex">The zero-based index of the column to return.</param>
        /// <returns>A matrix composed of the values of the stored in the given column.</returns>
        public Vector Column(int columnIndex)
        {
            // The result is a copy of the column.
            Vector returnMatrix = new Vector(RowCount);

            // A column's values are ColumnCount slots apart, starting at columnIndex.
            int sourceIndex = columnIndex;
            // One value is read from each row.
            for (int i = 0; i < RowCount; i++)
            {
                // The value is read at the current offset before the offset moves on.
                returnMatrix[i] = _ValueArray[sourceIndex];
                // The offset moves down one row, which is a stride of ColumnCount.
                sourceIndex += ColumnCount;
            }

            // The returned vector has RowCount entries.
            return returnMatrix;
        }
        /// <summary>
        /// Sets the given column's values to the values of the given vector.
        /// </summary>
        /// <param name="columnIndex">The zero-based index of the column.</param>
        /// <param name="vector">The vector.</param>
        public void SetColumn(int columnIndex, Vector vector)
        {
            // A null vector is rejected before the size check reads it.
            if (null == vector)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // The vector's length must equal the number of rows.
            if (vector.Size != RowCount)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize, new object[0]);
            }

            // The write starts at the column's slot in row 0.
            int destinationIndex = columnIndex;
            // One slot is written in each row.
            for (int i = 0; i < RowCount; i++)
            {
                // The value is written before the offset moves on.
                _ValueArray[destinationIndex] = vector[i];
                // The offset moves down one row by stepping ColumnCount slots.
                destinationIndex += ColumnCount;
            }
        }
        #endregion

        #region additional operators
        /// <summary>
        /// Adds the values in matrix1 to the value in matrix2 and returns a new matrix.
        /// </summary>
        /// <remarks>
        /// Since no optimzation is done on the execution of the operator,
        /// it is slower to add two or more matrices with the + operator. Use matrix.Add instead.
        /// </remarks>
        /// <param name="matrix1">The first matrix to be added.</param>
        /// <param name="matrix2">The second matrix to be added.</param>
        /// <returns>A summed matrix.</returns>
        public static Matrix operator +(Matrix matrix1, Matrix matrix2)
        {
            // Both operands are checked for null before their sizes are read.
            if (null == matrix1)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            if (null == matrix2)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // Only Size is compared here. The result takes matrix1's shape.
            if (matrix1.Size != matrix2.Size)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.MatrixUnmatchedSize, new object[0]);
            }

            // The loop below runs over the flat array once.
            int size = matrix1.Size;
            // The result is a new matrix, and both operands are left unchanged.
            Matrix returnMatrix = new Matrix(matrix1.RowCount, matrix1.ColumnCount);
            // Adding entries by flat index works because both arrays use row-major order.
            for (int i = 0; i < size; i++)
            {
                // Corresponding entries are summed into the result.
                returnMatrix._ValueArray[i] = matrix1._ValueArray[i] + matrix2._ValueArray[i];
            }
            // The result has matrix1's shape.
            return returnMatrix;
        }

        /// <summary>
        /// Adds the values in matrix1 to the value in matrix2 and returns a new matrix.
        /// </summary>
        /// <param name="matrix1">The first matrix to be added.</param>
        /// <param name="matrix2">The second matrix to be added.</param>
        /// <returns>A summed matrix.</returns>
        public static Matrix Add(Matrix matrix1, Matrix matrix2)
        {
            // Add delegates to the operator, including its checks.
            return matrix1 + matrix2;
        }

        /// <summary>
        /// Adds value to each value of matrix and returns a new matrix.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="value">The value to be added.</param>
        /// <returns>A summed matrix.</returns>
        public static Matrix operator +(Matrix matrix, double value)
        {
            // A null matrix throws.
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // value is added to every entry.
            int size = matrix.Size;
            // The result is a new matrix with the same shape.
            Matrix returnMatrix = new Matrix(matrix.RowCount, matrix.ColumnCount);
            // Every entry is visited through the flat array.
            for (int i = 0; i < size; i++)
            {
                // The same value is added to each entry.
                returnMatrix._ValueArray[i] = matrix._ValueArray[i] + value;
            }
            // The input matrix is left unchanged.
            return returnMatrix;
        }

        /// <summary>
        /// Adds value to each value of matrix and returns a new matrix.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="value">The value to be added.</param>
        /// <returns>A summed matrix.</returns>
        public static Matrix Add(Matrix matrix, double value)
        {
            // Add delegates to the operator.
            return matrix + value;
        }

        /// <summary>
        /// Subtracts the values in matrix2 from the value in matrix1 and returns a new matrix.
        /// </summary>
        /// <remarks>
        /// Since no optimzation is done on the execution of the operator,
        /// it is slower to subtract two or more matrices with the - operator. Use matrix.Subtract instead.
        /// </remarks>
        /// <param name="matrix1">The matrix from which values will be subtracted.</param>
        /// <param name="matrix2">The matrix to be subtracted from matrix1.</param>
        /// <returns>A differenced matrix.</returns>
        public static Matrix operator -(Matrix matrix1, Matrix matrix2)
        {
            // Both operands are checked for null.
            if (null == matrix1)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            if (null == matrix2)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // Only Size is compared here. The result takes matrix1's shape.
            if (matrix1.Size != matrix2.Size)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.MatrixUnmatchedSize, new object[0]);
            }

            // The loop below runs over the flat array.
            int size = matrix1.Size;
            // The result is a new matrix.
            Matrix returnMatrix = new Matrix(matrix1.RowCount, matrix1.ColumnCount);
            // Entries are subtracted by flat index.
            for (int i = 0; i < size; i++)
            {
                // matrix2 is subtracted from matrix1, not the other way round.
                returnMatrix._ValueArray[i] = matrix1._ValueArray[i] - matrix2._ValueArray[i];
            }
            // Both operands are left unchanged.
            return returnMatrix;
        }

        /// <summary>
        /// Subtracts the values in matrix2 from the value in matrix1 and returns a new matrix.
        /// </summary>
        /// <param name="matrix1">The matrix from which values will be subtracted.</param>
        /// <param name="matrix2">The matrix to be subtracted from matrix1.</param>
        /// <returns>A differenced matrix.</returns>
        public static Matrix Subtract(Matrix matrix1, Matrix matrix2)
        {
            // Subtract delegates to the operator.
            return matrix1 - matrix2;
        }

        /// <summary>
        /// Subtracts the constant value from each value in matrix.
        /// </summary>
        /// <param name="matrix">The matrix from which values will be subtracted.</param>
        /// <param name="value">The value to be subtracted from matrix.</param>
        /// <returns>A differenced matrix.</returns>
        public static Matrix operator -(Matrix matrix, double value)
        {
            // A null matrix throws.
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // value is subtracted from every entry.
            int size = matrix.Size;
            // The result is a new matrix.
            Matrix returnMatrix = new Matrix(matrix.RowCount, matrix.ColumnCount);
            // Every entry is visited.
            for (int i = 0; i < size; i++)
            {
                // The same value is subtracted from each entry.
                returnMatrix._ValueArray[i] = matrix._ValueArray[i] - value;
            }
            // The input is left unchanged.
            return returnMatrix;
        }

        /// <summary>
        /// Subtracts the constant value from each value in matrix.
        /// </summary>
        /// <param name="matrix">The matrix from which values will be subtracted.</param>
        /// <param name="value">The value to be subtracted from matrix.</param>
        /// <returns>A differenced matrix.</returns>
        public static Matrix Subtract(Matrix matrix, double value)
        {
            // Subtract delegates to the operator.
            return matrix - value;
        }

        /// <summary>
        /// Scales each value in the matrix by the constant value.
        /// </summary>
        /// <param name="matrix">The matrix which will be scaled.</param>
        /// <param name="scale">The scaler needed to scale each value of matrix.</param>
        /// <returns>A scaled matrix.</returns>
        public static Matrix operator *(Matrix matrix, double scale)
        {
            // A null matrix throws.
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // Every entry is multiplied by scale.
            int size = matrix.Size;
            // The result is a new matrix.
            Matrix returnMatrix = new Matrix(matrix.RowCount, matrix.ColumnCount);
            // Every entry is visited.
            for (int i = 0; i < size; i++)
            {
                // A scale of 0 gives zeros, except that infinite or NaN entries give NaN.
                returnMatrix._ValueArray[i] = matrix._ValueArray[i] * scale;
            }
            // The input is left unchanged.
            return returnMatrix;
        }

        /// <summary>
        /// Scales each value in the matrix by the constant value.
        /// </summary>
        /// <param name="matrix">The matrix which will be scaled.</param>
        /// <param name="scale">The scaler needed to scale each value of matrix.</param>
        /// <returns>A scaled matrix.</returns>
        public static Matrix Multiply(Matrix matrix, double scale)
        {
            // Multiply delegates to the operator.
            return matrix * scale;
        }

        /// <summary>
        /// Scales each value in the matrix by the constant value.
        /// </summary>
        /// <param name="matrix">The matrix which will be scaled.</param>
        /// <param name="scale">The scaler needed to scale each value of matrix.</param>
        /// <returns>A scaled matrix.</returns>
        public static Matrix operator *(double scale, Matrix matrix)
        {
            // Scalar multiplication commutes, so this reuses the matrix-first operator.
            return matrix * scale;
        }

        /// <summary>
        /// Scales each value in the matrix by the constant value.
        /// </summary>
        /// <param name="matrix">The matrix which will be scaled.</param>
        /// <param name="scale">The scaler needed to scale each value of matrix.</param>
        /// <returns>A scaled matrix.</returns>
        public static Matrix Multiply(double scale, Matrix matrix)
        {
            // Multiply delegates to the operator.
            return matrix * scale;
        }

        /// <summary>
        /// Scales each value in the matrix by the constant value,
        /// returning the value 1 / divisor.
        /// </summary>
        /// <param name="matrix">The matrix which will be scaled.</param>
        /// <param name="divisor">The denomiator of the value 1, which is used to scale value.</param>
        /// <returns>A scaled matrix.</returns>
        public static Matrix operator /(Matrix matrix, double divisor)
        {
            // Division is done as one reciprocal and then a multiply. A divisor of 0 gives an
            // infinite scale, so nonzero entries become infinite and zero entries become NaN, with
            // no exception.
            return matrix * (1.0 / divisor);
        }

        /// <summary>
        /// Scales each value in the matrix by the constant value,
        /// returning the value 1 / divisor.
        /// </summary>
        /// <param name="matrix">The matrix which will be scaled.</param>
        /// <param name="divisor">The denomiator of the value 1, which is used to scale value.</param>
        /// <returns>A scaled matrix.</returns>
        public static Matrix Divide(Matrix matrix, double divisor)
        {
            // Divide delegates to the operator.
            return matrix / divisor;
        }

        /// <summary>
        /// Post multiply a matrix (M x V) by a column-vector to produce another column-vector of the same
        /// dimension
        /// </summary>
        /// <param name="vector">The column-vector or matrix to be multiplied.</param>
        /// <returns>The multiplied matrix.</returns>
        public Vector Multiply(Vector vector)
        {
            // The call delegates to the static operator.
            return this * vector;
        }

        /// <summary>
        /// Post multiply a matrix (M x V) by a column-vector to produce another column-vector of the same
        /// dimension
        /// </summary>
        /// <param name="matrix">The matrix to be multiplied.</param>
        /// <param name="vector">The column-vector to be multiplied.</param>
        /// <returns>A multiplied column-vector.</returns>
        public static Vector operator *(Matrix matrix, Vector vector)
        {
            // Each null argument throws its own exception, naming either the matrix or the vector.
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullMatrixArgument, new object[0]);
            }
            if (null == vector)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullVectorArgument, new object[0]);
            }
            // The vector's length must equal the column count. The result has RowCount entries,
            // which is not the vector's length unless the matrix is square.
            if (matrix.ColumnCount != vector.Size)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize, new object[0]);
            }

            // The result holds one dot product per row.
            Vector returnVector = new Vector(matrix.RowCount);
            // index runs through the flat array in row-major order, so each row's values are read
            // one after another.
            int index = 0;
            // There is one output entry per row.
            for (int i = 0; i < matrix.RowCount; i++)
            {
                // sum the products of the row by the vector
                double sum = 0;
                // The inner loop steps through this row's columns.
                for (int j = 0; j < matrix.ColumnCount; j++)
                {
                    // The row value is multiplied by the matching vector entry.
                    sum += (matrix._ValueArray[index] * vector[j]);
                    // index advances once per element read, so after row i it points at row i + 1.
                    index++;
                }
                // Entry i is the dot product of row i with the vector.
                returnVector[i] = sum;
            }
            // The output vector has RowCount entries.
            return returnVector;
        }

        /// <summary>
        /// Post multiply a matrix (M x V) by a column-vector to produce another column-vector of the same
        /// dimension
        /// </summary>
        /// <param name="matrix">The matrix to be multiplied.</param>
        /// <param name="vector">The column-vector to be multiplied.</param>
        /// <returns>A multiplied column-vector.</returns>
        public static Vector Multiply(Matrix matrix, Vector vector)
        {
            // Multiply delegates to the operator.
            return matrix * vector;
        }

        /// <summary>
        /// This property gets the inverse of the matrix.
        /// Some matrices do not have inverses. If this matrix is one of those kind,
        /// this property will throw an exception.
        /// </summary>
        /// <exception cref="Exceptions.SingularityException">
        /// Thrown if the matrix given is not invertible.
        /// </exception>
        public Matrix Inverse
        {
            get
            {                
                return Solve(IdentityMatrix(RowCount));
            }
        }
        
        /// <summary>
        /// Post-multiply matrix1 by matrix2 and return the product. The column count of matrix1
        /// must equal the row count of matrix2.
        /// </summary>
        /// <param name="matrix1">The first matrix to be multiplied.</param>
        /// <param name="matrix2">The second matrix to be multiplied.</param>
        /// <returns>The product of the two matrices.</returns>
        public static Matrix operator *(Matrix matrix1, Matrix matrix2)
        {
            // Both operands are checked for null.
            if (null == matrix1)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            if (null == matrix2)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // A is m x n, and B must be n x p.
            int interiorDimension = matrix1.ColumnCount;
            // The inner dimensions must agree. A 2 x 3 matrix times a 3 x 4 matrix gives a 2 x 4
            // matrix.
            if (interiorDimension != matrix2.RowCount)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.MatrixColumnRowUnmatched, new object[0]);
            }

            // The result is m x p.
            int exteriorM = matrix1.RowCount;
            // Each result column j comes from column j of B.
            int exteriorP = matrix2.ColumnCount;
            // The result starts at zero, but every entry is overwritten below.
            Matrix returnMatrix = new Matrix(exteriorM, exteriorP, 0.0);

            // AB produces a matrix with dimensions m x p. A is of dimension m x n. B is of dimension
            // n x p and is indexed by j in the equation below.
            Vector columnJofB = new Vector(interiorDimension);                                      // B.Column(j)
            // B is walked column by column, so each column is copied out only once.
            for (int j = 0; j < exteriorP; j++)
            {
                // get the coumns of the right-hand matrix one at a time,
                for (int jIndex = 0; jIndex < interiorDimension; jIndex++)
                {
                    // Column j of B is copied into a reusable buffer so that the inner loop reads
                    // it one value after another.
                    columnJofB[jIndex] = matrix2[jIndex, j];                                        // B.Column(j)
                }

                // iterate through the rows of the left-hand matrix one at a time,
                for (int mIndex = 0; mIndex < exteriorM; mIndex++)                                  // for each row i of A
                {                   
                    // Row mIndex of A starts at flat index mIndex * n, because A has n columns.
                    int startIndex = mIndex * interiorDimension;
                    // The sum restarts for each output entry.
                    double productSum = 0;
                    // k runs over the inner dimension.
                    for (int nIndex = 0; nIndex < interiorDimension; nIndex++)                      // for k = 0 to n...
                    {
                        // This uses the flat indexer on A, which reads row mIndex, column nIndex.
                        productSum += (matrix1[startIndex + nIndex] * columnJofB[nIndex]);          // A.Row(i) * B.Column(j)
                    }
                    // The dot product of row mIndex of A and column j of B goes into C[mIndex, j].
                    returnMatrix[mIndex, j] = productSum;
                }
            }
            // The result is m x p, and both operands are left unchanged.
            return returnMatrix;
        }

        /// <summary>
        /// Post-multiply matrix1 by matrix2 and return the product. The column count of matrix1
        /// must equal the row count of matrix2.
        /// </summary>
        /// <param name="matrix1">The first matrix to be multiplied.</param>
        /// <param name="matrix2">The second matrix to be multiplied.</param>
        /// <returns>The product of the two matrices.</returns>
        public static Matrix Multiply(Matrix matrix1, Matrix matrix2)
        {
            // Multiply delegates to the operator.
            return matrix1 * matrix2;
        }

        /// <summary>
        /// Returns the transpose of this matrix. This method leaves the current instance unchanged
        /// and makes a new matrix with the same values, but orients the values along the instance's
        /// diagonal, as a mirror image.
        /// </summary>
        /// <returns>The transpose of this matrix.</returns>
        public Matrix Transpose()
        {
            // An r x c matrix transposes to c x r.
            Matrix transposedMatrix = new Matrix(ColumnCount, RowCount);
            // The source is read one value after another in row-major order.
            int transposeIndex = 0;
            // Each source row becomes a destination column.
            for (int row = 0; row < RowCount; row++)
            {
                // Each source column becomes a destination row.
                for (int column = 0; column < ColumnCount; column++)
                {
                    // Entry (row, column) moves to (column, row).
                    transposedMatrix[column, row] = _ValueArray[transposeIndex];
                    // The flat read index moves forward in step with row and column.
                    transposeIndex++;
                }
            }
            // The original matrix is left unchanged.
            return transposedMatrix;
        }

        /// <summary>
        /// Trace is defined as "the sum of the main diagonal values."
        /// see http://mathworld.wolfram.com/MatrixTrace.html
        /// </summary>
        public double Trace
        {
            // The sum runs over min(rows, columns) diagonal entries, so a non-square matrix does
            // not throw. An empty matrix has a trace of 0.
            get {
                // The running total starts at zero.
                double trace = 0;
                // MinDimension is read once for the loop bound.
                for (int index = 0, count = MinDimension;
                     index < count;
                     index++)
                {
                    // Only the diagonal entries are summed.
                    trace += (this[index, index]);
                }
                // For a 2 x 3 matrix, the sum is [0,0] + [1,1].
                return trace;
            }
        }

        /// <summary>
        /// Solves a one equation system of existing equations.
        /// A is equal to the current matrix.
        /// Given A, solves for X where A*X=b and returns X.
        /// </summary>
        /// <exception cref="SelviZa.Exceptions.NullArgumentException">
        /// Thrown if the given argument as a null value.
        /// </exception>
        /// <exception cref="SelviZa.Exceptions.IllegalArgumentException">
        /// Thrown if the given argument as no values.
        /// Thrown if the row count of the currentMatrix does not equal
        /// the row count of the vector being solved for.
        /// </exception>
        /// <param name="rightHandSideVector">
        /// The value for which to solve the system.
        /// </param>
        /// <returns>The x vector of the system of equations.</returns>
        public Vector Solve(Vector rightHandSideVector)
        {
            // A null vector is rejected before it is wrapped in an array.
            if (null == rightHandSideVector)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // This overload wraps a single vector so that it can share the multi-vector solver.
            Vector[] returnValueArray = null;
            // The solver checks the size of the first vector only.
            Vector[] valueArray = new Vector[] { rightHandSideVector };
            // Any exception from the solver passes straight through.
            returnValueArray = Solve(valueArray);
            // Exactly one result comes back because exactly one vector went in.
            return returnValueArray[0];
        }

        /// <summary>
        /// Solves a system of existing equations.
        /// A is equal to the current matrix.
        /// Given A and a set of b vectors, solves for a corresponding set of x vectors
        /// that satisfies A*X=b and returns the set of solved X vectors.
        /// </summary>
        /// <exception cref="SelviZa.Exceptions.NullArgumentException">
        /// Thrown if the given argument as a null value.
        /// </exception>
        /// <exception cref="SelviZa.Exceptions.IllegalArgumentException">
        /// Thrown if the given argument as no values.
        /// Thrown if the row count of the currentMatrix does not equal
        /// the row count of the vectors being solved for.
        /// </exception>
        /// <exception cref="SelviZa.Exceptions.SingularityException">
        /// Thrown if the matrix is singular.
        /// </exception>
        /// <param name="rightHandSideVectors">
        /// The values for which to solve the system.
        /// </param>
        /// <returns>The x vectors of the system of equations.</returns>
        public Vector[] Solve(Vector[] rightHandSideVectors)
        {
            // The array itself must not be null.
            if (rightHandSideVectors == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // count is the number of right-hand sides.
            int count = rightHandSideVectors.Length;
            // At least one right-hand side is needed.
            if (count == 0)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.SolveEmpty, new object[0]);
            }
            // Only the first vector's size is checked, so every vector is assumed to have the same
            // length as the first.
            if (rightHandSideVectors[0].Size == 0)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.SolveEmptyRows, new object[0]);
            }
            // The right-hand side must have one entry per row of the matrix.
            if (rightHandSideVectors[0].Size != RowCount)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.SolveUnmatchedRows, new object[0]);
            }

            // Each path below returns a new array.
            Vector[] returnArray = null;
            // A square system goes through LU, and any other shape goes through QR least squares.
            if (IsSquare)
            {
                // solve a square system
                int[] pivotIndexes;
                // The pivot sign is computed but not used by the solve.
                int pivotSign;
                // The decomposition works on a copy, so this matrix is left unchanged.
                Matrix luMatrix = LowerUpperDecompose(out pivotIndexes, out pivotSign);
                // The solve runs on the decomposed matrix. It throws if U has a zero on its
                // diagonal.
                returnArray = luMatrix.SolveLowerUpperDecomposition(rightHandSideVectors, pivotIndexes);
            }
            else
            {
                // solve an overdetermined system
                Vector diagonalVector;
                // The QR decomposition also works on a copy. diagonalVector receives the diagonal
                // of R.
                Matrix qrMatrix = QrDecomposition(out diagonalVector);
                // This gives the least-squares solution with ColumnCount entries per right-hand
                // side. It throws if R has a zero on its diagonal.
                returnArray = qrMatrix.SolveQrDecomposition(rightHandSideVectors, diagonalVector);
            }
            // There is one solution per right-hand side, in the same order.
            return returnArray;
        }

        /// <summary>
        /// Solves a system of existing equations.
        /// A is equal to the current matrix.
        /// Given A and a matrix B of b column vectors, solves for a matrix of corresponding x column vectors
        /// that satisfies A*X=B and returns the matrix X.
        /// </summary>
        /// <exception cref="SelviZa.Exceptions.NullArgumentException">
        /// Thrown if the given argument as a null value.
        /// </exception>
        /// <exception cref="SelviZa.Exceptions.IllegalArgumentException">
        /// Thrown if the given argument as no values.
        /// Thrown if the row count of the currentMatrix does not equal
        /// the row count of the matrix being solved for.
        /// </exception>
        /// <param name="rightHandSideMatrix">
        /// The values for which to solve the system.
        /// </param>
        /// <returns>The x vectors of the system of equations.</returns>
        public Matrix Solve(Matrix rightHandSideMatrix)
        {
            // A null matrix is rejected before its columns are read.
            if (null == rightHandSideMatrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }
            // Each column of B is a separate right-hand side.
            int rightHandSideCount = rightHandSideMatrix.ColumnCount;
            // The columns are copied out as vectors.
            Vector[] vectorArray = new Vector[rightHandSideCount];
            // Column index becomes vector index.
            for (int index = 0; index < rightHandSideCount; index++)
            {
                // Column takes a copy, so B itself is left unchanged.
                vectorArray[index] = rightHandSideMatrix.Column(index);
            }
            // The solver's checks apply here. A B with zero columns gives an empty array, which
            // throws.
            vectorArray = Solve(vectorArray);
            // X has one row per unknown, which is the column count of A, and one column per
            // right-hand side.
            Matrix returnMatrix = new Matrix(ColumnCount, rightHandSideMatrix.ColumnCount);
            // Solution vector index becomes result column index.
            for (int index = 0; index < rightHandSideCount; index++)
            {
                // Each solution is written back as a column of X.
                returnMatrix.SetColumn(index, vectorArray[index]);
            }

            // For Inverse, this is the n x n inverse.
            return returnMatrix;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Sets the row count, the column count, and the size of the matrix.
        /// </summary>
        /// <param name="rows">The number of rows in the matrix.</param>
        /// <param name="columns">The number of columns in the matrix.</param>
        private void SetRowColumnCounts(int rows, int columns)
        {
            // The dimensions are not checked. The product below can be negative or wrap around for
            // very large counts.
            _RowCount = rows;
            // The column count is also the row stride for every indexer.
            _ColumnCount = columns;

            // determine the size (rows * columns)
            _Size = rows * columns;
        }

        /// <summary>
        /// Performs a copy of this matrix and computes its lower/upper decomposition
        /// with partial row pivoting. The upper triangle and diagonal of the result hold U,
        /// the part below the diagonal holds L.
        /// </summary>
        /// <param name="pivotIndexes">
        /// Out param that returns the pivot indexes.
        /// </param>
        /// <param name="pivotSign">
        /// Out param that returns the pivot sigh.
        /// </param>
        /// <returns>
        /// The decomposed matrix.
        /// </returns>
        private Matrix LowerUpperDecompose(out int[] pivotIndexes, out int pivotSign)
        {
            // The factorization works in place on a copy, so this matrix keeps its values.
            Matrix decomposedMatrix = new Matrix(this);
            // rowCount is the number of rows.
            int rowCount = RowCount;
            // colCount is the number of columns.
            int colCount = ColumnCount;
            // The sign starts at +1 and flips on each row swap.
            pivotSign = 1;
            // pivotIndexes starts as the identity permutation.
            pivotIndexes = new int[rowCount];
            // Entry i records which original row now sits at position i.
            for (int index = 0; index < rowCount; index++)
            {
                // Before any swap, each row is in its own place.
                pivotIndexes[index] = index;
            }
            // A reusable buffer holds the current column.
            Vector columnJofA = new Vector(rowCount);

            // compute the lower/upper decomposition
            for (int columnIndex = 0; columnIndex < colCount; columnIndex++)                        // column j
            {                
                // get the columns of the left-hand matrix one at a time,
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)                             // columnJofA.Size == m
                {
                    // Column j is copied into the buffer. Earlier swaps are already reflected
                    // because whole rows were swapped.
                    columnJofA[rowIndex] = decomposedMatrix[rowIndex, columnIndex];                 // columnJofA = Column(j);
                }

                // transform matrix so that the top triangle of the matrix is equal to U and the
                // lower part of the matrix, plus the diagonal and the diagonal of U is equal to L
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)                             // for i = 0 to m do
                {
                    // Only min(i, j) earlier terms take part. Above the diagonal this finishes
                    // U[i,j], and on or below it this forms the value before it is divided by the
                    // pivot.
                    int top = Math.Min(rowIndex, columnIndex);
                    // The dot product over the earlier L and U entries starts at zero.
                    double sum = 0;
                    // Each term uses L[i,k] from the matrix and U[k,j] from the buffer.
                    for (int rowIndex2 = 0; rowIndex2 < top; rowIndex2++)
                    {
                        // The values in the buffer are the ones already reduced, so later rows see
                        // the updated values.
                        sum += (decomposedMatrix[rowIndex, rowIndex2] * columnJofA[rowIndex2]);
                    }
                    // The reduced value is stored both in the matrix and in the buffer, because
                    // the rows below read the buffer.
                    decomposedMatrix[rowIndex, columnIndex] = columnJofA[rowIndex] = columnJofA[rowIndex] - sum;
                }

                // find the pivot in the lower part of the column (aka rows colN + 1 to m)
                // and row exchange if needed
                int p = columnIndex;
                // The pivot is chosen from rows j and below by largest absolute value, which keeps
                // the multipliers of L at 1 or less in magnitude.
                for (int rowIndex = columnIndex + 1; rowIndex < rowCount; rowIndex++)               // compare Abs(beta) at rows k+1 to m
                {
                    // A strict comparison means that on a tie the earlier row is kept.
                    if (Math.Abs(columnJofA[rowIndex]) > Math.Abs(columnJofA[p]))                   // if Abs(beta) is greater then...
                    {
                        // p ends up as the row of the largest magnitude.
                        p = rowIndex;                                                               // ...p takes that value
                    }
                }

                // Rows are swapped only when a better pivot is found.
                if (p != columnIndex)
                {
                    // Whole rows are swapped, including the L entries already computed, so L and U
                    // stay consistent with the permutation.
                    for (int colIndex = 0; colIndex < colCount; colIndex++)                         // raw exchange for all columns
                    {
                        // A temporary variable holds one value for the swap.
                        double temp = decomposedMatrix[p, colIndex];
                        // The pivot row takes the current row's value.
                        decomposedMatrix[p, colIndex] = decomposedMatrix[columnIndex, colIndex];
                        // The current row takes the pivot row's value.
                        decomposedMatrix[columnIndex, colIndex] = temp;
                    }
                    // The swap is recorded in the permutation.
                    int pivotIndex = pivotIndexes[p];
                    // The permutation entries are exchanged in the same way as the rows.
                    pivotIndexes[p] = pivotIndexes[columnIndex];
                    // This completes the swap of the permutation entries.
                    pivotIndexes[columnIndex] = pivotIndex;
                    // The sign flips once per swap.
                    pivotSign = -pivotSign;
                }

                // scale the lower triangle of the matrix by the diagonal
                if (((columnIndex < rowCount) && (decomposedMatrix[columnIndex, columnIndex] != 0)))
                {
                    // A zero pivot leaves the column unscaled here. The solver detects the zero on
                    // the diagonal and throws.
                    double divisor = 1.0 / decomposedMatrix[columnIndex, columnIndex];
                    // Only entries below the diagonal become multipliers of L.
                    for (int rowIndex = columnIndex + 1; rowIndex < rowCount; rowIndex++)
                    {
                        // L has ones on its diagonal that are not stored.
                        decomposedMatrix[rowIndex, columnIndex] *= divisor;
                    }
                }
            }
            // U is held on and above the diagonal, L below it, and the permutation is in
            // pivotIndexes.
            return decomposedMatrix;
        }

        /// <summary>
        /// Solves a one equation system of existing equations.
        /// Takes a lower/upper decomposition of matrix A and the pivot indexes and a given b value
        /// and returns the corresponding x value that satisfies A*X=b
        /// </summary>
        /// <exception cref="NullArgumentException">
        /// If any values are null.
        /// </exception>
        /// <exception cref="SingularityException">
        /// If the decomposed matrix has zero on the diagonal.
        /// </exception>
        /// <param name="bVectorArray">The array of column vectors to be used as b values in A*X=b.</param>
        /// <param name="pivotIndexes">The array of row pivot indexes produced by the
        /// LowerUpperDecompose method.</param>
        /// <returns>The corresponding x value to the given b value in A*X=b.</returns>
        private Vector[] SolveLowerUpperDecomposition(Vector[] bVectorArray, int[] pivotIndexes)
        {
            // The arguments are checked before the singularity test.
            if (bVectorArray == null || pivotIndexes == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // Checks to see if this matrix is singular.
            for (int index = 0; index < ColumnCount; index++)                   // must use the square row count
            {
                // A zero on U's diagonal makes back substitution impossible. This is an exact
                // test, so tiny nonzero pivots pass.
                if (this[index, index] == 0)                                    // for algorithm to proceed
                {
                    // The exception is thrown before any output is built.
                    throw SyroNo<SingularityException>.ConstructFromResource(StringTable.SingularMatrix, new object[0]);
                }
            }

            // rowCountA is the number of rows.
            int rowCountA = RowCount;
            // colCountA is the number of unknowns, the same as the rows here because the matrix is
            // square.
            int colCountA = ColumnCount;
            // Every right-hand side is solved with the same factorization.
            int arrayCount = bVectorArray.Length;

            // translate / permute the b vectors according to the rows
            // in the matrix. The resulting vector is really the x
            // vector.
            Vector[] returnArray = new Vector[arrayCount];
            // The permutation is applied so that b lines up with the swapped rows.
            for (int index = 0; index < arrayCount; index++)                    // for each b Vector in Array
            {
                // The caller's vector is only read.
                Vector bVector = bVectorArray[index];                           // get the Vector
                // Each solution gets its own vector, so the inputs are left unchanged.
                returnArray[index] = new Vector(rowCountA);                     // return vectors are as big as the matrix
                // The solution is built in place.
                Vector reindexedVector = returnArray[index];                    // for each returnVector...
                // Position row takes the original row pivotIndexes[row].
                for (int row = 0; row < rowCountA; row++)
                {
                    // pivotIndex is the original row now sitting at this position.
                    int pivotIndex = pivotIndexes[row];
                    // The result is P*b.
                    reindexedVector[row] = bVector[pivotIndex];                 // ...re-index old values
                }
            }

            // translate the x vectors from the top of the matrix to the bottom of the matrix
            for (int bVectorIndex = 0; bVectorIndex < arrayCount; bVectorIndex++)
            {
                // Each solution vector is handled on its own.
                Vector xVector = returnArray[bVectorIndex];
                // Forward substitution runs with the unit lower triangle L.
                for (int index = 0; index < colCountA; index++)                 // for each value i in x...
                {
                    // Each solved value is eliminated from the rows below it.
                    for (int nextRowIndex = index + 1; nextRowIndex < colCountA; nextRowIndex++)
                    {
                        // The diagonal of L is 1, so there is no division here.
                        xVector[nextRowIndex] = xVector[nextRowIndex] - (xVector[index] * this[nextRowIndex, index]);
                    }
                }
            }

            // Back substitution runs with U, from the last unknown up to the first.
            for (int index = colCountA - 1; index >= 0; index--)                // columns decreasing by one to zero
            {
                // The diagonal was checked to be nonzero above.
                double divisor = 1 / this[index, index];
                // Each right-hand side is divided by U[i,i].
                for (int bVectorIndex = 0; bVectorIndex < arrayCount; bVectorIndex++)
                {
                    // This finishes x[i] for that right-hand side.
                    returnArray[bVectorIndex][index] *= divisor;
                }
                // The solved x[i] is then removed from the rows above.
                for (int bVectorIndex = 0; bVectorIndex < arrayCount; bVectorIndex++)
                {
                    // The solution vector is updated in place.
                    Vector reindexedVector = returnArray[bVectorIndex];
                    // value is the finished x[i].
                    double value = reindexedVector[index];
                    // Only the rows above the diagonal are updated.
                    for (int rowIndex = 0; rowIndex < index; rowIndex++)
                    {
                        // U[rowIndex, i] is taken from the upper part of the matrix.
                        reindexedVector[rowIndex] = reindexedVector[rowIndex] - (value * this[rowIndex, index]);
                    }
                }
            }
            // The results come back in the same order as the right-hand sides.
            return returnArray;
        }

        /// <summary>
        /// Performs a copy of this matrix and computes its QR decomposition by Householder
        /// transformations, in place in the copy.
        /// </summary>
        /// <param name="diagonalVector">A vector which is returned to make the returned
        /// matrix useful.</param>
        /// <returns>The decomposed matrix.</returns>
        private Matrix QrDecomposition(out Vector diagonalVector)
        {
            // The decomposition works in place on a copy.
            Matrix returnMatrix = (Matrix)this.Clone();
            // rowCount is the number of rows.
            int rowCount = RowCount;
            // colCount is the number of columns.
            int colCount = ColumnCount;
            // diagonalVector holds the diagonal of R, one value per column.
            diagonalVector = new Vector(colCount);

            // algorithm performs transformations in place
            for (int colIndex = 0; colIndex < colCount; colIndex++)
            {
                // determine the magnitude of the column vector at and below the current diagonal
                double magnitude = 0;
                // The running sqrt(m^2 + a^2) builds the 2-norm of the column from the diagonal
                // down. For example, the values 3 then 4 give 3 then 5.
                for (int rowIndex = colIndex; rowIndex < rowCount; rowIndex++)          // the column vector has a size m - (n + 1)
                {
                    // magnitude ends as the Euclidean norm.
                    magnitude = Math.Sqrt((magnitude * magnitude) + // |a+b|^2
                        (returnMatrix[rowIndex, colIndex] * returnMatrix[rowIndex, colIndex])); // = c(|a^2| + |b^2|)
                }

                // set the diagonal to the magnitude of the column vector, then set the values
                // below the diagonal to U.
                if (magnitude != 0)                                                 // skip trivial singular values
                {
                    // The norm takes the sign of the diagonal value, so adding 1 below does not
                    // cancel out.
                    if (returnMatrix[colIndex, colIndex] < 0)
                    {
                        // This flips the sign of magnitude.
                        magnitude = -magnitude;
                    }

                    // vector U encoding composed of the divisor multiplied to its row's position in the matrix            
                    double divisor = 1 / magnitude;
                    // The column below the diagonal is scaled by 1 / norm.
                    for (int rowIndex = colIndex; rowIndex < rowCount; rowIndex++)
                    {
                        // This scales the Householder vector.
                        returnMatrix[rowIndex, colIndex] *= divisor;
                    }

                    // Adding 1 completes the Householder vector v. Its first entry is then at
                    // least 1 in magnitude, so the division below is never by zero.
                    returnMatrix[colIndex, colIndex] += 1;

                    // transform the remaining columns of the initial matrix by U times that vector
                    for (int rIndex = colIndex + 1; rIndex < colCount; rIndex++)    // n transformations
                    {
                        // sumU collects the negated dot product of v with the column.
                        double sumU = 0;
                        // Only rows from colIndex down take part.
                        for (int uIndex = colIndex; uIndex < rowCount; uIndex++)    // U = m - (n + 1)
                        {
                            // The subtraction builds -v·a.
                            sumU = sumU - returnMatrix[uIndex, colIndex] * returnMatrix[uIndex, rIndex];
                        }
                        // Dividing by v's first entry completes the reflection factor.
                        sumU /= returnMatrix[colIndex, colIndex];
                        // The column is updated in place.
                        for (int uIndex = colIndex; uIndex < rowCount; uIndex++)
                        {
                            // This gives a - (v·a / v0) * v.
                            returnMatrix[uIndex, rIndex] += sumU * returnMatrix[uIndex, colIndex];
                        }
                    }
                }
                // R[k,k] is minus the signed norm. A zero column gives 0 here, which the solver
                // rejects.
                diagonalVector[colIndex] = -magnitude;
            }
            // The Householder vectors are on and below the diagonal, and R's off-diagonal entries
            // are above it.
            return returnMatrix;
        }

        /// <summary>
        /// Solves a the system of existing equations.
        /// Takes a QR decomposed matrix A and the Adiagonal vector and each b value in bVectorArray
        /// to solve for X.
        /// </summary>
        /// <exception cref="SelviZa.Exceptions.NullArgumentException">
        /// If any values are null.
        /// </exception>
        /// <exception cref="SelviZa.Exceptions.SingularityException">
        /// If the upper triangular matrix (an interior matrix) has zero on the diagonal.
        /// </exception>
        /// <param name="bVectorArray">Array of column vectors corresponding to b values in A*X=b.</param>
        /// <param name="diagonalVector">The vector of diagnonal values of A, that is the QR decomposed
        /// matrix which eventually in a classical QR decomposition would be U.</param>
        /// <returns>The corresponding x value to the given b value in A*X=b.</returns>
        private Vector[] SolveQrDecomposition(Vector[] bVectorArray,
            Vector diagonalVector)
        {
            // Both arguments are required.
            if (bVectorArray == null || diagonalVector == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument, new object[0]);
            }

            // bVectorArrayCount is the number of right-hand sides.
            int bVectorArrayCount = bVectorArray.Length;
            // The reflection vectors have this many rows.
            int intermediateMatrixRowCount = RowCount;
            // The solution has this many unknowns.
            int intermediateMatrixColCount = ColumnCount;
            for (int index = 0; index < intermediateMatrixColCount; index++)        // check the intermediate matrix to see if
            {
                // A zero on R's diagonal means the columns are dependent and the least-squares
                // solution is not unique.
                if (diagonalVector[index] == 0)                                     // there are 0 values on the diagonal
                {
                    // The exception is thrown before any right-hand side is touched.
                    throw SyroNo<SingularityException>.ConstructFromResource(StringTable.SingularMatrix, new object[0]);
                }
                // The diagonal is replaced with reciprocals in place, so the caller's vector is
                // changed.
                diagonalVector[index] = 1 / diagonalVector[index];
            }

            // A copy of b is taken, because applying Q^T changes it in place.
            Vector[] outValueArray = new Vector[bVectorArrayCount];
            // Each right-hand side is copied.
            for (int index = 0; index < bVectorArrayCount; index++)
            {
                // The clone leaves the caller's vectors unchanged.
                outValueArray[index] = (Vector)bVectorArray[index].Clone();         // outArray is now the b-Vector input and will be solved
                                                                                    // for x in place
            }

            // Intermediary Matrix contained in the original matrix is upper triangular 
            // and represents the transform of the original matrix to an orthoginal matrix
            // structure. (U)
            for (int colIndex = 0; colIndex < intermediateMatrixColCount; colIndex++)
            {
                // The reflection is applied to each right-hand side.
                for (int valueIndex = 0; valueIndex < bVectorArrayCount; valueIndex++)   // m - (n - 1)
                {
                    // sum collects the dot product of v with b.
                    double sum = 0;
                    // Only rows from the diagonal down take part.
                    for (int rowIndex = colIndex; rowIndex < intermediateMatrixRowCount; rowIndex++)
                    {
                        // v is read from the lower part of the decomposed matrix.
                        sum += (this[rowIndex, colIndex] * outValueArray[valueIndex][rowIndex]);
                    }
                    // The division is by v's first entry, which is the same factor as in the
                    // decomposition.
                    sum /= -this[colIndex, colIndex];
                    // b is updated in place.
                    for (int rowIndex = colIndex; rowIndex < intermediateMatrixRowCount; rowIndex++)
                    {
                        // Once every column is done, b holds Q^T * b.
                        outValueArray[valueIndex][rowIndex] += (sum * this[rowIndex, colIndex]);
                    }
                }
            }

            // compute solution for x = R constrained by R*x = (transpose of Q)*b
            for (int colIndex = intermediateMatrixColCount - 1; colIndex >= 0; colIndex--)
            {
                // Back substitution divides by R[k,k], using the reciprocal stored above.
                for (int valueIndex = 0; valueIndex < bVectorArrayCount; valueIndex++)
                {
                    // This gives x[k].
                    outValueArray[valueIndex][colIndex] *= diagonalVector[colIndex];
                }
                // x[k] is then removed from the rows above.
                for (int rowIndex = 0; rowIndex < colIndex; rowIndex++)
                {
                    // This runs for every right-hand side.
                    for (int valueIndex = 0; valueIndex < bVectorArrayCount; valueIndex++)
                    {
                        // R's off-diagonal values come from above the diagonal.
                        outValueArray[valueIndex][rowIndex] -= (outValueArray[valueIndex][colIndex] * this[rowIndex, colIndex]);
                    }
                }
            }

            // Only the first ColumnCount entries hold x. The remaining entries are residual parts
            // and are dropped.
            Vector[] returnValueArray = new Vector[bVectorArrayCount];
            // Each right-hand side gets its own result.
            for (int index = 0; index < bVectorArrayCount; index++)
            {
                // Each solution is n entries long.
                returnValueArray[index] = new Vector(intermediateMatrixColCount);
                // Only rows 0 to n - 1 are copied.
                for (int rowIndex = 0; rowIndex < intermediateMatrixColCount; rowIndex++)
                {
                    // The entries are copied out of the working copy.
                    returnValueArray[index][rowIndex] = outValueArray[index][rowIndex];
                }
            }
            // The least-squares solutions come back in input order.
            return returnValueArray;
        }
        #endregion
    }
}
