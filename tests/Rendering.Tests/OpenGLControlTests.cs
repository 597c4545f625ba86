using System;
using System.Drawing;
using System.Windows.Forms;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample;
using SelviZa.RenderingSample.Renderables;
using SelviZa.UISample.Controls.OpenGL;
using Xunit;

namespace Rendering.Tests
{
    /// <summary>
    /// The 3D view's control in a form under Xvfb: what it paints is read back from the screen.
    /// </summary>
    [Collection("Screen")]
    public class OpenGLControlTests
    {
        private const int Width = 200;
        private const int Height = 150;

        /// <summary>
        /// Shows the control in a form, lets it paint and returns for each colour the rectangle its
        /// pixels cover (empty when none). The form disposes the control.
        /// </summary>
        internal static Rectangle[] PaintAndFind(OpenGLControl control, params Color[] colors)
        {
            using (var form = new Form())
            {
                form.ClientSize = new Size(Width, Height);
                // Away from the corner where forms of other test runs on the same display open.
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(900, 700);
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                control.Refresh();
                Application.DoEvents();

                using (var bitmap = new Bitmap(Width, Height))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, bitmap.Size);
                    }
                    var found = new Rectangle[colors.Length];
                    for (int c = 0; c < colors.Length; c++)
                    {
                        int left = Width, top = Height, right = -1, bottom = -1;
                        for (int y = 0; y < Height; y++)
                        {
                            for (int x = 0; x < Width; x++)
                            {
                                Color pixel = bitmap.GetPixel(x, y);
                                if (pixel.R == colors[c].R && pixel.G == colors[c].G && pixel.B == colors[c].B)
                                {
                                    left = Math.Min(left, x); right = Math.Max(right, x);
                                    top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                                }
                            }
                        }
                        found[c] = right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
                    }
                    return found;
                }
            }
        }

        private static OpenGLControl ControlWithUnitBox(bool orthographic)
        {
            var control = new OpenGLControl(Width, Height, 24, 24, 8);
            control.Renderer.Camera.IsOrthographic = orthographic;
            var box = new BoxRenderable(new Box3D(new Point3D(-0.5, -0.5, -0.5), new Point3D(0.5, 0.5, 0.5)));
            box.RenderableProperties = new RenderableProperties(RgbaUtilities.Red, RgbaUtilities.Black, RgbaUtilities.Black, RgbaUtilities.Black, 1, 0);
            control.Renderer.AddRenderable(box);
            return control;
        }

        [Fact]
        public void PaintsABoxRenderableCentredAtItsOrthographicSize()
        {
            {
                OpenGLControl control = ControlWithUnitBox(true);
                Rectangle drawn = PaintAndFind(control, Color.Red)[0];

                // The default camera looks at the box centre; half the box (0.5) over half the image.
                double halfHeight = 0.5 / (control.Renderer.Camera.ImageSize.Y / 2) * Height / 2;
                Assert.InRange(drawn.Height, 2 * halfHeight - 2, 2 * halfHeight + 2);
                Assert.InRange(drawn.Left + drawn.Width / 2.0, Width / 2.0 - 2, Width / 2.0 + 2);
                Assert.InRange(drawn.Top + drawn.Height / 2.0, Height / 2.0 - 2, Height / 2.0 + 2);
            }
        }

        [Fact]
        public void PerspectiveShowsTheNearFaceAtTheCamerasFieldOfView()
        {
            {
                OpenGLControl control = ControlWithUnitBox(false);
                Camera camera = control.Renderer.Camera;
                Rectangle drawn = PaintAndFind(control, Color.Red)[0];

                // The near face (z = 0.5) is 2.25 in front of the eye at z = 2.75.
                double distance = camera.EyePoint.Z - 0.5;
                double halfHeight = 0.5 / distance / Math.Tan(camera.FieldOfView * Math.PI / 360) * Height / 2;
                Assert.InRange(drawn.Height, 2 * halfHeight - 3, 2 * halfHeight + 3);
                Assert.InRange(drawn.Left + drawn.Width / 2.0, Width / 2.0 - 2, Width / 2.0 + 2);
            }
        }
    }
}
