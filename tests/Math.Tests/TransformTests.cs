using System;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class TransformTests
    {
        private static void Near(Point3D expected, Point3D actual)
        {
            Assert.True(expected.DistanceTo(actual) < 1e-9, expected + " != " + actual);
        }

        [Fact]
        public void QuaternionsRotateComposeAndInvert()
        {
            var quarterZ = new Quaternion(Vector3D.ZAxis, System.Math.PI / 2);
            var quarterX = new Quaternion(Vector3D.XAxis, System.Math.PI / 2);
            var p = new Point3D(1, 2, 3);

            Near(new Point3D(-2, 1, 3), quarterZ * p);
            Near(quarterZ * (quarterX * p), (quarterZ * quarterX) * p);
            Near(p, quarterZ.Inverse * (quarterZ * p));
            Near((Point3D)(quarterZ.RotationMatrix * (Vector3D)p), quarterZ * p);
        }

        [Fact]
        public void TransformRotatesTranslatesScalesAndInverts()
        {
            var t = new Transform(new Quaternion(Vector3D.ZAxis, System.Math.PI / 2), new Vector3D(1, 2, 3), 2.0);
            var p = new Point3D(1, 0, 0);
            Point3D moved = t.ApplyTo(p);

            Near(new Point3D(2, 6, 6), moved);
            Near(p, t.ApplyInverseTo(moved));
            Near(p, t.Inverse.ApplyTo(moved));
            Assert.False(t.IsIdentity);
            Assert.True(Transform.Identity.IsIdentity);
        }

        [Fact]
        public void BuilderComposesTransformsInTheOrderApplied()
        {
            var first = new Transform(new Quaternion(Vector3D.XAxis, 0.3), new Vector3D(1, -2, 0.5), 2.0);
            var second = new Transform(new Quaternion(new Vector3D(1, 1, 0), 1.1), new Vector3D(-4, 0, 3), 0.5);
            var builder = new TransformBuilder();
            builder.Apply(first);
            builder.Apply(second);
            var p = new Point3D(0.7, -1.3, 2.2);

            Near(second.ApplyTo(first.ApplyTo(p)), builder.GetTransform().ApplyTo(p));
        }

        [Fact]
        public void PackedBufferTransformsMatchApplyTo()
        {
            var t = new Transform(new Quaternion(new Vector3D(0, 1, 1), 0.8), new Vector3D(5, -1, 2), 3.0);
            var points = new[] { new Point3D(1, 2, 3), new Point3D(-4, 0.5, 9) };
            var doubles = new byte[48];
            var floats = new byte[24];
            for (int i = 0; i < 2; i++)
                for (int k = 0; k < 3; k++)
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(points[i][k]), 0, doubles, 24 * i + 8 * k, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes((float)points[i][k]), 0, floats, 12 * i + 4 * k, 4);
                }
            var floatsOut = new byte[24];

            t.TransformDouble(doubles, 0, doubles, 0, 2);
            t.TransformFloat(floats, 0, floatsOut, 0, 2);

            for (int i = 0; i < 2; i++)
            {
                Point3D expected = t.ApplyTo(points[i]);
                for (int k = 0; k < 3; k++)
                {
                    Assert.Equal(expected[k], BitConverter.ToDouble(doubles, 24 * i + 8 * k), 9);
                    Assert.Equal(expected[k], BitConverter.ToSingle(floatsOut, 12 * i + 4 * k), 4);
                }
            }
        }
    }
}
