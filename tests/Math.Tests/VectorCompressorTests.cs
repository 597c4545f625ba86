using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class VectorCompressorTests
    {
        [Fact]
        public void AxesAndDiagonalsComeBackInTheirOwnDirection()
        {
            double h = System.Math.Sqrt(0.5);
            var vectors = new[]
            {
                Vector3D.XAxis, Vector3D.YAxis, Vector3D.ZAxis, -Vector3D.YAxis,
                new Vector3D(h, h, 0), new Vector3D(0, -h, h), new Vector3D(0.6, 0.3, 0.1).UnitVector()
            };

            foreach (int depth in new[] { 2, 12 })
            {
                foreach (Vector3D vector in vectors)
                {
                    Vector3D back = VectorCompressor.DecompressVector(VectorCompressor.CompressVector(vector, depth), depth);
                    Assert.True(back.Dot(vector) > 0.9, vector + " at depth " + depth + " came back as " + back);
                }
            }
        }
    }
}
