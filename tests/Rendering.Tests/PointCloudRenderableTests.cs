using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine.Images;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.Services;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.Splatting;
using SelviZa.UISample.Controls.OpenGL;
using Xunit;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace Rendering.Tests
{
    /// <summary>
    /// A point cloud of four coloured points drawn by the viewer's renderable in the OpenGL control,
    /// set up as the viewer's view model does it.
    /// </summary>
    [Collection("Screen")]
    public class PointCloudRenderableTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, and Dispose deletes it.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "Rendering.Tests." + Guid.NewGuid().ToString("N"));

        // Corners of a square in the plane z = 0 and their colours.
        private static readonly double[][] _Points = { new[] { -0.5, -0.5 }, new[] { 0.5, -0.5 }, new[] { 0.5, 0.5 }, new[] { -0.5, 0.5 } };
        /// <summary>
        /// The colours are pure, so each point's pixels can be found by exact RGB match. Their
        /// order matches _Points.
        /// </summary>
        private static readonly Color[] _Colors = { Color.FromArgb(255, 0, 0), Color.FromArgb(0, 255, 0), Color.FromArgb(0, 0, 255), Color.FromArgb(255, 255, 0) };

        public void Dispose()
        {
            // The folder exists only if ColouredPoints ran.
            if (Directory.Exists(_Folder))
            {
                Directory.Delete(_Folder, true);
            }
        }

        /// <summary>
        /// Writes the points to a PCI file and opens it with the PCI codec service.
        /// </summary>
        private IRProperties3D ColouredPoints()
        {
            Directory.CreateDirectory(_Folder);
            // The PCI file is identified by its file URI.
            Identifier location = new Identifier(new Uri(Path.Combine(_Folder, "points.pci")).AbsoluteUri);
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            type.AddField(WellKnownFields.Location3DProperty);
            type.AddField(WellKnownFields.ColorProperty);

            var records = new List<NVPrimitiveNamedValues>();
            for (int i = 0; i < _Points.Length; i++)
            {
                NVPrimitiveNamedValues record = NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(type);
                // The field indexes follow the AddField order, with 0 for location and 1 for
                // colour.
                record.SetValueByIndex(0, new NVDouble3D { X = _Points[i][0], Y = _Points[i][1], Z = 0 });
                record.SetValueByIndex(1, new NVRgb { Red = _Colors[i].R, Green = _Colors[i].G, Blue = _Colors[i].B });
                records.Add(record);
            }

            var codec = new PciCodec(new Identifier("pci"), null);
            using (IRPropertyWriter writer = codec.CreatePropertyWriter(location))
            {
                writer.SetTypes(type, type.Fields, new List<FieldDescription>(), null);
                writer.Begin();
                writer.AddItems(records);
                // End returns a disposable result, which is released at once.
                writer.End().Dispose();
            }
            return (IRProperties3D)codec.Read(location, null);
        }

        /// <summary>
        /// As Scene3DViewModel.CreatePointCloudRenderable: a manager from the factory asking for the
        /// colour, the RGB colour generator, and the options from the renderer's constraints.
        /// </summary>
        private static void AddPointCloud(OpenGLControl control, IRProperties3D pointCloud)
        {
            IVisualizationManager manager = new VisualizationManagerFactory(new Identifier("vm"), null).CreateVisualizationManager(pointCloud);
            // Asking for the colour makes the manager deliver it with each point's location.
            manager.RequestedPropertyTypes.Fields.Add(WellKnownFields.ColorProperty);

            NVElementaryNamedValuesEx options = new NVElementaryNamedValuesEx();
            // Hardware acceleration follows FastRender. Splats are off, so each point is drawn on
            // its own.
            options.AddField(PointCloudRendererOptions.UseHardwareAccelerationOption, control.Renderer.RendererConstraints.FastRender);
            options.AddField(PointCloudRendererOptionsEx.DrawSplatsOption, false);

            control.Renderer.AddRenderable(new PointCloudRenderable(pointCloud, control.Renderer, new RgbColorGenerator(), manager, options));
        }

        private void DrawsTheColouredPoints(bool fastRender)
        {
            var control = new OpenGLControl(200, 150, 24, 24, 8);
            control.Renderer.RendererConstraints = new RendererConstraints { FastRender = fastRender };
            AddPointCloud(control, ColouredPoints());
            // Screen pixels per world unit are the 150 pixel height over the camera's image
            // height.
            double pixelsPerUnit = 150 / control.Renderer.Camera.ImageSize.Y;

            Rectangle[] found = OpenGLControlTests.PaintAndFind(control, _Colors);

            for (int i = 0; i < _Points.Length; i++)
            {
                Assert.False(found[i].IsEmpty, "no pixel of point " + i);
                // Screen rows run downwards, the camera's up axis is +Y.
                Assert.InRange(found[i].Left + found[i].Width / 2.0, 100 + _Points[i][0] * pixelsPerUnit - 2, 100 + _Points[i][0] * pixelsPerUnit + 2);
                // The y centre is expected at 75 − y × pixelsPerUnit, because y grows upwards in
                // the world and downwards on screen.
                Assert.InRange(found[i].Top + found[i].Height / 2.0, 75 - _Points[i][1] * pixelsPerUnit - 2, 75 - _Points[i][1] * pixelsPerUnit + 2);
            }
        }

        [Fact]
        public void DrawsColouredPointsWithVertexBuffers()
        {
            // FastRender on selects the vertex buffer path.
            DrawsTheColouredPoints(true);
        }

        [Fact]
        public void DrawsColouredPointsWithClientArraysWhenFastRenderIsOff()
        {
            // FastRender off selects the client array path.
            DrawsTheColouredPoints(false);
        }
    }
}
