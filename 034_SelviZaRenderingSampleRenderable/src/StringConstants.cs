namespace SelviZa.RenderingSample.Renderables.PointCloud
{
  /// <summary>
  /// Internal string constants
  /// </summary>
  static class StringConstants
  {
    /// <summary> VisualizationManager_InternalRender </summary>
    public static string VisualizationManager_InternalRender { get { return "VM_IntRend"; } }

    /// <summary> PointCloudRenderable_DrawPoint </summary>
    public static string PointCloudRenderable_DrawPoint { get { return "PCR_DrawP"; } }

    /// <summary> PointCloudRenderable_DrawPoint_GLFastCall </summary>
    public static string PointCloudRenderable_DrawPoint_GLFastCall { get { return "PCR_DrawP_GLFast"; } }

    /// <summary> DynamicVisualizationManager_Traverse_QueryLoop </summary>
    public static string DynamicVisualizationManager_Traverse_QueryLoop { get { return "DVM_Trav_QueryLoop"; } }

    /// <summary> visualizationConstraints </summary>
    public static string VisualizationConstraints { get { return "visualizationConstraints"; } }

    /// <summary>rendererConstraints</summary>
    public static string RendererConstraints { get { return "rendererConstraints"; } }

    /// <summary>dataSource</summary>
    public static string DataSource { get { return "dataSource"; } }

    /// <summary>pointCloud</summary>
    public static string PointCloud { get { return "pointCloud"; } }

    /// <summary>renderer</summary>
    public static string Renderer { get { return "renderer"; } }

    /// <summary>colorMap</summary>
    public static string ColorMap { get { return "colorMap"; } }
  }
}
