/*
 * Defines the boolean renderer options for hardware acceleration and force-stream, each as a
 * public option name plus a FieldDescription, and reads them from a named-values set. Each Is
 * method returns false when the set is null and passes false as the default when the name is
 * absent.
 */
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.Toolkits.Rendering.Splatting;

namespace SelviZa.Toolkits.Rendering
{
    public class PointCloudRendererOptions 
    {
        /// <summary>
        /// These static fields are not readonly, so reassigning a name changes which entry the
        /// matching Is method looks up, but not the FieldDescription already built from it.
        /// </summary>
        public static string UseHardwareAccelerationOptionName = "SelviZa.Renderer.UseHardwareAccelerationOption";
        public static FieldDescription UseHardwareAccelerationOption =
            new FieldDescription(new Identifier(UseHardwareAccelerationOptionName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

        public static bool IsUseHardwareRendering(NVElementaryNamedValuesEx options)
        {
            if (null != options)
            {
                return options.GetBooleanByName(UseHardwareAccelerationOptionName, false);
            }

            return false;
        }

        public static string ForceStreamRendererOptionName = "SelviZa.Renderer.ForceStreamRendererOption";
        public static FieldDescription ForceStreamRendererOption =
            new FieldDescription(new Identifier(ForceStreamRendererOptionName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

        public static bool IsForceStreamRenderer(NVElementaryNamedValuesEx options)
        {
            if (null != options)
            {
                return options.GetBooleanByName(ForceStreamRendererOptionName, false);
            }

            return false;
        }
    }
}
