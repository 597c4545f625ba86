using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class QuaternionComparisonTests
    {
        [Fact]
        public void AQuaternionEqualsItselfWithinAnyAngle()
        {
            // Rounding puts the scalar of q times its conjugate just above 1 for this rotation.
            var q = new Quaternion(new Vector3D(1, 2, 3), 0.05);

            Assert.True(q.EqualsWithinAngle(q));
            Assert.True(q.EqualsWithinAngle(new Quaternion(q), 1e-9));
        }

        [Fact]
        public void AQuaternionAndItsSignFlipHashAlike()
        {
            var q = new Quaternion(0.1, 0.2, 0, 0.9);
            var flipped = new Quaternion(-0.1, -0.2, 0, -0.9);
            Assert.True(q == flipped);

            Assert.Equal(q.GetHashCode(), flipped.GetHashCode());
            Assert.Contains(flipped, new HashSet<Quaternion> { q });
        }
    }
}
