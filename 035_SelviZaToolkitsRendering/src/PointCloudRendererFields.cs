/*
 * Publishes the renderer's per-point RGBA color, three-byte normal and short point-size fields,
 * each as a name string and a field description built from it. Static initializers run in
 * declaration order, so each name must stay declared above the description that uses it.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine.Images;

namespace SelviZa.Toolkits.Rendering
{
    public static class PointCloudRendererFields
    {
        public static string RgbaColorPropertyName = "SelviZa.Renderer.RgbaColorProperty";

        public static FieldDescription RgbaColorProperty = new FieldDescription(new Identifier(RgbaColorPropertyName), TypeInfoFactory.GetTypeInfo(typeof(NVRgba)));

        public static string Normal3UBytePropertyName = "SelviZa.Renderer.Normal3ubProperty";

        public static FieldDescription Normal3UByteProperty = new FieldDescription(new Identifier(Normal3UBytePropertyName), TypeInfoFactory.GetTypeInfo(typeof(NVUByte3D)));

        public static string PointSizePropertyName = "SelviZa.Renderer.PointSizeProperty";

        public static FieldDescription PointSizeProperty = new FieldDescription(new Identifier(PointSizePropertyName), TypeInfoFactory.GetTypeInfo(typeof(short)));
    }
}
