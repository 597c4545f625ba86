using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class PerpendicularVectorTests
    {
        [Fact]
        public void AlignedPerpendicularOfAVectorInTheXzPlaneLeansAlongX()
        {
            var normal = new Vector3D(0.6, 0, 0.8);

            Vector3D aligned = normal.PerpendicularVectorAligned();

            // (0.8, 0, -0.6) is (0.6, 0, 0.8) turned a quarter turn in the XZ plane, and still has
            // length 1.
            Assert.Equal(0.0, aligned.Dot(normal), 12);
            Assert.Equal(0.8, aligned.X, 12);
            Assert.Equal(-0.6, aligned.Z, 12);
            // For Z the result is exactly X.
            Assert.Equal(Vector3D.XAxis, Vector3D.ZAxis.PerpendicularVectorAligned());
        }
    }
}
