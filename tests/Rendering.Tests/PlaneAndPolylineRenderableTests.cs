using System.Drawing;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables;
using SelviZa.UISample.Controls.OpenGL;
using Xunit;

namespace Rendering.Tests
{
    /// <summary>
    /// Plane and polyline renderables painted by the OpenGL control under Xvfb.
    /// </summary>
    [Collection("Screen")]
    public class PlaneAndPolylineRenderableTests
    {
        private static RenderableProperties Colours(Rgba front, Rgba back)
        {
            // The front and back colours sit in the first and third places, and the other colours
            // are black.
            return new RenderableProperties(front, RgbaUtilities.Black, back, RgbaUtilities.Black, 1, 0);
        }

        [Fact]
        public void PlaneIsFilledWithItsBackColourAndOutlinedInWhite()
        {
            var control = new OpenGLControl(200, 150, 24, 24, 8);
            control.Renderer.Camera.IsOrthographic = true;
            var plane = new PlaneWithBasis(new Vector3D(0, 0, 1), new Point3D(0, 0, 0), new Vector3D(1, 0, 0));
            var square = new[] { new Point2D(-0.5, -0.5), new Point2D(0.5, -0.5), new Point2D(0.5, 0.5), new Point2D(-0.5, 0.5) };
            var renderable = new PlaneRenderable(plane, square);
            // The front is black, so blue pixels can only come from the back colour.
            renderable.RenderableProperties = Colours(RgbaUtilities.Black, RgbaUtilities.Blue);
            control.Renderer.AddRenderable(renderable);

            Rectangle[] drawn = OpenGLControlTests.PaintAndFind(control, Color.Blue, Color.White);

            Assert.False(drawn[0].IsEmpty, "no pixel of the plane");
            Assert.False(drawn[1].IsEmpty, "no pixel of the outline");
            // The outline's bounds must enclose the filled area's bounds.
            Assert.True(drawn[1].Contains(drawn[0]), "outline " + drawn[1] + " does not surround the plane " + drawn[0]);
        }

        [Fact]
        public void AnEmptyPolylineDrawsNothingAndTheSceneIsStillPainted()
        {
            var control = new OpenGLControl(200, 150, 24, 24, 8);
            control.Renderer.Camera.IsOrthographic = true;
            var box = new BoxRenderable(new Box3D(new Point3D(-0.5, -0.5, -0.5), new Point3D(0.5, 0.5, 0.5)));
            box.RenderableProperties = Colours(RgbaUtilities.Red, RgbaUtilities.Black);
            // A closed polyline with no points.
            var polyline = new PolylineRenderable(new Point3D[0], true);
            polyline.RenderableProperties = Colours(RgbaUtilities.Green, RgbaUtilities.Black);
            // The empty polyline is added before the box, so the box must still be painted after
            // it.
            control.Renderer.AddRenderable(polyline);
            control.Renderer.AddRenderable(box);

            // This looks for pure green (0, 255, 0), since Color.Green is (0, 128, 0).
            Rectangle[] drawn = OpenGLControlTests.PaintAndFind(control, Color.Red, Color.FromArgb(0, 255, 0));

            Assert.False(drawn[0].IsEmpty, "no pixel of the box");
            Assert.True(drawn[1].IsEmpty, "the empty polyline painted " + drawn[1]);
        }
    }
}
