using System;
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// The core 3x3 matrix type that provides common operators to compute the result.
    /// </summary>
    /// <example>
    /// The example displays various operations on a Matrix3x3 type.
    /// <code>
    /// Matrix3x3 identity = Matrix3x3.IdentityMatrix;
    /// 
    /// // scales the identity
    /// Matrix3x3 scaled = Matrix3x3.IdentityMatrix * 2.0;
    /// 
    /// // in-place multiply
    /// identity.ScaleMatrix(2.0);
    /// 
    /// // add two matrices together (this matrix remains unchanged)
    /// Matrix3x3 net = scaled + identity;
    /// 
    /// // equals operator
    /// Boolean areTheseEqual = identity.Equals(net); // false
    /// 
    /// // convert the matrix to a string (useful with the debugger)
    /// System.Diagnostics.Trace.WriteLine(scaled.ToString()); 
    /// 
    /// // demonstrates cross product on X and Y (results in Z Axis)
    /// Vector3D vec = Vector3D.XAxis.Cross(Vector3D.YAxis); 
    /// 
    /// // solve a linear system
    /// Vector3D vec2 = new Vector3D(1,2,2);
    /// Vector3D solution = scaled.Solve(vec2); 
    /// </code>
    /// </example>
    public class Matrix3x3 : ICloneable, IEquatable<Matrix3x3>, IComparable, IComparable<Matrix3x3>
    {
        #region Public service / properties

        private double[] _ValueArray;

        /// <summary>
        /// Gets or sets row 0 from the matrix.
        /// </summary>
        public Vector3D Row0
        {
            get { return new Vector3D(_ValueArray[0], _ValueArray[1], _ValueArray[2]); }
            set
            {
                _ValueArray[0] = value.X;
                _ValueArray[1] = value.Y;
                _ValueArray[2] = value.Z;
            }
        }

        /// <summary>
        /// Gets or sets row 1 from the matrix.
        /// </summary>
        public Vector3D Row1
        {
            get { return new Vector3D(_ValueArray[3], _ValueArray[4], _ValueArray[5]); }
            set
            {
                _ValueArray[3] = value.X;
                _ValueArray[4] = value.Y;
                _ValueArray[5] = value.Z;
            }
        }

        /// <summary>
        /// Gets or sets row 2 from the matrix.
        /// </summary>
        public Vector3D Row2
        {
            get { return new Vector3D(_ValueArray[6], _ValueArray[7], _ValueArray[8]); }
            set
            {
                _ValueArray[6] = value.X;
                _ValueArray[7] = value.Y;
                _ValueArray[8] = value.Z;
            }
        }

        /// <summary>
        /// Gets or sets column 0 from the matrix.
        /// </summary>
        public Vector3D Column0
        {
            get { return new Vector3D(_ValueArray[0], _ValueArray[3], _ValueArray[6]);}
            set
            {
                _ValueArray[0] = value.X;
                _ValueArray[3] = value.Y;
                _ValueArray[6] = value.Z;
            }
        }

        /// <summary>
        /// Gets or sets column 1 from the matrix.
        /// </summary>
        public Vector3D Column1
        {
            get { return new Vector3D(_ValueArray[1], _ValueArray[4], _ValueArray[7]);}
            set
            {
                _ValueArray[1] = value.X;
                _ValueArray[4] = value.Y;
                _ValueArray[7] = value.Z;
            }
        }

        /// <summary>
        /// Gets or sets column 2 from the matrix.
        /// </summary>
        public Vector3D Column2
        {
            get { return new Vector3D(_ValueArray[2], _ValueArray[5], _ValueArray[8]);}
            set
            {
                _ValueArray[2] = value.X;
                _ValueArray[5] = value.Y;
                _ValueArray[8] = value.Z;
            }
        }

        /// <summary>
        /// Gets the 9-element array representing the contents of the matrix.
        /// </summary>
        public double[] Array()
        {
            // Returns a copy, so changing the returned array never changes this matrix.
            return (double[])_ValueArray.Clone();
        }
        
        /// <summary>
        /// Returns true if matrix is symmetric.
        /// </summary>
        public Boolean IsSymmetric
        {
            // Uses exact floating-point equality, so a matrix that differs only by rounding in the
            // off-diagonal terms counts as asymmetric and the eigen services throw.
            get { return (this[0,1] == this[1,0]) && (this[0,2] == this[2,0]) && (this[1,2] == this[2,1]);}
        }

        /// <summary>
        /// Gets the static identity matrix.
        /// </summary>
        public static Matrix3x3 IdentityMatrix
        {
            get { return new Matrix3x3(Vector3D.XAxis, Vector3D.YAxis, Vector3D.ZAxis);}
        }

        /// <summary>
        /// Gets the static zero matrix.
        /// </summary>
        public static Matrix3x3 ZeroMatrix
        {
            get { return new Matrix3x3(0.0);}
        }

        /// <summary>
        /// Creates a 3x3 matrix where values are generated randomly within the unit range [-1, 1].
        /// </summary>
        /// <param name="seed">
        /// The seed value.  Providing the same seed value will always result in the same matrix.
        /// </param>
        public static Matrix3x3 Random(Int32 seed)
        {
            Matrix3x3 result = new Matrix3x3();

            System.Random rand = new System.Random(seed);
            // The same seed always gives the same matrix, because System.Random with a fixed seed
            // is deterministic.
            MathUtilities.RandomWithinRange(result._ValueArray, rand, 1.0);

            return result;
        }

        /// <summary>
        /// Create an instance of the matrix type.
        /// </summary>
        public Matrix3x3()
        {
            this._ValueArray = new double[9];
        }

        /// <summary>
        /// Create an instance of the 3x3 matrix where every element is set to the same value.
        /// </summary>
        /// <param name="value">
        /// The value assigned to each element of the matrix.
        /// </param>
        public Matrix3x3(Double value)
        {
            this._ValueArray = new double[9];
            for (Int32 i = 0; i < 9; i++)
            {
                this._ValueArray[i] = value;
            }
        }

        /// <summary>
        /// Create an instance of the 3x3 matrix type from an existing matrix by
        /// deep-copy the contents of the existing matrix.
        /// </summary>
        /// <param name="matrix">
        /// The existing matrix to copy.
        /// </param>
        /// <exception cref="SelviZa.Exceptions.NullArgumentException"/>
        public Matrix3x3(Matrix3x3 matrix)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            // Deep copy: the new matrix never shares its array with the source.
            this._ValueArray = matrix._ValueArray.Clone() as double[];
        }

        /// <summary>
        /// Copy other into this instance.
        /// </summary>
        public void Assign(Matrix3x3 other)
        {
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            for (Int32 i = 0; i < 9; ++i)
            {
                this._ValueArray[i] = other._ValueArray[i];
            }
        }

        /// <summary>
        /// Create an instance of the 3x3 matrix type from three row vectors.
        /// </summary>
        /// <param name="row0">
        /// Row 0.
        /// </param>
        /// <param name="row1">
        /// Row 1.
        /// </param>
        /// <param name="row2">
        /// Row 2;
        /// </param>
        public Matrix3x3(Vector3D row0, Vector3D row1, Vector3D row2)
        {
            this._ValueArray = new double[9];
            this.Row0 = row0;
            this.Row1 = row1;
            this.Row2 = row2;
        }

        /// <summary>
        /// Creates an instance of a matrix with the specified values.  The three row
        /// vectors are from the first three entries in the array.  The second row vector
        /// uses the next three values, and the last row vector uses the last three values.
        /// </summary>
        /// <param name="values">
        /// An array of values of dimension 9 to initialize the matrix.
        /// </param>
        /// <exception cref="NullArgumentException"/>
        /// <exception cref="IllegalArgumentException"/>
        public Matrix3x3(double[] values)
        {
            if (values == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            if (values.Length != 9)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
            }
            // The caller's array is copied, so changing it later does not affect the matrix. It
            // must be in row-major order, with 9 entries.
            this._ValueArray = values.Clone() as double[];
        }

        /// <summary>
        /// A matrix is equal to another matrix if both the matrices contain the same set of values.
        /// </summary>
        /// <param name="matrix1">
        /// First matrix.
        /// </param>
        /// <param name="matrix2">
        /// Second matrix.
        /// </param>
        /// <returns>
        /// True if the two matrices have the same values, otherwise the results is false.
        /// </returns>
        public static Boolean operator ==(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            // first check if one of these things is null and the other is not...
            if (null == (Object)matrix1)
            {
                return null == (Object)matrix2;
            }
            else if (null == (Object)matrix2)
            {
                return false;
            }
            // Exact comparison through MathUtilities.Compare. Use the EqualsWithin tolerance
            // methods for computed results.
            return MathUtilities.Compare(matrix1._ValueArray, matrix2._ValueArray) == 0;
        }
        
        /// <summary>
        /// A matrix is not equal to another matrix if the contents of the two are not equal.
        /// </summary>
        /// <param name="matrix1">
        /// First matrix.
        /// </param>
        /// <param name="matrix2">
        /// Second matrix.
        /// </param>
        /// <returns>
        /// True if the two matrices do not have the same values, otherwise the results is false.
        /// </returns>
        public static Boolean operator !=(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            return !(matrix1 == matrix2);
        }
        
        /// <summary>
        /// Tests if left matrix is numerically less than the right matrix.
        /// </summary>
        /// <param name="matrix1">
        /// The left matrix.
        /// </param>
        /// <param name="matrix2">
        /// The right matrix.
        /// </param>
        /// <returns>
        /// True if the matrix1 is numerically less than the matrix2, false otherwise.
        /// </returns>
        public static Boolean operator <(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            // null is ordered below any matrix, which keeps < and > consistent with each other.
            if (null == matrix1)
            {
                if (null == matrix2)
                {
                    return false;
                }
                return true;
            }
            else if (null == matrix2)
            {
                return false;
            }
            return matrix1.CompareTo(matrix2) == -1;
        }
        
        /// <summary>
        /// Tests if left matrix is numerically greater than the right matrix.
        /// </summary>
        /// <param name="matrix1">
        /// The left matrix.
        /// </param>
        /// <param name="matrix2">
        /// The right matrix.
        /// </param>
        /// <returns>
        /// True if the matrix1 is numerically greater than the matrix2, false otherwise.
        /// </returns>
        public static Boolean operator >(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            if (null == matrix1)
            {
                // Both branches give false: a null left side is never greater.
                return ((null == matrix2) ? false : false);
            }
            else if (null == matrix2)
            {
                return true;
            }
            return matrix1.CompareTo(matrix2) == 1;
        }
        
        /// <summary>
        /// Tests this matrix against the other matrix.  The term equals is defined as within
        /// the specified absolute tolerance hence the component-wise differences less than or
        /// equal to tolerance would be considered equal to each other.
        /// </summary>
        /// <param name="other">
        /// The other matrix instance.
        /// </param>
        /// <param name="tolerance">
        /// The user-defined precision tolerance of which this instance and the other matrix
        /// should be within to be considered equal.
        /// </param>
        public Boolean EqualsWithinAbsoluteTolerance(Matrix3x3 other, Double tolerance)
        {
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            return MathUtilities.EqualsWithinAbsoluteTolerance(this._ValueArray, other._ValueArray, tolerance);
        }
        
        /// <summary>
        /// Tests this matrix against the other matrix.  The term equals is defined as within
        /// the Tolerances.Length precision.
        /// </summary>
        /// <param name="other">
        /// The other matrix instance.
        /// </param>
        public Boolean EqualsWithinAbsoluteTolerance(Matrix3x3 other)
        {
            return this.EqualsWithinAbsoluteTolerance(other, Tolerances.Length);
        }

        /// <summary>
        /// Tests this matrix against the other matrix.  The term equals is defined as within
        /// the specified factor of E-epsilon of each other.
        /// </summary>
        /// <param name="other">
        /// The other matrix instance.
        /// </param>
        /// <param name="epsilon">
        /// The user-defined factor of epsilon precision tolerance of which this instance
        /// and the other matrix should be within to be considered equal.  When comparing
        /// results with non-zero values the default value is usually satisfactory.
        /// </param>
        /// <remarks>
        /// If either matrix contains zero components, use the alternative equals service
        /// accepting a precision argument.
        /// </remarks>
        /// <exception cref="NullArgumentException"/>
        public Boolean EqualsWithinRelativeTolerance(Matrix3x3 other, Double epsilon)
        {
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            return MathUtilities.EqualsWithinRelativeTolerance(this._ValueArray, other._ValueArray, epsilon);
        }
        
        /// <summary>
        /// Tests this matrix against the other matrix.  The term equals is defined as within
        /// the Tolerances.Epsilon relative tolerance of each other.
        /// </summary>
        /// <param name="other">
        /// The other matrix instance.
        /// </param>
        /// <remarks>
        /// If either matrix contains zero components, use the alternative equals service
        /// accepting a precision argument.
        /// </remarks>
        public Boolean EqualsWithinRelativeTolerance(Matrix3x3 other)
        {
            return this.EqualsWithinRelativeTolerance(other, Tolerances.Epsilon);
        }

        /// <summary>
        /// Converts the matrix to a simple string representation.
        /// </summary>
        /// <returns>
        /// A string.
        /// </returns>
        /// <remarks>
        /// Useful with the debugger in Visual Studio or Visual C++ .NET.
        /// </remarks>
        public override String ToString()
        {
            return StringTable.Matrix3x3Format((object)this._ValueArray[0],
                (object)this._ValueArray[1], (object)this._ValueArray[2],
                (object)this._ValueArray[3], (object)this._ValueArray[4],
                (object)this._ValueArray[5], (object)this._ValueArray[6], (object)this._ValueArray[7],
                (object)this._ValueArray[8]);
        }

        /// <summary>
        /// Tests if the object argument which is of object equals this instance because
        /// we override the Object.Equals from the basic .NET framework.  This method resolves
        /// the macro dependencies such as Object arguments to call the virtual generic version.
        /// </summary>
        /// <param name="obj">
        /// The object to compare (usually a Matrix3x3 type).
        /// </param>
        /// <returns>
        /// True of the contents of the parameter object equal this instance, otherwise
        /// the results are false.
        /// </returns>
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }
            else
            {
                Matrix3x3 vec = obj as Matrix3x3;
                // Delegates to the typed Equals, which uses operator ==.
                return (vec != null) ? this.Equals(vec) : false;
            }
        }
        
        /// <summary>
        /// Returns the hash value of the object.
        /// </summary>
        /// <returns>
        /// Hash code.
        /// </returns>
        public override int GetHashCode()
        {
            Int32 result;
            {
                // XOR of the row hashes: two matrices with the same rows in a different order get
                // the same hash.
                result = this.Row0.GetHashCode() ^ 
                    this.Row1.GetHashCode() ^ this.Row2.GetHashCode(); 
            }
            return result;
        }

        /// <summary>
        /// Return a usable equal instance of the type.
        /// </summary>
        public object Clone()
        {
            Matrix3x3 retval = new Matrix3x3(this);
            return retval as Object;
        }

        /// <summary>
        /// Compares the contents of this matrix to another matrix for equality.
        /// </summary>
        public Boolean Equals(Matrix3x3 other)
        {
            return this == other;
        }

        /// <summary>
        /// Compares the matrix with the target object in an explicit manner.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            Matrix3x3 other = obj as Matrix3x3;
            // A non-matrix argument becomes null through the as cast, and CompareTo then throws
            // NullArgumentException instead of reporting a type mismatch.
            return this.CompareTo(other);
        }

        /// <summary>
        /// Compares the contents of matrix to another matrix using explicit
        /// conditions and facts.
        /// </summary>
        public Int32 CompareTo(Matrix3x3 other)
        {
            if (null == other)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            return MathUtilities.Compare(this._ValueArray, other._ValueArray);
        }

        /// <summary> 
        /// Matrix by point multiplication operator.
        /// </summary>
        /// <param name="matrix">
        /// The 3x3 matrix.
        /// </param>
        /// <param name="point">
        /// The 3D point.
        /// </param>
        /// <returns>
        /// The resultant transformed point (or vector).
        /// </returns>
        public static Point3D operator *(Matrix3x3 matrix, Point3D point)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            Point3D result = new Point3D((matrix._ValueArray[0] * point.X + matrix._ValueArray[1] * point.Y + matrix._ValueArray[2] * point.Z), (matrix._ValueArray[3] * point.X + matrix._ValueArray[4] * point.Y + matrix._ValueArray[5] * point.Z), (matrix._ValueArray[6] * point.X + matrix._ValueArray[7] * point.Y + matrix._ValueArray[8] * point.Z));

            return result;
        }

        /// <summary>
        /// Matrix by vector multiplication operator.
        /// </summary>
        /// <param name="matrix">
        /// The 3x3 matrix.
        /// </param>
        /// <param name="vector">
        /// The vector.
        /// </param>
        /// <returns>
        /// The resultant transformed vector (or point).  This is a left handed
        /// transformation and it basically equates to a left multiplication of
        /// the matrix with the vector.
        /// </returns>
        public static Vector3D operator *(Matrix3x3 matrix, Vector3D vector)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            Vector3D result = new Vector3D((matrix._ValueArray[0] * vector.X + matrix._ValueArray[1] * vector.Y + matrix._ValueArray[2] * vector.Z), (matrix._ValueArray[3] * vector.X + matrix._ValueArray[4] * vector.Y + matrix._ValueArray[5] * vector.Z), (matrix._ValueArray[6] * vector.X + matrix._ValueArray[7] * vector.Y + matrix._ValueArray[8] * vector.Z));

            return result;
        }

        #endregion
        #region Operators

        /// <summary>
        /// Gets a scalar value in the 3x3 matrix corresponding to an index where the 
        /// index count begins at 0, and for each row of the matrix we enumerate index in column order. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// 3x3 matrix element index layout within the linear memory indexing scheme.
        /// <para>
        /// [0] [1] [2]
        /// </para>
        /// <para>
        /// [3] [4] [5]
        /// </para>
        /// <para>
        /// [6] [7] [8]
        /// </para>
        /// </para>
        /// </remarks>
        public double this[int index]
        {
            get
            {
                return this._ValueArray[index];
            }
            set
            {
                this._ValueArray[index] = value;
            }
        }

        /// <summary>
        /// Gets a scalar value in the 3x3 matrix corresponding to the row and column indexes
        /// begin at 0.
        /// </summary>
        public double this[int rowIndex, int columnIndex]
        {
            get
            {
                // Row-major layout: element (r, c) is stored at index 3r + c. For example, (2, 1)
                // maps to 7. No range check is done; a column over 2 reaches into the next row.
                return this._ValueArray[(rowIndex * 3) + columnIndex];
            }
            set
            {
                this._ValueArray[(rowIndex * 3) + columnIndex] = value;
            }
        }

        /// <summary> 
        /// Reverses the sign of the given 3x3 matrix.  Returns a new result; the input
        /// argument remains unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The original 3x3 matrix.
        /// </param>
        /// <returns>
        /// The resultant matrix with all entries negated.  The original is not modified.
        /// </returns>
        public static Matrix3x3 operator -(Matrix3x3 matrix)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // allocate a new 3x3 matrix
            Matrix3x3 result = new Matrix3x3();
            for (Int32 i = 0; i < 9; ++i)
            {
                result[i] = -matrix[i];
            }
            return result;
        }

        /// <summary> 
        /// Reverses the sign of the given 3x3 matrix.  Returns a new result; the input
        /// argument remains unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The original 3x3 matrix.
        /// </param>
        /// <returns>
        /// The resultant matrix with all entries negated.  The original is not modified.
        /// </returns>
        public static Matrix3x3 Negate(Matrix3x3 matrix)
        {
            return -matrix;
        }

        /// <summary> 
        /// Returns a row vector from a 3x3 matrix.
        /// </summary>
        /// <param name="rowIndex">
        /// The row index (0 to 2).
        /// </param>
        /// <returns>
        /// The corresponding row vector (0 to 2).
        /// </returns>
        public Vector3D Row(Int32 rowIndex)
        {
            // Any index other than 0 or 1, including negative ones, selects row 2.
            if (rowIndex == 0)
            {
                return this.Row0;
            }
            else if (rowIndex == 1)
            {
                return this.Row1;
            }
            else
            {
                return this.Row2;
            }
        }
        
        /// <summary> 
        /// Stores a vector into a row of a 3x3 matrix. Other values are not modified.
        /// </summary>
        /// <param name="rowIndex">
        /// The row index (0 to 2).
        /// </param>
        /// <param name="vector">
        /// The vector.
        /// </param>
        public void SetRow(Int32 rowIndex, Vector3D vector)
        {
            // Any index other than 0 or 1 writes row 2.
            if (rowIndex == 0)
            {
                this.Row0 = vector;
            }
            else if (rowIndex == 1)
            {
                this.Row1 = vector;
            }
            else
            {
                this.Row2 = vector;
            }
        }

        /// <summary> 
        /// Returns a column vector from a 3x3 matrix.
        /// </summary>
        /// <param name="columnIndex">
        /// The column index (0 to 2).
        /// </param>
        /// <returns>
        /// The corresponding column vector (0 to 2).
        /// </returns>
        public Vector3D Column(Int32 columnIndex)
        {
            // Any index other than 0 or 1 selects column 2.
            if (columnIndex == 0)
            {
                return this.Column0;
            }
            else if (columnIndex == 1)
            {
                return this.Column1;
            }
            else
            {
                return this.Column2;
            }
        }  
        
        /// <summary> 
        /// Stores a vector into a column of a 3x3 matrix. Other values are not modified.
        /// </summary>
        /// <param name="columnIndex">
        /// The column to set.
        /// </param>
        /// <param name="vector">
        /// The vector.
        /// </param>
        public void SetColumn(Int32 columnIndex, Vector3D vector)
        {
            // Any index other than 0 or 1 writes column 2.
            if (columnIndex == 0)
            {
                this.Column0 = vector;
            }
            else if (columnIndex == 1)
            {
                this.Column1 = vector;
            }
            else
            {
                this.Column2 = vector;
            }
        }

        /// <summary>
        /// 3x3 matrix addition operator.  Returns a new result; the input arguments
        /// remain unchanged.
        /// </summary>
        /// <param name="matrix1">
        /// The first matrix.
        /// </param>
        /// <param name="matrix2">
        /// The second matrix.
        /// </param>
        /// <returns>
        /// The resultant matrix by component wise addition (the input arguments remain unchanged).
        /// </returns>
        public static Matrix3x3 operator +(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            if (null == matrix1)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            if (null == matrix2)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // allocate a new 3x3 matrix
            Matrix3x3 result = new Matrix3x3(matrix1.Row0 + matrix2.Row0, matrix1.Row1 + matrix2.Row1, matrix1.Row2 + matrix2.Row2);
            return result;
        }

        /// <summary>
        /// 3x3 matrix addition operator.  Returns a new result; the input arguments
        /// remain unchanged.
        /// </summary>
        /// <param name="matrix1">
        /// The first matrix.
        /// </param>
        /// <param name="matrix2">
        /// The second matrix.
        /// </param>
        /// <returns>
        /// The resultant matrix by component wise addition (the input arguments remain unchanged).
        /// </returns>
        public static Matrix3x3 Add(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            return matrix1 + matrix2;
        }

        /// <summary>
        /// Add the same scalar value to each component (element) of the specified
        /// 3x3 matrix.  Returns a new result; the input arguments remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The 3x3 matrix.
        /// </param>
        /// <param name="value">
        /// The value to be added to each component of the 3x3 matrix.
        /// </param>
        /// <returns>
        /// The resultant transformed 3x3 matrix by value addition (the input argument remains unchanged).
        /// </returns>
        public static Matrix3x3 operator +(Matrix3x3 matrix, double value)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // allocate a new 3x3 matrix
            Matrix3x3 result = new Matrix3x3(matrix.Row0 + value, matrix.Row1 + value, matrix.Row2 + value);
            return result;
        }

        /// <summary>
        /// Add the same scalar value to each component (element) of the specified
        /// 3x3 matrix.  Returns a new result; the input arguments remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The 3x3 matrix.
        /// </param>
        /// <param name="value">
        /// The value to be added to each component of the 3x3 matrix.
        /// </param>
        /// <returns>
        /// The resultant transformed 3x3 matrix by value addition (the input argument remains unchanged).
        /// </returns>
        public static Matrix3x3 Add(Matrix3x3 matrix, double value)
        {
            return matrix + value;
        }

        /// <summary>
        /// 3x3 matrix subtraction operator.  Returns a new result; the input arguments
        /// remain unchanged.
        /// </summary>
        /// <param name="matrix1">
        /// The first matrix.
        /// </param>
        /// <param name="matrix2">
        /// The second matrix.
        /// </param>
        /// <returns>
        /// The resultant matrix by component wise subtraction (the input arguments remain unchanged).
        /// </returns>
        public static Matrix3x3 operator -(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            if (null == matrix1)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            if (null == matrix2)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // allocate a new 3x3 matrix
            Matrix3x3 result = new Matrix3x3(matrix1.Row0 - matrix2.Row0, matrix1.Row1 - matrix2.Row1, matrix1.Row2 - matrix2.Row2);
            return result;
        }

        /// <summary>
        /// 3x3 matrix subtraction operator.  Returns a new result; the input arguments
        /// remain unchanged.
        /// </summary>
        /// <param name="matrix1">
        /// The first matrix.
        /// </param>
        /// <param name="matrix2">
        /// The second matrix.
        /// </param>
        /// <returns>
        /// The resultant matrix by component wise subtraction (the input arguments remain unchanged).
        /// </returns>
        public static Matrix3x3 Subtract(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            return matrix1 - matrix2;
        }

        /// <summary>
        /// Subtract the same scalar value to each component (element) of the specified
        /// 3x3 matrix.  Returns a new result; the input arguments remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The 3x3 matrix.
        /// </param>
        /// <param name="value">
        /// The value to be subtracted to each component of the 3x3 matrix.
        /// </param>
        /// <returns>
        /// The resultant transformed 3x3 matrix by value subtraction (the input argument remains unchanged).
        /// </returns>
        public static Matrix3x3 operator -(Matrix3x3 matrix, double value)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // allocate a new 3x3 matrix
            Matrix3x3 result = new Matrix3x3(matrix.Row0 - value, matrix.Row1 - value, matrix.Row2 - value);
            return result;
        }

        /// <summary>
        /// Subtract the same scalar value to each component (element) of the specified
        /// 3x3 matrix.  Returns a new result; the input arguments remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The 3x3 matrix.
        /// </param>
        /// <param name="value">
        /// The value to be subtracted to each component of the 3x3 matrix.
        /// </param>
        /// <returns>
        /// The resultant transformed 3x3 matrix by value subtraction (the input argument remains unchanged).
        /// </returns>
        public static Matrix3x3 Subtract(Matrix3x3 matrix, double value)
        {
            return matrix - value;
        }
        
        /// <summary>
        /// Multiply the given scale value with each component of the specified matrix.
        /// Returns a new result; the inputs remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The matrix.
        /// </param>
        /// <param name="scale">
        /// The scale.
        /// </param>
        /// <returns>
        /// The resultant transformed matrix by value scaling (all the input arguments
        /// remain unchanged).  
        /// </returns>
        public static Matrix3x3 operator *(Matrix3x3 matrix, double scale)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            Matrix3x3 result = new Matrix3x3(matrix.Row0 * scale, matrix.Row1 * scale, matrix.Row2 * scale);
            return result;
        }

        /// <summary>
        /// Multiply the given scale value with each component of the specified matrix.
        /// Returns a new result; the inputs remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The matrix.
        /// </param>
        /// <param name="scale">
        /// The scale.
        /// </param>
        /// <returns>
        /// The resultant transformed matrix by value scaling (all the input arguments
        /// remain unchanged).  
        /// </returns>
        public static Matrix3x3 Multiply(Matrix3x3 matrix, double scale)
        {
            return matrix * scale;
        }
        
        /// <summary>
        /// Multiply the given scale (wrt to the type) with each component of this matrix.
        /// </summary>
        /// <param name="scale">
        /// The scale.
        /// </param>
        public void ScaleMatrix(double scale)
        {
            // multiply each term by scale
            for (Int32 i = 0; i < 9; ++i)
            {
                this._ValueArray[i] = this._ValueArray[i] * scale;
            }
        }

        /// <summary>
        /// Multiply the given scale value with each component of the specified matrix.
        /// Returns a new result; the inputs remain unchanged.
        /// </summary>
        /// <param name="scale">
        /// The scale.
        /// </param>
        /// <param name="matrix">
        /// The matrix.
        /// </param>
        /// <returns>
        /// The resultant transformed matrix by value scaling (all the input arguments
        /// remain unchanged).  
        /// </returns>
        public static Matrix3x3 operator *(double scale, Matrix3x3 matrix)
        {
            if (null == matrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            Matrix3x3 result = new Matrix3x3(matrix.Row0 * scale, matrix.Row1 * scale, matrix.Row2 * scale);
            return result;
        }

        /// <summary>
        /// Multiply the given scale value with each component of the specified matrix.
        /// Returns a new result; the inputs remain unchanged.
        /// </summary>
        /// <param name="scale">
        /// The scale.
        /// </param>
        /// <param name="matrix">
        /// The matrix.
        /// </param>
        /// <returns>
        /// The resultant transformed matrix by value scaling (all the input arguments
        /// remain unchanged).  
        /// </returns>
        public static Matrix3x3 Multiply(double scale, Matrix3x3 matrix)
        {
            return matrix * scale;
        }

        /// <summary>
        /// Divide each component of the specified matrix by the given divisor value.
        /// Returns a new result; the inputs remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The matrix.
        /// </param>
        /// <param name="divisor">
        /// The (scalar) divisor.
        /// </param>
        /// <returns>
        /// The resultant transformed matrix by value division (all the input arguments
        /// remain unchanged).  
        /// </returns>
        public static Matrix3x3 operator /(Matrix3x3 matrix, double divisor)
        {
            // Division is a multiply by the reciprocal. A zero divisor gives infinities, or NaN
            // for zero entries, instead of an exception.
            return matrix * (1.0 / divisor);
        }

        /// <summary>
        /// Divide each component of the specified matrix by the given divisor value.
        /// Returns a new result; the inputs remain unchanged.
        /// </summary>
        /// <param name="matrix">
        /// The matrix.
        /// </param>
        /// <param name="divisor">
        /// The (scalar) divisor.
        /// </param>
        /// <returns>
        /// The resultant transformed matrix by value division (all the input arguments
        /// remain unchanged).  
        /// </returns>
        public static Matrix3x3 Divide(Matrix3x3 matrix, double divisor)
        {
            return matrix / divisor;
        }
        
        /// <summary> 
        /// Adds a scalar increment to the specified element of a 3x3 matrix.
        /// </summary>
        /// <param name="row">
        /// The row index for the matrix element.
        /// </param>
        /// <param name="col">
        /// The column index for the matrix element.
        /// </param>
        /// <param name="valueToAdd">
        /// The increment to the specified element.
        /// </param>
        public void AddTo(Int32 row, Int32 col, Double valueToAdd)
        {
            // The same row-major mapping as the indexer.
            Int32 i = (3 * row) + col;
            this._ValueArray[i] += valueToAdd;
        }
        #endregion
        #region Special computations

        /// <summary> 
        /// Computes the trace of a 3x3 matrix.
        /// </summary>
        /// <returns>
        /// The trace (sum of diagonal terms) of the 3x3 matrix.
        /// </returns>
        public double Trace
        {
            // Sum of the diagonal entries at array positions 0, 4 and 8.
            get { return this._ValueArray[0] + this._ValueArray[4] + this._ValueArray[8]; }
        }

        /// <summary> 
        /// Computes the transpose of a 3x3 matrix.
        /// </summary>
        /// <returns>
        /// The transpose of the 3x3 matrix.
        /// </returns>
        public Matrix3x3 Transpose()
        {
            Matrix3x3 result = new Matrix3x3();

            result._ValueArray[0] = this._ValueArray[0];
            result._ValueArray[1] = this._ValueArray[3];
            result._ValueArray[2] = this._ValueArray[6];

            result._ValueArray[3] = this._ValueArray[1];
            result._ValueArray[4] = this._ValueArray[4];
            result._ValueArray[5] = this._ValueArray[7];

            result._ValueArray[6] = this._ValueArray[2];
            result._ValueArray[7] = this._ValueArray[5];
            result._ValueArray[8] = this._ValueArray[8];

            return result;
        }

        /// <summary> 
        /// 3x3 matrix multiplication operator.
        /// </summary>
        /// <param name="matrix1">
        /// Matrix 1.
        /// </param>
        /// <param name="matrix2">
        /// Matrix 2.
        /// </param>
        /// <returns>
        /// The inner product of matrix1 and matrix2  (the input arguments remain unchanged).
        /// </returns>
        public static Matrix3x3 operator *(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            if (null == matrix1)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            if (null == matrix2)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }
            Matrix3x3 result = new Matrix3x3();
            for (Int32 i = 0; i < 3; ++i)
            {
                for (Int32 j = 0; j < 3; ++j)
                {
                    double sum = 0.0;
                    for (Int32 k = 0; k < 3; ++k)
                    {
                        // The standard row-by-column product. The result is a new matrix, so
                        // either operand may be the same instance as the other.
                        sum += matrix1[i, k] * matrix2[k, j];
                    }
                    result[i, j] = sum;
                }
            }
            return result;
        }

        /// <summary> 
        /// 3x3 matrix multiplication operator.
        /// </summary>
        /// <param name="matrix1">
        /// Matrix 1.
        /// </param>
        /// <param name="matrix2">
        /// Matrix 2.
        /// </param>
        /// <returns>
        /// Result = matrix1 * matrix2, hence reading the equation from the right
        /// side to the left hand side the result is producing a composite transform
        /// of matrix2 with matrix1.  In practical application space this service
        /// is utilized primarily for accumulating matrix transformations for rotations.
        /// For example for applications where the matrix usage is primarily to rotate
        /// vectors the first rotation seems to come last in the chain of 
        /// matrix multiplications.
        /// </returns>
        /// <remarks>
        /// We put the asterisk between the matrices for clarity, otherwise it might seem
        /// that matrix1 and matrix2 are simply put alongside each other to signify a
        /// sequential call to matrix1 followed by matrix2, when in fact the contrary
        /// is true.
        /// </remarks>
        public static Matrix3x3 Multiply(Matrix3x3 matrix1, Matrix3x3 matrix2)
        {
            return matrix1 * matrix2;
        }
        #endregion
        #region More complicated special computations

        /// <summary> 
        /// Computes the inverse of a 3x3 matrix.
        /// </summary>
        /// <returns>
        /// The inverse of the 3x3 matrix.
        /// </returns>
        /// <remarks>
        /// This method employs a lower-upper (L-U) decomposition method and is generally
        /// much more efficient than the type of computations you do in school.  This
        /// is much more efficient and reliable than the cofactor type computation as
        /// well.  In addition to computing the inverse, this method signals a critical error
        /// when it encounters a singular matrix.
        /// </remarks>
        public Matrix3x3 Inverse
        {
            // Solves AX = I, so a singular matrix throws SingularityException instead of returning
            // a result.
            get { return Solve(IdentityMatrix); }
        }

        /// <summary>
        /// Solves a linear system with the current matrix, Ax = b, where b is the
        /// rightHandSideVector.  In terms of finding the inverse, this service is merely
        /// a wrapper to solve the rightHandSideVector with an identity matrix, x = inv(A)b.
        /// </summary>
        /// <param name="rightHandSideVector">
        /// The right hand side vector of Ax = b, where A is the matrix itself.  This uses
        /// a lower-upper (L-U) decomposition with backsubstitution.
        /// </param>
        public Vector3D Solve(Vector3D rightHandSideVector)
        {
            // Wraps the single vector in a one-element array so that the decomposition code has
            // one path for any number of right-hand sides.
            Vector3D[] cVectorSolution = new Vector3D[] { rightHandSideVector };
            cVectorSolution = Solve(cVectorSolution);
            return cVectorSolution[0];
        }

        /// <summary>
        /// Solves a linear system with the current matrix, Ax = b, where b is the
        /// rightHandSideVector.  In terms of finding the inverse, this service is merely
        /// a wrapper to solve the rightHandSideVector with an identity matrix, x = inv(A)b.
        /// </summary>
        /// <param name="rightHandSideVectors">
        /// The right hand side vectors of the linear system Ax = b, where A is
        /// the matrix itself.  This method uses a lower-upper (L-U) decomposition
        /// with backsubstitution.
        /// </param>
        /// <returns>
        /// The solution set of vectors.
        /// </returns>
        public Vector3D[] Solve(Vector3D[] rightHandSideVectors)
        {
            if (rightHandSideVectors == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // perform the lower-upper (L-U) decomposition
            int[] pivotIndexes;
            // The decomposition is done once per call and shared by every right-hand side. It
            // throws SingularityException for a singular matrix before any solving is done.
            Matrix3x3 decomposedMatrix = LowerUpperDecompose(out pivotIndexes);

            // we now have an L-U decomposed matrix and pivot indexes, we can now find
            // the linear solutions to all of the rightHandSideVectors
            return decomposedMatrix.SolveLowerUpperDecomposition(rightHandSideVectors, pivotIndexes);
        }

        /// <summary>
        /// Solves a linear system with the current matrix, AX = B, where B is the
        /// rightHandSideMatrix.  In terms of finding the inverse, this service is merely
        /// a wrapper to solve the rightHandSideMatrix with an identity matrix, 
        /// X = inv(A)B = I = inv(A)I
        /// </summary>
        /// <param name="rightHandSideMatrix">
        /// The right hand side matrix of the linear system AX = B, where A is the matrix itself.
        /// This method uses a lower-upper (L-U) decomposition with backsubstitution.
        /// </param>
        public Matrix3x3 Solve(Matrix3x3 rightHandSideMatrix)
        {
            if (null == rightHandSideMatrix)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // Each column of B is solved on its own, because AX = B column by column is A x_k =
            // b_k. The solutions are written back as columns, not rows.
            Vector3D[] cVectorSolution = new Vector3D[] { rightHandSideMatrix.Column0,
                rightHandSideMatrix.Column1, rightHandSideMatrix.Column2 };
            cVectorSolution = this.Solve(cVectorSolution);

            Matrix3x3 result = new Matrix3x3();
            result.Column0 = cVectorSolution[0];
            result.Column1 = cVectorSolution[1];
            result.Column2 = cVectorSolution[2];
            return result;
        }

        /// <summary>
        /// Computes the 4x4 Horns Matrix which is used in the absolute orientation problem.
        /// </summary>
        /// <returns>
        /// The Horn matrix.
        /// </returns>
        public Matrix HornsMatrix()
        {
            // Builds the symmetric 4x4 matrix of the quaternion rotation fit from this 3x3
            // correlation matrix. The eigenvector of its largest eigenvalue is the best-fit
            // rotation quaternion.
            Matrix retval = new Matrix(4, 4, 0.0);
            // The top-left entry is the trace. The first row and column hold the antisymmetric
            // differences, and the lower block holds the symmetric sums with sign-adjusted
            // diagonals.
            retval[0, 0] = this[0, 0] + this[1, 1] + this[2, 2];
            retval[1, 0] = retval[0, 1] = this[1, 2] - this[2, 1];
            retval[2, 0] = retval[0, 2] = this[2, 0] - this[0, 2];
            retval[3, 0] = retval[0, 3] = this[0, 1] - this[1, 0];
            retval[1, 1] = this[0, 0] - this[1, 1] - this[2, 2];
            retval[2, 1] = retval[1, 2] = this[0, 1] + this[1, 0];
            retval[3, 1] = retval[1, 3] = this[2, 0] + this[0, 2];
            retval[2, 2] = -this[0, 0] + this[1, 1] - this[2, 2];
            retval[3, 2] = retval[2, 3] = this[1, 2] + this[2, 1];
            retval[3, 3] = -this[0, 0] - this[1, 1] + this[2, 2];
            return retval;
        }

        /// <summary>
        /// Make this matrix symetric.
        /// </summary>
        public void MakeSymmetric()
        {
            // Copies the upper triangle onto the lower one, so the upper triangle always wins.
            this._ValueArray[3] = this._ValueArray[1];
            this._ValueArray[6] = this._ValueArray[2];
            this._ValueArray[7] = this._ValueArray[5];
        }

        /// <summary>
        /// Computes the eigenvalue and optionally the eigenvectors of the matrix.
        /// </summary>
        /// <param name="findEigenvectors">
        /// Indicates whether to find the eigenvectors or not; if the computation of the
        /// eigenvectors is not need then a performance gain will be realized.
        /// </param>
        /// <returns>
        /// The array of Vector3D where the [0] is the eigenvalues, and [1..3] are
        /// the respective eigenvectors.  If eigenvectors were not required, the
        /// array contains a single entry - a vector containing the eigenvalues.
        /// </returns>
        /// <exception cref="ComputationFailedException"/>
        private Vector3D[] EigenvaluesAndEigenvectors(Boolean findEigenvectors)
        {
            if (false == this.IsSymmetric)
            {
                throw SyroNo<ComputationFailedException>.ConstructFromResource(StringTable.AsymmetricMatrix);
            }
            // The closed-form solution of the characteristic cubic needs only the upper triangle
            // (a b c / d e / f), which is why symmetry is checked first.
            Double a = this.Row0.X;
            Double b = this.Row0.Y;
            Double c = this.Row0.Z;
            Double d = this.Row1.Y;
            Double e = this.Row1.Z;
            Double f = this.Row2.Z;

            Double adTimesD = a * d;
            Double square_e = e * e;
            Double square_b = b * b;
            Double square_c = c * c;
            Double bTimese_c = b * e * c;
            // Despite the name, this is -(a + d + f), the negated trace. It is the coefficient of
            // λ² in the characteristic polynomial λ³ + pλ² + qλ + r.
            Double squareOfSumOfDiagonalTerms_negated = -a - d - f;

            // This is q, the sum of the three principal 2x2 minors (ad - b², af - c², df - e²).
            Double sumOf3DiagonalTerms = adTimesD - 
                square_b - square_e - square_c + (a + d) * f;
            // This is r, the negated determinant of the symmetric matrix.
            Double value3 = (square_b - adTimesD) * f + square_e * a - 
                bTimese_c - bTimese_c + square_c * d; 

            Double valueCompY_sumOf3DiagonalTerms = squareOfSumOfDiagonalTerms_negated
                * squareOfSumOfDiagonalTerms_negated;
            Double valueCompX_3_valueCompY = valueCompY_sumOf3DiagonalTerms *
                squareOfSumOfDiagonalTerms_negated;


            // Depressed cubic coefficient value5 = q - p²/3, which is never positive for a real
            // symmetric matrix. Example: for diag(1, 2, 3), p = -6 and q = 11, so value5 = 11 - 12
            // = -1.
            Double value5 = sumOf3DiagonalTerms - valueCompY_sumOf3DiagonalTerms * 1.0 / 3.0;

            // Depressed cubic constant value4 = 2p³/27 - pq/3 + r. For diag(1, 2, 3) this is -16 +
            // 22 - 6 = 0.
            Double value4 = (valueCompX_3_valueCompY + valueCompX_3_valueCompY) * 1.0 / 27.0 - 
                squareOfSumOfDiagonalTerms_negated * sumOf3DiagonalTerms * 1.0 / 3.0 + value3;

            // Trigonometric method: the roots are n2·cos(θ/3 + 2πk/3) - p/3 with n2 =
            // 2·sqrt(-value5/3). For diag(1, 2, 3), n2 = 2/√3.
            Double n2 = 2.0 * Math.Sqrt(-value5 * 1.0 / 3.0);

            // numeric clip
            Double n3 = MathUtilities.BoundValue<Double>(3.0 * (value4 / value5) / n2, -1.0, 1.0);

            Double n4 = 1.0 * 1.0 / 3.0 * Math.Acos(n3);

            Double n6 = Math.Cos(n4);
            Double n7 = Math.Sin(n4);
            Double more2 = 1.0 * 1.0 / 3.0 * squareOfSumOfDiagonalTerms_negated;
            Double n10 = 1.0 * 1.0 / 2.0 * n2;
            // The constant is √3. Expanding cos(θ ± 2π/3) gives the other two roots as n2/2·(-cos
            // θ ± √3·sin θ) - p/3.
            Double n11 = 1.0 * 1.7320508075688772 * n7;

            // For diag(1, 2, 3) the argument is 0, so θ = π/6, and the three roots come out as 3,
            // 1 and 2 before sorting.
            Double ev1_unsorted = n2 * n6 - more2;
            Double ev2_unsorted = n10 * (-n6+ n11) - more2;
            Double ev3_unsorted = n10 * (-n6 - n11) - more2;

            // manually sort the eigenvalues in ascending order.
            Vector3D eigenvalues = new Vector3D();
            {
                // first two
                if (ev1_unsorted > ev2_unsorted)
                {
                    Double ev1_originalbackup = ev1_unsorted;
                    ev1_unsorted = ev2_unsorted;
                    ev2_unsorted = ev1_originalbackup;
                }

                // Here ev1 ≤ ev2 already holds, so if ev3 is not above ev1, it is the smallest and
                // the order ev3, ev1, ev2 is complete.
                if (ev1_unsorted < ev3_unsorted)
                {
                    // this is the minimum at this point
                    eigenvalues.X = ev1_unsorted;
                    if (ev2_unsorted < ev3_unsorted)
                    {
                        eigenvalues.Y = ev2_unsorted;
                        eigenvalues.Z = ev3_unsorted;
                    }
                    else
                    {
                        eigenvalues.Y = ev3_unsorted;
                        eigenvalues.Z = ev2_unsorted;
                    }
                }
                else
                {
                    // this one is the minimum
                    eigenvalues.X = ev3_unsorted;
                    eigenvalues.Y = ev1_unsorted;
                    eigenvalues.Z = ev2_unsorted;
                }
            }

            Vector3D[] retval;
            if (findEigenvectors)
            {
                Vector3D eigenvector0;
                Vector3D eigenvector1;
                Vector3D eigenvector2;

                // searching for eigenvectors
                if (MathUtilities.EqualsWithinRelativeTolerance(eigenvalues[0], eigenvalues[1]))
                {
                    if (MathUtilities.EqualsWithinRelativeTolerance(eigenvalues[1], eigenvalues[2]))
                    {
                        // With all three eigenvalues equal, every direction is an eigenvector, so
                        // the coordinate axes are returned.
                        eigenvector0 = new Vector3D(1.0, 0.0, 0.0);
                        eigenvector1 = new Vector3D(0.0, 1.0, 0.0);
                        eigenvector2 = new Vector3D(0.0, 0.0, 1.0);
                    }
                    else
                    {
                        eigenvector0 = this.EigenvectorFromEigenvalue(eigenvalues[0]);
                        eigenvector2 = this.EigenvectorFromEigenvalue(eigenvalues[2]);
                        // For a symmetric matrix, eigenvectors of distinct eigenvalues are
                        // orthogonal, so the cross product gives a vector in the repeated
                        // eigenspace.
                        eigenvector1 = eigenvector0.Cross(eigenvector2);
                    }
                }
                else
                {
                    if (MathUtilities.EqualsWithinRelativeTolerance(eigenvalues[1], eigenvalues[2]))
                    {
                        eigenvector0 = this.EigenvectorFromEigenvalue(eigenvalues[0]);
                        eigenvector1 = this.EigenvectorFromEigenvalue(eigenvalues[1]);
                        eigenvector2 = eigenvector0.Cross(eigenvector1);
                    }
                    else
                    {
                        eigenvector0 = this.EigenvectorFromEigenvalue(eigenvalues[0]);
                        eigenvector1 = this.EigenvectorFromEigenvalue(eigenvalues[1]);
                        eigenvector2 = this.EigenvectorFromEigenvalue(eigenvalues[2]);
                    }
                }
                // Layout is fixed: index 0 holds the eigenvalues, and indices 1 to 3 hold the
                // eigenvectors in the same ascending order.
                retval = new Vector3D[] { eigenvalues, eigenvector0, eigenvector1, eigenvector2 };
            }
            else
            {
                retval = new Vector3D[] { eigenvalues };
            }
            return retval;
        }

        /// <summary>
        /// Computes and returns the least eigenvector of the matrix.
        /// </summary>
        /// <returns>
        /// The least eigenvector.
        /// </returns>
        /// <exception cref="ComputationFailedException"/>
        public Vector3D LeastEigenvector
        {
            get 
            {
                if (false == this.IsSymmetric)
                {
                    throw SyroNo<ComputationFailedException>.ConstructFromResource(StringTable.AsymmetricMatrix);
                }
                Double a = this.Row0.X;
                Double b = this.Row0.Y;
                Double c = this.Row0.Z;
                Double d = this.Row1.Y;
                Double e = this.Row1.Z;
                Double f = this.Row2.Z;

                Double adTimesD = a * d;
                Double square_e = e * e;
                Double square_b = b * b;
                Double square_c = c * c;
                Double bTimese_c = b * e * c;
                Double squareOfSumOfDiagonalTerms_negated = -a - d - f;

                Double sumOf3DiagonalTerms = adTimesD -
                    square_b - square_e - square_c + (a + d) * f;
                Double value3 = (square_b - adTimesD) * f + square_e * a -
                    bTimese_c - bTimese_c + square_c * d;

                Double valueCompY_sumOf3DiagonalTerms = squareOfSumOfDiagonalTerms_negated
                    * squareOfSumOfDiagonalTerms_negated;
                Double valueCompX_3_valueCompY = valueCompY_sumOf3DiagonalTerms *
                    squareOfSumOfDiagonalTerms_negated;


                Double value5 = sumOf3DiagonalTerms - valueCompY_sumOf3DiagonalTerms * 1.0 / 3.0;

                Double value4 = (valueCompX_3_valueCompY + valueCompX_3_valueCompY) * 1.0 / 27.0 -
                    squareOfSumOfDiagonalTerms_negated * sumOf3DiagonalTerms * 1.0 / 3.0 + value3;

                Double n2 = 2.0 * Math.Sqrt(-value5 * 1.0 / 3.0);

                // numeric clip
                Double n3 = MathUtilities.BoundValue<Double>(3.0 * (value4 / value5) / n2, -1.0, 1.0);

                Double n4 = 1.0 * 1.0 / 3.0 * Math.Acos(n3);

                Double n6 = Math.Cos(n4);
                Double n7 = Math.Sin(n4);
                Double more2 = 1.0 * 1.0 / 3.0 * squareOfSumOfDiagonalTerms_negated;
                Double n10 = 1.0 * 1.0 / 2.0 * n2;
                Double n11 = 1.0 * 1.7320508075688772 * n7;

                Double ev1_unsorted = n2 * n6 - more2;
                Double ev2_unsorted = n10 * (-n6 + n11) - more2;
                Double ev3_unsorted = n10 * (-n6 - n11) - more2;

                // degenerate case, all result to the same value?
                if (MathUtilities.EqualsWithinRelativeTolerance(ev1_unsorted, ev2_unsorted) 
                    && MathUtilities.EqualsWithinRelativeTolerance(ev2_unsorted, ev3_unsorted))
                {
                    // we are free to choose any vector at this point, might as well choose
                    // an arbitrary vector that is aligned with the x-axis
                    return Vector3D.XAxis;
                }
                else
                {
                    // we find the minimum, and return its corresponding eigenvector
                    Double minimumEigenvalue = Math.Min(ev1_unsorted, Math.Min(ev2_unsorted,
                        ev3_unsorted));

                    // now just solve for the actual
                    return this.EigenvectorFromEigenvalue(minimumEigenvalue);
                }
            }
        }

        /// <summary>
        /// Computes and returns the eigenvalues of a 3x3 symmetric matrix.
        /// </summary>
        /// <returns>
        /// The eigenvalues of the 3x3 symmetric matrix in increasing order.
        /// </returns>
        public Vector3D Eigenvalues()
        {
            Vector3D[] result = this.EigenvaluesAndEigenvectors(false);
            return result[0];
        }

        /// <summary>
        /// Computes and returns the eigenvalues which are returned as the first
        /// vector (in index 0) in the returned array (vectors in increasing order), 
        /// and the subsequent eigenvectors which correspond to the respective
        /// eigenvalues as the second, third, and fourth vectors in the array.
        /// </summary>
        /// <returns>
        /// The array containing the eigenvalues and eigenvectors.
        /// </returns>
        public Vector3D[] EigenvaluesAndEigenvectors()
        {
            return this.EigenvaluesAndEigenvectors(true);
        }

        /// <summary>
        /// Computes and returns the eigenvectors from a 3x3 symmetric matrix. This
        /// method does not check whether the matrix is symmetric.  For symmetric matrices
        /// after being put through PCA  the eigenvectors are orthogonal, right handed,
        /// and preserve direction.  Results are considered unpredictable for non-symmetric
        /// matrices.
        /// </summary>
        /// <param name="eigenvalue">
        /// The eigenvalue of which the eigenvector must be solved against.
        /// </param>
        /// <returns>
        /// The eigenvectors of the 3x3 symmetric matrix corresponding to the respective
        /// eigenvalues.
        /// </returns>
        public Vector3D EigenvectorFromEigenvalue(Double eigenvalue)
        {
            // make a local working copy of the 3x3 matrix
            Matrix3x3 ev = new Matrix3x3(this);
            ev[0, 0] = ev[0, 0] - eigenvalue;
            ev[1, 1] = ev[1, 1] - eigenvalue;
            ev[2, 2] = ev[2, 2] - eigenvalue;
            // The lower triangle is overwritten from the upper one, so only the upper triangle of
            // this matrix is used here. That is why non-symmetric input gives unpredictable
            // results.
            ev[1, 0] = ev[0, 1];
            ev[2, 0] = ev[0, 2];
            ev[2, 1] = ev[1, 2];

            // initialize workspace and result
            // the three working variables are indices into the 3x3 matrix
            Int32 i0 = 0;
            Int32 i1 = 0;

            // find the maximum off-diagonal term
            Double value0 = 0.0;
            // Scans the upper triangle including the diagonal of (A - λI), so the largest pivot
            // entry chosen may lie on the diagonal as well.
            for (Int32 i = 0; i < 3; ++i)
            {
                for (Int32 j = i; j < 3; ++j)
                {
                    Double value1 = Math.Abs(ev[i, j]);
                    if (value1 > value0)
                    {
                        value0 = value1;
                        i0 = i;
                        i1 = j;
                    }
                }
            }

            // assume it encounters some type pf numeric error here.
            // however at this point we have a terrible approximation
            // to the result so we return it anyways
            Vector3D result = new Vector3D();
            // A zero matrix (A - λI) leaves every direction as a solution. The X axis is set here,
            // but the code below still overwrites it, and the final UnitVector decides the result.
            if (value0 == 0.0)
            {
                result = new Vector3D(1.0, 0.0, 0.0);
            }

            // components of {ev2}
            Int32[] j0 = new Int32[2] { (i0 + 1) % 3, (i0 + 2) % 3 };
            Int32[] j1 = new Int32[2] { (i1 + 1) % 3, (i1 + 2) % 3 };

            // find the 2x2 subdeterminant
            Double maximumTerm = 0.0;
            Double maximumValue = 0.0;
            Int32 index0 = 0;
            Int32 index1 = 0;
            Int32 index2 = 0;
            for (Int32 k = 0; k < 2; ++k)
            {
                for (Int32 l = 0; l < 2; ++l)
                {
                    // 2x2 minors that contain the largest entry. The largest one in magnitude
                    // gives the most stable cross-product style solution for the null vector.
                    Double det = ev[i0, i1] * ev[j0[k], j1[l]] - ev[i0, j1[l]] * ev[j0[k], i1];
                    Double value2 = Math.Abs(det);
                    if (value2 > maximumValue)
                    {
                        maximumValue = value2;
                        maximumTerm = det;
                        index0 = j0[k];
                        index1 = j1[l];
                        // index2 is the other column in j1, the one not chosen as index1.
                        index2 = j1[(l != 0) ? 0 : 1];
                    }
                }
            }
            
            // for the case when the 2x2 subdeterminat is the maximum off diagonal term
            if (maximumValue == 0.0)
            {
                Double absx = Math.Abs(ev[i0, j1[0]]);
                Double absy = Math.Abs(ev[i0, j1[1]]);
                if (absx > absy)
                {
                    result[j1[0]] = 1.0;
                    result[j1[1]] = 0.0;
                    // Makes row i0 times result zero: ev[i0,i1] is the largest entry and is
                    // non-zero here, so the division is defined whenever value0 was non-zero.
                    result[i1] = -ev[i0, j1[0]] / ev[i0, i1];
                }
                else if (absx < absy)
                {
                    result[j1[0]] = 0.0;
                    result[j1[1]] = 1.0;
                    result[i1] = -ev[i0, j1[1]] / ev[i0, i1];
                }
                else
                {
                    result[i1] = 0.0;
                    result[j1[0]] = 1.0;
                    result[j1[1]] = (ev[i0, j1[0]] == ev[i0, j1[1]]) ? -1.0 : 1.0;
                }
            }
            else
            {
                // Cofactor-style components from the chosen 2x2 block, giving a vector orthogonal
                // to the two rows of the block. The result is normalised below, so its scale does
                // not matter.
                result[i1] = ev[i0, index1] * ev[index0, index2] - ev[index0, index1] * ev[i0, index2];
                result[index1] = ev[index0, i1] * ev[i0, index2] - ev[i0, i1] * ev[index0, index2];
                result[index2] = maximumTerm;
            }
            return result.UnitVector();
        }
        #endregion
        #region Private methods

        /// <summary> 
        /// Compute the Lower-Upper decomposition of a 3x3 matrix.  This method also encodes
        /// the required row permutations in a 3-element permutation vector.
        /// </summary>
        /// <param name="pivotIndexes">
        /// The permutation vector.
        /// </param>
        /// <returns>
        /// The decomposed matrix.
        /// </returns>
        /// <exception cref="SingularityException"/>
        private Matrix3x3 LowerUpperDecompose(out int[] pivotIndexes)
        {
            // Starts as the identity permutation. Rows are never physically swapped; every access
            // below goes through pivotIndexes, so the decomposed matrix is only meaningful
            // together with this array.
            pivotIndexes = new Int32[3] { 0, 1, 2 };

            // set up workspace information
            // create a local working copy of the 3x3 matrix
            Matrix3x3 decomposedMatrix = new Matrix3x3(this);

            // create scratchpad vector
            Vector3D cScratch = new Vector3D(0.0);

            // for each row of the matrix
            for (int i = 0; i < 3; ++i)
            {
                // for each row element in the given row of the matrix
                for (int j = 0; j < 3; ++j)
                {
                    // Implicit scaling: records the largest absolute entry of each row, so that
                    // pivots are later chosen by their size relative to their own row. For
                    // example, for a row (2, -8, 4) the scale is 8, and its reciprocal 0.125 is
                    // stored.
                    double cValue = Math.Abs(decomposedMatrix[i, j]);
                    if (cValue > cScratch[i])
                    {
                        cScratch[i] = cValue;
                    }
                }
                // A row whose entries are all zero makes the matrix singular. It is rejected here,
                // before the reciprocal would divide by zero.
                if (cScratch[i] == 0.0)
                {
                    throw SyroNo<SingularityException>.ConstructFromResource(StringTable.SingularMatrix);
                }
                cScratch[i] = 1.0 / cScratch[i];
            }

            // for each column in the matrix
            for (int j = 0; j < 3; ++j)
            {
                // for each upper-triangular (partial) element in the given column of the matrix
                for (int i = 0; i < j; ++i)
                {
                    double cSum = 0.0;
                    int pi = pivotIndexes[i];
                    // Crout form: the upper entries of column j are completed by subtracting the
                    // products of the already finished L and U entries, read through the
                    // permutation.
                    for (int k = 0; k < i; ++k)
                    {
                        cSum += decomposedMatrix[pi, k] *
                            decomposedMatrix[pivotIndexes[k], j];
                    }
                    decomposedMatrix[pi, j] -= cSum;
                }

                // search for pivot element
                double cPivoting = 0.0;
                // Stays -1 only when every candidate gives a scaled value of zero, which includes
                // an exact zero column below the diagonal. Small non-zero pivots are still
                // accepted.
                int imax = -1;
                for (int i = j; i < 3; ++i)
                {
                    double cSum = 0.0;
                    int pi = pivotIndexes[i];
                    for (int k = 0; k < j; ++k)
                    {
                        cSum += decomposedMatrix[pi, k] * decomposedMatrix[pivotIndexes[k], j];
                    }
                    decomposedMatrix[pi, j] -= cSum;

                    // check if we have a new pivoting ratio
                    double cValue = Math.Abs(decomposedMatrix[pi, j]) * cScratch[pi];
                    if (cValue > cPivoting)
                    {
                        cPivoting = cValue;
                        imax = i;
                    }
                }

                // no non-zero pivoting found... result is singular
                if (imax < 0)
                {
                    throw SyroNo<SingularityException>.ConstructFromResource(StringTable.SingularMatrix);
                }

                // pivot the row if this is a different row
                if (j != imax)
                {
                    int iAux = pivotIndexes[j];
                    pivotIndexes[j] = pivotIndexes[imax];
                    pivotIndexes[imax] = iAux;
                }

                int pj = pivotIndexes[j];
                // Stores the reciprocal of the pivot rather than the pivot itself, so the
                // lower-triangle scaling below and the back substitution in
                // SolveLowerUpperDecomposition multiply instead of divide. Any code that reads the
                // diagonal of the decomposed matrix must treat it as 1/U[j,j].
                decomposedMatrix[pj, j] = 1.0 / decomposedMatrix[pj, j];

                // for the lower-triangular matrix full entry
                for (int i = j + 1; i < 3; ++i)
                {
                    // Scales the sub-diagonal entries of column j by 1/pivot, which turns them
                    // into the unit lower-triangular multipliers of L. The diagonal of L is
                    // implicitly 1 and is never stored.
                    decomposedMatrix[pivotIndexes[i], j] *= decomposedMatrix[pj, j];
                }
            }

            // successful return 
            return decomposedMatrix;
        }
        
        /// <summary> 
        /// Solves the linear system from a decomposed matrix.  This method assumes that the matrix
        /// passed in has been decomposed with the LowerUpperDecompose(..) method.
        /// </summary>
        /// <param name="bVectorArray">
        /// The right side vector array (set of column vectors) of the linear system Ax = b, which
        /// the number of elements must match the row (or column) dimension of the matrix.
        /// </param>
        /// <param name="pivotIndexes">
        /// The permutation vector describing the linear row permutations.  This vector is encoded
        /// as a 3-vector and is also a by-product of the LowerUpperDecompose(..) method.
        /// </param>
        /// <returns>
        /// The solution the the linear system if one exists and is unique.
        /// </returns>
        /// <exception cref="SelviZa.Exceptions.NullArgumentException"/>
        private Vector3D[] SolveLowerUpperDecomposition(Vector3D[] bVectorArray, int[] pivotIndexes)
        {
            if (bVectorArray == null || pivotIndexes == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            // backsubstitution
            // create the solution vector array's size
            int size = bVectorArray.Length;

            // create concrete instance of result vector array
            Vector3D[] retval = new Vector3D[size];

            for (int i = 0; i < size; ++i)
            {
                // Vector3D is used here as a mutable working value. The results are written into
                // retval, and retval[i][l] indexes a fresh element of the new array.
                Vector3D xVector = bVectorArray[i];

                // mark the first non-zero "xVector" postion.
                int nonzeroIndex = -1;
                // Forward substitution with the unit lower triangle. It skips the leading zero
                // entries of the right-hand side (in pivoted order), since they add nothing to the
                // sums. This helps the identity columns used by Inverse.
                for (int r = 0; r < 3; ++r)
                {
                    int pi = pivotIndexes[r];
                    if (nonzeroIndex < 0)
                    {
                        if (xVector[pi] != 0.0)
                        {
                            nonzeroIndex = r;
                        }
                    }
                    else
                    {
                        double sum = 0.0;
                        for (int k = nonzeroIndex; k < r; ++k)
                        {
                            sum += this[pi, k] * xVector[pivotIndexes[k]];
                        }
                        xVector[pi] -= sum;
                    }
                    
                }
                // Back substitution with the upper triangle, from the last pivoted row up to the
                // first.
                for (int r = 3 - 1; r >= 0; --r)
                {
                    double sum = 0.0;
                    int pi = pivotIndexes[r];
                    for (int k = r + 1; k < 3; ++k)
                    {
                        sum += this[pi, k] * xVector[pivotIndexes[k]];
                    }
                    xVector[pi] -= sum;
                    // Multiplies by the stored reciprocal pivot, which divides by the true
                    // diagonal of U. This only holds because LowerUpperDecompose kept 1/U[j,j] on
                    // the diagonal.
                    xVector[pi] *= this[pi, r];
                }
                // Reads the solution back in pivoted order, so retval holds x in natural component
                // order.
                for (int l = 0; l < 3; ++l)
                {
                    retval[i][l] = xVector[pivotIndexes[l]];
                }
            }
            return retval;
        }
        #endregion
    }
}
