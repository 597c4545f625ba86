namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Tessellation of a renderable for software rendering
    /// </summary>
    public class RenderableTessellation
    {
        /// <summary>
        /// Carries no data yet; instances are empty placeholders.
        /// </summary>
        public RenderableTessellation()
        {
        }
    }

}
