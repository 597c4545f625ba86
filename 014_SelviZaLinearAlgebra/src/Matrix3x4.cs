using System;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// Represents a 4 column x 3 row matrix composed of double precision floating point elements.
    /// </summary>
    public class Matrix3x4 : ICloneable, IEquatable<Matrix3x4>, IComparable, IComparable<Matrix3x4>
    {
        #region Private fields
        private Matrix3x3 _Matrix;
        private Vector3D _TranslationVector;
        #endregion

        #region InternalAccess
        /// <summary>
        /// Gets or sets the linear transformation.
        /// </summary>
        public Matrix3x3 Matrix
        {
            get
            {
                return _Matrix;
            }

            set
            {
                _Matrix = value;
            }
        }

        /// <summary>
        /// Gets or sets the translation vector.
        /// </summary>
        public Vector3D TranslationVector
        {
            get
            {
                return _TranslationVector;
            }

            set
            {
                _TranslationVector = value;
            }
        }
        #endregion

        /// <summary>
        /// Converts this matrix to an array.
        /// </summary>
        /// <returns>
        /// An array containing the elements of the this <see cref="Matrix3x4"/> matrix.
        /// </returns>
        public double[] Array()
        {
            double[] array = new double[12];
            int index = 0;
            for (int rowIndex = 0; rowIndex < 3; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < 3; columnIndex++)
                {
                    array[index++] = this._Matrix[rowIndex, columnIndex];
                }

                array[index++] = this._TranslationVector[rowIndex];
            }

            return array;
        }

        #region PublicStaticProperties
        /// <summary>
        /// Gets the 3x4 identity matrix.
        /// </summary>
        /// <value>The identity matrix.</value>
        public static Matrix3x4 IdentityMatrix
        {
            get
            {
                // A new instance is built on every access, so callers may modify the result
                // without affecting other users of IdentityMatrix.
                return new Matrix3x4(Matrix3x3.IdentityMatrix, Vector3D.ZeroVector);
            }
        }

        /// <summary>
        /// Gets the 3x4 zero matrix.
        /// </summary>
        /// <value>The zero matrix.</value>
        public static Matrix3x4 ZeroMatrix
        {
            get
            {
                // Every element, including the translation, is 0. A new instance is returned on
                // each access.
                return new Matrix3x4(0.0);
            }
        }

        /// <summary>
        /// Returns a 3x4 matrix with pseudo-random matrix elements.
        /// </summary>
        /// <param name="seed">
        /// A number used to calculate a starting value for the pseudo-random number sequence.
        /// If a negative number is specified, the absolute value of the number is used.
        /// </param>
        /// <returns>A 3x4 matrix with pseudo-random values assigned.</returns>
        public static Matrix3x4 Random(int seed)
        {
            Matrix3x4 randomMatrix = new Matrix3x4();
            // Both parts draw their seeds from one generator, so the same seed always yields the
            // same matrix. The linear part is seeded first, and swapping the two calls would
            // change the results for every seed.
            Random randomNumberGenerator = new Random(seed);
            randomMatrix._Matrix = Matrix3x3.Random(randomNumberGenerator.Next());
            randomMatrix._TranslationVector = Vector3D.Random(randomNumberGenerator.Next());

            return randomMatrix;
        }
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3x4"/> class.
        /// </summary>
        public Matrix3x4()
        {
            _Matrix = new Matrix3x3();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3x4"/> class with each of its matrix and translation elements set to the specified value.
        /// </summary>
        /// <param name="value">The initial value of each element of this <see cref="Matrix3x4"/> matrix and translation vector.</param>
        public Matrix3x4(double value)
        {
            _Matrix = new Matrix3x3(value);
            _TranslationVector = new Vector3D(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3x4"/> class with each of its elements (3x3 matrix and translation vector) set to the specified array values.
        /// </summary>
        /// <param name="values">The values of Matrix [3x3] and translation vector [3x1]. Must have zero as its lower bound and a length of exactly 12.</param>
        /// <exception cref="NullArgumentException">values is null.</exception>
        /// <exception cref="IllegalArgumentException">
        /// <list type="Bullet">
        ///     <item>
        ///         <description>
        ///             If values does not have 12 Elements.
        ///         </description>
        ///     </item>
        /// </list>
        /// </exception>
        public Matrix3x4(double[] values)
        {
            // The null check comes before the length check, so a null array reports a null
            // argument rather than a size mismatch.
            if (values == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Exactly 12 elements are required: nine for the 3x3 part and three for the
            // translation. Both shorter and longer arrays are rejected.
            if (values.Length != 12)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
            }

            _Matrix = new Matrix3x3();
            _TranslationVector = new Vector3D();

            int valueIndex = 0;
            // Consumes the array in the same order that Array() writes it. For example, values[4]
            // goes to _Matrix[1,0] and values[7] goes to _TranslationVector[1].
            for (int rowIndex = 0; rowIndex < 3; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < 3; columnIndex++)
                {
                    _Matrix[rowIndex, columnIndex] = values[valueIndex++];
                }

                _TranslationVector[rowIndex] = values[valueIndex++];
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3x4"/> class with each of its elements assigned based on the values of the specified matrix.
        /// </summary>
        /// <param name="matrix">The matrix to copy.</param>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public Matrix3x4(Matrix3x4 matrix)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // The 3x3 part is cloned so that later writes through either matrix's indexer or
            // Matrix setter do not show up in the other.
            _Matrix = (Matrix3x3)matrix._Matrix.Clone();
            _TranslationVector = matrix._TranslationVector;
        }

        /// <summary>
        /// Build a 3x4 matrix from a 3x3 matrix and a translation vector.
        /// </summary>
        /// <param name="matrix">The linear transformation, represented by this <see cref="Matrix3x4"/> matrix.</param>
        /// <param name="translationVector">The translation represented by this <see cref="Matrix3x4"/> matrix.</param>
        public Matrix3x4(Matrix3x3 matrix, Vector3D translationVector)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // The 3x3 argument is copied rather than stored, so the caller can keep modifying its
            // own matrix without affecting this one.
            _Matrix = new Matrix3x3(matrix);
            _TranslationVector = translationVector;
        }
        #endregion

        #region Objects Management
        /// <summary>
        /// Initializes the elements of this <see cref="Matrix3x4"/> matrix from the specified <see cref="Matrix3x4"/>.
        /// </summary>
        /// <param name="other">The matrix from which to initialize this matrix.</param>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public void Assign(Matrix3x4 other)
        {
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Copies into the existing 3x3 instance instead of replacing it, so any reference
            // obtained earlier through the Matrix property now sees the new values.
            _Matrix.Assign(other._Matrix);
            _TranslationVector = other._TranslationVector;
        }
        #endregion

        #region Unary Operator
        /// <summary>
        /// Determines whether the first given <see cref="Matrix3x4"/> instance equals the second given instance.
        /// </summary>
        /// <remarks>
        /// This method checks absolute equality i. e. all components match exactly.
        /// So <see cref="LinearAlgebra.Matrix3x4"/> instances that may appear to be equal due to 
        /// rounding issues may in fact not be as their components may differ, only to be not visible 
        /// due to formatting. 
        /// <para/>
        /// Consider using another overload declaring a tolerance.
        /// </remarks>
        /// <param name="matrix1">The first <see cref="Matrix3x4" /> instance.</param>
        /// <param name="matrix2">The second <see cref="Matrix3x4" /> instance.</param>
        public static bool operator ==(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            // The casts to object force reference comparison against null. Using == on Matrix3x4
            // here would recurse into this operator. Two nulls are equal, and exactly one null is
            // unequal.
            if ((object)matrix1 == null)
            {
                return (object)matrix2 == null;
            }

            if ((object)matrix2 == null)
            {
                return false;
            }

            // Exact element-wise equality. The translation is compared first, and a mismatch there
            // returns false without comparing the 3x3 part.
            return matrix1._TranslationVector == matrix2._TranslationVector && matrix1._Matrix == matrix2._Matrix;
        }

        /// <summary>
        /// Determines whether the first given <see cref="Matrix3x4"/> instance does not equal the second given instance.
        /// </summary>
        /// <remarks>
        /// This method checks absolute equality i. e. all components match exactly.
        /// So <see cref="LinearAlgebra.Matrix3x4"/> instances that may appear to be equal due to 
        /// rounding issues may in fact not be as their components may differ, only to be not visible 
        /// due to formatting. 
        /// <para/>
        /// Consider using another overload declaring a tolerance.
        /// </remarks>
        /// <param name="matrix1">The first <see cref="Matrix3x4" /> instance.</param>
        /// <param name="matrix2">The second <see cref="Matrix3x4" /> instance.</param>
        public static bool operator !=(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            // Defined through == so that both operators always agree, including on nulls.
            return !(matrix1 == matrix2);
        }

        /// <summary>
        /// Determines if the first given <see cref="Matrix3x4"/> instance 
        /// is less than (in the sense that it occurs earlier in an implied sort order than) the second given instance.
        /// </summary>
        /// <param name="matrix1">The first <see cref="Matrix3x4"/> instance.</param>
        /// <param name="matrix2">The second <see cref="Matrix3x4"/> instance.</param>
        public static bool operator <(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            // Nulls are ordered before any matrix. Two nulls are not less than each other, and a
            // non-null matrix is never less than null.
            if (null == matrix1)
            {
                if (null == matrix2)
                {
                    return false;
                }

                // e. g. null < matrix2:
                // If only matrix1 is null, then matrix1 is before matrix2.
                return true;
            }
            else
            {
                if (null == matrix2)
                {
                    return false;
                }
            }

            // Only both-non-null pairs reach CompareTo, so its null exception cannot be raised
            // from this operator.
            return matrix1.CompareTo(matrix2) == -1;
        }

        /// <summary>
        /// Determines if the first given <see cref="Matrix3x4"/> instance 
        /// is greater than (in the sense that it occurs after in an implied sort order) the second given instance.
        /// </summary>
        /// <param name="matrix1">The first <see cref="Matrix3x4"/> instance.</param>
        /// <param name="matrix2">The second <see cref="Matrix3x4"/> instance.</param>
        public static bool operator >(Matrix3x4 matrix1, Matrix3x4 matrix2)
        {
            // Mirror of the less-than ordering: null never follows anything, and any matrix
            // follows null.
            if (null == matrix1)
            {
                if (null == matrix2)
                {
                    return false;
                }

                // If only matrix1 is null ,i. e. null > matrix2, then matrix1 does not come after matrix2
                return false;
            }
            else
            {
                if (null == matrix2)
                {
                    // only matrix2 is null ,i. e. matrix1 > null, then matrix1 is after matrix2
                    return true;
                }
            }

            // Only both-non-null pairs reach CompareTo here as well.
            return matrix1.CompareTo(matrix2) == 1;
        }

        /// <summary>
        /// Determines whether this <see cref="Matrix3x4"/> matrix is equal to the other <see cref="Matrix3x4"/> matrix within the specified tolerance.
        /// </summary>
        /// <param name="other">
        /// The matrix to compare to this <see cref="Matrix3x4"/> matrix.
        /// </param>
        /// <param name="tolerance">
        /// The tolerance to compare the two matrices.
        /// </param>
        /// <returns>
        /// true if all elements of this <see cref="Matrix3x4"/> matrix are equal to the
        /// elements of the other matrix within the specified tolerance; otherwise false.
        /// </returns>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public bool EqualsWithinAbsoluteTolerance(Matrix3x4 other, double tolerance)
        {
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            #region CodeMani
            // Each part is checked against the same absolute tolerance. The translation is checked
            // first, and the first failing part returns false.
            if (!_TranslationVector.EqualsWithinAbsoluteTolerance(other._TranslationVector, tolerance))
            {
                return false;
            }

            if (!_Matrix.EqualsWithinAbsoluteTolerance(other._Matrix, tolerance))
            {
                return false;
            }

            return true;
            #endregion
        }

        /// <summary>
        /// Determines whether this <see cref="Matrix3x4"/> matrix is equal to the other <see cref="Matrix3x4"/> matrix within a tolerance which is defined by <see cref="Tolerances.Length"/>.
        /// </summary>
        /// <param name="other">The matrix to compare to this <see cref="Matrix3x4"/> matrix.</param>
        /// <returns>
        /// true if all elements of this <see cref="Matrix3x4"/> matrix are equal to the
        /// elements of the other matrix within a tolerance which is defined by <see cref="Tolerances.Length"/>; otherwise false.
        /// </returns>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public bool EqualsWithinAbsoluteTolerance(Matrix3x4 other)
        {
            #region CodeMani
            // Uses Tolerances.Length as the absolute tolerance. It throws on null like the
            // two-argument overload.
            return EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
            #endregion
        }

        /// <summary>
        /// Determines whether this <see cref="Matrix3x4"/> matrix is equal to the other <see cref="Matrix3x4"/> matrix within the specified tolerance.
        /// </summary>
        /// <param name="other">
        /// The matrix to compare to this <see cref="Matrix3x4"/> matrix.
        /// </param>
        /// <param name="epsilon">
        /// The tolerance to compare the two matrices.
        /// </param>
        /// <returns>
        /// true if all elements of this <see cref="Matrix3x4"/> matrix are equal to the corresponding
        /// elements of the other matrix within the specified tolerance; otherwise false.
        /// </returns>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public bool EqualsWithinRelativeTolerance(Matrix3x4 other, double epsilon)
        {
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            #region CodeMani
            // Same part-by-part check as the absolute version, but using the relative comparisons
            // of the vector and the 3x3 matrix.
            if (!_TranslationVector.EqualsWithinRelativeTolerance(other._TranslationVector, epsilon))
            {
                return false;
            }

            if (!_Matrix.EqualsWithinRelativeTolerance(other._Matrix, epsilon))
            {
                return false;
            }

            return true;
            #endregion
        }

        /// <summary>
        /// Determines whether this <see cref="Matrix3x4"/> matrix is equal to the other <see cref="Matrix3x4"/> matrix within a tolerance which is defined by <see cref="Tolerances.Epsilon"/>.
        /// </summary>
        /// <param name="other">The matrix to compare to this <see cref="Matrix3x4"/> matrix.</param>
        /// <returns>
        /// true if all elements of this <see cref="Matrix3x4"/> matrix are equal to the
        /// elements of the other matrix within a tolerance which is defined by <see cref="Tolerances.Epsilon"/>; otherwise false.
        /// </returns>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public bool EqualsWithinRelativeTolerance(Matrix3x4 other)
        {
            #region CodeMani
            // Uses Tolerances.Epsilon as the relative tolerance. It throws on null like the
            // two-argument overload.
            return EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
            #endregion
        }
        #endregion

        #region Array Access
        /// <summary>
        /// Gets or sets the a element of this <see cref="Matrix3x4"/> matrix.
        /// </summary>
        /// <exception cref="IndexOutOfRangeException">
        /// rowIndex or columnIndex is out of the valid range.
        /// </exception>
        public double this[int rowIndex, int columnIndex]
        {
            get
            {
                // Column 3 is the translation column. Any column index of 3 or more is routed to
                // the translation vector, so the row index alone picks the component there.
                if (columnIndex >= 3)
                {
                    return _TranslationVector[rowIndex];
                }

                return _Matrix[rowIndex, columnIndex];
            }

            set
            {
                // Mirrors the getter: column 3 or higher writes into the translation, and lower
                // columns write into the 3x3 part.
                if (columnIndex >= 3)
                {
                    _TranslationVector[rowIndex] = value;
                }
                else
                {
                    _Matrix[rowIndex, columnIndex] = value;
                }
            }
        }

        /// <summary>
        /// Gets or the a element of this <see cref="Matrix3x4"/> matrix.
        /// </summary>
        /// <exception cref="IndexOutOfRangeException">
        /// index is out of the valid range.
        /// </exception>
        public double this[int index]
        {
            get
            {
                // Flat index in the same row-major 3x4 layout as Array(). For example, index 7
                // gives row 1 and column 3, which is the second translation component, and index 5
                // gives _Matrix[1,1]. Range checking is left to the 3x3 matrix and the vector.
                int rindex = index / 4;
                int cindex = index % 4;
                if (cindex >= 3)
                {
                    return _TranslationVector[rindex];
                }

                return _Matrix[rindex, cindex];
            }

            set
            {
                // Same row and column split as the getter, so a value written at a flat index
                // reads back at that index.
                int rindex = index / 4;
                int cindex = index % 4;
                if (cindex >= 3)
                {
                    _TranslationVector[rindex] = value;
                }
                else
                {
                    _Matrix[rindex, cindex] = value;
                }
            }
        }
        #endregion

        #region Multiply
        /// <summary>
        /// Multiplies the specified matrix and vector.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="vector">The vector.</param>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public static Vector3D operator *(Matrix3x4 matrix, Vector3D vector)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // A vector is a direction, so only the linear part is applied and the translation is
            // ignored. Points are handled by the Point3D overload, which does add it.
            return matrix.Matrix * vector;
        }

        /// <summary>
        /// Multiplies the specified matrix and vector.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="vector">The vector.</param>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public static Vector3D Multiply(Matrix3x4 matrix, Vector3D vector)
        {
            return matrix * vector;
        }

        /// <summary>
        /// Multiplies the specified A and B matrix.
        /// </summary>
        /// <param name="A">A matrix.</param>
        /// <param name="B">The B matrix.</param>
        public static Matrix3x4 operator *(Matrix3x4 A, Matrix3x4 B)
        {
            // Composes two affine transforms as if each had an implicit bottom row of 0 0 0 1. The
            // result applies B first and then A.
            Matrix3x4 result = new Matrix3x4();
            for (int rowIndex = 0; rowIndex < 3; ++rowIndex)
            {
                for (int columnIndex = 0; columnIndex < 4; ++columnIndex)
                {
                    double sum = 0.0;
                    // Only three terms are summed because the implicit fourth row of B is 0 0 0 1.
                    // Its translation column therefore contributes only through the term added
                    // below.
                    for (int i = 0; i < 3; ++i)
                    {
                        sum += A[rowIndex, i] * B[i, columnIndex];
                    }

                    // For the translation column, the implicit 1 in B's bottom row adds A's own
                    // translation. For example, with A a pure shift by (1,0,0) and B a pure shift
                    // by (0,2,0), the result's translation is (1,2,0).
                    if (columnIndex == 3)
                    {
                        sum += A[rowIndex, 3];
                    }

                    result[rowIndex, columnIndex] = sum;
                }
            }

            return result;
        }

        /// <summary>
        /// Multiplies the specified matrix and point.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="point">The point.</param>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public static Point3D operator *(Matrix3x4 matrix, Point3D point)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // A point is mapped affinely: the linear part is applied first and then the
            // translation is added. For example, the identity linear part with translation (1,2,3)
            // moves the origin to (1,2,3).
            return matrix.Matrix * point + matrix.TranslationVector;
        }

        /// <summary>
        /// Multiplies the specified matrix and point.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <param name="point">The point.</param>
        /// <exception cref="NullArgumentException">matrix is null.</exception>
        public static Point3D Multiply(Matrix3x4 matrix, Point3D point)
        {
            return matrix * point;
        }
        #endregion

        /// <summary>
        /// Scales the matrix elements of this <see cref="Matrix3x4"/> matrix by multiplying its elements by <paramref name="scale"/>.
        /// This method scales the rotation and translation matrix separately and preserves the orthogonality of the matrix.
        /// </summary>
        /// <param name="scale">The scale factor.</param>
        public void ScaleMatrix(double scale)
        {
            // The linear part and the translation are both scaled by the same factor. For a point
            // p, the result is scale * (M p + t), i.e. a uniform scale applied after this
            // transform. A factor of zero collapses every point to the origin.
            this._Matrix.ScaleMatrix(scale);
            this._TranslationVector *= scale;
        }

        #region Object Override

        #region ToString (Override)
        /// <summary>
        /// Returns the string representation of this <see cref="Matrix3x4"/> matrix.
        /// </summary>
        /// <returns>
        /// The string representation of this <see cref="Matrix3x4"/> matrix.
        /// </returns>
        public override string ToString()
        {
            // The 3x3 part and the translation are formatted separately and combined by the shared
            // format in StringTable.
            return StringTable.Matrix3x4Format(_Matrix.ToString(), (_TranslationVector.ToString()));
        }
        #endregion

        #region Equals (Override)
        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this <see cref="Matrix3x4"/> matrix.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="Object"/> to compare to this <see cref="Matrix3x4"/> matrix.
        /// </param>
        /// <returns>
        /// true if the <see cref="Object"/> is a <see cref="Matrix3x4"/> matrix equal to this <see cref="Matrix3x4"/> matrix; otherwise false.
        /// </returns>
        public override bool Equals(object obj)
        {
            Matrix3x4 other = obj as Matrix3x4;
            // A non-Matrix3x4 argument becomes null, so Equals(object) returns false for it rather
            // than throwing.
            return Equals(other);
        }
        #endregion

        #region GetHashCode (Override)
        /// <summary>
        /// Returns the hash code for this <see cref="Matrix3x4"/> matrix.
        /// </summary>
        /// <returns>
        /// An integer value that specifies the hash code for this <see cref="Matrix3x4"/> object.
        /// </returns>
        public override int GetHashCode()
        {
            // Combines the hashes of the same two parts that equality compares, so matrices equal
            // under == get the same hash code.
            int hashCode = _Matrix.GetHashCode() ^ _TranslationVector.GetHashCode();
            return hashCode;
        }
        #endregion
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Creates a (deep) copy of this <see cref="Matrix3x4"/> matrix.
        /// </summary>
        /// <returns>
        /// A new <see cref="Object" /> initialized  as a copy of this <see cref="Matrix3x4"/> matrix.
        /// </returns>
        public object Clone()
        {
            // Uses the copy constructor, so the clone gets its own 3x3 instance.
            return new Matrix3x4(this);
        }
        #endregion

        #region IEquatable<Matrix3x4> Members
        /// <summary>
        /// Indicates whether this <see cref="Matrix3x4"/> matrix is equal to the other <see cref="Matrix3x4"/> matrix.
        /// The equality check is based on exact matches, therefore specification of tolerance is not allowed.
        /// </summary>
        /// <param name="other"> The <see cref="Matrix3x4"/> matrix to compare with this one.</param>
        public bool Equals(Matrix3x4 other)
        {
            // Delegates to the operator, so Equals, == and != share one exact-match rule and the
            // same null handling.
            return this == other;
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Compares this matrix to the specified reference matrix and indicates whether this matrix 
        /// precedes, follows, or appears in the same position in the sort order as the reference matrix.
        /// </summary>
        /// <param name="obj">The matrix to compare, or null. </param>
        /// <returns>
        /// Returns an integer that indicates whether this matrix precedes, follows, or appears in the same position 
        /// in the sort order as the reference matrix. 
        /// Less than zero: This matrix precedes the reference matrix. 
        /// Zero: This matrix occurs in the same position in the sort order as the reference matrix. 
        /// Greater than zero: This matrix follows the reference matrix.
        /// Test if it is a matrix object.
        /// </returns>
        public int CompareTo(object obj)
        {
            // A non-Matrix3x4 argument becomes null here, so it is handled exactly like a null
            // argument by the typed overload.
            Matrix3x4 other = obj as Matrix3x4;
            return CompareTo(other);
        }
        #endregion

        #region IComparable<Matrix3x4> Members
        /// <summary>
        /// Compares this matrix to the specified reference matrix and indicates 
        /// whether this matrix precedes, follows, or appears in the same position in 
        /// the sort order as the reference matrix.
        /// </summary>
        /// <param name="other">The matrix to compare, or null.</param>
        /// <returns>
        /// Returns an integer that indicates whether this matrix precedes, 
        /// follows, or appears in the same position in the sort order as the reference matrix.
        /// Less than zero: This matrix precedes the reference matrix.
        /// Zero: This matrix occurs in the same position in the sort order as the reference matrix.
        /// Greater than zero: This matrix follows the reference matrix. 
        /// </returns>
        /// <exception cref="NullArgumentException">other is null.</exception>
        public int CompareTo(Matrix3x4 other)
        {
            // Unlike the comparison operators, which place null before any matrix, this method
            // throws on null. The object overload passes non-matrix arguments through as null, so
            // it throws for those as well.
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            #region CodeMani
            // The translation is the primary sort key and the 3x3 part breaks ties. Two matrices
            // with different translations are ordered by translation alone, whatever their linear
            // parts.
            int result = _TranslationVector.CompareTo(other._TranslationVector);
            if (result != 0)
            {
                return result;
            }

            return _Matrix.CompareTo(other._Matrix);
            #endregion
        }
        #endregion
    }
}
