using System;
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// A column vector of any size, as used with <see cref="Matrix"/>.
    /// </summary>
    public class Vector : ICloneable
    {
        private double[] _ValueArray;

        /// <summary>
        /// Constructs a zero vector of the given size.
        /// </summary>
        public Vector(int size)
        {
            _ValueArray = new double[size];
        }

        /// <summary>
        /// Constructs a vector holding a copy of the given values.
        /// </summary>
        public Vector(double[] values)
        {
            if (values == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            _ValueArray = (double[])values.Clone();
        }

        /// <summary>
        /// Gets the number of elements.
        /// </summary>
        public int Size
        {
            get { return _ValueArray.Length; }
        }

        /// <summary>
        /// Gets or sets the element at the given zero-based index.
        /// </summary>
        public double this[int index]
        {
            get { return _ValueArray[index]; }
            set { _ValueArray[index] = value; }
        }

        /// <summary>
        /// Copies the values of another vector into this one; the sizes must match.
        /// </summary>
        public void Assign(Vector vector)
        {
            if (vector == null)
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullVectorArgument);
            if (vector.Size != Size)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.VectorUnmatchedSize);
            Array.Copy(vector._ValueArray, _ValueArray, Size);
        }

        /// <summary>
        /// Returns a copy of the values.
        /// </summary>
        public double[] ToArray()
        {
            return (double[])_ValueArray.Clone();
        }

        /// <summary>
        /// Make a copy of the vector.
        /// </summary>
        public object Clone()
        {
            return new Vector(_ValueArray);
        }
    }
}
