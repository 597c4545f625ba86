/*
 * Holds the shared string key "rendererConstraints" as a read-only property.
 */
namespace SelviZa.RenderingSample
{
    /// <summary>
    /// StringConstants
    /// </summary>
    static class StringConstants
    {
        public static string RendererConstraints
        {
            get { return "rendererConstraints"; }
        }
    }
}
