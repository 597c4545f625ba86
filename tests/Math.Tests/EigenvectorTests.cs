using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class EigenvectorTests
    {
        [Fact]
        public void EigenvectorOfARepeatedEigenvalueSolvesTheRankOneSystem()
        {
            // I + v v^T with v = (2, 1, -1): the eigenvalue 1 is repeated, and its eigenvectors are
            // the vectors orthogonal to v.
            var v = new Vector3D(2, 1, -1);
            var matrix = new Matrix3x3(new Vector3D(5, 2, -2), new Vector3D(2, 2, -1), new Vector3D(-2, -1, 2));

            Vector3D eigenvector = matrix.EigenvectorFromEigenvalue(1.0);

            Assert.Equal(1.0, eigenvector.Length, 9);
            Assert.Equal(0.0, eigenvector.Dot(v), 9);
        }
    }
}
