namespace SelviZa.RenderingSample
{
    /// <summary>
    /// WinForms-Renderer using GDI+.
    /// </summary>
    public interface IRendererGdi : IRenderer
    {
        /// <summary>
        /// Gets the current drawing context (i.e. HDC).
        /// </summary>
        int DrawingContext { get; }
    }
}
