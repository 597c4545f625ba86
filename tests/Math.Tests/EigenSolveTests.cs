using SelviZa.LinearAlgebra;
using SelviZa.SDK.Registration;
using Xunit;

namespace Math.Tests
{
    public class EigenSolveTests
    {
        /// <summary>
        /// Symmetric, with eigenvalues 1 and 3 from the upper 2 by 2 block and 5 from the last
        /// entry.
        /// </summary>
        private static readonly Matrix Symmetric = new Matrix(3, 3, new double[] { 2, 1, 0, 1, 2, 0, 0, 0, 5 });

        /// <summary>
        /// Each column of the eigenvectors, multiplied by the matrix, gives that column scaled by
        /// its eigenvalue.
        /// </summary>
        private static void AssertColumnsAreEigenvectors(Vector values, Matrix vectors)
        {
            for (int c = 0; c < values.Size; c++)
            {
                for (int r = 0; r < 3; r++)
                {
                    double product = 0;
                    for (int k = 0; k < 3; k++)
                        product += Symmetric[r, k] * vectors[k, c];
                    // Compared to nine decimal places.
                    Assert.Equal(values[c] * vectors[r, c], product, 9);
                }
            }
        }

        [Fact]
        public void EigenvectorsComeBackAsColumnsForAllAndForARange()
        {
            Vector values = null;
            Matrix vectors = null;
            // The last two arguments are an index range; 0 to 2 takes all three eigenvalues in
            // ascending order.
            Assert.True(MklUtilities.FindEigenValuesAndVectors(Symmetric, ref values, ref vectors, true, 0, 2));
            Assert.Equal(new[] { 1.0, 3.0, 5.0 }, new[] { values[0], values[1], values[2] }, new ToleranceComparer());
            AssertColumnsAreEigenvectors(values, vectors);

            Assert.True(MklUtilities.FindEigenValuesAndVectors(Symmetric, ref values, ref vectors, true, 1, 2));
            // Indices 1 to 2 give two eigenvectors, returned as two columns.
            Assert.Equal(2, vectors.ColumnCount);
            AssertColumnsAreEigenvectors(values, vectors);
        }

        private sealed class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return System.Math.Abs(x - y) < 1e-9; }
            /// <summary>
            /// A constant hash, so values within the tolerance are never kept apart by their hash.
            /// </summary>
            public int GetHashCode(double d) { return 0; }
        }
    }
}
