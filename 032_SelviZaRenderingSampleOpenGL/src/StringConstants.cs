namespace SelviZa.RenderingSample.OpenGL
{
    /// <summary>
    /// StringConstants
    /// </summary>
    static class StringConstants
    {
        public static string Renderable
        {
            // Name of the renderable argument of AddRenderable.
            get { return "renderable"; }
        }
    }
}
