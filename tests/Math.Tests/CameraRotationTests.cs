using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using Xunit;

namespace Math.Tests
{
    public class CameraRotationTests
    {
        private static Camera LookingNorth()
        {
            return new Camera(new Point3D(0, -10, 0), new Point3D(0, 0, 0), Vector3D.ZAxis, 800, 600);
        }

        [Fact]
        public void FreeRotationAboutTheEyeTurnsTheViewTheWayTheUprightRotationDoes()
        {
            var free = LookingNorth();
            var upright = LookingNorth();

            // A 40-pixel drag to the right from the image centre; the last argument chooses
            // upright or free rotation.
            free.RotateAroundEye(new Vector2D(400, 300), new Vector2D(440, 300), Vector3D.ZAxis, false);
            upright.RotateAroundEye(new Vector2D(400, 300), new Vector2D(440, 300), Vector3D.ZAxis, true);

            Assert.True(free.ViewDir.X < -0.05, free.ViewDir.ToString());
            Assert.True(upright.ViewDir.X < -0.05, upright.ViewDir.ToString());
            // Rotating about the eye leaves the eye where it was.
            Assert.True(free.EyePoint.DistanceTo(new Point3D(0, -10, 0)) < 1e-9);
        }
    }
}
