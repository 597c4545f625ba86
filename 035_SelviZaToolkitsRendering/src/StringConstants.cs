/*
 * Supplies fixed strings through get-only static properties. The lower group matches parameter
 * names; RendererConstraints, for instance, is passed to the null-argument exception factory when
 * the RendererConstraints copy constructor receives null.
 */
namespace SelviZa.Toolkits.Rendering
{
    static class StringConstants
    {
        public static string VisualizationManager_InternalRender { get { return "VM_IntRend"; } }
        public static string PointCloudRenderable_DrawPoint { get { return "PCR_DrawP"; } }
        public static string PointCloudRenderable_DrawPoint_GLFastCall { get { return "PCR_DrawP_GLFast"; } }
        public static string DynamicVisualizationManager_Traverse_QueryLoop { get { return "DVM_Trav_QueryLoop"; } }

        public static string VisualizationConstraints { get { return "visualizationConstraints"; } }
        public static string RendererConstraints { get { return "rendererConstraints"; } }
        public static string DataSource { get { return "dataSource"; } }
        public static string PointCloud { get { return "pointCloud"; } }
        public static string Renderer { get { return "renderer"; } }
        public static string ColorMap { get { return "colorMap"; } }
    }
}
