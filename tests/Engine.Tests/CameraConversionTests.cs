using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.PrivateConverters;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The camera hand-over between the viewer's geometry camera and the renderer's ICamera: the
    /// renderer reloads only when the ICamera differs from the last one it saw, and rebuilds its
    /// viewport from it.
    /// </summary>
    public class CameraConversionTests
    {
        [Fact]
        public void CameraSnapshotsCompareByValueAndGiveBackTheViewport()
        {
            Camera camera = new Camera(new Point3D(1, 2, 10), new Point3D(1, 2, 0), new Vector3D(0, 1, 0), 640, 480);
            ICamera snapshot = ConversionUtilities.CameraToICamera(camera);

            Assert.Equal(snapshot, ConversionUtilities.CameraToICamera(camera));
            Assert.Equal(snapshot, snapshot.Clone());
            Assert.NotNull(snapshot.EyePoint);
            Assert.Equal(camera.Viewport, ConversionUtilities.ViewportFromICamera(snapshot));

            Camera moved = new Camera(new Point3D(1, 2, 12), new Point3D(1, 2, 0), new Vector3D(0, 1, 0), 640, 480);
            Assert.NotEqual(snapshot, ConversionUtilities.CameraToICamera(moved));
        }
    }
}
