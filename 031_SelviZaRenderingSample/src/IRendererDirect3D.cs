namespace SelviZa.RenderingSample
{
    /// <summary>
    /// WinForms-Renderer using Direct3D.
    /// </summary>
    public interface IRendererDirect3D : IRenderer
    {
        /// <summary>
        /// Gets the current drawing context (i.e. HDC).
        /// </summary>
        int DrawingContext { get; }
    }
}
