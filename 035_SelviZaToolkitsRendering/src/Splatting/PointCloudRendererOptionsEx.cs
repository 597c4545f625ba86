/*
 * Adds a draw-splats boolean option that follows the same pattern as the base options: null
 * options or a missing name give false. Because the class inherits, callers can also reach the
 * hardware and force-stream options through it.
 */
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.Toolkits.Rendering.Splatting;

namespace SelviZa.Toolkits.Rendering.Splatting
{
    public class PointCloudRendererOptionsEx : PointCloudRendererOptions
    {
        public static string DrawSplatsOptionName = "SelviZa.Renderer.DrawSplatsOption";
        public static FieldDescription DrawSplatsOption =
            new FieldDescription (new Identifier(DrawSplatsOptionName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

        public static bool IsDrawSplats(NVElementaryNamedValuesEx options)
        {
            if (null != options)
            {
                return options.GetBooleanByName(DrawSplatsOptionName, false);
            }

            return false;
        }
    }
}
